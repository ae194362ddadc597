// Stand-in: replacement of System.Data.OleDb.OleDbDataReader (see OleDbConnection.cs). It gives
// the values as SQL Server's provider did: int columns as Int32, and a date column holding no date
// ('' written into it) as 1900-01-01, the value SQL Server stores for ''.
namespace System.Data.OleDb
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.Common;
	using System.Globalization;
	using Mono.Data.Sqlite;

	public sealed class OleDbDataReader : DbDataReader
	{
		private readonly SqliteDataReader inner;
		private readonly OleDbConnection closeWith;

		internal OleDbDataReader(SqliteDataReader inner, OleDbConnection closeWith)
		{
			this.inner = inner;
			this.closeWith = closeWith;
		}

		public override int Depth { get { return 0; } }
		public override int FieldCount { get { return inner.FieldCount; } }
		public override bool HasRows { get { return inner.HasRows; } }
		public override bool IsClosed { get { return inner.IsClosed; } }
		public override int RecordsAffected { get { return inner.RecordsAffected; } }
		public override object this[int ordinal] { get { return GetValue(ordinal); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

		public override void Close()
		{
			inner.Close();
			if (closeWith != null) closeWith.Close();
		}

		public override bool Read() { return inner.Read(); }
		public override bool NextResult() { return inner.NextResult(); }
		public override string GetName(int ordinal) { return inner.GetName(ordinal); }
		public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
		public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }

		public override int GetOrdinal(string name)
		{
			for (int i = 0; i < FieldCount; i++)
				if (GetName(i) == name) return i;
			for (int i = 0; i < FieldCount; i++)
				if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
			throw new IndexOutOfRangeException(name);
		}

		public override Type GetFieldType(int ordinal)
		{
			Type t = inner.GetFieldType(ordinal);
			if (t == typeof(long) && !(GetDataTypeName(ordinal) ?? "").ToUpperInvariant().StartsWith("BIGINT"))
				return typeof(int);
			return t;
		}

		public override object GetValue(int ordinal)
		{
			object v;
			try
			{
				v = inner.GetValue(ordinal);
			}
			catch (FormatException)
			{
				return new DateTime(1900, 1, 1);
			}
			if (v is long && GetFieldType(ordinal) == typeof(int))
			{
				long l = (long)v;
				if (l >= int.MinValue && l <= int.MaxValue) return (int)l;
			}
			return v;
		}

		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < n; i++) values[i] = GetValue(i);
			return n;
		}

		public override bool IsDBNull(int ordinal) { return GetValue(ordinal) is DBNull; }
		public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
		public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
		public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
		public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
		public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture); }
		public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture); }
		public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture); }
		public override Guid GetGuid(int ordinal) { return new Guid(GetString(ordinal)); }
		public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
		public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
		public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
		public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
	}
}
