/*
 * Runs the main window of an FTP client: a toolbar and menus for connecting, a local file list, a
 * remote file list, and a queue list of tasks that a background thread works through. Connect puts
 * a connect task and a change-directory task in the queue, then starts QueueThread on
 * QExecuter.ExecuteQueue. FTP events from ftpNavigation write speed and percent progress into the
 * queue's cells through uiThreadInvoker. Pausing or stopping a task sets Canceled; the next
 * progress event then aborts the queue thread and starts a new one. Past connections are saved to
 * a SQLite history that is read back into the History menu each time the menu is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SltUserManager;
using Indy.Sockets;
using NavigationList;
using FtpClient;
using System.Data.SQLite;
using System.Configuration;
using System.Data;
using System.IO;
using System.Globalization;
using System.Threading;

namespace FtpClient
{
	
	public class MainWindow : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.ComponentModel.ComponentResourceManager resources;//resourcemanager
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.ToolStrip ToolBar;
		private System.Windows.Forms.ToolStripLabel lblHost;
		private System.Windows.Forms.ToolStripTextBox txtHost;
		private System.Windows.Forms.ToolStripLabel lblUser;
		private System.Windows.Forms.ToolStripTextBox txtUser;
		private System.Windows.Forms.ToolStripLabel lblPass;
		private System.Windows.Forms.ToolStripTextBox txtPass;
		private System.Windows.Forms.ToolStripLabel lblPort;
		private System.Windows.Forms.ToolStripTextBox txtPort;
		private System.Windows.Forms.ToolStripButton btnConnect;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.Button btnDownload;
		private System.Windows.Forms.Button btnUpload;
		private System.Windows.Forms.ToolTip FtpCtoolTip;
		public NavigationList.FtpNav ftpNavigation;
		public NavigationList.localNav localNavigation;
		private System.Windows.Forms.ImageList NavIcons;
		public NavigationList.QueueNav TaskQueue;
		private System.Windows.Forms.ToolStripButton btnDisconnect;
		private MenuStrip FtpCmenuBar;
		private ToolStripMenuItem preferencesToolStripMenuItem;
		private ToolStripMenuItem editPreferencesToolStripMenuItem;
		private ToolStripMenuItem SiteManagerToolStripMenuItem;
		private ToolStripMenuItem OpenSiteManagerToolStripMenuItem;
		private ToolStripMenuItem historyToolStripMenuItem;
		private ToolStripMenuItem clearHistoryToolStripMenuItem;
		private ToolStripSeparator historyToolStripSeparator;
		/// <summary>
		/// Menu entries for the saved sites. BuildMenuOnDemand builds a new array on every History
		/// click and replaces the old entries.
		/// </summary>
		private ToolStripMenuItemWithSite[] dynamicHistorySites;
		private ToolStripMenuItem languageToolStripMenuItem;
		private ToolStripMenuItem arabicToolStripMenuItem;
		private ToolStripMenuItem englishToolStripMenuItem;
		/// <summary>
		/// Queue cells are read and written through this object from the FTP event handlers, which
		/// are called from the queue thread.
		/// </summary>
		private UIThreadInvoker uiThreadInvoker;
		//for the speedOMeter
		public DateTime prevtime = DateTime.MinValue;
		//cancel task
		public bool Canceled = false;
		//when resuming
		public double Resumed=0;
		//task executer
		public QueueExecuter QExecuter;
		//Sqlite manager
		private SQLiteUserSiteInfoManager siteInfoManager;
		//thread used to execute the queue
		public System.Threading.Thread QueueThread;
		#region thread==>main
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Ui Layout



        /// <summary>
        /// Every control is created before any is configured, so the Controls.Add calls can link
        /// them. Layout is suspended while properties change and resumed at the end. The navigation
        /// and queue lists get the shared resource manager in their constructors, and LocalizeUI
        /// reuses that manager when the language changes.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			this.TaskQueue = new NavigationList.QueueNav(resources);
			this.localNavigation = new NavigationList.localNav(resources);
			this.ftpNavigation = new NavigationList.FtpNav(resources);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.ToolBar = new System.Windows.Forms.ToolStrip();
			this.lblHost = new System.Windows.Forms.ToolStripLabel();
			this.txtHost = new System.Windows.Forms.ToolStripTextBox();
			this.lblUser = new System.Windows.Forms.ToolStripLabel();
			this.txtUser = new System.Windows.Forms.ToolStripTextBox();
			this.lblPass = new System.Windows.Forms.ToolStripLabel();
			this.txtPass = new System.Windows.Forms.ToolStripTextBox();
			this.lblPort = new System.Windows.Forms.ToolStripLabel();
			this.txtPort = new System.Windows.Forms.ToolStripTextBox();
			this.btnConnect = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnDisconnect = new System.Windows.Forms.ToolStripButton();
			this.FtpCmenuBar = new System.Windows.Forms.MenuStrip();
			this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editPreferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SiteManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenSiteManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.historyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.historyToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.arabicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.btnDownload = new System.Windows.Forms.Button();
			this.btnUpload = new System.Windows.Forms.Button();
			this.FtpCtoolTip = new System.Windows.Forms.ToolTip(this.components);
			this.NavIcons = new System.Windows.Forms.ImageList(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.ToolBar.SuspendLayout();
			this.FtpCmenuBar.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// TaskQueue
			// 
			resources.ApplyResources(this.TaskQueue, "TaskQueue");
			this.TaskQueue.FullRowSelect = true;
			this.TaskQueue.Name = "TaskQueue";
			this.TaskQueue.UseCompatibleStateImageBehavior = false;
			this.TaskQueue.View = System.Windows.Forms.View.Details;
			// 
			// localNavigation
			// 
			resources.ApplyResources(this.localNavigation, "localNavigation");
			this.localNavigation.LabelEdit = true;
			this.localNavigation.Name = "localNavigation";
			this.localNavigation.UseCompatibleStateImageBehavior = false;
			this.localNavigation.View = System.Windows.Forms.View.Details;
			// 
			// ftpNavigation
			// 
			resources.ApplyResources(this.ftpNavigation, "ftpNavigation");
			this.ftpNavigation.LabelEdit = true;
			this.ftpNavigation.Name = "ftpNavigation";
			this.ftpNavigation.UseCompatibleStateImageBehavior = false;
			this.ftpNavigation.View = System.Windows.Forms.View.Details;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.ToolBar, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.FtpCmenuBar, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.TaskQueue, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// ToolBar
			// 
			this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblHost,
            this.txtHost,
            this.lblUser,
            this.txtUser,
            this.lblPass,
            this.txtPass,
            this.lblPort,
            this.txtPort,
            this.btnConnect,
            this.toolStripSeparator2,
            this.btnDisconnect});
			resources.ApplyResources(this.ToolBar, "ToolBar");
			this.ToolBar.Name = "ToolBar";
			// 
			// lblHost
			// 
			this.lblHost.Name = "lblHost";
			resources.ApplyResources(this.lblHost, "lblHost");
			// 
			// txtHost
			// 
			this.txtHost.Name = "txtHost";
			resources.ApplyResources(this.txtHost, "txtHost");
			// 
			// lblUser
			// 
			this.lblUser.Name = "lblUser";
			resources.ApplyResources(this.lblUser, "lblUser");
			// 
			// txtUser
			// 
			this.txtUser.Name = "txtUser";
			resources.ApplyResources(this.txtUser, "txtUser");
			// 
			// lblPass
			// 
			this.lblPass.Name = "lblPass";
			resources.ApplyResources(this.lblPass, "lblPass");
			// 
			// txtPass
			// 
			this.txtPass.Name = "txtPass";
			resources.ApplyResources(this.txtPass, "txtPass");
			// 
			// lblPort
			// 
			this.lblPort.Name = "lblPort";
			resources.ApplyResources(this.lblPort, "lblPort");
			// 
			// txtPort
			// 
			this.txtPort.Name = "txtPort";
			resources.ApplyResources(this.txtPort, "txtPort");
			this.txtPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtPort_Validating);
			// 
			// btnConnect
			// 
			resources.ApplyResources(this.btnConnect, "btnConnect");
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// btnDisconnect
			// 
			resources.ApplyResources(this.btnDisconnect, "btnDisconnect");
			this.btnDisconnect.Name = "btnDisconnect";
			this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
			// 
			// FtpCmenuBar
			// 
			this.FtpCmenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem,
            this.SiteManagerToolStripMenuItem,
            this.historyToolStripMenuItem,
            this.languageToolStripMenuItem});
			resources.ApplyResources(this.FtpCmenuBar, "FtpCmenuBar");
			this.FtpCmenuBar.Name = "FtpCmenuBar";
			// 
			// preferencesToolStripMenuItem
			// 
			this.preferencesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editPreferencesToolStripMenuItem});
			this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
			resources.ApplyResources(this.preferencesToolStripMenuItem, "preferencesToolStripMenuItem");
			// 
			// editPreferencesToolStripMenuItem
			// 
			this.editPreferencesToolStripMenuItem.Name = "editPreferencesToolStripMenuItem";
			resources.ApplyResources(this.editPreferencesToolStripMenuItem, "editPreferencesToolStripMenuItem");
			this.editPreferencesToolStripMenuItem.Click += new System.EventHandler(this.editPreferencesToolStripMenuItem_Click);
			// 
			// SiteManagerToolStripMenuItem
			// 
			this.SiteManagerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenSiteManagerToolStripMenuItem});
			this.SiteManagerToolStripMenuItem.Name = "SiteManagerToolStripMenuItem";
			resources.ApplyResources(this.SiteManagerToolStripMenuItem, "SiteManagerToolStripMenuItem");
			// 
			// OpenSiteManagerToolStripMenuItem
			// 
			this.OpenSiteManagerToolStripMenuItem.Name = "OpenSiteManagerToolStripMenuItem";
			resources.ApplyResources(this.OpenSiteManagerToolStripMenuItem, "OpenSiteManagerToolStripMenuItem");
			this.OpenSiteManagerToolStripMenuItem.Click += new System.EventHandler(this.OpenSiteManagerToolStripMenuItem_Click);
			// 
			// historyToolStripMenuItem
			// 
			this.historyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearHistoryToolStripMenuItem,
            this.historyToolStripSeparator});
			this.historyToolStripMenuItem.Name = "historyToolStripMenuItem";
			resources.ApplyResources(this.historyToolStripMenuItem, "historyToolStripMenuItem");
			this.historyToolStripMenuItem.Click += new System.EventHandler(this.BuildMenuOnDemand);
			// 
			// clearHistoryToolStripMenuItem
			// 
			this.clearHistoryToolStripMenuItem.Name = "clearHistoryToolStripMenuItem";
			resources.ApplyResources(this.clearHistoryToolStripMenuItem, "clearHistoryToolStripMenuItem");
			this.clearHistoryToolStripMenuItem.Click += new System.EventHandler(this.clearHistoryToolStripMenuItem_Click);
			// 
			// historyToolStripSeparator
			// 
			this.historyToolStripSeparator.Name = "historyToolStripSeparator";
			resources.ApplyResources(this.historyToolStripSeparator, "historyToolStripSeparator");
			// 
			// languageToolStripMenuItem
			// 
			this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.arabicToolStripMenuItem,
            this.englishToolStripMenuItem});
			this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
			resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
			// 
			// arabicToolStripMenuItem
			// 
			this.arabicToolStripMenuItem.Name = "arabicToolStripMenuItem";
			resources.ApplyResources(this.arabicToolStripMenuItem, "arabicToolStripMenuItem");
			this.arabicToolStripMenuItem.Click += new System.EventHandler(this.arabicToolStripMenuItem_Click);
			// 
			// englishToolStripMenuItem
			// 
			this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
			resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
			this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.ftpNavigation, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.localNavigation, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.btnDownload, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.btnUpload, 0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// btnDownload
			// 
			resources.ApplyResources(this.btnDownload, "btnDownload");
			this.btnDownload.Name = "btnDownload";
			this.FtpCtoolTip.SetToolTip(this.btnDownload, resources.GetString("btnDownload.ToolTip"));
			this.btnDownload.UseVisualStyleBackColor = true;
			this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
			// 
			// btnUpload
			// 
			resources.ApplyResources(this.btnUpload, "btnUpload");
			this.btnUpload.Name = "btnUpload";
			this.FtpCtoolTip.SetToolTip(this.btnUpload, resources.GetString("btnUpload.ToolTip"));
			this.btnUpload.UseVisualStyleBackColor = true;
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// NavIcons
			// 
			this.NavIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.NavIcons, "NavIcons");
			this.NavIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// MainWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "MainWindow";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainWindow_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ToolBar.ResumeLayout(false);
			this.ToolBar.PerformLayout();
			this.FtpCmenuBar.ResumeLayout(false);
			this.FtpCmenuBar.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.ResumeLayout(false);

        }

		/// <summary>
		/// Applies the resources again under the thread's current UI culture, so switching language
		/// relabels the open window without creating it again. It sets each control's tooltip, and
		/// it calls LocalizeUI on each of the three custom lists so they can relabel their own
		/// parts.
		/// </summary>
		private void LocalizeUI()
		{
			// 
			// TaskQueue
			// 
			resources.ApplyResources(TaskQueue, "TaskQueue");
			FtpCtoolTip.SetToolTip(TaskQueue, resources.GetString("TaskQueue.ToolTip"));
			TaskQueue.LocalizeUI();
			// 
			// ftpNavigation
			// 
			resources.ApplyResources(ftpNavigation, "ftpNavigation");
			FtpCtoolTip.SetToolTip(ftpNavigation, resources.GetString("ftpNavigation.ToolTip"));
			ftpNavigation.LocalizeUI();
			// 
			// localNavigation
			// 
			resources.ApplyResources(localNavigation, "localNavigation");
			FtpCtoolTip.SetToolTip(localNavigation, resources.GetString("localNavigation.ToolTip"));
			localNavigation.LocalizeUI();
			// 
			// tableLayoutPanel1
			// 
			FtpCtoolTip.SetToolTip(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
			// 
			// ToolBar
			// 
			resources.ApplyResources(ToolBar, "ToolBar");
			FtpCtoolTip.SetToolTip(ToolBar, resources.GetString("ToolBar.ToolTip"));
			// 
			// lblHost
			// 
			resources.ApplyResources(lblHost, "lblHost");
			// 
			// txtHost
			// 
			resources.ApplyResources(txtHost, "txtHost");
			// 
			// lblUser
			// 
			resources.ApplyResources(lblUser, "lblUser");
			// 
			// txtUser
			// 
			resources.ApplyResources(txtUser, "txtUser");
			// 
			// lblPass
			// 
			resources.ApplyResources(lblPass, "lblPass");
			// 
			// txtPass
			// 
			resources.ApplyResources(txtPass, "txtPass");
			// 
			// lblPort
			// 
			resources.ApplyResources(lblPort, "lblPort");
			// 
			// txtPort
			// 
			resources.ApplyResources(txtPort, "txtPort");
			// 
			// btnConnect
			// 
			resources.ApplyResources(btnConnect, "btnConnect");
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
			// 
			// btnDisconnect
			// 
			resources.ApplyResources(btnDisconnect, "btnDisconnect");
			// 
			// FtpCmenuBar
			// 
			resources.ApplyResources(FtpCmenuBar, "FtpCmenuBar");
			FtpCtoolTip.SetToolTip(FtpCmenuBar, resources.GetString("FtpCmenuBar.ToolTip"));
			// 
			// preferencesToolStripMenuItem
			// 
			resources.ApplyResources(preferencesToolStripMenuItem, "preferencesToolStripMenuItem");
			// 
			// editPreferencesToolStripMenuItem
			// 
			resources.ApplyResources(editPreferencesToolStripMenuItem, "editPreferencesToolStripMenuItem");
			// 
			// SiteManagerToolStripMenuItem
			// 
			resources.ApplyResources(SiteManagerToolStripMenuItem, "SiteManagerToolStripMenuItem");
			// 
			// OpenSiteManagerToolStripMenuItem
			// 
			resources.ApplyResources(OpenSiteManagerToolStripMenuItem, "OpenSiteManagerToolStripMenuItem");
			// 
			// historyToolStripMenuItem
			// 
			resources.ApplyResources(historyToolStripMenuItem, "historyToolStripMenuItem");
			// 
			// clearHistoryToolStripMenuItem
			// 
			resources.ApplyResources(clearHistoryToolStripMenuItem, "clearHistoryToolStripMenuItem");
			// 
			// historyToolStripSeparator
			// 
			resources.ApplyResources(historyToolStripSeparator, "historyToolStripSeparator");
			// 
			// languageToolStripMenuItem
			// 
			resources.ApplyResources(languageToolStripMenuItem, "languageToolStripMenuItem");
			// 
			// arabicToolStripMenuItem
			// 
			resources.ApplyResources(arabicToolStripMenuItem, "arabicToolStripMenuItem");
			// 
			// englishToolStripMenuItem
			// 
			resources.ApplyResources(englishToolStripMenuItem, "englishToolStripMenuItem");
			// 
			// tableLayoutPanel2
			// 
			FtpCtoolTip.SetToolTip(tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTip"));
			// 
			// tableLayoutPanel3
			// 
			FtpCtoolTip.SetToolTip(tableLayoutPanel3, resources.GetString("tableLayoutPanel3.ToolTip"));
			// 
			// btnDownload
			// 
			resources.ApplyResources(btnDownload, "btnDownload");
			FtpCtoolTip.SetToolTip(btnDownload, resources.GetString("btnDownload.ToolTip"));
			// 
			// btnUpload
			// 
			resources.ApplyResources(btnUpload, "btnUpload");
			FtpCtoolTip.SetToolTip(btnUpload, resources.GetString("btnUpload.ToolTip"));
			// 
			// NavIcons
			// 
			resources.ApplyResources(NavIcons, "NavIcons");
			// 
			// $this
			// 
			this.Text = resources.GetString("$this.Text");
			// Right-to-left settings come from the culture's resources, so choosing Arabic can
			// mirror the layout and English restores it.
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.RightToLeftLayout = ((bool)(resources.GetObject("$this.RightToLeftLayout")));
			FtpCtoolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
		}
        #endregion

		#region menu builder
		/// <summary>
		/// Runs on every click of the History menu, so the list always matches the database. If the
		/// connection is not open, ConnectToDB creates a new manager and may prompt for the
		/// database password.
		/// </summary>
		private void BuildMenuOnDemand(System.Object sender, System.EventArgs e)
		{
			if (siteInfoManager.connection.State != System.Data.ConnectionState.Open) ConnectToDB();
			System.Collections.Generic.List<Site> tsites = siteInfoManager.RetrieveAllSites_List();
			dynamicHistorySites = new ToolStripMenuItemWithSite[tsites.Count];

			for (int i = 0; i < tsites.Count;i++ )
			{
				Site s = tsites[i];
				dynamicHistorySites[i] = new ToolStripMenuItemWithSite(s.User + '@' + s.Url + ':' + s.Port.ToString());
				dynamicHistorySites[i].MenuSite = s; 
				dynamicHistorySites[i].Click += new EventHandler(this.HistoryDynamicMenuItem_Click);
			}

			//Add to drop down.
			historyToolStripMenuItem.DropDownItems.Clear();
			// Clearing removes every entry, including the Clear item and the separator, so those
			// two are added back first to keep them above the site entries.
			historyToolStripMenuItem.DropDownItems.Add(clearHistoryToolStripMenuItem);
			historyToolStripMenuItem.DropDownItems.Add(historyToolStripSeparator);
			historyToolStripMenuItem.DropDownItems.AddRange(dynamicHistorySites);
		}

		private void HistoryDynamicMenuItem_Click(object sender, EventArgs e)
		{
			Site s = ((ToolStripMenuItemWithSite)sender).MenuSite;
			// Reconnects with the saved password. Connect refuses if a connection is already open
			// or a Connect task is still in the queue.
			Connect(s.Url, (int)s.Port, s.User, s.Pass);
		}


		private void clearHistoryToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			// Clears the stored history only. The menu shows the change the next time
			// BuildMenuOnDemand runs.
			siteInfoManager.Clear();
		}

		/// <summary>
		/// Adds a new entry to the history. Removes the oldest entry if the history number is exceeding MaxHistoryCapacity
		/// </summary>
		/// <param name="csite"></param>
		private void AddToHistory(Site csite)
		{
			try
			{
				siteInfoManager.AddNewSite(csite);
			}
			catch (System.Data.SQLite.SQLiteException)
			{
				// If the insert fails, the method returns early and the size check below does not
				// run.
				return;
			}
			//if history exceeds maximum count... delete the oldest site.
			if (siteInfoManager.GetSiteCount() > int.Parse(ConfigurationManager.AppSettings["MaxHistoryCapacity"]))
			{
				// Removes the site that GetOldestSite reports. The check runs once per insert, so
				// the history can only shrink back to the cap if it was at most one over.
				siteInfoManager.DeleteSite(new Site((long)siteInfoManager.GetOldestSite(), 0, "", "", ""));
			}
		}
		#endregion
		/// <summary>
		/// Order matters here. InitializeComponent must run before any field is used. The image
		/// list must be assigned before LoadNavigationImages fills it. ConnectToDB runs last and
		/// may show a password dialog before the window appears.
		/// </summary>
		public MainWindow()
		{
			InitializeComponent();
			txtPass.TextBox.PasswordChar = '*';
			// Mono 6.8 sizes a toolbar text box to its text, which leaves an empty one without
			// width; each keeps at least the size its resources give it.
			foreach (ToolStripItem item in ToolBar.Items)
				if (item is ToolStripTextBox)
					((ToolStripTextBox)item).TextBox.MinimumSize = (Size)resources.GetObject(item.Name + ".Size");
			ftpNavigation.SmallImageList = NavIcons;
			localNavigation.SmallImageList = NavIcons;            
			localNavigation.ReConstructList(".");
			QExecuter = new QueueExecuter(this);
            uiThreadInvoker = new UIThreadInvoker(this);            
            //attch ftp events                
			ftpNavigation.OnTaskStarted += new TWorkBeginEvent(ftpNavigation_OnTaskStarted);
			ftpNavigation.OnTaskProgress += new TWorkEvent(ftpNavigation_OnTaskProgress);
            ftpNavigation.OnReceiveData += new TIdInterceptStreamEvent(ftpNavigation_OnReceiveData);
			// Sent and received data share one handler, so the speed column covers uploads as well
			// as downloads.
			ftpNavigation.OnSendData += new TIdInterceptStreamEvent(ftpNavigation_OnReceiveData);
			ftpNavigation.OnTaskEnd += new TWorkEndEvent(ftpNavigation_OnTaskEnd);
			ftpNavigation.DownloadToolStripMenuItem.Click += new EventHandler(this.DownloadToolStripMenuItem_Click);
			localNavigation.UploadToolStripMenuItem.Click += new EventHandler(this.UploadToolStripMenuItem_LocalNavigation_Click);
			TaskQueue.StopToolStripMenuItem.Click += new EventHandler(this.StopToolStripMenuItem_TaskQueue_Click);
			TaskQueue.PauseToolStripMenuItem.Click += new EventHandler(this.PauseToolStripMenuItem_TaskQueue_Click);
			TaskQueue.ResumeToolStripMenuItem.Click += new EventHandler(this.ResumeToolStripMenuItem_TaskQueue_Click);
			// The context menu's items are enabled again on each opening, because the selected
			// task and its status can change between openings.
			TaskQueue.ActionMenu.Opened += new EventHandler(this.ActionMenu_TaskQueue_Opened);

            //load images
			LoadNavigationImages();
			this.ConnectToDB();
		}

		/// <summary>
		/// Enables the queue's context menu items to match the selected task; with nothing selected
		/// all three are disabled. Each opening enables all three first, then disables what does
		/// not fit.
		/// </summary>
		private void ActionMenu_TaskQueue_Opened(object sender, EventArgs e)
		{
			if (TaskQueue.SelectedItems.Count == 0)
			{
				TaskQueue.PauseToolStripMenuItem.Enabled = false;
				TaskQueue.ResumeToolStripMenuItem.Enabled = false;
				TaskQueue.StopToolStripMenuItem.Enabled = false;
			}
			else
			{
				TaskQueue.PauseToolStripMenuItem.Enabled = TaskQueue.ResumeToolStripMenuItem.Enabled = TaskQueue.StopToolStripMenuItem.Enabled = true;
				string Task = TaskQueue.SelectedItems[0].Text;
				string Status = TaskQueue.SelectedItems[0].SubItems[6].Text;
				// Pause and Resume apply only to downloads. Stop stays enabled for every kind of
				// task.
				if (Task != Tasks.Download)
				{
					TaskQueue.PauseToolStripMenuItem.Enabled = false;
					TaskQueue.ResumeToolStripMenuItem.Enabled = false;
				}
				if (Status == TaskStatus.Active)
				{
					TaskQueue.ResumeToolStripMenuItem.Enabled = false;
				}
				else if (Status == TaskStatus.Resumed)
				{
					TaskQueue.ResumeToolStripMenuItem.Enabled = false;
				}
				else if (Status == TaskStatus.Paused)
				{
					TaskQueue.PauseToolStripMenuItem.Enabled = false;
				}
			}
		}

		void ftpNavigation_OnTaskStarted(object ASender, TWorkMode AWorkMode, long AWorkCountMax)
		{
			// Reads the percent cell, for example "25.00%", and divides by 100 to give 0.25.
			// OnTaskProgress adds that value so a resumed download keeps counting from where it
			// stopped.
			Resumed = double.Parse(uiThreadInvoker.GetQueueTaskText(QExecuter.CurrentTask, 4).Split('%')[0]) / 100;
		}

		private void ResumeToolStripMenuItem_TaskQueue_Click(object sender, EventArgs e)
		{
			// Only changes the status cell to Resumed. The queue executer reads that cell to
			// decide what to run.
			uiThreadInvoker.SetQueueTaskText(TaskQueue.SelectedIndices[0], 6, TaskStatus.Resumed);
		}

		private void PauseToolStripMenuItem_TaskQueue_Click(object sender, EventArgs e)
		{
			ListViewItem selectedItem = TaskQueue.SelectedItems[0];
			if (selectedItem.SubItems[6].Text == TaskStatus.Active)
			{
				selectedItem.SubItems[6].Text = TaskStatus.Paused;
				// Canceled is checked on the queue thread's next progress event, which aborts that
				// thread and starts a new one.
				Canceled = true;
			}

		}

		private void StopToolStripMenuItem_TaskQueue_Click(object sender, EventArgs e)
		{
			ListViewItem selectedItem = TaskQueue.SelectedItems[0];
			if (selectedItem.SubItems[6].Text == TaskStatus.Active)
			{
				// Only an active task needs its thread interrupted. Other rows are simply removed.
				Canceled = true;
			}
			// Keeps CurrentTask on the same task after the row list shifts. For example, if the
			// current task is 3 and row 1 is removed, the current task becomes 2.
			if (QExecuter.CurrentTask > selectedItem.Index) QExecuter.CurrentTask--;
			TaskQueue.Items.Remove(selectedItem);
			Invalidate(true);
		}

		private void UploadToolStripMenuItem_LocalNavigation_Click(object sender, EventArgs e)
		{
			btnUpload_Click(this, new EventArgs());
		}

		private void DownloadToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Reuses the button handler, so the context menu and the Download button queue exactly
			// the same task.
			if (ftpNavigation.FTPcn.Connected()) btnDownload_Click(this, new EventArgs());
		}



		#region FTP Events
		private void ftpNavigation_OnTaskEnd(object ASender, TWorkMode AWorkMode)
		{
			// Clearing prevtime means the next transfer's first chunk is not timed against this
			// transfer's last one. Resumed is also cleared so that offset does not carry over to
			// the next task.
			prevtime = DateTime.MinValue;
			Canceled = false;
			Resumed = 0;
		}

		private void ftpNavigation_OnReceiveData(ConnectionIntercept ASender, ref byte[] ABuffer)
		{
			// The first chunk after a reset only records the time; speed is measured from the
			// second chunk onward.
			if (prevtime > DateTime.MinValue && uiThreadInvoker.GetNumberOfTasksInQueue() > 0)
			{
				// Computes KB/s from one chunk and the time since the previous one. For example,
				// 2048 bytes after 500 ms gives 2048 / 500 × 1000 / 1024 = 4.00.
				double Speed = ABuffer.Length / (DateTime.Now.Subtract(prevtime).TotalMilliseconds) * 1000 / 1024;
				uiThreadInvoker.SetQueueTaskText(QExecuter.CurrentTask, 5, string.Format("{0:0.00}", Speed));
			}
			prevtime = DateTime.Now;
		}

		private void ftpNavigation_OnTaskProgress(object ASender, TWorkMode AWorkMode, long AWorkCount)
		{
			if (Canceled)
			{
				// Canceled is cleared before the abort, so the new queue thread does not abort
				// itself on its first progress event.
				Canceled = false;
				try
				{
					// Abort raises ThreadAbortException in the queue thread; the finally block
					// still runs, so a fresh queue thread waits for the old one to unwind, then
					// picks up the remaining tasks.
					Thread.CurrentThread.Abort();
				}
				finally
				{
					Thread aborted = Thread.CurrentThread;
					// The new thread first waits for the aborted thread to finish, then runs
					// ExecuteQueue again.
					QueueThread = new Thread(delegate() { aborted.Join(); QExecuter.ExecuteQueue(); });
					QueueThread.IsBackground = true;
					QueueThread.Start();
				}
			}
			
			else if (uiThreadInvoker.GetNumberOfTasksInQueue() > 0)
			{
				
				// Column 3 holds the task's size in bytes. A size of 0, as Connect and ChDir tasks
				// are given, skips the progress update.
				long Maxsize = long.Parse(uiThreadInvoker.GetQueueTaskText(QExecuter.CurrentTask, 3));
				if (Maxsize > 0)
				{
					// Progress is the fraction done plus the resumed offset. For example, 500 of
					// 1000 bytes with Resumed 0.25 gives 0.75, shown as "75.00%".
					double progress= (double)AWorkCount / Maxsize + Resumed;
					uiThreadInvoker.SetQueueTaskText(QExecuter.CurrentTask,4,string.Format("{0:0.00%}", progress));
					// The speed limits are re-read from settings on every progress update.
					AdjustSpeedLimit();
				}                
			}
		}
		#endregion

		#region button clicks

		/// <summary>
		/// An empty port is filled from the DefaultPort setting. If that setting fails validation,
		/// an error is shown and 21 is used.
		/// </summary>
		private void btnConnect_Click(object sender, EventArgs e)
		{
			if (txtPort.Text == "")
			{
				if (PreferencesManager.ValidatePort(ConfigurationManager.AppSettings["DefaultPort"]) == false)
				{
					MessageBox.Show(resources.GetString("MessageBox.Error.ProtConfig"));
					txtPort.Text = "21";
				}
				else
					txtPort.Text = ConfigurationManager.AppSettings["DefaultPort"];
			}
				// A port that ValidatePort refuses is refused by the Validating handler, which a
				// toolbar click does not raise by itself.
				if (!ValidateChildren()) return;
				// Any validation failure returns early, so int.Parse only ever sees a port that
				// passed ValidatePort.
				Connect(txtHost.Text,int.Parse( txtPort.Text) , txtUser.Text, txtPass.Text);
		}

		/// <summary>
		/// The remote path is the current remote directory, a "/" and the local file's name. Column
		/// 1 of the local list must hold the file size as a whole number.
		/// </summary>
		private void btnUpload_Click(object sender, EventArgs e)
		{
			//wheather the Ftp is connected and there is at least one selected item in the local file nav.
			if (ftpNavigation.FTPcn.Connected() && localNavigation.SelectedItems.Count > 0)
				TaskQueue.AddTask(Tasks.Upload,
							 localNavigation.FocusedItem.Name,
							  ftpNavigation.CurrentDirectory + "/" + localNavigation.FocusedItem.Text,
							  long.Parse(localNavigation.FocusedItem.SubItems[1].Text));
		}

		private void btnDownload_Click(object sender, EventArgs e)
		{
			if (!ftpNavigation.FTPcn.Connected() || ftpNavigation.SelectedItems.Count == 0) return;
			// Remote paths are joined with '/'. The local target below uses Path.Combine, so the
			// platform's separator is used there.
			string fpath = ftpNavigation.CurrentDirectory + '/' + ftpNavigation.SelectedItems[0].Name;
			TaskQueue.AddTask(Tasks.Download, fpath,
				 System.IO.Path.Combine(localNavigation.CurrentDirectory,
				   ftpNavigation.SelectedItems[0].Text)
					 , long.Parse(ftpNavigation.SelectedItems[0].SubItems[1].Text));
		}

		/// <summary>
		/// Disconnecting closes the FTP connection, aborts the queue thread and empties the queue.
		/// Tasks that were waiting are dropped, not saved.
		/// </summary>
		private void btnDisconnect_Click(object sender, EventArgs e)
		{
			if (ftpNavigation.FTPcn.Connected())
			{
				ftpNavigation.Disconnect();
				QueueThread.Abort();
				TaskQueue.Items.Clear();
			}
			else
				MessageBox.Show(resources.GetString("MessageBox.Error.AlreadyDisconnected"));
		}
		#endregion

		#region menus


		private void OpenSiteManagerToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			FtpClient.SiteManager s = new SiteManager();
			s.ShowDialog(this);
		}

		#endregion

        #region general
		/// <summary>
		/// Connects to the ftp server.
		/// </summary>
		/// <param name="host"></param>
		/// <param name="port"></param>
		/// <param name="user"></param>
		/// <param name="pass"></param>
		public void Connect(string host, int port, string user, string pass)
		{
			// A connect still waiting in the queue counts as a connection.
			if (ftpNavigation.FTPcn.Connected() || TaskQueue.Items.Count > 0 && TaskQueue.FindItemWithText(Tasks.Connect, false, 0, false) != null)
			{
				// A Connect task still in the queue counts as connected, so clicking Connect twice
				// quickly does not queue two connections.
				MessageBox.Show(resources.GetString("MessageBox.Error.AlreadyConnected"));
				return;
			}
			if (host == "")
			{
				MessageBox.Show(resources.GetString("MessageBox.Error.NoHost"));
				return;
			}

			ftpNavigation.FTPcn.Username = user;
			ftpNavigation.FTPcn.Password = pass;
			ftpNavigation.FTPcn.Port = port;
			ftpNavigation.FTPcn.Host = host;
			// The connection details are set before the tasks are queued. Connect comes before
			// ChDir "/", so the thread logs in first and then lists the root.
			TaskQueue.AddTask(Tasks.Connect, "", "", 0);
			TaskQueue.AddTask(Tasks.ChDir, "/", "/", 0);
			ftpNavigation.FTPcn.Passive = true;
			// The queue list is handed to ftpNavigation before the thread starts, so the thread
			// can find it as soon as it begins.
			ftpNavigation.FtpQueueNav = TaskQueue;
			QueueThread = new Thread(new ThreadStart(QExecuter.ExecuteQueue));
			QueueThread.IsBackground = true;
			QueueThread.Start();
			// The site is added to history as soon as the thread starts, whether or not the login
			// later succeeds.
			AddToHistory(new Site(port, host, user, pass));

		}

		private void MainWindow_Load(object sender, EventArgs e)
		{
			// Runs at load so the limits are in place before the first transfer.
			AdjustSpeedLimit();
		}

		/// <summary>
		/// Reads the app setting file and readjust settings accordingly
		/// </summary>
		private void AdjustSpeedLimit()
		{
			try
			{
				// Each setting is multiplied by 1024 × 8. For example, a setting of 10 becomes
				// 81920. A missing setting makes int.Parse throw ArgumentNullException, which the
				// general handler below catches, setting both limits to 0.
				ftpNavigation.DownloadSpeedLimit = int.Parse(ConfigurationManager.AppSettings["DownloadLimit"]) * 1024 * 8;
				ftpNavigation.UploadSpeedLimit = int.Parse(ConfigurationManager.AppSettings["UploadLimit"]) * 1024 * 8;
			}
			catch (FormatException)
			{
				MessageBox.Show(resources.GetString("MessageBox.Error.SpeedLimitFormat"));
				ftpNavigation.DownloadSpeedLimit = 0;
				ftpNavigation.UploadSpeedLimit = 0;
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message+"\n0 will be used for both limits");
				ftpNavigation.DownloadSpeedLimit = 0;
				ftpNavigation.UploadSpeedLimit = 0;
			}
		}

		public void LoadNavigationImages()
		{   //load nav images
			// Icons are loaded on their own, so if one is missing the other can still load. The
			// lists are refreshed either way. The path is StartupPath, the ImageFolder setting and
			// the icon's file name joined with no separator added.
			NavIcons.Images.Clear();
			//load folder icon
			try
			{
				NavIcons.Images.Add(ListViewImages.Folder, Image.FromFile(Application.StartupPath + ConfigurationManager.AppSettings["ImageFolder"] + ConfigurationManager.AppSettings["FolderIcon"]));
			}
			catch (Exception)
			{
				MessageBox.Show(resources.GetString("MessageBox.Error.ImageFolderNotFound"));
			}
			//load file icon
			try
			{
				NavIcons.Images.Add(ListViewImages.File, Image.FromFile(Application.StartupPath + ConfigurationManager.AppSettings["ImageFolder"] + ConfigurationManager.AppSettings["FileIcon"]));
			}
			catch (Exception)
			{
				MessageBox.Show(resources.GetString("MessageBox.Error.ImageFileNotFound"));
			}

			localNavigation.Refresh();
			ftpNavigation.Refresh();
		}

		private void editPreferencesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PreferencesManager preferences = new PreferencesManager();
			preferences.ShowDialog(this);
		}

		/// <summary>
		/// connects to Sqlite db that contains the history data
		/// </summary>
		private void ConnectToDB()
		{
			// The history is stored in the table tblhistory in info.db, in the program's startup
			// folder. Each call creates a new manager, replacing the old one.
			siteInfoManager = new SQLiteUserSiteInfoManager("tblhistory", Application.StartupPath+"\\info.db");
			if (siteInfoManager.ConnectWithoutPass() == false)
			{
				// The dialog is shown once. A wrong password shows an error, and the manager is
				// left unconnected.
				PassRequiredDialog p = new PassRequiredDialog();
				p.ShowDialog();
				if (siteInfoManager.ConnectWithPass(p.Pass) == false)
				{
					MessageBox.Show(resources.GetString("MessageBox.Error.ConnectToDB"));
				}
				p.Close();
				p.Dispose();
			}
		}
		#endregion

		private void arabicToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The culture change applies to the UI thread only. LocalizeUI then relabels the
			// window in Arabic.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("ar");
			LocalizeUI();
		}

		private void englishToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The false argument tells CultureInfo to ignore the user's custom regional settings.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en", false);
			LocalizeUI();
		}

		private void txtPort_Validating(object sender, CancelEventArgs e)
		{
			// An empty port is allowed: btnConnect_Click fills it in.
			if (txtPort.Text != "" && !PreferencesManager.ValidatePort(txtPort.Text))
			{
				MessageBox.Show(resources.GetString("MessageBox.Error.PortFormat"));
				// Cancelling keeps focus in the field, and ValidateChildren in btnConnect_Click
				// then returns false.
				e.Cancel = true;
			}
		}
	}
}
