// Stands in for the data-reading engine (ArchitectEngine) of the FendeVel.Platform library;
// written for this program (CustMan).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Text;
using FendeVel.Unity.DataAccess;

namespace FendeVel.Platform
{
	// Reads one column of values from a delimited text file, a fixed-width text file or an ODBC data source
	// (a DSN with a table, or a SQL query). Every LoadFrom* clears `output` first, stops after maxRows values
	// (0 or less: no limit), cuts each value to maxOutput characters (0 or less: no limit) and on failure returns
	// false with the reason in `message`. DataFlux data services (dataService true) are not available here.
	// ODBC connections come from the connection cache while it runs (DFConnCacheSingleton), else the engine keeps
	// its own and closes them in Dispose.
	public class ArchitectEngine : IDisposable
	{
		// One field of a text file: its name and, for fixed-width files, its first column (0-based) and width.
		public class TextField
		{
			public string Name;
			public int Start;
			public int Length;
			public TextField(string name, int start, int length) { Name = name; Start = start; Length = length; }
			public override string ToString() { return Name; }
		}

		const string NoDataService = "DataFlux data services are not available in this build; choose an ODBC data source or a file.";
		bool initialized;
		readonly List<OdbcConnection> connections = new List<OdbcConnection>();

		public bool Initialize(out string message)
		{
			initialized = true;
			message = "";
			return true;
		}

		public void Dispose()
		{
			foreach (OdbcConnection c in connections)
			{
				try { c.Dispose(); }
				catch (Exception) { }
			}
			connections.Clear();
			initialized = false;
		}

		// ---- ODBC ----

		static string ConnectionStringFor(string dsn, string connectString)
		{
			if (!string.IsNullOrEmpty(connectString)) return connectString;
			return "DSN=" + dsn + ";";
		}

		OdbcConnection Open(string dsn, string connectString)
		{
			string cs = ConnectionStringFor(dsn, connectString);
			if (DFConnCacheSingleton.IsStarted) return (OdbcConnection)DFConnCacheSingleton.GetConnection(cs, s => new OdbcConnection(s));
			OdbcConnection conn = new OdbcConnection(cs);
			conn.Open();
			connections.Add(conn);
			return conn;
		}

		// DSN names from the ODBC ini files (Unix) or the ODBC registry keys (Windows).
		public static string[] GetDataSourceNames()
		{
			List<string> names = new List<string>();
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				foreach (Microsoft.Win32.RegistryKey root in new Microsoft.Win32.RegistryKey[] { Microsoft.Win32.Registry.CurrentUser, Microsoft.Win32.Registry.LocalMachine })
				{
					using (Microsoft.Win32.RegistryKey k = root.OpenSubKey(@"Software\ODBC\ODBC.INI\ODBC Data Sources"))
						if (k != null) foreach (string n in k.GetValueNames()) if (!names.Contains(n)) names.Add(n);
				}
			}
			else
			{
				string home = Environment.GetEnvironmentVariable("HOME") ?? "";
				foreach (string file in new string[] { Path.Combine(home, ".odbc.ini"), "/etc/odbc.ini" })
				{
					if (!File.Exists(file)) continue;
					foreach (string raw in File.ReadAllLines(file))
					{
						string line = raw.Trim();
						if (line.StartsWith("[") && line.EndsWith("]"))
						{
							string n = line.Substring(1, line.Length - 2).Trim();
							if (n.Length > 0 && !n.Equals("ODBC Data Sources", StringComparison.OrdinalIgnoreCase) && !n.Equals("ODBC", StringComparison.OrdinalIgnoreCase) && !names.Contains(n)) names.Add(n);
						}
					}
				}
			}
			names.Sort(StringComparer.OrdinalIgnoreCase);
			return names.ToArray();
		}

		// Tables of a data source, each as { catalog, schema, table }.
		public List<string[]> GetTables(string dsn, string connectString, bool dataService, ref string message)
		{
			List<string[]> tables = new List<string[]>();
			if (dataService) { message = NoDataService; return tables; }
			try
			{
				OdbcConnection conn = Open(dsn, connectString);
				DataTable t = conn.GetSchema("Tables");
				foreach (DataRow r in t.Rows)
				{
					string type = t.Columns.Contains("TABLE_TYPE") ? Convert.ToString(r["TABLE_TYPE"]) : "TABLE";
					if (type.IndexOf("SYSTEM", StringComparison.OrdinalIgnoreCase) >= 0) continue;
					tables.Add(new string[] { Col(t, r, "TABLE_CAT"), Col(t, r, "TABLE_SCHEM"), Col(t, r, "TABLE_NAME") });
				}
			}
			catch (Exception ex) { message = ex.Message; }
			return tables;
		}

