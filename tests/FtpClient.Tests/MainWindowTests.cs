/*
 * Runs the main window against the test FTP server and checks connecting, both file lists, the
 * task queue with pause, resume, stop and speed limits, the connection history and the language
 * switch. Remote actions are only queued from the lists, so most tests act on the UI and then wait
 * until the queue is empty or the remote list changes. Tests that change a preference, the store
 * or the UI culture undo it in finally, so each later test starts from the defaults.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NavigationList;
using SltUserManager;
using Xunit;

namespace FtpClient.Tests
{
	public class MainWindowTests
	{
		private readonly FtpServer server;

		public MainWindowTests(FtpServer server)
		{
			this.server = server;
		}

		[Fact]
		public void Start_OpensMaximizedOnTheWorkingDirectoryWithBothIcons()
		{
			// The window is built here directly, so its state right after construction is checked:
			// maximized on the working directory, both icons loaded, the store file created and no
			// message shown.
			using (Dialogs dialogs = new Dialogs())
			using (MainWindow window = new MainWindow())
			{
				Assert.Equal(FormWindowState.Maximized, window.WindowState);
				Assert.Equal(Environment.CurrentDirectory, window.localNavigation.CurrentDirectory);
				Assert.NotNull(Ui.Row(window.localNavigation, "FtpClient.exe"));
				Assert.True(window.localNavigation.SmallImageList.Images.ContainsKey(ListViewImages.Folder));
				Assert.True(window.localNavigation.SmallImageList.Images.ContainsKey(ListViewImages.File));
				Assert.True(File.Exists(Ui.Store));
				Assert.Empty(dialogs.Messages);
			}
		}

		[Fact]
		public void Start_AsksForTheStorePasswordAndReportsAWrongOne()
		{
			File.Delete(Ui.Store);
			SQLiteUserSiteInfoManager store = Ui.OpenStore("tblusr");
			store.Encrypt("secret");
			store.connection.Close();
			try
			{
				// With the right password the window starts silently; with a wrong one it reports
				// that the store could not be opened.
				Ui.Run((window, dialogs) => Assert.Empty(dialogs.Messages), Dialogs.Passwords("secret"));
				Ui.Run((window, dialogs) =>
				{
					Assert.Equal(new[] { Ui.Text<MainWindow>("MessageBox.Error.ConnectToDB") }, dialogs.Messages);
					// Without its store the program goes on: it connects, History asks again and
					// lists nothing, and Clear history changes nothing.
					Ui.Connect(window, server.Port);
					Assert.Equal("/", window.ftpNavigation.CurrentDirectory);
					ToolStripMenuItem menu = Ui.Get<ToolStripMenuItem>(window, "historyToolStripMenuItem");
					menu.PerformClick();
					// History asks again and, given the second wrong password, adds the second
					// message.
					Assert.Equal(2, dialogs.Messages.Count);
					Ui.Click(window, "clearHistoryToolStripMenuItem");
					// Only the two fixed items stay, as RetrieveAllSites_List returns an empty
					// list for a store that is not open.
					Assert.Equal(2, menu.DropDownItems.Count);
				}, Dialogs.Passwords("wrong", "wrong"));
			}
			finally
			{
				// Removing the encrypted file keeps later tests from being asked for its password.
				File.Delete(Ui.Store);
			}
		}

		[Fact]
		public void Connect_FromTheToolbarListsTheRootAndKeepsTheSiteInHistory()
		{
			// A 10-byte file in the server root; its size column must read 10.
			server.File("root.txt", 10);
			Ui.Run((window, dialogs) =>
			{
				Ui.Connect(window, server.Port);
				Assert.True(window.ftpNavigation.FTPcn.Connected());
				Assert.Equal("/", window.ftpNavigation.CurrentDirectory);
				Assert.Equal("10", Ui.Row(window.ftpNavigation, "root.txt").SubItems[1].Text);
				SQLiteUserSiteInfoManager history = Ui.OpenStore("tblhistory");
				Site last = history.RetrieveAllSites_List().Last();
				// Port is stored as long, so the expected value is cast: a boxed int and a boxed
				// long are not Equal.
				Assert.Equal(new object[] { (long)server.Port, "127.0.0.1", "user", "pass" }, new object[] { last.Port, last.Url, last.User, last.Pass });
				Assert.Empty(dialogs.Messages);
			});
		}

		[Fact]
		public void Connect_RefusesNoHostASecondConnectionAndAWrongLogin()
		{
			Ui.Run((window, dialogs) =>
			{
				// No host gives the no-host message; a wrong password gives the connect error,
				// which FtpNav.Run builds as the resource text, a line break and the exception
				// message, hence StartsWith.
				Ui.Click(window, "btnConnect");
				Ui.Connect(window, server.Port, "wrong");
				Assert.False(window.ftpNavigation.FTPcn.Connected());
				Ui.Get<ToolStripTextBox>(window, "txtPass").Text = "pass";
				Ui.Click(window, "btnConnect");
				// Both of these come while connected and each gives the already-connected message.
				Ui.Connect(window, server.Port);
				Ui.Connect(window, server.Port);
				Assert.Equal(Ui.Text<MainWindow>("MessageBox.Error.NoHost"), dialogs.Messages[0]);
				Assert.StartsWith(Ui.Text<MainWindow>("MessageBox.Error.Connect"), dialogs.Messages[1]);
				Assert.Equal(Enumerable.Repeat(Ui.Text<MainWindow>("MessageBox.Error.AlreadyConnected"), 2), dialogs.Messages.Skip(2));
			});
		}

		[Fact]
		public void Connect_WithAnEmptyPortTakesDefaultPort()
		{
			Ui.Run((window, dialogs) =>
			{
				Ui.Get<ToolStripTextBox>(window, "txtHost").Text = "127.0.0.1";
				Ui.Click(window, "btnConnect");
				// Waits for an empty queue with one message shown; only the default port written
				// into the box is checked.
				Ui.WaitFor(() => window.TaskQueue.Items.Count == 0 && dialogs.Messages.Count == 1);
				Assert.Equal("21", Ui.Get<ToolStripTextBox>(window, "txtPort").Text);
			});
		}

		[Fact]
		public void PortField_RefusesAPortThatValidatePortRefuses()
		{
			Ui.Run((window, dialogs) =>
			{
				ToolStripTextBox port = Ui.Get<ToolStripTextBox>(window, "txtPort");
				// 70000 is above 65535, the highest TCP port, so validation fails.
				port.Text = "70000";
				Assert.False(window.ValidateChildren());
				port.Text = "abc";
				// A non-numeric port stops Connect before any task is queued; each refusal gives
				// one port-format message.
				Ui.Click(window, "btnConnect");
				Assert.Empty(window.TaskQueue.Items);
				Assert.Equal(Enumerable.Repeat(Ui.Text<MainWindow>("MessageBox.Error.PortFormat"), 2), dialogs.Messages);
				// An empty port passes, since Connect then takes the default.
				port.Text = "";
				Assert.True(window.ValidateChildren());
			});
		}

		[Fact]
		public void Disconnect_StopsTheQueueAndSaysSoWhenNotConnected()
		{
			Ui.Run((window, dialogs) =>
			{
				Ui.Connect(window, server.Port);
				Ui.Click(window, "btnDisconnect");
				Assert.False(window.ftpNavigation.FTPcn.Connected());
				// The queue thread must end within five seconds and leave no tasks; FtpNav.Run
				// lets the thread abort pass without a message.
				Assert.True(window.QueueThread.Join(5000));
				Assert.Empty(window.TaskQueue.Items);
				Ui.Click(window, "btnDisconnect");
				Assert.Equal(new[] { Ui.Text<MainWindow>("MessageBox.Error.AlreadyDisconnected") }, dialogs.Messages);
			});
		}

		[Fact]
		public void LocalList_OpensAFolderAndGoesBackUp()
		{
			string folder = Ui.NewFolder();
			// in.txt holds the single byte x, so its size column reads 1.
			File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "inner")).FullName, "in.txt"), "x");
			Ui.Run((window, dialogs) =>
			{
				window.localNavigation.ReConstructList(folder);
				// Local folders open at once, without the queue: each row's Name is a full path,
				// and for .. the parent's full path.
				Ui.Open(window.localNavigation, "inner");
				Assert.Equal(Path.Combine(folder, "inner"), window.localNavigation.CurrentDirectory);
				Assert.Equal("1", Ui.Row(window.localNavigation, "in.txt").SubItems[1].Text);
				Ui.Open(window.localNavigation, "..");
				Assert.Equal(folder, window.localNavigation.CurrentDirectory);
			});
		}

		[Fact]
		public void RemoteList_OpensAFolderAndGoesBackUpThroughTheQueue()
		{
			Directory.CreateDirectory(Path.Combine(server.Root, "sub"));
			File.WriteAllText(Path.Combine(server.Root, "sub", "in.txt"), "x");
			Ui.Run((window, dialogs) =>
			{
				Ui.Connect(window, server.Port);
				Ui.Open(window.ftpNavigation, "sub");
				// Opening sub only queues a ChDir whose destination is RemotePath("sub"): "/"
				// trimmed to "" plus "/sub" gives "/sub".
				Assert.Equal(new[] { Tasks.ChDir, "/sub" }, new[] { window.TaskQueue.Items[0].Text, window.TaskQueue.Items[0].SubItems[2].Text });
				Ui.WaitFor(() => window.ftpNavigation.CurrentDirectory == "/sub");
				Assert.NotNull(Ui.Row(window.ftpNavigation, "in.txt"));
				// Going up from /sub: TrimEnd leaves /sub, its last slash is at 0, so Substring(0,
				// 1) gives /.
				Ui.Open(window.ftpNavigation, "..");
				Ui.WaitFor(() => window.ftpNavigation.CurrentDirectory == "/");
				Assert.NotNull(Ui.Row(window.ftpNavigation, "sub"));
			});
		}

		[Fact]
		public void Download_FromTheButtonAndTheMenuLandsInTheLocalFolderWithProgressAndSpeed()
		{
			byte[] data = File.ReadAllBytes(server.File("down.bin", 300000));
			string folder = Ui.NewFolder();
			Ui.Run((window, dialogs) =>
			{
				Ui.Connect(window, server.Port);
				window.localNavigation.ReConstructList(folder);
				string columns = "";
				// OnTaskEnd forwards OnWorkEnd, raised in Transfer's finally on the queue thread;
				// the row is read through Invoke so the list is touched on the UI thread.
				window.ftpNavigation.OnTaskEnd += delegate
				{
					window.Invoke((MethodInvoker)delegate
					{
						ListViewItem task = window.TaskQueue.Items[window.QExecuter.CurrentTask];
						columns = task.SubItems[4].Text + " " + task.SubItems[5].Text;
					});
				};
				Ui.Select(window.ftpNavigation, "down.bin");
				Ui.Click(window, "btnDownload");
				Assert.Equal(Tasks.Download, window.TaskQueue.Items[0].Text);
				Ui.WaitFor(() => window.TaskQueue.Items.Count == 0 && Ui.Row(window.localNavigation, "down.bin") != null);
				Assert.Equal(data, File.ReadAllBytes(Path.Combine(folder, "down.bin")));
				// By the end, progress column 4 reads 100.00% and speed column 5 a number with two
				// decimals.
				Assert.Matches(@"^100\.00% \d+\.\d\d$", columns);
				// The file is deleted so File.Exists proves the second download, started from the
				// menu with the remote row still selected.
				File.Delete(Path.Combine(folder, "down.bin"));
				window.ftpNavigation.DownloadToolStripMenuItem.PerformClick();
				Ui.WaitFor(() => File.Exists(Path.Combine(folder, "down.bin")) && window.TaskQueue.Items.Count == 0);
				Assert.Empty(dialogs.Messages);
			});
		}

		[Fact]
		public void Upload_FromTheButtonAndTheMenuLandsInTheRemoteFolder()
		{
			string folder = Ui.NewFolder();
			File.WriteAllText(Path.Combine(folder, "up.txt"), "uploaded");
			File.WriteAllText(Path.Combine(folder, "up2.txt"), "again");
			Ui.Run((window, dialogs) =>
			{
				Ui.Connect(window, server.Port);
				window.localNavigation.ReConstructList(folder);
				Ui.Select(window.localNavigation, "up.txt");
				Ui.Click(window, "btnUpload");
				Assert.Equal(Tasks.Upload, window.TaskQueue.Items[0].Text);
				Ui.WaitFor(() => Ui.Row(window.ftpNavigation, "up.txt") != null);
				Assert.Equal("uploaded", File.ReadAllText(Path.Combine(server.Root, "up.txt")));
				Ui.Select(window.localNavigation, "up2.txt");
				// The menu item uploads the selected local row just as the button did.
				window.localNavigation.UploadToolStripMenuItem.PerformClick();
				Ui.WaitFor(() => Ui.Row(window.ftpNavigation, "up2.txt") != null);
				Assert.Empty(dialogs.Messages);
			});
		}

		[Fact]
		public void RenameAndDelete_RunAsTasksOnTheRemoteFiles()
		{
			server.File("old.txt", 5);
			server.File("gone.txt", 5);
			Ui.Run((window, dialogs) =>
			{
				Ui.Connect(window, server.Port);
				ListViewItem row = Ui.Row(window.ftpNavigation, "old.txt");
				// Raises the label edit as the list would: this queues Rename and sets the row's
				// Name to the new name before the task runs.
				Ui.Raise(window.ftpNavigation, "OnAfterLabelEdit", new LabelEditEventArgs(row.Index, "new.txt"));
				Assert.Equal(Tasks.Rename, window.TaskQueue.Items[0].Text);
				Ui.WaitFor(() => window.TaskQueue.Items.Count == 0);
				Assert.True(File.Exists(Path.Combine(server.Root, "new.txt")));
				Assert.False(File.Exists(Path.Combine(server.Root, "old.txt")));
				Assert.Equal("new.txt", row.Name);
				Ui.Select(window.ftpNavigation, "gone.txt");
				// Delete queues its task and removes the row at once, so the row is gone before
				// the file is.
				Ui.Raise(window.ftpNavigation, "OnKeyDown", new KeyEventArgs(Keys.Delete));
				Assert.Equal(Tasks.Delete, window.TaskQueue.Items[0].Text);
				Assert.Null(Ui.Row(window.ftpNavigation, "gone.txt"));
				Ui.WaitFor(() => !File.Exists(Path.Combine(server.Root, "gone.txt")));
				Assert.Empty(dialogs.Messages);
			});
		}

		[Fact]
		public void FailedTasks_GiveAMessageListTheFolderAgainAndLetTheQueueGoOn()
		{
			server.File("kept.txt", 5);
			string folder = Ui.NewFolder();
			Ui.Run((window, dialogs) =>
			{
				Ui.Connect(window, server.Port);
				// Queued directly; neither source exists on the server, so both tasks fail and the
				// queue must go on past the first.
				window.TaskQueue.AddTask(Tasks.Download, "/missing.bin", Path.Combine(folder, "missing.bin"), 10);
				window.TaskQueue.AddTask(Tasks.Rename, "/missing.txt", "/other.txt", 0);
				// A new listing writes the remote file name back as each row's text through
				// AddRow, replacing this altered text.
				Ui.Row(window.ftpNavigation, "kept.txt").Text = "shown wrong";
				Ui.WaitFor(() => window.TaskQueue.Items.Count == 0);
				// Each error starts with its resource text, followed by the exception message.
				Assert.StartsWith(Ui.Text<MainWindow>("MessageBox.Error.Download"), dialogs.Messages[0]);
				Assert.StartsWith(Ui.Text<MainWindow>("MessageBox.Error.Rename"), dialogs.Messages[1]);
				Assert.NotNull(Ui.Row(window.ftpNavigation, "kept.txt"));
			});
		}

		[Fact]
		public void QueueMenu_PausesResumesAndStopsADownload()
		{
			byte[] data = File.ReadAllBytes(server.File("slow.bin", 300000));
			server.File("stop.bin", 300000);
			string folder = Ui.NewFolder();
			Ui.Run((window, dialogs) =>
			{
				// A download limit slows the transfer enough to pause it partway; finally sets it
				// back to 0.
				Ui.Prefer(window, "DownloadLimit", "100");
				try
				{
					Ui.Connect(window, server.Port);
					window.localNavigation.ReConstructList(folder);
					ListViewItem task = Download(window, "slow.bin");
					// Menu gives Pause, Resume and Stop in the order QueueNav adds them: an active
					// task can be paused or stopped, not resumed.
					Assert.Equal("True False True", Menu(window, task));
					window.TaskQueue.PauseToolStripMenuItem.PerformClick();
					long paused = Stopped(Path.Combine(folder, "slow.bin"));
					// The paused file has stopped growing with only part of the data.
					Assert.InRange(paused, 1, data.Length - 1);
					Assert.Equal("False True True", Menu(window, task));
					// Resume goes on from the partial file: Get opens it for append and reads the
					// remote file from its length, so the whole content must match.
					window.TaskQueue.ResumeToolStripMenuItem.PerformClick();
					Ui.WaitFor(() => window.TaskQueue.Items.Count == 0);
					Assert.Equal(data, File.ReadAllBytes(Path.Combine(folder, "slow.bin")));

					task = Download(window, "stop.bin");
					window.TaskQueue.AddTask(Tasks.ChDir, "/", "/", 0);
					// A ChDir queued behind the running download can only be stopped.
					Assert.Equal("False False True", Menu(window, window.TaskQueue.Items[1]));
					Assert.Equal("True False True", Menu(window, task));
					window.TaskQueue.StopToolStripMenuItem.PerformClick();
					// Stop removes the download's row, so ChDir moves up to index 0 and then runs.
					Assert.Equal(Tasks.ChDir, window.TaskQueue.Items[0].Text);
					Assert.InRange(Stopped(Path.Combine(folder, "stop.bin")), 1, data.Length - 1);
					Ui.WaitFor(() => window.TaskQueue.Items.Count == 0);
					Assert.Empty(dialogs.Messages);
				}
				finally
				{
					Ui.Prefer(window, "DownloadLimit", "0");
				}
			});
		}

		private static ListViewItem Download(MainWindow window, string name)
		{
			Ui.Select(window.ftpNavigation, name);
			Ui.Click(window, "btnDownload");
			ListViewItem task = window.TaskQueue.Items[0];
			// Returns once progress has left 0.00%, the value AddTask writes, so the transfer is
			// under way.
			Ui.WaitFor(() => task.SubItems[4].Text != "0.00%");
			return task;
		}

		/// <summary>
		/// The queue menu's Pause, Resume and Stop items as they are enabled for a task.
		/// </summary>
		private static string Menu(MainWindow window, ListViewItem task)
		{
			window.TaskQueue.SelectedItems.Clear();
			task.Selected = true;
			// The enabled states are read while the menu is open on the one selected task.
			window.TaskQueue.ActionMenu.Show(window.TaskQueue, 0, 0);
			string enabled = string.Join(" ", window.TaskQueue.ActionMenu.Items.Cast<ToolStripItem>().Select(i => i.Enabled));
			window.TaskQueue.ActionMenu.Close();
			return enabled;
		}

		/// <summary>
		/// The length of a file once it has stopped growing for a second.
		/// </summary>
		private static long Stopped(string file)
		{
			// No file length equals -1, so the first check always fails. With lengths 500, 800,
			// 800 read a second apart, the third read matches and 800 is returned.
			long length = -1;
			Ui.WaitFor(delegate
			{
				long before = length;
				Thread.Sleep(1000);
				length = new FileInfo(file).Length;
				return before == length;
			});
			return length;
		}

		[Fact]
		public void SpeedLimits_HoldTransfersUnderTheRateAndChangeDuringOne()
		{
			server.File("limited.bin", 300000);
			string folder = Ui.NewFolder();
			File.WriteAllBytes(Path.Combine(folder, "up.bin"), new byte[100000]);
			Ui.Run((window, dialogs) =>
			{
				try
				{
					// Set before connecting; the 100000-byte upload must then take between 1.8 and
					// 6 seconds, the lower bound showing the limit held.
					Ui.Prefer(window, "UploadLimit", "50");
					Ui.Connect(window, server.Port);
					window.localNavigation.ReConstructList(folder);
					Stopwatch watch = Stopwatch.StartNew();
					Ui.Select(window.localNavigation, "up.bin");
					Ui.Click(window, "btnUpload");
					Ui.WaitFor(() => window.TaskQueue.Items.Count == 0);
					Assert.InRange(watch.Elapsed.TotalSeconds, 1.8, 6);
					Ui.Prefer(window, "DownloadLimit", "10");
					watch.Restart();
					// Download returns once the transfer has begun, so the limit is lifted
					// mid-transfer; Transfer reads the limit again for each buffer, letting the
					// rest finish within 10 seconds.
					Download(window, "limited.bin");
					Ui.Prefer(window, "DownloadLimit", "0");
					Ui.WaitFor(() => window.TaskQueue.Items.Count == 0);
					Assert.InRange(watch.Elapsed.TotalSeconds, 0, 10);
				}
				finally
				{
					Ui.Prefer(window, "UploadLimit", "0");
					Ui.Prefer(window, "DownloadLimit", "0");
				}
			});
		}

		[Fact]
		public void History_ListsConnectedSitesUpToItsCapacityConnectsAndClears()
		{
			File.Delete(Ui.Store);
			Ui.Run((window, dialogs) =>
			{
				SQLiteUserSiteInfoManager history = Ui.OpenStore("tblhistory");
				// Ten old sites, then one real connection: eleven entries in all.
				for (int i = 0; i < 10; i++)
					history.AddNewSite(new Site(21, "old" + i, "u", "p"));
				Ui.Connect(window, server.Port);
				Ui.Click(window, "btnDisconnect");
				ToolStripMenuItem menu = Ui.Get<ToolStripMenuItem>(window, "historyToolStripMenuItem");
				menu.PerformClick();
				// The first two drop-down items are fixed; the rest are history entries shown as
				// user@host:port.
				string[] shown = menu.DropDownItems.Cast<ToolStripItem>().Skip(2).Select(i => i.Text).ToArray();
				Assert.Equal(10, shown.Length);
				// Only ten are shown, starting at old1: old0, the oldest of eleven, is left out,
				// and the last is the new connection.
				Assert.Equal("u@old1:21", shown[0]);
				Assert.Equal("user@127.0.0.1:" + server.Port, shown[9]);
				// Index 11 is the tenth entry after the two fixed items, the test server's site,
				// which connects again.
				menu.DropDownItems[11].PerformClick();
				Ui.WaitFor(() => window.ftpNavigation.CurrentDirectory == "/" && window.TaskQueue.Items.Count == 0);
				Assert.True(window.ftpNavigation.FTPcn.Connected());
				Ui.Click(window, "clearHistoryToolStripMenuItem");
				menu.PerformClick();
				// Clearing leaves only the two fixed items.
				Assert.Equal(2, menu.DropDownItems.Count);
			});
		}

		[Fact]
		public void Language_SwitchesToArabicRightToLeftAndBack()
		{
			// The UI culture is saved and restored in finally, as the language items may change
			// it.
			CultureInfo before = Thread.CurrentThread.CurrentUICulture;
			Ui.Run((window, dialogs) =>
			{
				try
				{
					Ui.Click(window, "arabicToolStripMenuItem");
					Assert.Equal("عميل FTP", window.Text);
					// Arabic also turns on right-to-left layout, which English turns off again.
					Assert.Equal(RightToLeft.Yes, window.RightToLeft);
					Assert.True(window.RightToLeftLayout);
					Assert.Equal("الاسم", window.ftpNavigation.Columns[0].Text);
					Assert.Equal("إيقاف مؤقت", window.TaskQueue.PauseToolStripMenuItem.Text);
					Ui.Click(window, "englishToolStripMenuItem");
					Assert.Equal("FTP Client", window.Text);
					Assert.Equal(RightToLeft.No, window.RightToLeft);
					Assert.Equal("Name", window.ftpNavigation.Columns[0].Text);
				}
				finally
				{
					Thread.CurrentThread.CurrentUICulture = before;
				}
			});
		}
	}
}
