/*
 * Runs caller-supplied SQL text through one OleDb connection per instance. The constructor builds
 * that connection from a connection string that is read once from application settings and cached
 * in a static field shared by all instances. Each query method first makes sure the connection is
 * open, then fills a DataSet, reads one value, hands back a live reader or executes a non-query.
 * ExecuteGet and ExecuteUpdate close and dispose the connection before returning. ExecuteGetStr
 * only closes it, and ExecuteRead leaves it open for the caller's reader.
 */
namespace WebHelp
{
	using System.Data;
	using System;
	using System.Configuration;
	using System.Data.OleDb;
	using System.Data.SqlClient;

	/// <summary>
	/// 实现对连接数据库对象库进行增,删,改,查等操作的方法.
	/// </summary>
	public class ADOHelper
	{
		/// <summary>
		/// Shared by every query method of this instance; DisposeD may set it to null.
		/// </summary>
		private OleDbConnection con; //连接数据库

		/// <summary>
		/// Static, so the first successful lookup is reused by every instance for the life of the
		/// process.
		/// </summary>
		private static string m_ConnectionString; //保存数据库连接字符串

		#region 初始化类(ADOHelper)
		/// <summary>
		/// 初始化类ADOHelper
		/// </summary>
		public ADOHelper()
		{
			// Only builds the connection; it is not opened until a query method runs. Throws here
			// if the setting is missing.
			con = new OleDbConnection(ConnectionString());
		}
		#endregion

		#region 获取符合条件数据记录集合(ExecuteGet(string))
		/// <summary>
		/// 根据输入的SQL语句，返回满足条件的数据集合
		/// </summary>
		/// <param name="cmd">SQL语句</param>
		/// <returns>符合条件数据记录集合</returns>
		public DataSet ExecuteGet(string cmd)
		{
			// Opens the connection only when its state is anything other than Open.
			CheckConnection();
			DataSet ds = new DataSet();

			try
			{
				OleDbCommand ocmd = new OleDbCommand(cmd, con);
				OleDbDataAdapter adapter = new OleDbDataAdapter();
				adapter.SelectCommand = ocmd;
				// Results land in a DataTable named recordSet inside the returned DataSet.
				adapter.Fill(ds, "recordSet");
			}
			catch(SqlException se)
			{
				throw new Exception("示例软件(demo.example)提醒您：错误的SQL", se);
			}

			// After this the instance's connection is disposed, so further queries need a new
			// ADOHelper.
			con.Close();
			con.Dispose();
			DisposeD();
			return ds;
		}
		#endregion

		#region 得到一个值(ExecuteGetStr(string,string))
		public string ExecuteGetStr(string cmd, string str)
		{
			CheckConnection();
			DataSet ds = new DataSet();

			try
			{
				OleDbCommand ocmd = new OleDbCommand(cmd, con);
				OleDbDataAdapter adapter = new OleDbDataAdapter();
				adapter.SelectCommand = ocmd;
				adapter.Fill(ds, "recordSet");

				// Reads column str of the first row of the first table. With no rows, Rows[0]
				// throws, and a DBNull value converts to an empty string.
				return Convert.ToString(ds.Tables[0].Rows[0][str]);
			}
			catch(SqlException se)
			{
				throw new Exception("示例软件(demo.example)提醒您：错误的SQL", se);
			}
			finally
			{
				// Runs on success and failure alike; the connection is only closed, not disposed,
				// so this instance can be used again.
				con.Close();
			}
		}
		#endregion

		#region 获取符合条件数据记录集合(ExecuteRead(string))
		/// <summary>
		/// 根据输入的SQL语句，返回满足条件的dataReader数据集合.
		/// </summary>
		/// <param name="cmd">SQL语句</param>
		/// <returns>符合条件数据记录集合</returns>
		public OleDbDataReader ExecuteRead(string cmd)
		{
			OleDbDataReader dataReader = null;
			// Opens the connection only from the Closed or Broken states.
			DRCheckConnection();

			try
			{
				OleDbCommand command = new OleDbCommand(cmd, con);
				dataReader = command.ExecuteReader();

				// The connection stays open for the reader, so closing the reader and calling
				// DisposeD falls to the caller.
				return dataReader;
			}
			catch(SqlException se)
			{
				throw new Exception("示例软件(demo.example)提醒您：错误的SQL", se);
			}
		}
		#endregion

		#region 更新记录集合(ExecuteUpdate(string)
		/// <summary>
		/// 根据输入的SQL语句，更新数据库.
		/// </summary>
		/// <param name="cmd">SQL语句</param>
		public void ExecuteUpdate(string cmd)
		{
			CheckConnection();

			try
			{
				OleDbCommand command = new OleDbCommand(cmd, con);
				command.ExecuteNonQuery();
				// This close and dispose run only when the statement succeeds; an exception skips
				// them and leaves the connection open.
				con.Close();
				con.Dispose();
				DisposeD();
			}
			catch(SqlException se)
			{
				throw new Exception("示例软件(demo.example)提醒您：错误的SQL", se);
			}
		}
		#endregion

		#region 验证连接(CheckConnection())
		private void CheckConnection()
		{
			try
			{
				if(con.State != ConnectionState.Open)
				{
					con.Open();
				}
			}
			catch(SqlException se)
			{
				throw new Exception("示例软件(demo.example)提醒您：无法连接数据库.", se);
			}
		}
		#endregion

		#region DRCheckConnection()
		private void DRCheckConnection()
		{
			try
			{
				if(con.State == System.Data.ConnectionState.Closed | con.State == System.Data.ConnectionState.Broken)
				{
					con.Open();
				}
			}
			catch(SqlException se)
			{
				throw new Exception("示例软件(demo.example)提醒您：无法连接数据库.", se);
			}
		}
		#endregion

		#region 配置文件中的连接字符串
		/// <summary>
		/// 启用.NET Framework 配置文件中的连接字符串
		/// </summary>
		/// <returns>.NET Framework 配置文件中的连接字符串.</returns>
		public static string ConnectionString()
		{
			if(null == m_ConnectionString)
			{
				// Reads the appSettings key ConnectionString. If it is absent, nothing is cached,
				// so every later call repeats the lookup and throws again.
				m_ConnectionString = ConfigurationSettings.AppSettings["ConnectionString"];
				if(null == m_ConnectionString)
					throw new Exception("示例软件(demo.example)提醒您：无可用数据库连接");
			}

			return m_ConnectionString;
		}
		#endregion

		#region 释放资源(Dispose())
		/// <summary>
		/// 手动释放资源.
		/// </summary>
		public void DisposeD()
		{
			try
			{
				// Acts only in the Open, Connecting or Fetching states. In any other state, for
				// example after an earlier Close, con keeps its reference and nothing happens.
				if(con.State == System.Data.ConnectionState.Open | con.State == System.Data.ConnectionState.Connecting | con.State == System.Data.ConnectionState.Fetching)
				{
					con.Close();
					con.Dispose();
					con = null;
				}
			}
			catch(Exception e)
			{
				throw new Exception("示例软件(demo.example)提醒您：连接错误", e);
			}
		}
		#endregion
	}
}
