namespace SltUserManager
{
	/// <summary>
	/// One stored site; Id is the row it is stored in.
	/// </summary>
	public class Site
	{
		public long Id;
		public long Port;
		public string Url;
		public string User;
		public string Pass;

		public Site(long port, string url, string user, string pass) : this(0, port, url, user, pass)
		{ }

		public Site(long id, long port, string url, string user, string pass)
		{
			Id = id;
			Port = port;
			Url = url;
			User = user;
			Pass = pass;
		}
	}
}
