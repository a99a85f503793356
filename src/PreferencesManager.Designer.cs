namespace FtpClient
{
    partial class PreferencesManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.ComponentResourceManager resources;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesManager));
            this.ChooseIconOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.PreferencesHelp = new System.Windows.Forms.ToolTip(this.components);
            this.lblFolderIcon = new System.Windows.Forms.Label();
            this.lblFileIcon = new System.Windows.Forms.Label();
            this.DownloadLimit = new System.Windows.Forms.TextBox();
            this.UploadLimit = new System.Windows.Forms.TextBox();
            this.lblDonwloadLimit = new System.Windows.Forms.Label();
            this.DefaultPort = new System.Windows.Forms.TextBox();
            this.lblDefaultPort = new System.Windows.Forms.Label();
            this.lblUploadLimit = new System.Windows.Forms.Label();
            this.networkGroupBox = new System.Windows.Forms.GroupBox();
            this.FileIcon = new System.Windows.Forms.ComboBox();
            this.FolderIcon = new System.Windows.Forms.ComboBox();
            this.appearanceGroupBox = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // ChooseIconOpenFileDialog
            // 
            this.resources.ApplyResources(this.ChooseIconOpenFileDialog, "ChooseIconOpenFileDialog");
            // 
            // btnApply
            // 
            this.btnApply.AccessibleDescription = null;
            this.btnApply.AccessibleName = null;
            this.resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.BackgroundImage = null;
            this.btnApply.Font = null;
            this.btnApply.Name = "btnApply";
            this.PreferencesHelp.SetToolTip(this.btnApply, this.resources.GetString("btnApply.ToolTip"));
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            this.resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.PreferencesHelp.SetToolTip(this.btnCancel, this.resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblFolderIcon
            // 
            this.lblFolderIcon.AccessibleDescription = null;
            this.lblFolderIcon.AccessibleName = null;
            this.resources.ApplyResources(this.lblFolderIcon, "lblFolderIcon");
            this.lblFolderIcon.Font = null;
            this.lblFolderIcon.Name = "lblFolderIcon";
            this.PreferencesHelp.SetToolTip(this.lblFolderIcon, this.resources.GetString("lblFolderIcon.ToolTip"));
            // 
            // lblFileIcon
            // 
            this.lblFileIcon.AccessibleDescription = null;
            this.lblFileIcon.AccessibleName = null;
            this.resources.ApplyResources(this.lblFileIcon, "lblFileIcon");
            this.lblFileIcon.Font = null;
            this.lblFileIcon.Name = "lblFileIcon";
            this.PreferencesHelp.SetToolTip(this.lblFileIcon, this.resources.GetString("lblFileIcon.ToolTip"));
            // 
            // DownloadLimit
            // 
            this.DownloadLimit.AccessibleDescription = null;
            this.DownloadLimit.AccessibleName = null;
            this.resources.ApplyResources(this.DownloadLimit, "DownloadLimit");
            this.DownloadLimit.BackgroundImage = null;
            this.DownloadLimit.Font = null;
            this.DownloadLimit.Name = "DownloadLimit";
            this.PreferencesHelp.SetToolTip(this.DownloadLimit, this.resources.GetString("DownloadLimit.ToolTip"));
            this.DownloadLimit.Validating += new System.ComponentModel.CancelEventHandler(this.DownloadLimit_Validating);
            // 
            // UploadLimit
            // 
            this.UploadLimit.AccessibleDescription = null;
            this.UploadLimit.AccessibleName = null;
            this.resources.ApplyResources(this.UploadLimit, "UploadLimit");
            this.UploadLimit.BackgroundImage = null;
            this.UploadLimit.Font = null;
            this.UploadLimit.Name = "UploadLimit";
            this.PreferencesHelp.SetToolTip(this.UploadLimit, this.resources.GetString("UploadLimit.ToolTip"));
            this.UploadLimit.Validating += new System.ComponentModel.CancelEventHandler(this.UploadLimit_Validating);
            // 
            // lblDonwloadLimit
            // 
            this.lblDonwloadLimit.AccessibleDescription = null;
            this.lblDonwloadLimit.AccessibleName = null;
            this.resources.ApplyResources(this.lblDonwloadLimit, "lblDonwloadLimit");
            this.lblDonwloadLimit.Font = null;
            this.lblDonwloadLimit.Name = "lblDonwloadLimit";
            this.PreferencesHelp.SetToolTip(this.lblDonwloadLimit, this.resources.GetString("lblDonwloadLimit.ToolTip"));
            // 
            // DefaultPort
            // 
            this.DefaultPort.AccessibleDescription = null;
            this.DefaultPort.AccessibleName = null;
            this.resources.ApplyResources(this.DefaultPort, "DefaultPort");
            this.DefaultPort.BackgroundImage = null;
            this.DefaultPort.Font = null;
            this.DefaultPort.Name = "DefaultPort";
            this.PreferencesHelp.SetToolTip(this.DefaultPort, this.resources.GetString("DefaultPort.ToolTip"));
            this.DefaultPort.Validating += new System.ComponentModel.CancelEventHandler(this.DefaultPort_Validating);
            // 
            // lblDefaultPort
            // 
            this.lblDefaultPort.AccessibleDescription = null;
            this.lblDefaultPort.AccessibleName = null;
            this.resources.ApplyResources(this.lblDefaultPort, "lblDefaultPort");
            this.lblDefaultPort.Font = null;
            this.lblDefaultPort.Name = "lblDefaultPort";
            this.PreferencesHelp.SetToolTip(this.lblDefaultPort, this.resources.GetString("lblDefaultPort.ToolTip"));
            // 
            // lblUploadLimit
            // 
            this.lblUploadLimit.AccessibleDescription = null;
            this.lblUploadLimit.AccessibleName = null;
            this.resources.ApplyResources(this.lblUploadLimit, "lblUploadLimit");
            this.lblUploadLimit.Font = null;
            this.lblUploadLimit.Name = "lblUploadLimit";
            this.PreferencesHelp.SetToolTip(this.lblUploadLimit, this.resources.GetString("lblUploadLimit.ToolTip"));
            // 
            // networkGroupBox
            // 
            this.networkGroupBox.AccessibleDescription = null;
            this.networkGroupBox.AccessibleName = null;
            this.resources.ApplyResources(this.networkGroupBox, "networkGroupBox");
            this.networkGroupBox.BackgroundImage = null;
            this.networkGroupBox.Font = null;
            this.networkGroupBox.Name = "networkGroupBox";
            this.networkGroupBox.TabStop = false;
            this.PreferencesHelp.SetToolTip(this.networkGroupBox, this.resources.GetString("networkGroupBox.ToolTip"));
            // 
            // FileIcon
            // 
            this.FileIcon.AccessibleDescription = null;
            this.FileIcon.AccessibleName = null;
            this.resources.ApplyResources(this.FileIcon, "FileIcon");
            this.FileIcon.BackgroundImage = null;
            this.FileIcon.Font = null;
            this.FileIcon.FormattingEnabled = true;
            this.FileIcon.Name = "FileIcon";
            this.PreferencesHelp.SetToolTip(this.FileIcon, this.resources.GetString("FileIcon.ToolTip"));
            // 
            // FolderIcon
            // 
            this.FolderIcon.AccessibleDescription = null;
            this.FolderIcon.AccessibleName = null;
            this.resources.ApplyResources(this.FolderIcon, "FolderIcon");
            this.FolderIcon.BackgroundImage = null;
            this.FolderIcon.Font = null;
            this.FolderIcon.FormattingEnabled = true;
            this.FolderIcon.Name = "FolderIcon";
            this.PreferencesHelp.SetToolTip(this.FolderIcon, this.resources.GetString("FolderIcon.ToolTip"));
            // 
            // appearanceGroupBox
            // 
            this.appearanceGroupBox.AccessibleDescription = null;
            this.appearanceGroupBox.AccessibleName = null;
            this.resources.ApplyResources(this.appearanceGroupBox, "appearanceGroupBox");
            this.appearanceGroupBox.BackgroundImage = null;
            this.appearanceGroupBox.Font = null;
            this.appearanceGroupBox.Name = "appearanceGroupBox";
            this.appearanceGroupBox.TabStop = false;
            this.PreferencesHelp.SetToolTip(this.appearanceGroupBox, this.resources.GetString("appearanceGroupBox.ToolTip"));
            // 
            // PreferencesManager
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.DownloadLimit);
            this.Controls.Add(this.UploadLimit);
            this.Controls.Add(this.lblDonwloadLimit);
            this.Controls.Add(this.DefaultPort);
            this.Controls.Add(this.lblDefaultPort);
            this.Controls.Add(this.lblUploadLimit);
            this.Controls.Add(this.lblFolderIcon);
            this.Controls.Add(this.lblFileIcon);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.FileIcon);
            this.Controls.Add(this.FolderIcon);
            this.Controls.Add(this.networkGroupBox);
            this.Controls.Add(this.appearanceGroupBox);
            this.Font = null;
            this.Icon = null;
            this.Name = "PreferencesManager";
            this.PreferencesHelp.SetToolTip(this, this.resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.PreferencesManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.OpenFileDialog ChooseIconOpenFileDialog;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolTip PreferencesHelp;
        private System.Windows.Forms.Label lblFolderIcon;
        private System.Windows.Forms.Label lblFileIcon;
        private System.Windows.Forms.TextBox DownloadLimit;
        private System.Windows.Forms.TextBox UploadLimit;
        private System.Windows.Forms.Label lblDonwloadLimit;
        private System.Windows.Forms.TextBox DefaultPort;
        private System.Windows.Forms.Label lblDefaultPort;
        private System.Windows.Forms.Label lblUploadLimit;
        private System.Windows.Forms.GroupBox networkGroupBox;
        private System.Windows.Forms.ComboBox FileIcon;
        private System.Windows.Forms.ComboBox FolderIcon;
        private System.Windows.Forms.GroupBox appearanceGroupBox;
    }
}