		static string Col(DataTable t, DataRow r, string name)
		{
			return t.Columns.Contains(name) && r[name] != DBNull.Value ? Convert.ToString(r[name]) : "";
		}

		// Column names of a table, or of the result of a query (when sql is not empty).
		public string[] GetFields(string dsn, string connectString, string catalog, string schema, string table, string sql, bool dataService, ref string message)
		{
			if (dataService) { message = NoDataService; return new string[0]; }
			try
			{
				OdbcConnection conn = Open(dsn, connectString);
				using (OdbcCommand cmd = new OdbcCommand(string.IsNullOrEmpty(sql) ? "SELECT * FROM " + TableName(catalog, schema, table) : sql, conn))
				using (IDataReader reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
				{
					string[] names = new string[reader.FieldCount];
					for (int i = 0; i < names.Length; i++) names[i] = reader.GetName(i);
					return names;
				}
			}
			catch (Exception ex) { message = ex.Message; return new string[0]; }
		}

		static string Quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

		static string TableName(string catalog, string schema, string table)
		{
			string s = Quote(table);
			if (!string.IsNullOrEmpty(schema)) s = Quote(schema) + "." + s;
			if (!string.IsNullOrEmpty(catalog)) s = Quote(catalog) + "." + s;
			return s;
		}

		public bool LoadFromDataSource(string dsn, string catalog, string schema, string table, string field, string connectString, int maxRows, bool dataService, StringCollection output, ref string message)
		{
			output.Clear();
			if (dataService) { message = NoDataService; return false; }
			if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(field)) { message = "No table or field was chosen."; return false; }
			return RunQuery(dsn, connectString, "SELECT " + Quote(field) + " FROM " + TableName(catalog, schema, table), field, maxRows, output, ref message);
		}

		public bool LoadFromQuery(string dsn, string connectString, string sql, string field, int maxRows, bool dataService, StringCollection output, ref string message)
		{
			output.Clear();
			if (dataService) { message = NoDataService; return false; }
			if (string.IsNullOrEmpty(sql)) { message = "No SQL query was given."; return false; }
			return RunQuery(dsn, connectString, sql, field, maxRows, output, ref message);
		}

		bool RunQuery(string dsn, string connectString, string sql, string field, int maxRows, StringCollection output, ref string message)
		{
			try
			{
				OdbcConnection conn = Open(dsn, connectString);
				using (OdbcCommand cmd = new OdbcCommand(sql, conn))
				using (IDataReader reader = cmd.ExecuteReader())
				{
					int col = 0;
					if (!string.IsNullOrEmpty(field))
					{
						col = -1;
						for (int i = 0; i < reader.FieldCount; i++)
							if (string.Equals(reader.GetName(i), field, StringComparison.OrdinalIgnoreCase)) { col = i; break; }
						if (col < 0) { message = "The field " + field + " is not in the result."; return false; }
					}
					while (reader.Read() && (maxRows <= 0 || output.Count < maxRows))
						output.Add(reader.IsDBNull(col) ? "" : Convert.ToString(reader.GetValue(col)));
				}
				return true;
			}
			catch (Exception ex)
			{
				message = ex.Message;
				return false;
			}
		}

		// ---- text files ----

		static TextReader OpenText(string file, bool useBOM, Encoding encoding)
		{
			return new StreamReader(file, encoding ?? Encoding.Default, useBOM);
		}

		static int FieldIndex(TextField[] fields, string field)
		{
			if (fields != null)
				for (int i = 0; i < fields.Length; i++)
					if (string.Equals(fields[i].Name, field, StringComparison.OrdinalIgnoreCase)) return i;
			int n;
			if (field != null && field.StartsWith("Field", StringComparison.OrdinalIgnoreCase) && int.TryParse(field.Substring(5), out n) && n > 0) return n - 1;
			return string.IsNullOrEmpty(field) ? 0 : -1;
		}

		static string Cut(string value, int maxOutput)
		{
			return maxOutput > 0 && value.Length > maxOutput ? value.Substring(0, maxOutput) : value;
		}

