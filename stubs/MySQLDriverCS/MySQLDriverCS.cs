// Replacement for the MySQLDriverCS driver, which no package registry serves. It holds only the
// members that the generator calls and hands the real work on to the MySqlConnector package.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace MySQLDriverCS
{
	public class MySQLConnection
	{
		internal MySqlConnection connection;

		/// <summary>Takes the driver's keys: Data Source is the database (empty: none), Location the host.</summary>
		public MySQLConnection(string connectionString)
		{
			DbConnectionStringBuilder given = new DbConnectionStringBuilder();
			given.ConnectionString = connectionString;
			MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
			builder.Server = Value(given, "Location");
			builder.Database = Value(given, "Data Source");
			builder.UserID = Value(given, "User ID");
			builder.Password = Value(given, "Password");
			connection = new MySqlConnection(builder.ConnectionString);
		}

		/// <summary>An empty value leaves its key out of the parsed string: null then.</summary>
		static string Value(DbConnectionStringBuilder given, string keyword)
		{
			object value;
			given.TryGetValue(keyword, out value);
			return (string)value;
		}

		public void Open()
		{
			connection.Open();
		}

		public void Close()
		{
			connection.Close();
		}

		public MySQLTransaction BeginTransaction()
		{
			return new MySQLTransaction(connection.BeginTransaction());
		}
	}

	public class MySQLTransaction
	{
		internal MySqlTransaction transaction;

		internal MySQLTransaction(MySqlTransaction transaction)
		{
			this.transaction = transaction;
		}

		public void Commit()
		{
			transaction.Commit();
		}

		public void Rollback()
		{
			transaction.Rollback();
		}
	}

	public class MySQLCommand : IDisposable
	{
		MySqlCommand command = new MySqlCommand();

		public MySQLCommand()
		{
		}

		public MySQLCommand(string commandText, MySQLConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public MySQLConnection Connection
		{
			set { command.Connection = value.connection; }
		}

		public MySQLTransaction Transaction
		{
			set { command.Transaction = value.transaction; }
		}

		public string CommandText
		{
			set { command.CommandText = value; }
		}

		public int ExecuteNonQuery()
		{
			return command.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			return command.ExecuteScalar();
		}

		/// <summary>Reads every row before it returns, so the reader outlives the connection.</summary>
		public MySQLDataReader ExecuteReaderEx()
		{
			using (MySqlDataReader reader = command.ExecuteReader())
				return new MySQLDataReader(reader);
		}

		public void Dispose()
		{
			command.Dispose();
		}
	}

	public class MySQLDataReader
	{
		List<string> names = new List<string>();
		List<object[]> rows = new List<object[]>();
		int current = -1;

		internal MySQLDataReader(MySqlDataReader reader)
		{
			for (int i = 0; i < reader.FieldCount; i++)
				names.Add(reader.GetName(i));
			while (reader.Read())
			{
				object[] row = new object[reader.FieldCount];
				reader.GetValues(row);
				rows.Add(row);
			}
		}

		public bool Read()
		{
			return ++current < rows.Count;
		}

		public object this[string name]
		{
			get { return rows[current][names.IndexOf(name)]; }
		}
	}

	public class MySQLDataAdapter
	{
		MySqlDataAdapter adapter;

		public MySQLDataAdapter(string selectCommandText, MySQLConnection connection)
		{
			adapter = new MySqlDataAdapter(selectCommandText, connection.connection);
		}

		public int Fill(DataSet dataSet)
		{
			return adapter.Fill(dataSet);
		}
	}
}
