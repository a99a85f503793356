namespace NavigationList
{
	/// <summary>
	/// The task names written into column 0 of the queue.
	/// </summary>
	public static class Tasks
	{
		public const string Download = "Download";
		public const string Upload = "Upload";
		public const string Connect = "Connect";
		public const string ChDir = "ChDir";
		public const string Rename = "Rename";
		public const string Delete = "Delete";
	}

	/// <summary>
	/// The task states written into column 6 of the queue.
	/// </summary>
	public static class TaskStatus
	{
		public const string Active = "Active";
		public const string Resumed = "Resumed";
		public const string Paused = "Paused";
	}

	/// <summary>
	/// The keys of the folder and file icons in the lists' image list.
	/// </summary>
	public static class ListViewImages
	{
		public const string Folder = "Folder";
		public const string File = "File";
	}
}
