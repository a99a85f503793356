namespace FtpClient
{
    partial class SiteManager
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteManager));
            this.SiteList = new System.Windows.Forms.DataGridView();
            this.btnNewSite = new System.Windows.Forms.Button();
            this.buUpdateSiteList = new System.Windows.Forms.Button();
            this.btnDeleteSite = new System.Windows.Forms.Button();
            this.btnWithdrawChanges = new System.Windows.Forms.Button();
            this.SiteManagerMenuBar = new System.Windows.Forms.MenuStrip();
            this.favoritesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.encryptListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.decryptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFinished = new System.Windows.Forms.Button();
            this.saveXMLFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openXMLFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnCnnt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.SiteList)).BeginInit();
            this.SiteManagerMenuBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // SiteList
            // 
            this.SiteList.AccessibleDescription = null;
            this.SiteList.AccessibleName = null;
            this.SiteList.AllowUserToAddRows = false;
            this.resources.ApplyResources(this.SiteList, "SiteList");
            this.SiteList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.SiteList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.SiteList.BackgroundImage = null;
            this.SiteList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SiteList.Font = null;
            this.SiteList.MultiSelect = false;
            this.SiteList.Name = "SiteList";
            this.SiteList.RowHeadersVisible = false;
            this.SiteList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SiteList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.SiteList_CellFormatting);
            this.SiteList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.SiteList_DataError);
            // 
            // btnNewSite
            // 
            this.btnNewSite.AccessibleDescription = null;
            this.btnNewSite.AccessibleName = null;
            this.resources.ApplyResources(this.btnNewSite, "btnNewSite");
            this.btnNewSite.BackgroundImage = null;
            this.btnNewSite.Font = null;
            this.btnNewSite.Name = "btnNewSite";
            this.btnNewSite.UseVisualStyleBackColor = true;
            this.btnNewSite.Click += new System.EventHandler(this.btnNewSite_Click);
            // 
            // buUpdateSiteList
            // 
            this.buUpdateSiteList.AccessibleDescription = null;
            this.buUpdateSiteList.AccessibleName = null;
            this.resources.ApplyResources(this.buUpdateSiteList, "buUpdateSiteList");
            this.buUpdateSiteList.BackgroundImage = null;
            this.buUpdateSiteList.Font = null;
            this.buUpdateSiteList.Name = "buUpdateSiteList";
            this.buUpdateSiteList.UseVisualStyleBackColor = true;
            this.buUpdateSiteList.Click += new System.EventHandler(this.buUpdateSiteList_Click);
            // 
            // btnDeleteSite
            // 
            this.btnDeleteSite.AccessibleDescription = null;
            this.btnDeleteSite.AccessibleName = null;
            this.resources.ApplyResources(this.btnDeleteSite, "btnDeleteSite");
            this.btnDeleteSite.BackgroundImage = null;
            this.btnDeleteSite.Font = null;
            this.btnDeleteSite.Name = "btnDeleteSite";
            this.btnDeleteSite.UseVisualStyleBackColor = true;
            this.btnDeleteSite.Click += new System.EventHandler(this.btnDeleteSite_Click);
            // 
            // btnWithdrawChanges
            // 
            this.btnWithdrawChanges.AccessibleDescription = null;
            this.btnWithdrawChanges.AccessibleName = null;
            this.resources.ApplyResources(this.btnWithdrawChanges, "btnWithdrawChanges");
            this.btnWithdrawChanges.BackgroundImage = null;
            this.btnWithdrawChanges.Font = null;
            this.btnWithdrawChanges.Name = "btnWithdrawChanges";
            this.btnWithdrawChanges.UseVisualStyleBackColor = true;
            this.btnWithdrawChanges.Click += new System.EventHandler(this.btnWithdrawChanges_Click);
            // 
            // SiteManagerMenuBar
            // 
            this.SiteManagerMenuBar.AccessibleDescription = null;
            this.SiteManagerMenuBar.AccessibleName = null;
            this.resources.ApplyResources(this.SiteManagerMenuBar, "SiteManagerMenuBar");
            this.SiteManagerMenuBar.BackgroundImage = null;
            this.SiteManagerMenuBar.Font = null;
            this.SiteManagerMenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.favoritesToolStripMenuItem});
            this.SiteManagerMenuBar.Name = "SiteManagerMenuBar";
            // 
            // favoritesToolStripMenuItem
            // 
            this.favoritesToolStripMenuItem.AccessibleDescription = null;
            this.favoritesToolStripMenuItem.AccessibleName = null;
            this.resources.ApplyResources(this.favoritesToolStripMenuItem, "favoritesToolStripMenuItem");
            this.favoritesToolStripMenuItem.BackgroundImage = null;
            this.favoritesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.encryptListToolStripMenuItem,
            this.decryptToolStripMenuItem,
            this.exportListToolStripMenuItem,
            this.importListToolStripMenuItem});
            this.favoritesToolStripMenuItem.Name = "favoritesToolStripMenuItem";
            this.favoritesToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // encryptListToolStripMenuItem
            // 
            this.encryptListToolStripMenuItem.AccessibleDescription = null;
            this.encryptListToolStripMenuItem.AccessibleName = null;
            this.resources.ApplyResources(this.encryptListToolStripMenuItem, "encryptListToolStripMenuItem");
            this.encryptListToolStripMenuItem.BackgroundImage = null;
            this.encryptListToolStripMenuItem.Name = "encryptListToolStripMenuItem";
            this.encryptListToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.encryptListToolStripMenuItem.Click += new System.EventHandler(this.encryptListToolStripMenuItem_Click);
            // 
            // decryptToolStripMenuItem
            // 
            this.decryptToolStripMenuItem.AccessibleDescription = null;
            this.decryptToolStripMenuItem.AccessibleName = null;
            this.resources.ApplyResources(this.decryptToolStripMenuItem, "decryptToolStripMenuItem");
            this.decryptToolStripMenuItem.BackgroundImage = null;
            this.decryptToolStripMenuItem.Name = "decryptToolStripMenuItem";
            this.decryptToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.decryptToolStripMenuItem.Click += new System.EventHandler(this.decryptToolStripMenuItem_Click);
            // 
            // exportListToolStripMenuItem
            // 
            this.exportListToolStripMenuItem.AccessibleDescription = null;
            this.exportListToolStripMenuItem.AccessibleName = null;
            this.resources.ApplyResources(this.exportListToolStripMenuItem, "exportListToolStripMenuItem");
            this.exportListToolStripMenuItem.BackgroundImage = null;
            this.exportListToolStripMenuItem.Name = "exportListToolStripMenuItem";
            this.exportListToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.exportListToolStripMenuItem.Click += new System.EventHandler(this.exportListToolStripMenuItem_Click);
            // 
            // importListToolStripMenuItem
            // 
            this.importListToolStripMenuItem.AccessibleDescription = null;
            this.importListToolStripMenuItem.AccessibleName = null;
            this.resources.ApplyResources(this.importListToolStripMenuItem, "importListToolStripMenuItem");
            this.importListToolStripMenuItem.BackgroundImage = null;
            this.importListToolStripMenuItem.Name = "importListToolStripMenuItem";
            this.importListToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.importListToolStripMenuItem.Click += new System.EventHandler(this.importListToolStripMenuItem_Click);
            // 
            // btnFinished
            // 
            this.btnFinished.AccessibleDescription = null;
            this.btnFinished.AccessibleName = null;
            this.resources.ApplyResources(this.btnFinished, "btnFinished");
            this.btnFinished.BackgroundImage = null;
            this.btnFinished.Font = null;
            this.btnFinished.Name = "btnFinished";
            this.btnFinished.UseVisualStyleBackColor = true;
            this.btnFinished.Click += new System.EventHandler(this.btnFinished_Click);
            // 
            // saveXMLFileDialog
            // 
            this.resources.ApplyResources(this.saveXMLFileDialog, "saveXMLFileDialog");
            // 
            // openXMLFileDialog
            // 
            this.resources.ApplyResources(this.openXMLFileDialog, "openXMLFileDialog");
            // 
            // btnCnnt
            // 
            this.btnCnnt.AccessibleDescription = null;
            this.btnCnnt.AccessibleName = null;
            this.resources.ApplyResources(this.btnCnnt, "btnCnnt");
            this.btnCnnt.BackgroundImage = null;
            this.btnCnnt.Font = null;
            this.btnCnnt.Name = "btnCnnt";
            this.btnCnnt.UseVisualStyleBackColor = true;
            this.btnCnnt.Click += new System.EventHandler(this.btnCnnt_Click);
            // 
            // SiteManager
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnCnnt);
            this.Controls.Add(this.btnFinished);
            this.Controls.Add(this.btnWithdrawChanges);
            this.Controls.Add(this.btnDeleteSite);
            this.Controls.Add(this.buUpdateSiteList);
            this.Controls.Add(this.btnNewSite);
            this.Controls.Add(this.SiteList);
            this.Controls.Add(this.SiteManagerMenuBar);
            this.Font = null;
            this.Icon = null;
            this.MainMenuStrip = this.SiteManagerMenuBar;
            this.Name = "SiteManager";
            this.Load += new System.EventHandler(this.SiteManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SiteList)).EndInit();
            this.SiteManagerMenuBar.ResumeLayout(false);
            this.SiteManagerMenuBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.ComponentResourceManager resources;
        private System.Windows.Forms.DataGridView SiteList;
        private System.Windows.Forms.Button btnNewSite;
        private System.Windows.Forms.Button buUpdateSiteList;
        private System.Windows.Forms.Button btnDeleteSite;
        private System.Windows.Forms.Button btnWithdrawChanges;
        private System.Windows.Forms.MenuStrip SiteManagerMenuBar;
        private System.Windows.Forms.ToolStripMenuItem favoritesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem encryptListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem decryptToolStripMenuItem;
        private System.Windows.Forms.Button btnFinished;
        private System.Windows.Forms.ToolStripMenuItem exportListToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveXMLFileDialog;
        private System.Windows.Forms.ToolStripMenuItem importListToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openXMLFileDialog;
        private System.Windows.Forms.Button btnCnnt;
    }
}
