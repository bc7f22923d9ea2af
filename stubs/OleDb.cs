/*
 * Stand-in for the Jet OLE DB provider, which exists only on Windows (Mono's System.Data.OleDb is
 * not implemented). It keeps the Access database as an SQLite file at the Data Source path and hands
 * the work on to Mono.Data.Sqlite, with only the members that the program calls. A database file
 * that doesn't exist yet is created with the tables of the .sql file of the same name beside it.
 */
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection : IDisposable
	{
		internal readonly SqliteConnection Sqlite;

		private readonly string file;

		public OleDbConnection(string connectionString)
		{
			file = Regex.Match(connectionString, "Data Source=([^;]*)").Groups[1].Value;
			Sqlite = new SqliteConnection("Data Source=" + file);
		}

		public void Open()
		{
			string schema = File.Exists(file) ? null : File.ReadAllText(Path.ChangeExtension(file, ".sql"));
			Sqlite.Open();
			if (schema != null)
			{
				using (SqliteCommand command = new SqliteCommand(schema, Sqlite))
				{
					command.ExecuteNonQuery();
				}
			}
		}

		public void Close()
		{
			Sqlite.Close();
		}

		public void Dispose()
		{
			Sqlite.Dispose();
		}
	}

	public class OleDbCommand : IDisposable
	{
		internal readonly SqliteCommand Sqlite = new SqliteCommand();

		public readonly OleDbParameterCollection Parameters;

		public OleDbCommand()
		{
			Parameters = new OleDbParameterCollection(Sqlite.Parameters);
		}

		public OleDbConnection Connection
		{
			set { Sqlite.Connection = value.Sqlite; }
		}

		/// <summary>
		/// Jet's "delete * FROM …" is passed on as "delete FROM …".
		/// </summary>
		public string CommandText
		{
			set { Sqlite.CommandText = Regex.Replace(value, @"^delete \* ", "delete ", RegexOptions.IgnoreCase); }
		}

		public int ExecuteNonQuery()
		{
			return Sqlite.ExecuteNonQuery();
		}

		public void Dispose()
		{
			Sqlite.Dispose();
		}
	}

	public class OleDbParameterCollection
	{
		private readonly SqliteParameterCollection parameters;

		internal OleDbParameterCollection(SqliteParameterCollection parameters)
		{
			this.parameters = parameters;
		}

		/// <summary>
		/// As in OLE DB, ? placeholders are bound by position, so the name is not used.
		/// </summary>
		public void AddWithValue(string name, object value)
		{
			parameters.Add(new SqliteParameter { Value = value });
		}
	}

	public class OleDbDataAdapter : IDisposable
	{
		public readonly OleDbCommand SelectCommand = new OleDbCommand();

		public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
		{
			SelectCommand.CommandText = selectCommandText;
			SelectCommand.Connection = connection;
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return new SqliteDataAdapter(SelectCommand.Sqlite).Fill(dataSet, srcTable);
		}

		public void Dispose()
		{
			SelectCommand.Dispose();
		}
	}
}
