namespace FtpClient
{
    partial class PassRequiredDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PassRequiredDialog));
            this.lblCaution = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCaution
            // 
            this.lblCaution.AccessibleDescription = null;
            this.lblCaution.AccessibleName = null;
            resources.ApplyResources(this.lblCaution, "lblCaution");
            this.lblCaution.AutoEllipsis = true;
            this.lblCaution.Font = null;
            this.lblCaution.Name = "lblCaution";
            // 
            // txtPass
            // 
            this.txtPass.AccessibleDescription = null;
            this.txtPass.AccessibleName = null;
            resources.ApplyResources(this.txtPass, "txtPass");
            this.txtPass.BackgroundImage = null;
            this.txtPass.Font = null;
            this.txtPass.Name = "txtPass";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // PassRequiredDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.lblCaution);
            this.Font = null;
            this.Icon = null;
            this.Name = "PassRequiredDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label lblCaution;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.Button btnOK;
    }
}
