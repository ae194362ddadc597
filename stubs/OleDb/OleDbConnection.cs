// Stand-in: replacement of System.Data.OleDb.OleDbConnection (SQL Server through its OleDb provider,
// which cannot run here; Mono's own class only throws). It hands on to SQLite (Mono.Data.Sqlite).
// Connection string: "Data Source=~/App_Data/Enterprise.db"; "~/" is the application's folder.
namespace System.Data.OleDb
{
	using System;
	using System.Data;
	using System.Data.Common;
	using Mono.Data.Sqlite;

	public sealed class OleDbConnection : DbConnection
	{
		static OleDbConnection()
		{
			TSqlDates.Register();
		}

		private string connectionString;
		internal SqliteConnection Inner;

		public OleDbConnection() { }

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public override string ConnectionString
		{
			get { return connectionString; }
			set
			{
				connectionString = value;
				Inner = new SqliteConnection(Translate(value));
			}
		}

		/// <summary>Keeps the Data Source (with "~/" resolved) and drops OleDb's other keywords.</summary>
		static string Translate(string cs)
		{
			string path = null;
			foreach (string part in (cs ?? "").Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq < 0) continue;
				string key = part.Substring(0, eq).Trim().ToLowerInvariant();
				if (key == "data source") path = part.Substring(eq + 1).Trim();
			}
			if (path == null) throw new ArgumentException("连接字符串没有 Data Source");
			if (path.StartsWith("~/")) path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Substring(2));
			return "Data Source=" + path + ";Version=3;Journal Mode=WAL;Default Timeout=30";
		}

		public override string Database { get { return "main"; } }
		public override string DataSource { get { return Inner.DataSource; } }
		public override string ServerVersion { get { return Inner.ServerVersion; } }
		public override ConnectionState State { get { return Inner == null ? ConnectionState.Closed : Inner.State; } }

		public override void ChangeDatabase(string databaseName) { }

		public override void Open()
		{
			Inner.Open();
			using (SqliteCommand c = Inner.CreateCommand())
			{
				c.CommandText = "PRAGMA busy_timeout=30000;";
				c.ExecuteNonQuery();
			}
		}

		public override void Close()
		{
			if (Inner != null) Inner.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Close();
			base.Dispose(disposing);
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			throw new NotSupportedException();
		}

		protected override DbCommand CreateDbCommand()
		{
			return new OleDbCommand(null, this);
		}
	}
}
