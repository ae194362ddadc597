// Stand-in: replacement of System.Data.OleDb.OleDbParameter and OleDbParameterCollection
// (see OleDbConnection.cs). OleDb binds parameters by position, as the '?' marks stand.
namespace System.Data.OleDb
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;

	public sealed class OleDbParameter : DbParameter
	{
		public OleDbParameter() { }

		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; }
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; }
		public override object Value { get; set; }
		public override void ResetDbType() { }
	}

	public sealed class OleDbParameterCollection : DbParameterCollection
	{
		private readonly List<OleDbParameter> list = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter parameter)
		{
			list.Add(parameter);
			return parameter;
		}

		public OleDbParameter AddWithValue(string name, object value)
		{
			return Add(new OleDbParameter(name, value));
		}

		public override int Add(object value) { list.Add((OleDbParameter)value); return list.Count - 1; }
		public override void AddRange(Array values) { foreach (object o in values) Add(o); }
		public override void Clear() { list.Clear(); }
		public override bool Contains(object value) { return list.Contains((OleDbParameter)value); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
		public override int Count { get { return list.Count; } }
		public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
		public override int IndexOf(object value) { return list.IndexOf((OleDbParameter)value); }
		public override int IndexOf(string name) { return list.FindIndex(p => p.ParameterName == name); }
		public override void Insert(int index, object value) { list.Insert(index, (OleDbParameter)value); }
		public override bool IsFixedSize { get { return false; } }
		public override bool IsReadOnly { get { return false; } }
		public override bool IsSynchronized { get { return false; } }
		public override void Remove(object value) { list.Remove((OleDbParameter)value); }
		public override void RemoveAt(int index) { list.RemoveAt(index); }
		public override void RemoveAt(string name) { list.RemoveAt(IndexOf(name)); }
		public override object SyncRoot { get { return list; } }
		protected override DbParameter GetParameter(int index) { return list[index]; }
		protected override DbParameter GetParameter(string name) { return list[IndexOf(name)]; }
		protected override void SetParameter(int index, DbParameter value) { list[index] = (OleDbParameter)value; }
		protected override void SetParameter(string name, DbParameter value) { list[IndexOf(name)] = (OleDbParameter)value; }
	}
}
