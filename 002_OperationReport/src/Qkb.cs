/*
 * Holds one shared in-memory view of a QKB folder. SetPath reads every locale's data through
 * BFPP.Engine into m_locales and forgets all wrappers. ActivateLocale builds Locale wrappers for a
 * locale and its parent chain into m_loaded and records the chosen one in m_activated. Save, the
 * legacy check and the library queries walk these lists. Export copies the chosen data types and
 * definitions into a new package list and writes it, together with the library files they
 * reference. Import copies a package's library files into the QKB and merges each package locale
 * into the loaded locale with the same ISO name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace FendeVel.BlueFusionPP
{
  // The Quality Knowledge Base: its locales, of which some are loaded (activated) for editing.
  public class Qkb
  {
    /// <summary>
    /// Created on the first Instance call and shared until Release sets it back to null, after
    /// which Instance builds a fresh object with an empty path and empty lists.
    /// </summary>
    private static Qkb instance = null;
    private string m_path = string.Empty;
    private bool m_experimental;
    private List<BFPP.LocaleData> m_locales = new List<BFPP.LocaleData>();
    private List<Locale> m_loaded = new List<Locale>();
    private List<Locale> m_activated = new List<Locale>();

    public static Qkb Instance(bool reload)
    {
      if (instance == null)
        instance = new Qkb();
      return instance;
    }

    public static bool InstanceExists()
    {
      return instance != null;
    }

    public void Release()
    {
      instance = null;
    }

    public void EnableExperimental(bool enable)
    {
      m_experimental = enable;
    }

    public void SetPath(string qkbpath)
    {
      // The check runs before anything is replaced, so a folder without the QKB file throws and
      // leaves the previous path and locales in place.
      if (!File.Exists(BFPP.Engine.QkbFile(qkbpath)))
        throw new BFExceptionSingle("The folder " + qkbpath + " is not a QKB.");
      m_locales = BFPP.Engine.Load(qkbpath);
      m_path = qkbpath;
      // The existing Locale wrappers were built from the previous LocaleData objects, so they are
      // dropped together with them.
      ClearLoadedLocales();
    }

    public string GetPath()
    {
      return m_path;
    }

    public List<LocalePair> AvailableLocales()
    {
      List<LocalePair> pairs = new List<LocalePair>();
      foreach (BFPP.LocaleData l in m_locales)
        pairs.Add(new LocalePair(l.Iso, l.Description));
      return pairs;
    }

    // Loads the locale and the locales it inherits from.
    public Locale ActivateLocale(string lc)
    {
      // Load takes the same lock again (also recursively for parents); C# locks are re-entrant, so
      // this does not deadlock.
      lock (this)
      {
        Locale locale = Load(lc);
        if (locale == null)
          throw new BFExceptionSingle("The locale " + lc + " is not in the QKB " + m_path + ".");
        // Load hands back the existing wrapper for an ISO name that is already loaded, so
        // activating a locale twice finds the same object here and adds no duplicate.
        if (!m_activated.Contains(locale))
          m_activated = new List<Locale>(m_activated) { locale };
        return locale;
      }
    }

    // The GUI's background workers read the lists while a locale loads: each change makes a new list.
    internal Locale Load(string iso)
    {
      lock (this)
      {
        foreach (Locale l in m_loaded)
          if (l.GetISOName() == iso)
            return l;
        foreach (BFPP.LocaleData data in m_locales)
          if (data.Iso == iso)
          {
            Locale locale = new Locale(data);
            // The locale is added before its parent is loaded. For a chain fr_CA with parent fr,
            // m_loaded grows as fr_CA, then fr. If a parent chain leads back to a locale that is
            // already loaded (A to B to A), the first loop finds it and the recursion stops.
            m_loaded = new List<Locale>(m_loaded) { locale };
            // The parent's result is not checked: a parent ISO that is not in m_locales makes that
            // nested Load return null without an error.
            if (data.Parent.Length > 0)
              Load(data.Parent);
            return locale;
          }
        // An ISO name that is not in the QKB ends here; ActivateLocale turns this null into an
        // exception.
        return null;
      }
    }

    // withAncestors: also the locales that were loaded because a locale inherits from them.
    public List<Locale> GetLoadedLocales(bool withAncestors)
    {
      // Callers get a copy, so sorting or editing it leaves the internal lists unchanged.
      return new List<Locale>(withAncestors ? m_loaded : m_activated);
    }

    public List<Locale> GetLoadedLocalesOrdered()
    {
      List<Locale> ordered = GetLoadedLocales(false);
      // Only activated locales are included; ancestors loaded for inheritance are left out. The
      // order is the culture-sensitive order of their descriptions.
      ordered.Sort(delegate(Locale a, Locale b) { return string.Compare(a.GetDescription(), b.GetDescription()); });
      return ordered;
    }

    public int LoadedLocaleCount()
    {
      // Ancestors that were loaded only through inheritance are not counted.
      return m_activated.Count;
    }

    public bool HasLoadedLocales()
    {
      return m_activated.Count > 0;
    }

    public void ClearLoadedLocales()
    {
      // New lists are assigned instead of calling Clear, so a worker still enumerating an old list
      // is not disturbed.
      m_loaded = new List<Locale>();
      m_activated = new List<Locale>();
    }

    // A QKB that holds definitions of an older version is converted when it is saved.
    public bool MustConvertOnSave()
    {
      // Only definitions of loaded locales, ancestors included, are checked; locales that are not
      // loaded are not inspected.
      foreach (Locale l in m_loaded)
        foreach (BFPP.DefinitionData d in l.Data().Definitions)
          if (d.Legacy)
            return true;
      return false;
    }

    public void Save()
    {
      // The Legacy marks are cleared on loaded locales only, but the engine then writes all of
      // m_locales, loaded or not, to the QKB file.
      foreach (Locale l in m_loaded)
        foreach (BFPP.DefinitionData d in l.Data().Definitions)
          d.Legacy = false;
      BFPP.Engine.Save(BFPP.Engine.QkbFile(m_path), m_locales);
    }

    public void ClearDirtyFlags()
    {
      foreach (Locale l in m_loaded)
        l.ClearDirtyFlags();
    }

    // Whether a definition of a loaded locale uses the library file.
    public bool LibraryIsLoaded(string shortFile)
    {
      foreach (Locale l in m_loaded)
        foreach (BFPP.DefinitionData d in l.Data().Definitions)
          if (Uses(d, shortFile))
            return true;
      return false;
    }

    private static bool Uses(BFPP.DefinitionData d, string shortFile)
    {
      return User(d, shortFile) != null;
    }

    // The first node of the definition that uses the library file.
    private static BFPP.NodeData User(BFPP.DefinitionData d, string shortFile)
    {
      // Every setting value of every node is compared, ignoring case, so a setting "Names.TXT"
      // matches "names.txt". The first match in AllNodes order wins.
      foreach (BFPP.NodeData n in d.AllNodes())
        foreach (string value in n.Settings.Values)
          if (string.Compare(value, shortFile, true) == 0)
            return n;
      return null;
    }

    public unsafe void UsageOfLibrary(string shortFile, string localeISO, bool all, ref List<UserOfFileLoaded> usersLoaded, ref List<UserOfFileNotLoaded> usersNotLoaded)
    {
      usersLoaded = new List<UserOfFileLoaded>();
      usersNotLoaded = new List<UserOfFileNotLoaded>();
      // Every locale of the QKB is searched, not only the loaded ones. Both result lists are
      // created anew, so whatever the caller passed in is discarded.
      foreach (BFPP.LocaleData l in m_locales)
      {
        bool loaded = false;
        foreach (Locale ll in m_loaded)
          loaded |= ll.Data() == l;
        foreach (BFPP.DefinitionData d in l.Definitions)
          if (Uses(d, shortFile) && (all || localeISO == l.Iso || l.Libraries.Contains(localeISO)))
          {
            // Uses has just found a matching node, so User returns non-null here. Its Ptr() value
            // is handed on as a BFPP.Node pointer.
            BFPP.Node* node = (BFPP.Node*)User(d, shortFile).Ptr();
            if (loaded)
              usersLoaded.Add(new UserOfFileLoaded(l.Description, d.Datatype, (DefinitionType)d.Type, d.Name, node));
            else
              usersNotLoaded.Add(new UserOfFileNotLoaded(l.Description, d.Datatype, (DefinitionType)d.Type, d.Name, node));
          }
      }
    }

    // Writes the data types and definitions, with the library files they use, as a QKB package into exportdir.
    public void Export(string exportdir, List<Datatype> datatypes, List<Definition> definitions, ref Dictionary<string, LibraryType> libs,
      ref Dictionary<string, Dictionary<DefinitionType, StringCollection>> logs, ref string qkbtype, ref string qkbversion)
    {
      libs = new Dictionary<string, LibraryType>();
      logs = new Dictionary<string, Dictionary<DefinitionType, StringCollection>>();
      List<BFPP.LocaleData> package = new List<BFPP.LocaleData>();
      foreach (Datatype dt in datatypes)
      {
        // PackageLocale returns one package locale per ISO name, so items from the same source
        // locale share it.
        BFPP.LocaleData l = PackageLocale(package, dt.GetLocale().Data());
        // Only the name, the comment and the token names are copied into the package.
        BFPP.DatatypeData copy = new BFPP.DatatypeData { Name = dt.GetName(), Comment = dt.GetComment(), Locale = l };
        foreach (Token t in dt.GetTokens())
          copy.Tokens.Add(new BFPP.TokenData { Name = t.GetName() });
        l.Datatypes.Add(copy);
        // Data types are logged under DEFINITION_NONE, next to the definitions of the same locale.
        Log(logs, l.Iso, DefinitionType.DEFINITION_NONE, dt.GetName());
      }
      Vault vault = Vault.Instance();
      foreach (Definition d in definitions)
      {
        BFPP.LocaleData l = PackageLocale(package, d.GetLocale().Data());
        l.Definitions.Add(Locale.CopyDefinitionData(d.Data(), l, d.GetName()));
        Log(logs, l.Iso, d.GetDefinitionType(), d.GetName());
        foreach (BFPP.NodeData n in d.Data().AllNodes())
          foreach (string value in n.Settings.Values)
          {
            string path = string.Empty, name = string.Empty;
            // A setting value is treated as a library file when the vault reports 0 for it. The
            // libs key check copies each file only once, however many nodes use it; File.Copy
            // overwrites a file already in the export folder.
            if (vault.GetInfoFromShortFilename(value, ref path, ref name) == 0 && !libs.ContainsKey(value))
            {
              string target = Path.Combine(exportdir, Vault.Folder(value));
              Directory.CreateDirectory(target);
              File.Copy(path, Path.Combine(target, value), true);
              libs.Add(value, Vault.LibraryTypeOf(value));
            }
          }
      }
      // The whole package is written once, after all items are copied. The type and version are
      // the fixed values "QKB" and "1".
      BFPP.Engine.Save(BFPP.Engine.QkbFile(exportdir), package);
      qkbtype = "QKB";
      qkbversion = "1";
    }

    private static BFPP.LocaleData PackageLocale(List<BFPP.LocaleData> package, BFPP.LocaleData source)
    {
      foreach (BFPP.LocaleData l in package)
        if (l.Iso == source.Iso)
          return l;
      // The package locale gets only the ISO name, description and type from its source.
      BFPP.LocaleData copy = new BFPP.LocaleData { Iso = source.Iso, Description = source.Description, Type = source.Type };
      package.Add(copy);
      return copy;
    }

    private static void Log(Dictionary<string, Dictionary<DefinitionType, StringCollection>> logs, string iso, DefinitionType type, string name)
    {
      // Builds the nested entries on demand: two definitions of the same type in "fr" give
      // logs["fr"][type] with two names.
      if (!logs.ContainsKey(iso))
        logs[iso] = new Dictionary<DefinitionType, StringCollection>();
      if (!logs[iso].ContainsKey(type))
        logs[iso][type] = new StringCollection();
      logs[iso][type].Add(name);
    }

    // Adds the package's data types and definitions to the loaded locales named in locales, and its library files to the QKB.
    // A data type or definition name that is taken already gets copyPrefix (result lists them); a library file whose name is
    // taken is kept as it is. copies lists each library file of the package with, by its locale, its name in the QKB.
    public void Import(string importpath, string qkbtype, string qkbversion, Dictionary<string, LibraryType> libs, StringCollection locales,
      string copyPrefix, string p6, out Dictionary<string, Dictionary<string, string>> copies, out List<ImportLogLocale> result)
    {
      copies = new Dictionary<string, Dictionary<string, string>>();
      result = new List<ImportLogLocale>();
      // The check comes before any file is copied, so a folder that is not a package leaves the
      // QKB unchanged.
      if (!File.Exists(BFPP.Engine.QkbFile(importpath)))
        throw new BFExceptionSingle("The folder " + importpath + " is not a QKB package.");
      // Library files are copied for the whole package before the locales are checked, so they
      // arrive even when every locale is skipped.
      foreach (KeyValuePair<string, LibraryType> lib in libs)
      {
        string source = Path.Combine(Path.Combine(importpath, Vault.Folder(lib.Key)), lib.Key), target = Path.Combine(Path.Combine(m_path, Vault.Folder(lib.Key)), lib.Key);
        // A file of the same name already in the QKB is kept and not overwritten.
        if (!File.Exists(target))
          File.Copy(source, target);
        // Each entry maps the "locale" value read from the package's copy of the file to the
        // unchanged file name.
        copies[lib.Key] = new Dictionary<string, string> { { BFPP.Engine.ReadLibrary(source, null)["locale"], lib.Key } };
      }
      foreach (BFPP.LocaleData source in BFPP.Engine.Load(importpath))
      {
        ImportLogLocale log = new ImportLogLocale();
        log.Locale = source.Iso;
        log.SrcLocale = source.Iso;
        log.Defs = new Dictionary<DefinitionType, Dictionary<string, string>>();
        result.Add(log);
        Locale target = null;
        // Load keeps one wrapper per ISO name, so at most one loaded locale matches.
        foreach (Locale l in m_loaded)
          if (l.GetISOName() == source.Iso)
            target = l;
        // A null or empty locales collection means every package locale is chosen. Otherwise the
        // reasons are tried in order: not chosen, not loaded, read-only.
        if (locales != null && locales.Count > 0 && !locales.Contains(source.Iso))
          log.Reason = "The locale was not chosen for the import.";
        else if (target == null)
          log.Reason = "The locale is not loaded.";
        else if (target.GetIsReadOnly())
          log.Reason = "The locale is read-only.";
        else
        {
          // The target locale does the merge, using copyPrefix for names that are taken and
          // filling log.Defs.
          target.Import(source, copyPrefix, log.Defs);
          log.Success = true;
        }
      }
    }
  }
}
