/*
 * Prompts once for a password; OK copies the entry into Pass and sets DialogResult OK, which ends
 * ShowDialog.
 */
using System;
using System.Windows.Forms;

namespace FtpClient
{
    public partial class PassRequiredDialog : Form
    {
        public String Pass;
        public PassRequiredDialog()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Pass = this.txtPass.Text;
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

    }
}
