using System;
using System.Data;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace ElveZa
{
	/// <summary>
	/// The message log. Every record is one row of table ACQUITYDATA (DATETIMETZ, CLASS, SUBCLASS, SOURCE,
	/// DATA) in the log database under InstrumentsDirectory\LogDatabase; the log viewer and the service
	/// profile read it back with SQL through GetNewAdapter/GetNewCommand.
	/// </summary>
	public class LogWriter : ILogWriter
	{
		private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
		private string context;

		public LogWriter() : this(string.Empty)
		{
		}

		/// <summary>
		/// context is the system context (XML) of the instruments the records come from.
		/// </summary>
		public LogWriter(string context)
		{
			this.context = context;
		}

		public string TableName
		{
			get { return "ACQUITYDATA"; }
		}

		public static string DatabaseFile
		{
			get { return Path.Combine(Path.Combine(AcquitySettings.InstrumentsDirectory, "LogDatabase"), "acquityData.db"); }
		}

		public void SetContext(string context)
		{
			this.context = context;
		}

		public void Alarm(string subClass, string source, string data)
		{
			WriteRecord("Alarm", subClass, source, data);
		}

		public void Log(string subClass, string source, string data)
		{
			WriteRecord("Log", subClass, source, data);
		}

		public void Message(string subClass, string source, string data)
		{
			WriteRecord("Message", subClass, source, data);
		}

		public void Diagnostic(string subClass, string source, string data)
		{
			WriteRecord("Diagnostic", subClass, source, data);
		}

		/// <summary>
		/// Run records carry their message in SOURCE.
		/// </summary>
		public void Run(string subClass, string source, string data)
		{
			WriteRecord("Run", subClass, source, data);
		}

		public void WriteRecord(string className, string subClass, string source, string data)
		{
			using (IDbCommand command = GetNewCommand("INSERT INTO ACQUITYDATA (DATETIMETZ,CLASS,SUBCLASS,SOURCE,DATA) VALUES (@t,@c,@s,@o,@d)"))
			{
				command.Parameters.Add(new SqliteParameter("@t", DateTime.Now.ToString(DateTimeFormat, CultureInfo.InvariantCulture)));
				command.Parameters.Add(new SqliteParameter("@c", className));
				command.Parameters.Add(new SqliteParameter("@s", subClass));
				command.Parameters.Add(new SqliteParameter("@o", source));
				command.Parameters.Add(new SqliteParameter("@d", data));
				command.Connection.Open();
				try
				{
					command.ExecuteNonQuery();
				}
				finally
				{
					command.Connection.Close();
				}
			}
		}

		/// <summary>
		/// A date as an SQL literal comparable with the stored DATETIMETZ values.
		/// </summary>
		public string DateTimeFormatted(DateTime dateTime)
		{
			return "'" + dateTime.ToString(DateTimeFormat, CultureInfo.InvariantCulture) + "'";
		}

		/// <summary>
		/// A command on a new, closed connection to the log database.
		/// </summary>
		public IDbCommand GetNewCommand(string commandText)
		{
			SqliteConnection connection = NewConnection();
			IDbCommand command = connection.CreateCommand();
			command.CommandText = commandText;
			return command;
		}

		public IDbDataAdapter GetNewAdapter(string commandText)
		{
			return new SqliteDataAdapter((SqliteCommand)GetNewCommand(commandText));
		}

		/// <summary>
		/// The log database is made on first use.
		/// </summary>
		private static SqliteConnection NewConnection()
		{
			string file = DatabaseFile;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
			{
				connection.Open();
				using (IDbCommand create = connection.CreateCommand())
				{
					create.CommandText = "CREATE TABLE IF NOT EXISTS ACQUITYDATA (DATETIMETZ DATETIME, CLASS TEXT, SUBCLASS TEXT, SOURCE TEXT, DATA TEXT)";
					create.ExecuteNonQuery();
				}
			}
			return new SqliteConnection("Data Source=" + file);
		}
	}
}
