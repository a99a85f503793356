namespace FtpClient
{
    partial class PassInputDialog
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
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(PassInputDialog));
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.lblCaution = new System.Windows.Forms.Label();
            this.butOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtPassword
            // 
            this.txtPassword.AccessibleDescription = null;
            this.txtPassword.AccessibleName = null;
            this.resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.BackgroundImage = null;
            this.txtPassword.Font = null;
            this.txtPassword.Name = "txtPassword";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.AccessibleDescription = null;
            this.txtConfirmPassword.AccessibleName = null;
            this.resources.ApplyResources(this.txtConfirmPassword, "txtConfirmPassword");
            this.txtConfirmPassword.BackgroundImage = null;
            this.txtConfirmPassword.Font = null;
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            // 
            // lblPassword
            // 
            this.lblPassword.AccessibleDescription = null;
            this.lblPassword.AccessibleName = null;
            this.resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.AccessibleDescription = null;
            this.lblConfirmPassword.AccessibleName = null;
            this.resources.ApplyResources(this.lblConfirmPassword, "lblConfirmPassword");
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            // 
            // lblCaution
            // 
            this.lblCaution.AccessibleDescription = null;
            this.lblCaution.AccessibleName = null;
            this.resources.ApplyResources(this.lblCaution, "lblCaution");
            this.lblCaution.AutoEllipsis = true;
            this.lblCaution.Font = null;
            this.lblCaution.Name = "lblCaution";
            // 
            // butOK
            // 
            this.butOK.AccessibleDescription = null;
            this.butOK.AccessibleName = null;
            this.resources.ApplyResources(this.butOK, "butOK");
            this.butOK.BackgroundImage = null;
            this.butOK.Font = null;
            this.butOK.Name = "butOK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // PassInputDialog
            // 
            this.AcceptButton = this.butOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.lblCaution);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtConfirmPassword);
            this.Controls.Add(this.txtPassword);
            this.Font = null;
            this.Icon = null;
            this.Name = "PassInputDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.ComponentResourceManager resources;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtConfirmPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        private System.Windows.Forms.Label lblCaution;
        private System.Windows.Forms.Button butOK;
    }
}
