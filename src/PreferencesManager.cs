/*
 * Shows the application's appSettings in a preferences dialog and writes them back. On load, each
 * TextBox gets the setting whose key equals the control's Name, and both icon combo boxes list the
 * image files in the configured image folder, with the saved choices selected. Validating handlers
 * reject malformed limits and ports. Apply saves every TextBox and ComboBox under its Name, makes
 * the next configuration read load the saved file, then has the owning MainWindow reload its
 * navigation images.
 */
namespace FtpClient
{
    using System;
    using System.Windows.Forms;
    using System.Configuration;
    using FtpClient.Properties;
    using System.IO;
    using System.Collections;
    using System.Reflection;


    public partial class PreferencesManager : Form
    {
        public PreferencesManager()
        {
            InitializeComponent();
        }

        private void PreferencesManager_Load(object sender, EventArgs e)
        {
            
            foreach (Control i in Controls)
            {
                // The exact type check skips subclasses of TextBox, and only the form's direct
                // child controls are visited.
                if (i.GetType() == typeof(TextBox))
                {
                    // The control Name is the appSettings key, so renaming a control changes which
                    // setting it shows.
                    i.Text = ConfigurationManager.AppSettings[i.Name];
                }
            }
            
            //Find the folder with the icons first
            DirectoryInfo imagesFolder = new DirectoryInfo(Application.StartupPath + ConfigurationManager.AppSettings["ImageFolder"]);
            //and then get all the image files in separate ArrayList
            ArrayList imageTypes = new ArrayList();
            // ArrayList.Contains compares strings exactly, so an upper-case extension such as
            // ".PNG" is not listed.
            imageTypes.AddRange(new string[] { ".bmp", ".jpg", ".jpeg", ".png", ".gif", ".ico" });
            foreach (FileInfo f in imagesFolder.GetFiles())
            {
                if (imageTypes.Contains(f.Extension))
                {
                    FileIcon.Items.Add(f.Name);
                    FolderIcon.Items.Add(f.Name);
                }
            }
            // The saved icon is selected only if that file was found; otherwise the combo box
            // starts with no selection.
            if(FileIcon.Items.Contains(ConfigurationManager.AppSettings["FileIcon"]))
                FileIcon.SelectedIndex = FileIcon.Items.IndexOf(ConfigurationManager.AppSettings["FileIcon"]);
            if (FolderIcon.Items.Contains(ConfigurationManager.AppSettings["FolderIcon"]))
                FolderIcon.SelectedIndex = FolderIcon.Items.IndexOf(ConfigurationManager.AppSettings["FolderIcon"]);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            Configuration tempConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach(Control c in Controls)
            {
                if(c.GetType()==typeof(TextBox) || c.GetType() == typeof(ComboBox))
                {
                    // Each TextBox and ComboBox on the form needs an existing appSettings entry
                    // with its Name; for a combo box, Text is the chosen file name.
                    tempConfig.AppSettings.Settings[c.Name].Value = c.Text;
                }
            }
            tempConfig.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
            // Mono's RefreshSection keeps the configuration it read first; dropping it makes the
            // next read load the saved file.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            // Both lookups use null-conditionals, so on a runtime without these private fields
            // this step does nothing.
            system?.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(system, null);
            ((MainWindow)this.Owner).LoadNavigationImages();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DownloadLimit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ValidateLimit(DownloadLimit.Text))
            {
                MessageBox.Show(resources.GetString("MessageBox.Error.LimitFormatError"));
                // Cancelling the Validating event keeps focus in the text box until the value
                // passes.
                e.Cancel = true;
            }
            
        }

        private void UploadLimit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ValidateLimit(UploadLimit.Text))
            {
                MessageBox.Show(resources.GetString("MessageBox.Error.LimitFormatError"));
                e.Cancel = true;
            }
        }

        private void DefaultPort_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ValidatePort(DefaultPort.Text))
            {
                MessageBox.Show(resources.GetString("MessageBox.Error.PortFormatError"));
                e.Cancel = true;
            }
        }

        public static bool ValidatePort(string port)
        {
            ushort number = 0;
            // The accepted range is 1 to 65535: "0", "65536", "-1" and "" all fail.
            return (ushort.TryParse(port, out number) && number!=0);
        }

        public static bool ValidateLimit(string limit)
        {
            uint number = 0;
            // Parsing as uint rejects negative numbers, and the bound keeps the value within int:
            // "2147483647" passes, "2147483648" fails.
            return (uint.TryParse(limit, out number) && number <= int.MaxValue);
        }
        
    }
}
