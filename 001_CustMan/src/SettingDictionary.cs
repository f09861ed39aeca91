/*
 * Static helpers that read and write string settings through DFRegistryAccess's INI-style
 * sections, keyed either by SettingKey names or by raw key strings, with bool and int wrappers on
 * top. Section.Environment maps to the "ENVIRONMENT" section and Section.Application to the
 * product name. Locales per QKB use a two-level scheme: the LocalesLoadedPerQKB setting holds a
 * semicolon list of key names made from KEY_LOCALES_LOADED_PREFIX plus a number, and each such key
 * holds "path;locales". GetLocalesPerQkb walks that scheme to look up an entry, and
 * UpdateLocalesPerQkb rewrites a matching entry or appends a new one. QKBNameFromPath resolves a
 * path to its registered name from DFCurVer's user configuration first, then its system
 * configuration.
 */
#region Using directives

using System;
using System.Windows.Forms;

using Microsoft.Win32;

using FendeVel.Unity.DotNetCurVer;
using FendeVel.Platform;

#endregion


namespace FendeVel.CustMan
{
    public class SettingDictionary
    {
        #region Enums

        /// <summary>
        /// QKB has no branch in ReadRegistry or WriteRegistry, so reads of it give "" and writes of
        /// it return false.
        /// </summary>
        public enum Section
        {
            Environment,
            Application,
            QKB,
        }

        // For the per-QKB list of loads
        private const string KEY_LOCALES_LOADED_PREFIX = "LOCALESLOADEDPERQKB_";
        // For the list of registered QKB names and paths
        private const string SECTION_QKB = "QKB";
        /// <summary>
        /// The value under this key in the QKB section is a semicolon list of further keys, and
        /// each of those holds "name;path".
        /// </summary>
        private const string KEY_QKBLIST = "QKBLIST";

        /// <summary>
        /// Member names become the stored key strings through ToString, so renaming a member
        /// changes which stored setting it reads.
        /// </summary>
        public enum SettingKey
        {
            QKBFilesFilter,
            ShowAncestors,
            GridShown,
            GridSnap,
            GridSize,
            GridStyle,
            ZoomLevel,
            TestingSensitivityLevel,
            Locales,
            LocalesLoadedPerQKB,
            AppPath,
            MatchcodeDisplayLength,
            MatchcodeShowNumeric,
            Locations,
            LastQKBPath,
            TestingFormNodeEntitySplitter,
            LoadOnStartup,
            WorkingPath,
            HoldDiagram,
            DontWarnLibFromOtherLocale,
            DontWarnOverlappingMatchcodes,
            DontWarnReturnToDefaultLayout,
            AbbrevDisplay,
            OpenQKBFormSplitter,
            MaxSolutions,
            SolutionHeight,
            SolutionWidth,
            DontWarnEditingSpellerPhonModel,
        }

        public enum StartupMode
        {
            active,
            last,
            none,
        }

        #endregion

        #region Public Methods

        //-----------------------------------------------------------------------------
        //		GetLocalesPerQkb
        //-----------------------------------------------------------------------------
        static public string GetLocalesPerQkb(string desiredQkb)
        {
            if (desiredQkb == null)
                return null;

            // The key to read is complicated: I want LocalesLoadedPerQKB, which maps to LOCALESLOADEDPERQKB_N, which maps to a QKB path and a list of locales loaded

            // 1. find the desired QKB in LocalesLoadedPerQKB
            string localesLoadedPerQKB = ReadRegistry(Section.Application, SettingKey.LocalesLoadedPerQKB);
            // A missing or empty list means no QKB has recorded locales.
            if (localesLoadedPerQKB == null || localesLoadedPerQKB.Length == 0)
                return null;
            string[] qkbKeys = localesLoadedPerQKB.Split(';');
            foreach (string qkbKey in qkbKeys)
            {
                string entry = ReadRegistry(Section.Application, qkbKey);
                // Entries split into fewer than two parts are skipped, and anything after the
                // second part is ignored. For example, an entry "p;x;y" looked up with "p" returns
                // "x".
                string[] v = entry.Split(';');
                if (v.Length >= 2)
                {
                    string qkbPath = v[0];
                    // Paths are compared exactly and case-sensitively, and the first match wins.
                    if (qkbPath == desiredQkb)
                    {
                        string locales = v[1];
                        return locales;
                    }
                }
            }

            return null;
        }