		// Splits one delimited record; a field in qualifiers may hold delimiters, line breaks and doubled qualifiers.
		// Reads further lines from the reader while a qualified field is open. Null at the end of the file.
		public static List<string> ReadDelimitedRecord(TextReader reader, char delimiter, char qualifier)
		{
			string line = reader.ReadLine();
			if (line == null) return null;
			List<string> values = new List<string>();
			StringBuilder sb = new StringBuilder();
			bool quoted = false;
			int i = 0;
			while (true)
			{
				if (i >= line.Length)
				{
					if (quoted)
					{
						string next = reader.ReadLine();
						if (next != null) { sb.Append('\n'); line = next; i = 0; continue; }
					}
					values.Add(sb.ToString());
					return values;
				}
				char c = line[i];
				if (quoted)
				{
					if (c == qualifier)
					{
						if (i + 1 < line.Length && line[i + 1] == qualifier) { sb.Append(c); i += 2; continue; }
						quoted = false;
					}
					else sb.Append(c);
				}
				else if (c == delimiter) { values.Add(sb.ToString()); sb.Length = 0; }
				else if (qualifier != '\0' && c == qualifier && sb.ToString().Trim().Length == 0) { sb.Length = 0; quoted = true; }
				else sb.Append(c);
				i++;
			}
		}

		public bool LoadFromTxtFile(string file, TextField[] fieldInfo, char delimiter, char textQualifier, int skipRows, bool preserveWhitespace, int maxOutput, bool useBOM, Encoding encoding, string field, int maxRows, StringCollection output, ref string message)
		{
			output.Clear();
			int col = FieldIndex(fieldInfo, field);
			if (col < 0) { message = "The field " + field + " is not in the file layout."; return false; }
			try
			{
				using (TextReader reader = OpenText(file, useBOM, encoding))
				{
					for (int i = 0; i < skipRows; i++) if (reader.ReadLine() == null) return true;
					List<string> record;
					while ((maxRows <= 0 || output.Count < maxRows) && (record = ReadDelimitedRecord(reader, delimiter, textQualifier)) != null)
					{
						if (record.Count == 1 && record[0].Length == 0) continue;
						string value = col < record.Count ? record[col] : "";
						if (!preserveWhitespace) value = value.Trim();
						output.Add(Cut(value, maxOutput));
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				message = ex.Message;
				return false;
			}
		}

		// Records are lines; with recordLength above 0 and no line breaks in the file, records are recordLength
		// characters each. A line longer than recordLength is cut when truncate is set, else it is an error.
		public bool LoadFromFixedFile(string file, TextField[] fieldInfo, int recordLength, int skipRows, int maxOutput, bool truncate, bool useBOM, Encoding encoding, string field, int maxRows, StringCollection output, ref string message)
		{
			output.Clear();
			int col = FieldIndex(fieldInfo, field);
			if (col < 0 || fieldInfo == null || col >= fieldInfo.Length) { message = "The field " + field + " is not in the file layout."; return false; }
			TextField f = fieldInfo[col];
			try
			{
				List<string> records = new List<string>();
				using (TextReader reader = OpenText(file, useBOM, encoding))
				{
					string all = reader.ReadToEnd();
					if (recordLength > 0 && all.IndexOf('\n') < 0 && all.IndexOf('\r') < 0)
						for (int p = 0; p < all.Length; p += recordLength) records.Add(all.Substring(p, Math.Min(recordLength, all.Length - p)));
					else
					{
						records.AddRange(all.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'));
						if (records.Count > 0 && records[records.Count - 1].Length == 0) records.RemoveAt(records.Count - 1);
					}
				}
				for (int r = skipRows < 0 ? 0 : skipRows; r < records.Count && (maxRows <= 0 || output.Count < maxRows); r++)
				{
					string rec = records[r];
					if (recordLength > 0 && rec.Length > recordLength)
					{
						if (!truncate) { output.Clear(); message = "Record " + (r + 1) + " is longer than the record length " + recordLength + "."; return false; }
						rec = rec.Substring(0, recordLength);
					}
					string value = f.Start < rec.Length ? rec.Substring(f.Start, Math.Min(f.Length, rec.Length - f.Start)) : "";
					output.Add(Cut(value.Trim(), maxOutput));
				}
				return true;
			}
			catch (Exception ex)
			{
				message = ex.Message;
				return false;
			}
		}
	}
}
