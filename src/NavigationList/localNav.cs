using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace NavigationList
{
	/// <summary>
	/// The local file list; a folder or the way up is opened from the list.
	/// </summary>
	public class localNav : NavList
	{
		public string CurrentDirectory;
		public ToolStripMenuItem UploadToolStripMenuItem;

		public localNav(ComponentResourceManager resources) : base(resources, "NameColumn", "SizeColumn")
		{
			UploadToolStripMenuItem = AddMenuItem("UploadToolStripMenuItem");
			ItemActivate += new EventHandler(localNav_ItemActivate);
		}

		/// <summary>
		/// Lists a folder ("." is the working directory): the way up first, then its entries,
		/// each named by its full path.
		/// </summary>
		public void ReConstructList(string path)
		{
			DirectoryInfo folder = new DirectoryInfo(path);
			CurrentDirectory = folder.FullName;
			BeginUpdate();
			Items.Clear();
			if (folder.Parent != null)
				AddRow(folder.Parent.FullName, "..", true, 0);
			foreach (FileSystemInfo entry in folder.GetFileSystemInfos())
			{
				FileInfo file = entry as FileInfo;
				AddRow(entry.FullName, entry.Name, file == null, file == null ? 0 : file.Length);
			}
			EndUpdate();
		}

		private void localNav_ItemActivate(object sender, EventArgs e)
		{
			if (SelectedItems.Count > 0 && IsFolder(SelectedItems[0]))
				ReConstructList(SelectedItems[0].Name);
		}
	}
}
