// Stands in for the FendeVel.Unity.DotNetCurVer library (product version and configuration);
// written for this program (CustMan).
using System;
using System.IO;

namespace FendeVel.Unity.DotNetCurVer
{
	// Configuration comes from four INI files (see IniFile for the format); an unset value reads as "":
	//   system         <program folder>/dfconfig.ini
	//   system app     <program folder>/dfconfig.<program name>.ini
	//   user           <ApplicationData>/FendeVel/dfconfig.ini
	//   user app       <ApplicationData>/FendeVel/dfconfig.<program name>.ini
	public static class DFCurVer
	{
		static bool started;
		static bool compatibleLoadingDisabled;

		public static string SystemConfigFile { get { return Path.Combine(IniFile.ProgramFolder, "dfconfig.ini"); } }
		public static string SystemAppConfigFile { get { return Path.Combine(IniFile.ProgramFolder, "dfconfig." + IniFile.ProgramName + ".ini"); } }
		public static string UserConfigFile { get { return Path.Combine(IniFile.UserFolder, "dfconfig.ini"); } }
		public static string UserAppConfigFile { get { return Path.Combine(IniFile.UserFolder, "dfconfig." + IniFile.ProgramName + ".ini"); } }

		// Binds the program to its configuration: fails when a configuration file exists but cannot be read.
		public static bool StartupApplication(bool loadCompatible, out string errMsg)
		{
			errMsg = "";
			foreach (string file in new string[] { SystemConfigFile, SystemAppConfigFile })
			{
				try
				{
					if (File.Exists(file)) File.ReadAllText(file);
				}
				catch (Exception ex)
				{
					errMsg = "Cannot read the configuration file " + file + ": " + ex.Message;
					return false;
				}
			}
			started = true;
			return true;
		}

		public static void DisableCompatibleVersionLoading() { compatibleLoadingDisabled = true; }

		public static void ShutdownApplication() { started = false; }

		public static string ReadSystemConfigSetting(string section, string key) { return IniFile.Read(SystemConfigFile, section, key); }
		public static string ReadSystemAppConfigSetting(string section, string key) { return IniFile.Read(SystemAppConfigFile, section, key); }
		public static string ReadUserConfigSetting(string section, string key) { return IniFile.Read(UserConfigFile, section, key); }
		public static string ReadUserAppConfigSetting(string section, string key) { return IniFile.Read(UserAppConfigFile, section, key); }
	}
}