        //-----------------------------------------------------------------------------
        //		UpdateLocalesPerQkb
        //-----------------------------------------------------------------------------
        static public bool UpdateLocalesPerQkb(string path, string locales)
        {
            // The result is true only when the writes needed succeed; null or empty arguments
            // return false without writing anything.
            bool status = false;

            if (path == null || locales == null || path.Length == 0 || locales.Length == 0)
                return status;

            // 1. Read LocalesLoadedPerQKB
            string localesLoadedPerQKB = ReadRegistry(Section.Application, SettingKey.LocalesLoadedPerQKB);
            string s;

            // The value is built in the same "path;locales" form that GetLocalesPerQkb parses.
            s = path + ';' + locales;
            // 2. Search that list for LOCALESLOADEDPERQKB_N which begin with path
            int foundN = 0;
            int maxN = 0;
            bool found = false;

            string[] qkbKeys = localesLoadedPerQKB.Split(';');
            foreach (string qkbKey in qkbKeys)
            {
                string entry = ReadRegistry(Section.Application, qkbKey);
                string[] v = entry.Split(';');
                if (v.Length >= 2)
                {
                    string qkbPath = v[0];
                    if (qkbPath == path)
                    {
                        found = true;
                        // 3. if found, rewrite LOCALESLOADEDPERQKB_N with the new list
                        status = WriteRegistry(Section.Application, qkbKey, s);
                        break;
                    }
                    else
                    {
                        // get the N
                        string n = qkbKey.Substring(KEY_LOCALES_LOADED_PREFIX.Length);
                        foundN = Convert.ToInt32(n);
                        if (foundN > maxN)
                            maxN = foundN;
                    }
                }
            }

            // For example, a list "LOCALESLOADEDPERQKB_1;LOCALESLOADEDPERQKB_3" with no match
            // gives maxN 3. The new key is then LOCALESLOADEDPERQKB_4, and it is appended to the
            // list.
            if (!found)
            {
                // 3. if not found, create a new LOCALESLOADEDPERQKB_MAXN+1, write the list to it, add that key to LocalesLoadedPerQKB and write that
                string newQkbKey = KEY_LOCALES_LOADED_PREFIX + (maxN + 1).ToString();

                string newLocalesLoadedPerQKB = localesLoadedPerQKB;
                // The separator is added only when the list already has content, so the first
                // entry gets no leading semicolon.
                if (localesLoadedPerQKB.Length > 0)
                    newLocalesLoadedPerQKB += ';';
                newLocalesLoadedPerQKB += newQkbKey;

                // The list is written before the entry, and status ANDs both results. If the
                // second write fails, the list still names the new key.
                status = WriteRegistry(Section.Application, SettingKey.LocalesLoadedPerQKB, newLocalesLoadedPerQKB);
                status &= WriteRegistry(Section.Application, newQkbKey, s);

            }

            return status;
        }

        //-----------------------------------------------------------------------------
        //		ReadRegistryBool
        //-----------------------------------------------------------------------------
        static public bool ReadRegistryBool (Section section, SettingKey key)
		{
            // The result is true only when the stored text equals "True" ignoring case; empty text
            // or any other value reads as false.
            string temp = ReadRegistry (section, key.ToString ());
            return (0 == String.Compare (temp, true.ToString (), true));
        }
        static public int ReadRegistryInt(Section section, SettingKey key)
        {
            string temp = ReadRegistry(section, key.ToString());
            // Empty text and text that will not parse both give 0, so a stored 0 cannot be told
            // apart from a missing value.
            if (temp.Length == 0)
                return 0;
            int value = 0;
            try
            {
                value = Convert.ToInt32(temp);
            }
            catch (System.Exception)
            {
                value = 0;

            }
            return value;
        }

