/*
 * Lets the user edit saved sites in a grid bound to the DataTable that siteInfoManager returns,
 * after connecting with a password when the store needs one. Edits stay in that table until the
 * update button hands it to the manager, and withdraw rebinds to fresh rows. Export and import
 * move copies through XML with Pass encrypted under a separately entered password, and connect
 * sends the selected site to the owning MainWindow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace FtpClient
{
    public partial class SiteManager : Form
    {

        /// <summary>
        /// Password accepted at load or chosen when encrypting the store; stays empty when the
        /// store opens without one.
        /// </summary>
        private String pass = "";

        public SiteManager()
        {
            InitializeComponent();
        }

        SltUserManager.SQLiteUserSiteInfoManager siteInfoManager;

        private void SiteManager_Load(object sender, EventArgs e)
        {
            this.siteInfoManager = new SltUserManager.SQLiteUserSiteInfoManager("tblusr",Application.StartupPath + "\\info.db");
            
            // If the store opens without a password no prompt appears; otherwise a single wrong
            // entry shows an error and closes this form, with no second attempt.
            if (!this.siteInfoManager.ConnectWithoutPass())
            {
                PassRequiredDialog f = new PassRequiredDialog();
                f.ShowDialog();
                
                if (!this.siteInfoManager.ConnectWithPass(f.Pass))
                {
                    MessageBox.Show(this.resources.GetString("MessageBox.Error.WrongPassword"));
                    f.Close();
                    f.Dispose();
                    this.Close();
                    return;
                }
                this.pass = f.Pass;
                f.Close();
                f.Dispose();
            }
            //データソースを指定
            this.SiteList.DataSource = this.siteInfoManager.RetrieveAllSites();            
            this.SiteList.Refresh();
            // Column 0 is hidden; the handlers below expect port in column 1, host in 2, user in 3
            // and password in 4.
            this.SiteList.Columns[0].Visible = false;
        }

        //obscuring the password information from the UI

        private void SiteList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Masks the password column with one asterisk per character, so a 6-character value
            // shows as ******; only the displayed value changes, not the bound data.
            if (e.ColumnIndex == 4)
                e.Value = "".PadLeft(e.Value.ToString().Length,'*');
        }

        private void btnNewSite_Click(object sender, EventArgs e)
        {
            using (DataTable dt = (DataTable)this.SiteList.DataSource)
            {
                dt.Rows.Add();
            }
        }

        // 変更点をファイルに反映
        private void buUpdateSiteList_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(  this.resources.GetString("MessageBox.Confitm.SiteChanges"),
                    this.resources.GetString("MessageBox.Confitm.Title"),
                     MessageBoxButtons.YesNo) == DialogResult.No) return;

            // The whole bound table goes to the manager, including rows that the delete button
            // marked Deleted.
            this.siteInfoManager.Update((DataTable)this.SiteList.DataSource);
        }

        private void btnWithdrawChanges_Click(object sender, EventArgs e)
        {
           
            if (MessageBox.Show(this.resources.GetString("MessageBox.Withdraw.SiteChanges"),
               this.resources.GetString("MessageBox.Withdraw.Title"),
                MessageBoxButtons.YesNo) == DialogResult.No) return;

            // Rebinding drops unsaved grid edits; the new binding brings its own columns, so
            // column 0 must be hidden again.
            this.SiteList.DataSource = this.siteInfoManager.RetrieveAllSites();
            this.SiteList.Refresh();
            this.SiteList.Columns[0].Visible = false;
        }

        private void btnDeleteSite_Click(object sender, EventArgs e)
        {
            // Delete on the bound row marks a loaded row Deleted, so the later update still sees
            // it, while a row added since loading is removed at once.
            if (this.SiteList.Rows.Count > 0)
                // Deleted through the bound row: Mono's Rows.Remove leaves the data row in place.
                ((DataRowView)this.SiteList.CurrentRow.DataBoundItem).Delete();
        }

        private void encryptListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PassInputDialog f = new PassInputDialog();

            // f.Pass is the confirmed entry; it becomes the store's encryption password and is
            // kept in pass.
            f.ShowDialog();
            this.siteInfoManager.Encrypt(f.Pass);
            pass = f.Pass;
            f.Close();
        }

        private void decryptToolStripMenuItem_Click(object sender, EventArgs e)
        {

            this.siteInfoManager.Decrypt();
            MessageBox.Show(this.resources.GetString("MessageBox.Info.Decrypt"));
          

        }

        private void btnFinished_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void exportListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //SaveFileDialogの設定
            this.saveXMLFileDialog.Filter = "XML files (*.xml)|*.xml" ;
            if (this.saveXMLFileDialog.ShowDialog()
                == System.Windows.Forms.DialogResult.Cancel)
                return;

            string fileName = this.saveXMLFileDialog.FileName;
            this.saveXMLFileDialog.FileName = ""; // reset for next opening

            if (fileName == "") return;
            
            // Export works on a copy, so encrypting its Pass column leaves the grid's plain values
            // untouched.
            DataTable dt = ((DataTable)this.SiteList.DataSource).Copy();

            // ReadXml loads rows whose elements match the table name, so export and import both
            // name the table SiteList.
            dt.TableName = "SiteList";

            EncTable(dt);

            dt.WriteXml(fileName, true);

        }

        private void importListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable targetTable =((DataTable)this.SiteList.DataSource);
            targetTable.TableName = "SiteList";

            //OpenFileDialogの設定
            this.openXMLFileDialog.Filter = "XML files (*.xml)|*.xml";
            if (this.openXMLFileDialog.ShowDialog()
                == System.Windows.Forms.DialogResult.Cancel)
                return;

            string fileName = this.openXMLFileDialog.FileName;
            this.openXMLFileDialog.FileName = ""; // reset for next opening

            if (fileName == "") return;

            DataTable dt = ((DataTable)this.SiteList.DataSource).Clone();


            dt.ReadXml(fileName);

            if (!DecTable(dt)) return;

            // The file's column 0 values are dropped, so Merge brings only the remaining columns
            // into the grid's table.
            dt.Columns.Remove(dt.Columns[0]); 
             
            targetTable.Merge(dt);
        }



        /// <summary>
        /// Asks for an export password, then encrypts each row's Pass in place; DBNull becomes an
        /// empty string so the string cast works, and Deleted rows are skipped since reading their
        /// fields throws.
        /// </summary>
        private void EncTable(DataTable table)
        {
            PassRequiredDialog f = new PassRequiredDialog();
            f.lblCaution.Text = resources.GetString("Message.Warn.EncryptXML");
            f.ShowDialog();
            String pass = f.Pass;
            
            f.Close();

            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (table.Rows[i].RowState != DataRowState.Deleted
                    && table.Rows[i]["Pass"].GetType() == DBNull.Value.GetType())
                    table.Rows[i]["Pass"] = "";

                if (table.Rows[i].RowState != DataRowState.Deleted)
                    table.Rows[i]["Pass"] = SltUserManager.RijndaelSimple.SimpleEncrypt(pass, (string)table.Rows[i]["Pass"]);

            }
        }

        /// <summary>
        /// Decrypts each non-deleted row's Pass with an entered password; at the first
        /// CryptographicException it shows a wrong-password message and returns false, leaving this
        /// table partly decrypted for the caller to discard.
        /// </summary>
        private Boolean DecTable(DataTable table)
        {
            PassRequiredDialog f = new PassRequiredDialog();
            f.lblCaution.Text = resources.GetString("Message.Warn.DecryptXML");
            f.ShowDialog();
            String pass = f.Pass;

            f.Close();

            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (table.Rows[i].RowState != DataRowState.Deleted)
                {
                    try
                    {
                        table.Rows[i]["Pass"] = SltUserManager.RijndaelSimple.SimpleDecrypt(pass, (string)table.Rows[i]["Pass"]);
                    }
                    catch (System.Security.Cryptography.CryptographicException)
                    {
                        MessageBox.Show(this.resources.GetString("MessageBox.Error.WrongPassword"));
                        return false;
                    }
                }
            }

            return true;
        }

        private void btnCnnt_Click(object sender, EventArgs e)
        {
            // Reads the one selected row, since MultiSelect is off; Cells[4].Value is the stored
            // password, not the asterisks that formatting displays.
            int prt = int.Parse(this.SiteList.SelectedRows[0].Cells[1].Value.ToString());
            string hst = this.SiteList.SelectedRows[0].Cells[2].Value.ToString();
            string usr = this.SiteList.SelectedRows[0].Cells[3].Value.ToString();
            string pss = this.SiteList.SelectedRows[0].Cells[4].Value.ToString();

            this.Close();

           ((MainWindow)this.Owner).Connect(hst, prt, usr, pss);
        }

        private void SiteList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Column 1 is the port, which gets its own message; any other column gets a general
            // format error.
            if (e.ColumnIndex == 1)
                MessageBox.Show(this.resources.GetString("MessageBox.Error.PortFormat"));
            else
                MessageBox.Show(this.resources.GetString("MessageBox.Error.Format"));
        }
    }
}
