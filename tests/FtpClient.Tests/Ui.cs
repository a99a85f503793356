using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SltUserManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: AssemblyFixture(typeof(FtpClient.Tests.FtpServer))]

namespace FtpClient.Tests
{
	/// <summary>
	/// Debian's pyftpdlib on a free port of 127.0.0.1, serving a new folder to user/pass, for the
	/// whole run.
	/// </summary>
	public sealed class FtpServer : IDisposable
	{
		public readonly int Port;
		public readonly string Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		private readonly Process server;

		public FtpServer()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			Port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + Port + " -u user -P pass -w -d " + Root) { UseShellExecute = false });
			Ui.WaitFor(delegate
			{
				try { new TcpClient("127.0.0.1", Port).Close(); return true; }
				catch (SocketException) { return false; }
			});
		}

		public string File(string name, int size)
		{
			string path = Path.Combine(Root, name);
			byte[] data = new byte[size];
			new Random(size).NextBytes(data);
			System.IO.File.WriteAllBytes(path, data);
			return path;
		}

		public void Dispose()
		{
			server.Kill();
			Directory.Delete(Root, true);
		}
	}

	/// <summary>
	/// Answers the modal dialogs that open while it lives: a message box is noted in Messages and
	/// closed with Yes; any other dialog is handed to the answer, again on each tick until the
	/// answer returns true.
	/// </summary>
	public sealed class Dialogs : IDisposable
	{
		public readonly List<string> Messages = new List<string>();
		private readonly Func<Form, bool> answer;
		private readonly HashSet<Form> busy = new HashSet<Form>();
		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

		public Dialogs(Func<Form, bool> answer = null)
		{
			this.answer = answer;
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// A dialog shown again may be the same form.
				busy.RemoveWhere(form => !form.Visible);
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				{
					if (!form.Modal || !form.Visible || busy.Contains(form)) continue;
					busy.Add(form);
					FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (text != null)
					{
						Messages.Add((string)text.GetValue(form));
						form.BeginInvoke((MethodInvoker)delegate { form.DialogResult = DialogResult.Yes; });
					}
					else if (answer != null)
						// Answered from the message loop, not from this tick, so that a message
						// box that the answer opens is answered in turn.
						form.BeginInvoke((MethodInvoker)delegate { if (!answer(form)) busy.Remove(form); });
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Types one entry into each password dialog ("a|b" gives its two boxes a and b) and
		/// presses OK; a dialog still open after that is answered with the next entry.
		/// </summary>
		public static Func<Form, bool> Passwords(params string[] entries)
		{
			Queue<string> left = new Queue<string>(entries);
			return delegate(Form form)
			{
				string[] parts = left.Dequeue().Split('|');
				int i = 0;
				foreach (TextBox box in form.Controls.OfType<TextBox>())
					box.Text = parts[Math.Min(i++, parts.Length - 1)];
				((Button)form.AcceptButton).PerformClick();
				return !form.Visible;
			};
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}

	public static class Ui
	{
		public static string Store
		{
			get { return Path.Combine(Application.StartupPath, "info.db"); }
		}

		/// <summary>
		/// Opens the main window, runs the test on it with the dialogs answered, then stops its
		/// queue thread and closes it.
		/// </summary>
		public static void Run(Action<MainWindow, Dialogs> test, Func<Form, bool> answer = null)
		{
			using (Dialogs dialogs = new Dialogs(answer))
			{
				MainWindow window = new MainWindow();
				window.Show();
				try
				{
					test(window, dialogs);
				}
				finally
				{
					if (window.QueueThread != null) window.QueueThread.Abort();
					if (window.ftpNavigation.FTPcn.Connected()) window.ftpNavigation.Disconnect();
					window.Dispose();
				}
			}
		}

		/// <summary>
		/// One table of the program's store, opened without a password.
		/// </summary>
		public static SQLiteUserSiteInfoManager OpenStore(string table)
		{
			SQLiteUserSiteInfoManager store = new SQLiteUserSiteInfoManager(table, Store);
			store.ConnectWithoutPass();
			return store;
		}

		public static void WaitFor(Func<bool> done, int seconds = 20)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.Elapsed.TotalSeconds < seconds)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.True(done(), "waited " + seconds + " s");
		}

		public static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// Raises a control's event as the user's action would, through its protected On method.
		/// </summary>
		public static void Raise(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		public static void Click(object owner, string field)
		{
			object item = Get<object>(owner, field);
			if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
			else ((Button)item).PerformClick();
		}

		public static string Text<TForm>(string key)
		{
			return new ComponentResourceManager(typeof(TForm)).GetString(key);
		}

		public static ListViewItem Row(ListView list, string text)
		{
			return list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == text);
		}

		/// <summary>
		/// Selects a row and opens it, as a double click does.
		/// </summary>
		public static void Open(ListView list, string text)
		{
			Select(list, text);
			Raise(list, "OnItemActivate", EventArgs.Empty);
		}

		public static void Select(ListView list, string text)
		{
			ListViewItem row = Row(list, text);
			row.Selected = true;
			row.Focused = true;
		}

		public static void Connect(MainWindow window, int port, string pass = "pass")
		{
			Get<ToolStripTextBox>(window, "txtHost").Text = "127.0.0.1";
			Get<ToolStripTextBox>(window, "txtUser").Text = "user";
			Get<ToolStripTextBox>(window, "txtPass").Text = pass;
			Get<ToolStripTextBox>(window, "txtPort").Text = port.ToString();
			Click(window, "btnConnect");
			WaitFor(() => window.TaskQueue.Items.Count == 0);
		}

		/// <summary>
		/// Sets one box of Preferences and applies it.
		/// </summary>
		public static void Prefer(MainWindow window, string box, string value)
		{
			PreferencesManager preferences = new PreferencesManager();
			preferences.Show(window);
			preferences.Controls[box].Text = value;
			Click(preferences, "btnApply");
		}

		public static string NewFolder()
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		}
	}
}
