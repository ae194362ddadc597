// Stand-in: replacement of System.Data.OleDb.OleDbCommand (see OleDbConnection.cs). The T-SQL text
// is rewritten for SQLite (TSql.cs); a batch runs statement by statement, the last one giving the
// reader or the scalar.
namespace System.Data.OleDb
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Globalization;
	using System.IO;
	using Mono.Data.Sqlite;

	public sealed class OleDbCommand : DbCommand
	{
		private OleDbConnection connection;
		private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand() { }

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			this.connection = connection;
		}

		public OleDbCommand(string cmdText) : this(cmdText, null) { }

		public override string CommandText { get; set; }
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }

		public new OleDbConnection Connection
		{
			get { return connection; }
			set { connection = value; }
		}

		protected override DbConnection DbConnection
		{
			get { return connection; }
			set { connection = (OleDbConnection)value; }
		}

		public new OleDbParameterCollection Parameters { get { return parameters; } }
		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
		protected override DbTransaction DbTransaction { get; set; }

		public override void Cancel() { }
		public override void Prepare() { }
		protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

		/// <summary>The batch's statements, each rewritten for SQLite with its parameters bound.</summary>
		private List<SqliteCommand> Build()
		{
			if (connection == null || connection.State != ConnectionState.Open)
				throw new InvalidOperationException("连接未打开");
			List<SqliteCommand> list = new List<SqliteCommand>();
			int index = 0;
			foreach (List<Tok> statement in TSql.Split(TSql.Tokenize(CommandText ?? "")))
			{
				SqliteCommand c = connection.Inner.CreateCommand();
				string backup = TSql.BackupPath(statement);
				if (backup != null)
				{
					// BACKUP DATABASE … TO DISK = 'path': SQLite writes a copy of the database there.
					if (File.Exists(backup)) File.Delete(backup);
					c.CommandText = "VACUUM INTO @p0";
					c.Parameters.Add(new SqliteParameter("@p0", backup));
					list.Add(c);
					continue;
				}
				int first = index;
				c.CommandText = TSql.Rewrite(statement, ref index);
				if (index > first)
				{
					for (int i = first; i < index && i < parameters.Count; i++)
						c.Parameters.Add(new SqliteParameter("@p" + i, Bind(parameters[i].Value)));
				}
				else if (index == 0)
				{
					foreach (OleDbParameter p in parameters)
						if (!string.IsNullOrEmpty(p.ParameterName) && c.CommandText.IndexOf(p.ParameterName, StringComparison.OrdinalIgnoreCase) >= 0)
							c.Parameters.Add(new SqliteParameter(p.ParameterName, Bind(p.Value)));
				}
				list.Add(c);
			}
			return list;
		}

		/// <summary>Dates are stored as ISO text, as the rewritten literals are.</summary>
		static object Bind(object value)
		{
			if (value is DateTime) return ((DateTime)value).ToString(TSql.DateFormat, CultureInfo.InvariantCulture);
			string s = value as string;
			if (s != null) return TSql.NormalizeDate(s) ?? s;
			return value ?? DBNull.Value;
		}

		/// <summary>Runs all statements but the last; gives the last one.</summary>
		private SqliteCommand RunAllButLast(out int affected)
		{
			List<SqliteCommand> list = Build();
			affected = 0;
			for (int i = 0; i < list.Count - 1; i++)
				affected += Math.Max(0, list[i].ExecuteNonQuery());
			return list.Count == 0 ? null : list[list.Count - 1];
		}

		public override int ExecuteNonQuery()
		{
			int affected;
			SqliteCommand last = RunAllButLast(out affected);
			return last == null ? affected : affected + Math.Max(0, last.ExecuteNonQuery());
		}

		public override object ExecuteScalar()
		{
			using (OleDbDataReader r = ExecuteReader())
				return r.Read() ? r.GetValue(0) : null;
		}

		public new OleDbDataReader ExecuteReader()
		{
			return (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default);
		}

		public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			return (OleDbDataReader)ExecuteDbDataReader(behavior);
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			int affected;
			SqliteCommand last = RunAllButLast(out affected);
			if (last == null) last = connection.Inner.CreateCommand();
			return new OleDbDataReader(last.ExecuteReader(), (behavior & CommandBehavior.CloseConnection) != 0 ? connection : null);
		}
	}
}
