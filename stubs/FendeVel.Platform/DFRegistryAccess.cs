// Stands in for the user settings store of the FendeVel.Platform library;
// written for this program (CustMan).
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using FendeVel.Unity;

namespace FendeVel.Platform
{
	// The user's settings live in one INI file: <ApplicationData>/FendeVel/usersettings.ini.
	// An unset value reads as "", but for [ENVIRONMENT] WorkingPath, the user's temp folder.
	// The data font is [ENVIRONMENT] DataFontName / DataFontSize.
	public static class DFRegistryAccess
	{
		public static string SettingsFile { get { return Path.Combine(IniFile.UserFolder, "usersettings.ini"); } }

		public static string ReadIniFile(string section, string key)
		{
			string value = IniFile.Read(SettingsFile, section, key);
			if (value.Length == 0 && section == "ENVIRONMENT" && key == "WorkingPath") return Path.GetTempPath();
			return value;
		}

		public static bool WriteIniFile(string section, string key, string value) { return IniFile.Write(SettingsFile, section, key, value); }

		public static Font GetDataFont()
		{
			string name = ReadIniFile("ENVIRONMENT", "DataFontName");
			float size;
			if (!float.TryParse(ReadIniFile("ENVIRONMENT", "DataFontSize"), NumberStyles.Float, CultureInfo.InvariantCulture, out size) || size <= 0) size = SystemFonts.DefaultFont.Size;
			if (name.Length > 0 && DFHelpers.DFIsFontInstalled(name)) return new Font(name, size);
			return new Font(SystemFonts.DefaultFont.FontFamily, size);
		}
	}
}
