using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace SltUserManager
{
	/// <summary>
	/// Keeps sites in one table of an SQLite file that may carry a password. The table's
	/// columns are 0 Id, 1 Port, 2 Host, 3 User, 4 Pass.
	/// </summary>
	public class SQLiteUserSiteInfoManager
	{
		public SQLiteConnection connection = new SQLiteConnection();
		private string table;
		private string file;
		// A password put on or taken off a file through one manager closes the connections of
		// the others on that file, which can read it no more; their owners open it again.
		private static event Action<SQLiteUserSiteInfoManager> PasswordChanged;

		public SQLiteUserSiteInfoManager(string table, string dbFile)
		{
			this.table = table;
			// The callers join the path with '\', which is no separator outside Windows.
			file = dbFile.Replace('\\', Path.DirectorySeparatorChar);
			PasswordChanged += delegate(SQLiteUserSiteInfoManager changer)
			{
				if (changer != this && changer.file == file) connection.Close();
			};
		}

		public bool ConnectWithoutPass()
		{
			return ConnectWithPass("");
		}

		/// <summary>
		/// True when the file opens and reads with this password; the table is created when it
		/// is missing.
		/// </summary>
		public bool ConnectWithPass(string pass)
		{
			SQLiteConnectionStringBuilder settings = new SQLiteConnectionStringBuilder();
			settings.DataSource = file;
			if (!string.IsNullOrEmpty(pass)) settings.Password = pass;
			connection.Close();
			connection.ConnectionString = settings.ConnectionString;
			try
			{
				connection.Open();
				Command("CREATE TABLE IF NOT EXISTS " + table + " (Id INTEGER PRIMARY KEY, Port INTEGER, Host TEXT, User TEXT, Pass TEXT)").ExecuteNonQuery();
				return true;
			}
			catch (SQLiteException)
			{
				connection.Close();
				return false;
			}
		}

		public DataTable RetrieveAllSites()
		{
			DataTable sites = new DataTable();
			Adapter().Fill(sites);
			return sites;
		}

		public List<Site> RetrieveAllSites_List()
		{
			List<Site> sites = new List<Site>();
			// A store that did not open lists nothing; it is not opened again here.
			if (connection.State != ConnectionState.Open) return sites;
			foreach (DataRow row in RetrieveAllSites().Rows)
				sites.Add(new Site((long)row[0], (long)row[1], (string)row[2], (string)row[3], (string)row[4]));
			return sites;
		}

		/// <summary>
		/// Saves the table's new, edited and deleted rows, then reads it back, so that new rows
		/// carry the ids the file gave them.
		/// </summary>
		public void Update(DataTable sites)
		{
			SQLiteDataAdapter adapter = Adapter();
			new SQLiteCommandBuilder(adapter);
			adapter.Update(sites);
			sites.Clear();
			adapter.Fill(sites);
		}

		public void AddNewSite(Site site)
		{
			Command("INSERT INTO " + table + " (Port, Host, User, Pass) VALUES (?, ?, ?, ?)", site.Port, site.Url, site.User, site.Pass).ExecuteNonQuery();
		}

		public void DeleteSite(Site site)
		{
			Command("DELETE FROM " + table + " WHERE Id = ?", site.Id).ExecuteNonQuery();
		}

		public long GetSiteCount()
		{
			return (long)Command("SELECT COUNT(*) FROM " + table).ExecuteScalar();
		}

		/// <summary>
		/// The id of the site stored first: ids only grow.
		/// </summary>
		public object GetOldestSite()
		{
			return Command("SELECT MIN(Id) FROM " + table).ExecuteScalar();
		}

		public void Clear()
		{
			if (connection.State == ConnectionState.Open) Command("DELETE FROM " + table).ExecuteNonQuery();
		}

		public void Encrypt(string pass)
		{
			connection.ChangePassword(pass);
			PasswordChanged(this);
		}

		public void Decrypt()
		{
			Encrypt("");
		}

		private SQLiteDataAdapter Adapter()
		{
			return new SQLiteDataAdapter(Command("SELECT * FROM " + table));
		}

		private SQLiteCommand Command(string sql, params object[] values)
		{
			// A store that did not open raises what its callers catch, and is not opened again.
			if (connection.State != ConnectionState.Open)
				throw new SQLiteException(SQLiteErrorCode.Misuse, "The store is not open.");
			SQLiteCommand command = new SQLiteCommand(sql, connection);
			foreach (object value in values)
				command.Parameters.AddWithValue(null, value);
			return command;
		}
	}
}
