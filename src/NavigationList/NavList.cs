using System.ComponentModel;
using System.Windows.Forms;

namespace NavigationList
{
	/// <summary>
	/// A list whose column and context menu texts are keys of its owner's resources.
	/// </summary>
	public class NavList : ListView
	{
		protected ComponentResourceManager resources;
		public ContextMenuStrip ActionMenu = new ContextMenuStrip();

		public NavList(ComponentResourceManager resources, params string[] columns)
		{
			this.resources = resources;
			foreach (string column in columns)
				Columns.Add(column, "", 150);
			ContextMenuStrip = ActionMenu;
			LocalizeUI();
		}

		protected ToolStripMenuItem AddMenuItem(string name)
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			item.Name = name;
			resources.ApplyResources(item, name);
			ActionMenu.Items.Add(item);
			return item;
		}

		/// <summary>
		/// Adds a row of a folder or file: Name is the path it is opened or moved by, Text the name
		/// shown, SubItems[1] the size in bytes (0 for a folder).
		/// </summary>
		protected void AddRow(string name, string text, bool folder, long size)
		{
			ListViewItem item = Items.Add(name, text, folder ? ListViewImages.Folder : ListViewImages.File);
			item.SubItems.Add(folder ? "0" : size.ToString());
		}

		protected bool IsFolder(ListViewItem item)
		{
			return item.ImageKey == ListViewImages.Folder;
		}

		/// <summary>
		/// Sets the column and menu texts again, for the current UI culture.
		/// </summary>
		public void LocalizeUI()
		{
			foreach (ColumnHeader column in Columns)
				resources.ApplyResources(column, column.Name);
			foreach (ToolStripItem item in ActionMenu.Items)
				resources.ApplyResources(item, item.Name);
		}
	}
}
