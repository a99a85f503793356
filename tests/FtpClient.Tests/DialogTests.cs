/*
 * Drives the preference and Site Manager dialogs of a running MainWindow and checks what they
 * show, save and report. Each test body gets the window and a record of shown messages, whose list
 * it compares in order at the end. Some tests pass a second delegate that answers the forms it is
 * given by filling or clicking them. Site tests delete the store file first so they start with no
 * sites, and they read saved rows back through a separate SQLiteUserSiteInfoManager on that file.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SltUserManager;
using Xunit;

namespace FtpClient.Tests
{
	public class DialogTests
	{
		/// <summary>
		/// The test FTP server; its Port is what a stored site is pointed at.
		/// </summary>
		private readonly FtpServer server;

		public DialogTests(FtpServer server)
		{
			this.server = server;
		}

		[Fact]
		public void Preferences_ShowsTheSettingsRefusesBadValuesAppliesAndCancels()
		{
			Ui.Run((window, dialogs) =>
			{
				// Shown modelessly, so the test can read and set its controls while it is open.
				PreferencesManager preferences = new PreferencesManager();
				preferences.Show(window);
				Assert.Equal(new[] { "0", "0", "21" }, new[] { "DownloadLimit", "UploadLimit", "DefaultPort" }.Select(n => preferences.Controls[n].Text));
				ComboBox icons = (ComboBox)preferences.Controls["FolderIcon"];
				Assert.Equal(new[] { "file.png", "folder.png" }, icons.Items.Cast<string>().OrderBy(n => n));
				Assert.Equal("folder.png", icons.Text);
				// A negative limit and then a port of 0 each fail validation and each add one
				// error message, in that order.
				preferences.Controls["DownloadLimit"].Text = "-1";
				Assert.False(preferences.ValidateChildren());
				preferences.Controls["DownloadLimit"].Text = "0";
				preferences.Controls["DefaultPort"].Text = "0";
				Assert.False(preferences.ValidateChildren());
				Assert.Equal(new[] { Ui.Text<PreferencesManager>("MessageBox.Error.LimitFormatError"), Ui.Text<PreferencesManager>("MessageBox.Error.PortFormatError") }, dialogs.Messages);
				try
				{
					preferences.Controls["DefaultPort"].Text = "2121";
					Ui.Click(preferences, "btnApply");
					Assert.True(preferences.IsDisposed);
					// Apply must write the value into the configuration file and make it readable
					// through AppSettings at once.
					Assert.Contains("\"DefaultPort\" value=\"2121\"", File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
					Assert.Equal("2121", ConfigurationManager.AppSettings["DefaultPort"]);
				}
				finally
				{
					// Runs even when an assertion fails, so the port saved by Apply does not carry
					// over to later tests.
					Ui.Prefer(window, "DefaultPort", "21");
				}
				PreferencesManager cancelled = new PreferencesManager();
				cancelled.Show(window);
				cancelled.Controls["DefaultPort"].Text = "99";
				// Cancel closes without saving 99 and shows nothing: the count stays at the two
				// validation messages.
				Ui.Click(cancelled, "btnCancel");
				Assert.True(cancelled.IsDisposed);
				Assert.Equal("21", ConfigurationManager.AppSettings["DefaultPort"]);
				Assert.Equal(2, dialogs.Messages.Count);
			});
		}

		[Fact]
		public void SiteManager_ListsSavesWithdrawsAndDeletesSites()
		{
			File.Delete(Ui.Store);
			Ui.Run((window, dialogs) =>
			{
				SiteManager manager = OpenSiteManager(window);
				DataGridView grid = Ui.Get<DataGridView>(manager, "SiteList");
				Ui.Click(manager, "btnNewSite");
				((DataTable)grid.DataSource).Rows[0].ItemArray = new object[] { DBNull.Value, 2121, "example.org", "me", "secret" };
				// The Id cell is left DBNull so the file assigns it, as Update reads the table
				// back; afterwards the Id column is hidden and the password masked.
				Ui.Click(manager, "buUpdateSiteList");
				Assert.False(grid.Columns[0].Visible);
				Assert.Equal("******", grid.Rows[0].Cells[4].FormattedValue);
				Assert.Equal("example.org", Stored().Single().Url);
				((DataTable)grid.DataSource).Rows[0][2] = "changed.org";
				// Withdraw drops the unsaved host edit and brings back the saved value.
				Ui.Click(manager, "btnWithdrawChanges");
				Assert.Equal("example.org", ((DataTable)grid.DataSource).Rows[0][2]);
				grid.CurrentCell = grid.Rows[0].Cells[1];
				// Deleting needs a current cell in the row; the deletion reaches the file only
				// with the update after it.
				Ui.Click(manager, "btnDeleteSite");
				Ui.Click(manager, "buUpdateSiteList");
				Assert.Empty(Stored());
				// A port that is not a number makes Finished report a port error, yet the manager
				// is still disposed.
				Ui.Click(manager, "btnNewSite");
				grid.CurrentCell = grid.Rows[0].Cells[1];
				grid.BeginEdit(true);
				grid.EditingControl.Text = "abc";
				grid.EndEdit();
				Ui.Click(manager, "btnFinished");
				Assert.True(manager.IsDisposed);
				// In order: a confirmation for each of the two updates with the withdrawal between
				// them, then the port error.
				Assert.Equal(new[] { "MessageBox.Confitm.SiteChanges", "MessageBox.Withdraw.SiteChanges", "MessageBox.Confitm.SiteChanges", "MessageBox.Error.PortFormat" }.Select(Ui.Text<SiteManager>), dialogs.Messages);
			});
		}

		/// <summary>
		/// Opens the Site Manager beside the window, so that the test goes on while it is open.
		/// </summary>
		private static SiteManager OpenSiteManager(MainWindow window)
		{
			SiteManager manager = new SiteManager();
			manager.Show(window);
			return manager;
		}

		private static Site[] Stored()
		{
			return Ui.OpenStore("tblusr").RetrieveAllSites_List().ToArray();
		}

		[Fact]
		public void SiteManager_ConnectsToTheSelectedSite()
		{
			File.Delete(Ui.Store);
			SQLiteUserSiteInfoManager store = Ui.OpenStore("tblusr");
			store.AddNewSite(new Site(server.Port, "127.0.0.1", "user", "pass"));
			Ui.Run((window, dialogs) =>
			{
				Ui.Click(window, "OpenSiteManagerToolStripMenuItem");
				// Connecting goes through the queue, so the test waits for an empty queue and the
				// listed root.
				Ui.WaitFor(() => window.TaskQueue.Items.Count == 0 && window.ftpNavigation.CurrentDirectory == "/");
				Assert.True(window.ftpNavigation.FTPcn.Connected());
			}, delegate(Form manager)
			{
				// Picks the only stored site in the Site Manager form this delegate is given, then
				// connects.
				Ui.Get<DataGridView>(manager, "SiteList").Rows[0].Selected = true;
				Ui.Click(manager, "btnCnnt");
				return true;
			});
		}

		[Fact]
		public void EncryptList_PutsAPasswordOnTheStoreThatEachOpeningAsksForUntilDecrypted()
		{
			File.Delete(Ui.Store);
			Ui.Run((window, dialogs) =>
			{
				SiteManager manager = OpenSiteManager(window);
				// The first password answer is refused as not matching; the next pair sets the
				// password.
				Ui.Click(manager, "encryptListToolStripMenuItem");
				Ui.Click(manager, "btnFinished");
				Assert.False(new SQLiteUserSiteInfoManager("tblusr", Ui.Store).ConnectWithoutPass());
				// The history was opened before the password was put on: the History menu opens it again.
				Ui.Click(window, "historyToolStripMenuItem");
				// Given a wrong password, the Site Manager closes itself at once.
				SiteManager refused = OpenSiteManager(window);
				Assert.True(refused.IsDisposed);
				manager = OpenSiteManager(window);
				// With the right password it opens, and Decrypt removes the password so a plain
				// open works again.
				Ui.Click(manager, "decryptToolStripMenuItem");
				Assert.True(new SQLiteUserSiteInfoManager("tblusr", Ui.Store).ConnectWithoutPass());
				Assert.Equal(new[] { "MessageBox.Error.PassNotMatch" }.Select(Ui.Text<PassInputDialog>).Concat(new[] { "MessageBox.Error.WrongPassword", "MessageBox.Info.Decrypt" }.Select(Ui.Text<SiteManager>)), dialogs.Messages);
			}, Dialogs.Passwords("a|b", "key", "key", "wrong", "key"));
		}

		[Fact]
		public void ExportAndImport_CarryTheSitesWithTheirPasswordsEncryptedInAnXmlFile()
		{
			File.Delete(Ui.Store);
			SQLiteUserSiteInfoManager store = Ui.OpenStore("tblusr");
			store.AddNewSite(new Site(2121, "example.org", "me", "secret"));
			string file = Path.Combine(Ui.NewFolder(), "sites.xml");
			Func<Form, bool> passwords = Dialogs.Passwords("xml", "wrong", "xml");
			Ui.Run((window, dialogs) =>
			{
				SiteManager manager = OpenSiteManager(window);
				Ui.Get<SaveFileDialog>(manager, "saveXMLFileDialog").FileName = file;
				Ui.Click(manager, "exportListToolStripMenuItem");
				string xml = File.ReadAllText(file);
				Assert.Contains("example.org", xml);
				Assert.DoesNotContain("secret", xml);
				// The first import gets a wrong password and adds nothing; the second adds the
				// site again, taking the table from 1 row to 2.
				foreach (int rows in new[] { 1, 2 })
				{
					Ui.Get<OpenFileDialog>(manager, "openXMLFileDialog").FileName = file;
					Ui.Click(manager, "importListToolStripMenuItem");
					Assert.Equal(rows, ((DataTable)Ui.Get<DataGridView>(manager, "SiteList").DataSource).Rows.Count);
				}
				Assert.Equal("secret", ((DataTable)Ui.Get<DataGridView>(manager, "SiteList").DataSource).Rows[1]["Pass"]);
				Assert.Equal(new[] { Ui.Text<SiteManager>("MessageBox.Error.WrongPassword") }, dialogs.Messages);
			}, delegate(Form form)
			{
				// Password dialogs go to the listed answers; any other form is confirmed through
				// its AcceptButton.
				if (form is PassRequiredDialog) return passwords(form);
				((Button)form.AcceptButton).PerformClick();
				return true;
			});
		}
	}
}
