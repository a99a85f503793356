using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Indy.Sockets;

namespace NavigationList
{
	/// <summary>
	/// The remote file list and its connection. Connect, transfers, Rename and Delete run on the
	/// queue thread and ChangeDirectory on the UI thread; opening a folder, editing a label and
	/// the Delete key only queue a task on FtpQueueNav.
	/// </summary>
	public class FtpNav : NavList
	{
		public FTP FTPcn = new FTP();
		public string CurrentDirectory = "";
		public QueueNav FtpQueueNav;
		public ToolStripMenuItem DownloadToolStripMenuItem;

		public FtpNav(ComponentResourceManager resources) : base(resources, "NameColumn", "SizeColumn")
		{
			DownloadToolStripMenuItem = AddMenuItem("DownloadToolStripMenuItem");
			ItemActivate += new EventHandler(FtpNav_ItemActivate);
			AfterLabelEdit += new LabelEditEventHandler(FtpNav_AfterLabelEdit);
			KeyDown += new KeyEventHandler(FtpNav_KeyDown);
		}

		public event TWorkBeginEvent OnTaskStarted { add { FTPcn.OnWorkBegin += value; } remove { FTPcn.OnWorkBegin -= value; } }
		public event TWorkEvent OnTaskProgress { add { FTPcn.OnWork += value; } remove { FTPcn.OnWork -= value; } }
		public event TWorkEndEvent OnTaskEnd { add { FTPcn.OnWorkEnd += value; } remove { FTPcn.OnWorkEnd -= value; } }
		public event TIdInterceptStreamEvent OnReceiveData { add { FTPcn.Intercept.OnReceive += value; } remove { FTPcn.Intercept.OnReceive -= value; } }
		public event TIdInterceptStreamEvent OnSendData { add { FTPcn.Intercept.OnSend += value; } remove { FTPcn.Intercept.OnSend -= value; } }

		/// <summary>
		/// Limits in bits per second, 0 for none; a change holds from the next buffer on.
		/// </summary>
		public int DownloadSpeedLimit { get { return FTPcn.DownloadBitsPerSec; } set { FTPcn.DownloadBitsPerSec = value; } }
		public int UploadSpeedLimit { get { return FTPcn.UploadBitsPerSec; } set { FTPcn.UploadBitsPerSec = value; } }

		public bool Connect()
		{
			return Run("MessageBox.Error.Connect", FTPcn.Connect);
		}

		public void Disconnect()
		{
			FTPcn.Disconnect();
			Items.Clear();
		}

		/// <summary>
		/// Changes to path ("." stays where it is) and lists it: the way up first unless at the
		/// root, then its entries, each named by its remote file name.
		/// </summary>
		public void ChangeDirectory(string path)
		{
			Run("MessageBox.Error.ChangeDirectory", delegate
			{
				if (path != ".") FTPcn.ChangeDir(path);
				CurrentDirectory = FTPcn.RetrieveCurrentDir();
				List<DirectoryItem> entries = FTPcn.List();
				BeginUpdate();
				Items.Clear();
				if (CurrentDirectory != "/")
					AddRow("..", "..", true, 0);
				foreach (DirectoryItem entry in entries)
					AddRow(entry.FileName, entry.FileName, entry.IsFolder, entry.Size);
				EndUpdate();
			});
		}

		public void Download(string remote, string local, bool resume)
		{
			Run("MessageBox.Error.Download", delegate { FTPcn.Get(remote, local, resume); });
		}

		public void Upload(string local, string remote, bool append)
		{
			Run("MessageBox.Error.Upload", delegate { FTPcn.Put(local, remote, append); });
		}

		public bool Rename(string origin, string destination)
		{
			return Run("MessageBox.Error.Rename", delegate { FTPcn.Rename(origin, destination); });
		}

		public bool DeleteFile(string name)
		{
			return Run("MessageBox.Error.Delete", delegate { FTPcn.Delete(name); });
		}

		/// <summary>
		/// Runs one FTP step; a failure gives the message of errorKey and false. An abort (Pause,
		/// Stop, Disconnect) is no failure and goes on ending the thread.
		/// </summary>
		private bool Run(string errorKey, MethodInvoker step)
		{
			try
			{
				step();
				return true;
			}
			catch (Exception e) when (!(e is ThreadAbortException))
			{
				MessageBox.Show(resources.GetString(errorKey) + "\n" + e.Message);
				return false;
			}
		}

		private string RemotePath(string name)
		{
			return CurrentDirectory.TrimEnd('/') + "/" + name;
		}

		private void FtpNav_ItemActivate(object sender, EventArgs e)
		{
			if (SelectedItems.Count == 0 || !IsFolder(SelectedItems[0])) return;
			// The way up is the current path without its last part: FluentFTP refuses "..".
			string path = SelectedItems[0].Name == ".."
				? CurrentDirectory.Substring(0, CurrentDirectory.TrimEnd('/').LastIndexOf('/') + 1)
				: RemotePath(SelectedItems[0].Name);
			FtpQueueNav.AddTask(Tasks.ChDir, path, path, 0);
		}

		/// <summary>
		/// The new name shows at once; when the Rename task fails, the folder is listed again.
		/// </summary>
		private void FtpNav_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			ListViewItem item = Items[e.Item];
			if (e.Label == null || e.Label == item.Name || item.Name == ".." || !FTPcn.Connected())
			{
				e.CancelEdit = true;
				return;
			}
			FtpQueueNav.AddTask(Tasks.Rename, RemotePath(item.Name), RemotePath(e.Label), 0);
			item.Name = e.Label;
		}

		private void FtpNav_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Delete || SelectedItems.Count == 0 || SelectedItems[0].Name == ".." || !FTPcn.Connected()) return;
			FtpQueueNav.AddTask(Tasks.Delete, RemotePath(SelectedItems[0].Name), "", 0);
			SelectedItems[0].Remove();
		}
	}
}
