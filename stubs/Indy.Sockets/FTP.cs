// Stands in for Indy.Sockets: the FTP client that FtpNav calls, handing the protocol to FluentFTP.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using FluentFTP;

namespace Indy.Sockets
{
	/// <summary>
	/// One entry of a directory listing.
	/// </summary>
	public class DirectoryItem
	{
		public string FileName;
		public bool IsFolder;
		public long Size;
	}

	public class FTP
	{
		public string Host;
		public int Port;
		public string Username;
		public string Password;
		public bool Passive;
		// Transfer limits in bits per second, 0 for none; read again for every buffer.
		public int DownloadBitsPerSec;
		public int UploadBitsPerSec;
		public ConnectionIntercept Intercept = new ConnectionIntercept();
		public event TWorkBeginEvent OnWorkBegin;
		public event TWorkEvent OnWork;
		public event TWorkEndEvent OnWorkEnd;
		private FtpClient client;

		public bool Connected()
		{
			return client != null && client.IsConnected;
		}

		public void Connect()
		{
			client = new FtpClient(Host, Username, Password, Port);
			client.Config.DataConnectionType = Passive ? FtpDataConnectionType.PASV : FtpDataConnectionType.PORT;
			try
			{
				client.Connect();
			}
			catch (Exception)
			{
				// A refused login leaves no connection behind.
				client.Dispose();
				throw;
			}
		}

		public void Disconnect()
		{
			client.Dispose();
		}

		public void ChangeDir(string path)
		{
			client.SetWorkingDirectory(path);
		}

		public string RetrieveCurrentDir()
		{
			return client.GetWorkingDirectory();
		}

		public List<DirectoryItem> List()
		{
			List<DirectoryItem> items = new List<DirectoryItem>();
			foreach (FtpListItem i in client.GetListing())
				items.Add(new DirectoryItem { FileName = i.Name, IsFolder = i.Type == FtpObjectType.Directory, Size = i.Size });
			return items;
		}

		/// <summary>
		/// Downloads a file; with resume it goes on from the local file's length.
		/// </summary>
		public void Get(string ASourceFile, string ADestFile, bool AResume)
		{
			using (FileStream local = new FileStream(ADestFile, AResume ? FileMode.Append : FileMode.Create))
			using (Stream remote = client.OpenRead(ASourceFile, FtpDataType.Binary, local.Length))
				Transfer(TWorkMode.wmRead, remote, local, remote.Length - local.Length);
		}

		public void Put(string ASourceFile, string ADestFile, bool AAppend)
		{
			using (FileStream local = File.OpenRead(ASourceFile))
			using (Stream remote = AAppend ? client.OpenAppend(ADestFile, FtpDataType.Binary) : client.OpenWrite(ADestFile, FtpDataType.Binary))
				Transfer(TWorkMode.wmWrite, local, remote, local.Length);
		}

		public void Rename(string ASourceFile, string ADestFile)
		{
			client.Rename(ASourceFile, ADestFile);
		}

		public void Delete(string AFilename)
		{
			client.DeleteFile(AFilename);
		}

		/// <summary>
		/// Copies one stream to the other, handing each buffer to the intercept and reporting the
		/// bytes moved so far; a limit is kept by waiting after each buffer until it has taken as
		/// long as the limit allows.
		/// </summary>
		private void Transfer(TWorkMode mode, Stream from, Stream to, long size)
		{
			if (OnWorkBegin != null) OnWorkBegin(this, mode, size);
			try
			{
				byte[] buffer = new byte[8192];
				long count = 0;
				int read;
				Stopwatch watch = Stopwatch.StartNew();
				while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
				{
					byte[] data = new byte[read];
					Array.Copy(buffer, data, read);
					if (mode == TWorkMode.wmRead) Intercept.Receive(ref data);
					else Intercept.Send(ref data);
					to.Write(data, 0, data.Length);
					count += read;
					int limit = mode == TWorkMode.wmRead ? DownloadBitsPerSec : UploadBitsPerSec;
					if (limit > 0)
					{
						long wait = read * 8000L / limit - watch.ElapsedMilliseconds;
						if (wait > 0) Thread.Sleep((int)wait);
					}
					watch.Restart();
					if (OnWork != null) OnWork(this, mode, count);
				}
			}
			finally
			{
				if (OnWorkEnd != null) OnWorkEnd(this, mode);
			}
		}
	}
}
