/*
 * Collects a new password twice and, on OK, hands the first entry back through Pass with
 * DialogResult OK.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace FtpClient
{
    public partial class PassInputDialog : Form
    {
        public String Pass;

        public PassInputDialog()
        {
            InitializeComponent();
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // Mismatched entries show a localized error and leave the dialog open with Pass
            // unchanged.
            if (txtPassword.Text != txtConfirmPassword.Text)
            {
                MessageBox.Show(this.resources.GetString("MessageBox.Error.PassNotMatch"));
                return ;
            }
            this.Pass = this.txtPassword.Text;
            this.DialogResult = DialogResult.OK;
            this.Hide();            
        }
     }

}
