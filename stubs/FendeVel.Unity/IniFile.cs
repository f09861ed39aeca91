// Stands in for the INI-file access inside the FendeVel.Unity and FendeVel.Platform libraries;
// written for this program (CustMan). Compiled into both stand-in assemblies as an internal class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FendeVel.Unity
{
	// Plain INI file: "[section]" lines, "key=value" lines, ";" or "#" comments.
	// Section and key names are case-insensitive; a missing file, section or key reads as "".
	internal static class IniFile
	{
		static readonly object gate = new object();

		public static string Read(string path, string section, string key)
		{
			if (string.IsNullOrEmpty(path) || section == null || key == null) return "";
			lock (gate)
			{
				if (!File.Exists(path)) return "";
				string current = null;
				foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
				{
					string line = raw.Trim();
					if (line.Length == 0 || line[0] == ';' || line[0] == '#') continue;
					if (line[0] == '[' && line.EndsWith("]")) { current = line.Substring(1, line.Length - 2).Trim(); continue; }
					int eq = line.IndexOf('=');
					if (eq <= 0 || current == null) continue;
					if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase) && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
						return line.Substring(eq + 1).Trim();
				}
				return "";
			}
		}

		public static bool Write(string path, string section, string key, string value)
		{
			if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(section) || string.IsNullOrEmpty(key)) return false;
			value = (value ?? "").Replace("\r", " ").Replace("\n", " ");
			lock (gate)
			{
				try
				{
					string dir = Path.GetDirectoryName(path);
					if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
					List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
					string current = null;
					int sectionEnd = -1;
					for (int i = 0; i < lines.Count; i++)
					{
						string line = lines[i].Trim();
						if (line.StartsWith("[") && line.EndsWith("]")) { current = line.Substring(1, line.Length - 2).Trim(); continue; }
						if (!string.Equals(current, section, StringComparison.OrdinalIgnoreCase)) continue;
						if (line.Length > 0) sectionEnd = i;
						int eq = line.IndexOf('=');
						if (eq > 0 && line[0] != ';' && line[0] != '#' && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
						{
							lines[i] = key + "=" + value;
							File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
							return true;
						}
					}
					if (sectionEnd < 0)
					{
						int head = lines.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
						if (head < 0) { lines.Add("[" + section + "]"); sectionEnd = lines.Count - 1; }
						else sectionEnd = head;
					}
					lines.Insert(sectionEnd + 1, key + "=" + value);
					File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
					return true;
				}
				catch (IOException) { return false; }
				catch (UnauthorizedAccessException) { return false; }
			}
		}

		// Folder of the running program, and its name ("CustMan" when it cannot be told).
		public static string ProgramFolder { get { return AppDomain.CurrentDomain.BaseDirectory; } }

		public static string ProgramName
		{
			get
			{
				System.Reflection.Assembly a = System.Reflection.Assembly.GetEntryAssembly();
				return a != null ? a.GetName().Name : "CustMan";
			}
		}

		// Per-user folder of the FendeVel products: ApplicationData/FendeVel.
		public static string UserFolder
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FendeVel"); }
		}
	}
}
