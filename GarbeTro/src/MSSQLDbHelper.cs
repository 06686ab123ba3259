using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace GarbeTro
{
	/// <summary>
	/// Runs SQL text and stored procedure calls against the program's database. Each call opens
	/// its own connection unless a transaction is given.
	/// </summary>
	internal class MSSQLDbHelper
	{
		private static string _connectionString;

		/// <summary>
		/// Gets/Sets the connection string; until one is set, the setup file's connection string
		/// is used.
		/// </summary>
		internal static string CONNECTIONSTRING
		{
			get
			{
				if (string.IsNullOrEmpty(_connectionString))
				{
					return OWSConfigManager.ConnectionString;
				}
				return _connectionString;
			}
			set
			{
				_connectionString = value;
			}
		}

		#region public methods

		/// <summary>
		/// Creates a parameter, with the size set for character types and null sent as DBNull.
		/// </summary>
		internal static SqlParameter CreateSqlParameter(string name, SqlDbType dataType, int size, object value)
		{
			return DbHelper.CreateParameter(name, dataType, size, value);
		}

		/// <summary>
		/// Returns an open reader; closing the reader closes its connection.
		/// </summary>
		internal static SqlDataReader ExecuteReader(string sql, SqlParameter[] parameters)
		{
			SqlConnection conn = new SqlConnection(CONNECTIONSTRING);
			try
			{
				conn.Open();
				return CreateCommand(sql, parameters, conn, null).ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				conn.Close();
				throw;
			}
		}

		/// <summary>
		/// Returns the first result of the SQL as a table.
		/// </summary>
		internal static DataTable ExecuteDataTable(string sql, SqlParameter[] parameters)
		{
			DataTable table = new DataTable();
			using (SqlConnection conn = new SqlConnection(CONNECTIONSTRING))
			{
				conn.Open();
				using (SqlDataAdapter adapter = new SqlDataAdapter(CreateCommand(sql, parameters, conn, null)))
				{
					adapter.Fill(table);
				}
			}
			return table;
		}

		/// <summary>
		/// Runs the SQL and returns the number of rows it changed; with a transaction it runs on
		/// the transaction's connection.
		/// </summary>
		internal static int ExecuteNonQuery(string sql, SqlParameter[] parameters, SqlTransaction transaction)
		{
			if (transaction != null)
			{
				return CreateCommand(sql, parameters, transaction.Connection, transaction).ExecuteNonQuery();
			}
			using (SqlConnection conn = new SqlConnection(CONNECTIONSTRING))
			{
				conn.Open();
				return CreateCommand(sql, parameters, conn, null).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Updates the table's columns named by the value parameters (the name without '@') in the
		/// rows matching every key parameter.
		/// </summary>
		internal static int ExecuteSqlUpdate(string table, SqlParameter[] values, SqlParameter[] keys)
		{
			StringBuilder sql = new StringBuilder("UPDATE [" + table + "] SET ");
			for (int i = 0; i < values.Length; i++)
			{
				sql.Append(i == 0 ? "" : ", ").Append("[" + values[i].ParameterName.TrimStart('@') + "] = " + values[i].ParameterName);
			}
			for (int i = 0; i < keys.Length; i++)
			{
				sql.Append(i == 0 ? " WHERE " : " AND ").Append("[" + keys[i].ParameterName.TrimStart('@') + "] = " + keys[i].ParameterName);
			}
			SqlParameter[] parameters = new SqlParameter[values.Length + keys.Length];
			values.CopyTo(parameters, 0);
			keys.CopyTo(parameters, values.Length);
			return ExecuteNonQuery(sql.ToString(), parameters, null);
		}

		#endregion //public methods

		private static SqlCommand CreateCommand(string sql, SqlParameter[] parameters, SqlConnection conn, SqlTransaction transaction)
		{
			SqlCommand command = new SqlCommand(sql, conn, transaction);
			if (parameters != null)
			{
				command.Parameters.AddRange(parameters);
			}
			return command;
		}
	}
}
