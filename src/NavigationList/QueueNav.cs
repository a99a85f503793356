using System.ComponentModel;
using System.Windows.Forms;

namespace NavigationList
{
	/// <summary>
	/// The task queue: columns 0 task, 1 source, 2 destination, 3 size in bytes, 4 progress,
	/// 5 speed, 6 status.
	/// </summary>
	public class QueueNav : NavList
	{
		public ToolStripMenuItem PauseToolStripMenuItem;
		public ToolStripMenuItem ResumeToolStripMenuItem;
		public ToolStripMenuItem StopToolStripMenuItem;

		public QueueNav(ComponentResourceManager resources)
			: base(resources, "TaskColumn", "SourceColumn", "DestinationColumn", "SizeColumn", "ProgressColumn", "SpeedColumn", "StatusColumn")
		{
			PauseToolStripMenuItem = AddMenuItem("PauseToolStripMenuItem");
			ResumeToolStripMenuItem = AddMenuItem("ResumeToolStripMenuItem");
			StopToolStripMenuItem = AddMenuItem("StopToolStripMenuItem");
		}

		public void AddTask(string task, string source, string destination, long size)
		{
			// The progress starts in the format that MainWindow writes and reads back.
			Items.Add(new ListViewItem(new string[] { task, source, destination, size.ToString(), string.Format("{0:0.00%}", 0.0), "", "" }));
		}
	}
}