        //-----------------------------------------------------------------------------
        //		ReadRegistry
        //-----------------------------------------------------------------------------
		static public string ReadRegistry (Section section, SettingKey key)
		{
			return ReadRegistry (section, key.ToString ());
		}
        static public string ReadRegistry(Section section, string key)
		{
			// The result starts as string.Empty, so a section with no branch returns "".
			string result = string.Empty;

			switch (section)
			{
				case Section.Environment :
                    result = DFRegistryAccess.ReadIniFile("ENVIRONMENT", key);
                    break;
				case Section.Application :
                    // Application settings live under a section named after the product.
                    result = DFRegistryAccess.ReadIniFile(Application.ProductName, key);
                    break;
			}
			
			return result;
		}

        //-----------------------------------------------------------------------------
        //		WriteRegistryBool
        //-----------------------------------------------------------------------------
		static public bool WriteRegistryBool(Section section, SettingKey key, bool value)
		{
			// Stores "True" or "False", which ReadRegistryBool compares case-insensitively.
			return WriteRegistry (section, key.ToString (), value.ToString ());
		}
        static public bool WriteRegistryInt(Section section, SettingKey key, int value)
        {
            return WriteRegistry(section, key.ToString(), value.ToString());
        }

        //-----------------------------------------------------------------------------
        //		WriteRegistry
        //-----------------------------------------------------------------------------
		static public bool WriteRegistry(Section section, SettingKey key, string value)
		{
			return WriteRegistry (section, key.ToString (), value);
        }
        static public bool WriteRegistry(Section section, string key, string value)
        {
            // Any section other than Environment or Application falls through to return false.
            switch (section)
            {
                case Section.Environment:
                    return DFRegistryAccess.WriteIniFile("ENVIRONMENT", key, value);
                case Section.Application:
                    if (DFRegistryAccess.WriteIniFile(Application.ProductName, key, value))
                        return true;
                    break;
            }

            return false;
		}

        //-----------------------------------------------------------------------------
        //		QKBNameFromPath
        //-----------------------------------------------------------------------------
        static public string QKBNameFromPath(string qkbpath)
        {
            // An empty result means no registered QKB has this path.
            string qkbname = "";

            // Each listed key holds "name;path", and entries without exactly two parts are
            // skipped. Both parts are trimmed and the path is compared case-insensitively, so "
            // Main ; C:\Q " matches "c:\q" and yields "Main".
            string val = DFCurVer.ReadUserConfigSetting(SECTION_QKB, KEY_QKBLIST);
            if (val.Length > 0)
            {
                string[] qkbnamelist = val.Split(';');
                foreach (string qkbnamelistitem in qkbnamelist)
                {
                    string qkbinfo = DFCurVer.ReadUserConfigSetting(SECTION_QKB, qkbnamelistitem);
                    if (qkbinfo.Length != 0)
                    {
                        string[] qkbinfoitems = qkbinfo.Split(';');
                        if (qkbinfoitems.Length == 2)
                        {
                            string qkbnamekey = qkbinfoitems[0].Trim();
                            string qkbpathkey = qkbinfoitems[1].Trim();

                            if (qkbpathkey.Equals(qkbpath, StringComparison.CurrentCultureIgnoreCase))
                            {
                                qkbname = qkbnamekey;
                                break;
                            }
                        }
                    }
                }
            }
            // The system configuration is searched only when the user list gave no match, and it
            // is parsed the same way.
            if (qkbname.Length == 0)
            {
                val = DFCurVer.ReadSystemConfigSetting(SECTION_QKB, KEY_QKBLIST);
                if (val.Length > 0)
                {
                    string[] qkbnamelist = val.Split(';');
                    foreach (string qkbnamelistitem in qkbnamelist)
                    {
                        string qkbinfo = DFCurVer.ReadSystemConfigSetting(SECTION_QKB, qkbnamelistitem);
                        if (qkbinfo.Length != 0)
                        {
                            string[] qkbinfoitems = qkbinfo.Split(';');
                            if (qkbinfoitems.Length == 2)
                            {
                                string qkbnamekey = qkbinfoitems[0].Trim();
                                string qkbpathkey = qkbinfoitems[1].Trim();

                                if (qkbpathkey.Equals(qkbpath, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    qkbname = qkbnamekey;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return qkbname;
        }

		//-----------------------------------------------------------------------------
		//		CTOR
		//-----------------------------------------------------------------------------
		public SettingDictionary ()
		{
		}

        #endregion
    }

}
