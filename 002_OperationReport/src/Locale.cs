/*
 * Wraps a BFPP.LocaleData record with lookups and edits: reading its properties, listing data
 * types and definitions with inheritance down the parent chain, resolving a called definition by
 * name, and adding, removing, copying and importing data types and definitions. Each GetParent
 * call loads the parent through Qkb.Instance(false).Load by its iso name, so inherited lookups
 * walk the chain one locale at a time, and a locale's own entries hide an ancestor's entries of
 * the same name. Every public editing method reaches CheckWritable before it changes anything.
 * Most edits also set the record's Dirty flag, which ClearDirtyFlags resets together with the
 * flags of the locale's own data types and definitions. Definition wrappers are cached per record
 * by Wrap, so looking up the same record twice returns the same Definition object.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace FendeVel.BlueFusionPP
{
  /// <summary>
  /// Holds an iso name and a description exactly as passed, with no checks; the getters return them
  /// unchanged.
  /// </summary>
  public class LocalePair
  {
    private string m_iso;
    private string m_description;

    public LocalePair(string iso, string description)
    {
      m_iso = iso;
      m_description = description;
    }

    public string GetISOName()
    {
      return m_iso;
    }

    public string GetDescription()
    {
      return m_description;
    }
  }

  // A node of a definition that uses a library file, in a loaded locale.
  public class UserOfFileLoaded
  {
    protected string m_locale, m_datatype, m_name;
    protected DefinitionType m_type;
    /// <summary>
    /// Kept as passed and only handed back by GetPtr; nothing in this class dereferences it.
    /// </summary>
    protected unsafe BFPP.Node* m_pNode;

    public unsafe UserOfFileLoaded(string locale, string datatype, DefinitionType type, string name, BFPP.Node* pNode)
    {
      m_locale = locale;
      m_datatype = datatype;
      m_type = type;
      m_name = name;
      m_pNode = pNode;
    }

    public unsafe BFPP.Node* GetPtr() { return m_pNode; }

    public string GetLocaleName() { return m_locale; }
    public string GetDatatypeName() { return m_datatype; }
    public DefinitionType GetDefinitionType() { return m_type; }
    public string GetDefinitionName() { return m_name; }
  }

  // A node of a definition that uses a library file, in a locale that is not loaded.
  public class UserOfFileNotLoaded : UserOfFileLoaded
  {
    /// <summary>
    /// Adds no state or behaviour of its own; only the type itself tells a caller that the node's
    /// locale is not loaded.
    /// </summary>
    public unsafe UserOfFileNotLoaded(string locale, string datatype, DefinitionType type, string name, BFPP.Node* pNode) : base(locale, datatype, type, name, pNode) { }
  }

  public class Locale
  {
    /// <summary>
    /// The record that every getter and edit works on; Equals and GetHashCode follow it, so two
    /// Locale wrappers of the same record compare equal.
    /// </summary>
    private BFPP.LocaleData m_pLocale;
    /// <summary>
    /// Filled lazily by Wrap, one Definition per record, so callers that compare wrappers by
    /// reference see the same object each time.
    /// </summary>
    private Dictionary<BFPP.DefinitionData, Definition> m_definitions = new Dictionary<BFPP.DefinitionData, Definition>();

    public Locale(BFPP.LocaleData pLocale)
    {
      m_pLocale = pLocale;
    }

    public BFPP.LocaleData Data()
    {
      return m_pLocale;
    }

    public override string ToString()
    {
      return GetDescription();
    }

    public override bool Equals(object obj)
    {
      // The type test makes null and objects of any other type unequal without throwing.
      return obj is Locale && ((Locale)obj).m_pLocale == m_pLocale;
    }

    public override int GetHashCode()
    {
      // Hashes the record that Equals compares, so equal locales land in the same hash bucket.
      return m_pLocale.GetHashCode();
    }

    public string GetISOName() { return m_pLocale.Iso; }
    public string GetDescription() { return m_pLocale.Description; }
    public bool GetIsReadOnly() { return m_pLocale.ReadOnly; }
    public bool GetDirty() { return m_pLocale.Dirty; }
    public void SetDirty(bool dirty) { m_pLocale.Dirty = dirty; }

    public LocaleType GetLocaleType()
    {
      // Enum.Parse is case-sensitive here and throws ArgumentException when the Type string names
      // no LocaleType member.
      return (LocaleType)Enum.Parse(typeof(LocaleType), m_pLocale.Type);
    }

    public Locale GetParent()
    {
      // An empty Parent string marks the root of the chain; any other value is loaded by its iso
      // name on each call, nothing is cached.
      return m_pLocale.Parent.Length == 0 ? null : Qkb.Instance(false).Load(m_pLocale.Parent);
    }

    // Whether this locale may use the library files of the locale iso.
    public bool InLibraryLocales(string locale)
    {
      // A locale can always use its own library files; for a locale "de" whose Libraries list
      // holds "en", both "de" and "en" give true and "fr" gives false.
      return locale == m_pLocale.Iso || m_pLocale.Libraries.Contains(locale);
    }

    public BFExceptionMultiple GetLoadErrors()
    {
      // Wraps the stored load errors in an exception object and returns it; nothing is thrown
      // here.
      return new BFExceptionMultiple("Errors while loading the locale " + m_pLocale.Iso, m_pLocale.LoadErrors, false);
    }

    public void ClearDirtyFlags()
    {
      // Only this locale's own records are reset; the parent locales keep their flags.
      m_pLocale.Dirty = false;
      foreach (BFPP.DatatypeData d in m_pLocale.Datatypes)
        d.Dirty = false;
      foreach (BFPP.DefinitionData d in m_pLocale.Definitions)
        d.Dirty = false;
    }

    // inherited: also those of the ancestor locales that this locale does not hold under the same name.
    public unsafe List<Datatype> GetDatatypes(bool inherited)
    {
      // Own data types come first, in stored order. With inheritance, the parent's
      // already-filtered list is appended, minus names this locale holds. Example: own {Name,
      // Address} and parent {Address, Phone} give Name, Address (the own one), Phone. GetParent is
      // called even when inherited is false.
      List<Datatype> list = new List<Datatype>();
      foreach (BFPP.DatatypeData d in m_pLocale.Datatypes)
        list.Add(new Datatype((BFPP.Datatype*)d.Ptr(), this));
      Locale parent = GetParent();
      if (inherited && parent != null)
        foreach (Datatype d in parent.GetDatatypes(true))
          if (FindDatatype(d.GetName()) == null)
            list.Add(d);
      return list;
    }

    /// <summary>
    /// Linear search of this locale only, not its parents; returns the first exact, case-sensitive
    /// name match, or null when there is none.
    /// </summary>
    internal BFPP.DatatypeData FindDatatype(string name)
    {
      foreach (BFPP.DatatypeData d in m_pLocale.Datatypes)
        if (d.Name == name)
          return d;
      return null;
    }

    public List<Definition> GetDefinitions(Datatype datatype, DefinitionType type, bool inherited)
    {
      // datatype must not be null, since its name is read for every definition. Only definitions
      // of that data type name and that definition type are taken.
      List<Definition> list = new List<Definition>();
      foreach (BFPP.DefinitionData d in m_pLocale.Definitions)
        if (d.Datatype == datatype.GetName() && (DefinitionType)d.Type == type)
          list.Add(Wrap(d));
      Locale parent = GetParent();
      if (inherited && parent != null)
        foreach (Definition d in parent.GetDefinitions(datatype, type, true))
          if (FindDefinition(type, d.GetName()) == null)
            list.Add(d);
      return list;
    }

    internal Definition Wrap(BFPP.DefinitionData d)
    {
      // The first request for a record creates its wrapper; later requests return the cached one.
      if (!m_definitions.ContainsKey(d))
        m_definitions[d] = Definition.Create(d, this);
      return m_definitions[d];
    }

    internal BFPP.DefinitionData FindDefinition(DefinitionType type, string name)
    {
      // Definitions of different types may share a name, so the type is part of the match; returns
      // null when nothing matches.
      foreach (BFPP.DefinitionData d in m_pLocale.Definitions)
        if ((DefinitionType)d.Type == type && d.Name == name)
          return d;
      return null;
    }

    // The definition that a node of a definition of datatype calls by name: the one of that data type first,
    // in this locale or the locales it inherits from.
    internal BFPP.DefinitionData Resolve(string datatype, string name)
    {
      // Walks this locale and then each ancestor. A name match with the caller's data type is
      // returned at once; otherwise the first name-only match met is kept as the fallback.
      // Example: this locale holds "Clean" for Phone and its parent holds "Clean" for Name;
      // Resolve("Name", "Clean") keeps the Phone one, then returns the parent's Name one. Returns
      // null when no locale has the name.
      BFPP.DefinitionData any = null;
      for (Locale l = this; l != null; l = l.GetParent())
        foreach (BFPP.DefinitionData d in l.m_pLocale.Definitions)
          if (d.Name == name && d.Datatype == datatype)
            return d;
          else if (d.Name == name && any == null)
            any = d;
      return any;
    }

    // Why the definition of this locale may not be removed: a definition of this locale, or of a loaded locale that
    // inherits from it, calls it (other than the definitions of the data type that is removed with it).
    internal BFExceptionUsedByOther UsedBy(BFPP.DefinitionData target, string removedDatatype)
    {
      // Checks this locale and every loaded locale that descends from it. A node counts as a
      // caller only when its "definition" value equals the target's name and resolving that name
      // from the caller's locale and data type lands on the target, so a descendant that shadows
      // the name with its own definition does not block removal. The first caller found is
      // reported; null means no caller was found.
      foreach (Locale l in Qkb.Instance(false).GetLoadedLocales(true))
        if (l == this || InheritsFrom(l, this))
          foreach (BFPP.DefinitionData d in l.m_pLocale.Definitions)
            if (d != target && !(l == this && d.Datatype == removedDatatype))
              foreach (BFPP.NodeData n in d.AllNodes())
                if (n.Get("definition") == target.Name && l.Resolve(d.Datatype, target.Name) == target)
                  return new BFExceptionUsedByOther("The definition " + target.Name + " is used by " + d.Name + ".", l.GetISOName(), (DefinitionType)d.Type, d.Name);
      return null;
    }

    private static bool InheritsFrom(Locale l, Locale ancestor)
    {
      // Starts at the parent, so a locale never counts as inheriting from itself.
      for (Locale p = l.GetParent(); p != null; p = p.GetParent())
        if (ancestor.Equals(p))
          return true;
      return false;
    }

    private void CheckWritable()
    {
      // Thrown before any change, so a read-only locale is left untouched.
      if (m_pLocale.ReadOnly)
        throw new BFExceptionSingle("The locale " + m_pLocale.Description + " is read-only.");
    }

    // Removes the data type with its definitions; refused while another data type's definition calls one of them.
    public void RemoveDatatype(string name)
    {
      CheckWritable();
      BFPP.DatatypeData data = FindDatatype(name);
      if (data == null)
        throw new BFExceptionSingle("The data type " + name + " is not in the locale " + m_pLocale.Description + ".");
      // Every definition of the data type is checked before anything is removed, so a refusal
      // leaves the locale unchanged. Passing the data type's name lets its own definitions call
      // each other, since they are all removed together.
      foreach (BFPP.DefinitionData d in m_pLocale.Definitions)
      {
        BFExceptionUsedByOther used = d.Datatype == name ? UsedBy(d, name) : null;
        if (used != null)
          throw used;
      }
      // Removes by data type name, the same set that was checked above.
      m_pLocale.Definitions.RemoveAll(delegate(BFPP.DefinitionData d) { return d.Datatype == name; });
      m_pLocale.Datatypes.Remove(data);
      m_pLocale.Dirty = true;
    }

    public void RemoveDefinition(DefinitionType definitionType, string name)
    {
      CheckWritable();
      BFPP.DefinitionData data = FindDefinition(definitionType, name);
      if (data == null)
        throw new BFExceptionSingle("The definition " + name + " is not in the locale " + m_pLocale.Description + ".");
      // No data type is excluded, so any other definition that calls this one blocks the removal,
      // including definitions of the same data type.
      BFExceptionUsedByOther used = UsedBy(data, null);
      if (used != null)
        throw used;
      m_pLocale.Definitions.Remove(data);
      m_pLocale.Dirty = true;
    }

    // A new data type of this locale with the given tokens (blank ones left out).
    public unsafe Datatype AddDatatype(string name, List<string> tokens)
    {
      CheckWritable();
      // A name of only spaces is refused, but the name is stored untrimmed, so "Name " and "Name"
      // count as different data types.
      if (name.Trim().Length == 0)
        throw new BFExceptionSingle("A data type needs a name.");
      if (FindDatatype(name) != null)
        throw new BFExceptionSingle("The data type " + name + " exists already.");
      BFPP.DatatypeData data = new BFPP.DatatypeData { Name = name, Locale = m_pLocale, Dirty = true };
      // Tokens are trimmed and blank ones dropped; tokens "Given", " " and " Family " give Given
      // and Family.
      foreach (string token in tokens)
        if (token.Trim().Length > 0)
          data.Tokens.Add(new BFPP.TokenData { Name = token.Trim() });
      m_pLocale.Datatypes.Add(data);
      m_pLocale.Dirty = true;
      return new Datatype((BFPP.Datatype*)data.Ptr(), this);
    }

    // A new definition of the data type in this locale; it starts with its definition node at the default position.
    public Definition AddDefinition(Datatype datatype, DefinitionType type, string name)
    {
      CheckWritable();
      if (name.Trim().Length == 0)
        throw new BFExceptionSingle("A definition needs a name.");
      // DEFINITION_NONE is refused, so every stored definition has a real type.
      if (datatype == null || type == DefinitionType.DEFINITION_NONE)
        throw new BFExceptionSingle("A definition needs a data type and a definition type.");
      if (FindDefinition(type, name) != null)
        throw new BFExceptionSingle("The definition " + name + " exists already.");
      BFPP.DefinitionData data = new BFPP.DefinitionData { Name = name, Type = (BFPP.DefinitionType)type, Datatype = datatype.GetName(), Locale = m_pLocale };
      // Both keys come from the enum member name: for a member named T, nodetype is "BFPP::NODE_T"
      // and deftype is "BFPP::T". They select the default geometry and colours below.
      string nodetype = "BFPP::NODE_" + type.ToString(), deftype = "BFPP::" + type.ToString();
      data.Nodes.Add(new BFPP.NodeData { Type = DefNode.NodeTypeStringToEnum(nodetype), Owner = data, Title = name,
        X = DefNode.DefaultLeftSpacing(nodetype, deftype), Y = DefNode.DefaultTopSpacing(nodetype, deftype),
        Width = (uint)DefNode.DefaultWidth(nodetype, deftype), Height = (uint)DefNode.DefaultHeight(nodetype, deftype),
        Border = Convert.ToUInt32(DefNode.DefaultBorderColor(nodetype, deftype), 16), Background = Convert.ToUInt32(DefNode.DefaultBackgroundColor(nodetype, deftype), 16) });
      m_pLocale.Definitions.Add(data);
      data.Changed();
      return Wrap(data);
    }

    // A copy of the data type and its tokens in this locale, named prefix + name + suffix.
    public unsafe Datatype CopyDatatypeShallow(Datatype old, string prefix, string suffix)
    {
      CheckWritable();
      // Only the resulting name is checked. With an empty prefix and suffix, copying a data type
      // into its own locale always fails, because the name is already taken.
      string name = prefix + old.GetName() + suffix;
      if (FindDatatype(name) != null)
        throw new BFExceptionSingle("The data type " + name + " exists already.");
      BFPP.DatatypeData copy = new BFPP.DatatypeData { Name = name, Comment = old.GetComment(), Locale = m_pLocale, Dirty = true };
      // Tokens are copied by name only, and the comment is copied with them; definitions are left
      // to CopyDatatypeDeep.
      foreach (Token t in old.GetTokens())
        copy.Tokens.Add(new BFPP.TokenData { Name = t.GetName() });
      m_pLocale.Datatypes.Add(copy);
      m_pLocale.Dirty = true;
      return new Datatype((BFPP.Datatype*)copy.Ptr(), this);
    }

    // The shallow copy, with a copy of each of the old data type's definitions, named as CopyDefinition names a copy.
    public Datatype CopyDatatypeDeep(Datatype old, string prefix, string suffix)
    {
      List<BFPP.DefinitionData> defs = new List<BFPP.DefinitionData>();
      // Only the definitions held in the old data type's own locale are collected; inherited ones
      // are not copied.
      foreach (BFPP.DefinitionData d in old.GetLocale().m_pLocale.Definitions)
        if (d.Datatype == old.GetName())
          defs.Add(d);
      // All target names are checked before the data type is copied, so a name clash throws before
      // anything is added.
      foreach (BFPP.DefinitionData d in defs)
        if (FindDefinition((DefinitionType)d.Type, prefix + d.Name + suffix) != null)
          throw new BFExceptionSingle("The definition " + prefix + d.Name + suffix + " exists already.");
      Datatype copy = CopyDatatypeShallow(old, prefix, suffix);
      foreach (BFPP.DefinitionData d in defs)
      {
        BFPP.DefinitionData dc = CopyDefinitionData(d, m_pLocale, prefix + d.Name + suffix);
        // Each copy is moved to the new data type. CopyDefinitionData has already marked it dirty.
        dc.Datatype = copy.GetName();
        m_pLocale.Definitions.Add(dc);
      }
      return copy;
    }

    // A copy of the definition in this locale, named prefix + name + suffix.
    public Definition CopyDefinition(Definition old, string prefix, string suffix)
    {
      CheckWritable();
      // The copy keeps the old definition's data type name unchanged, including when the old
      // definition comes from another locale.
      string name = prefix + old.GetName() + suffix;
      if (FindDefinition(old.GetDefinitionType(), name) != null)
        throw new BFExceptionSingle("The definition " + name + " exists already.");
      BFPP.DefinitionData copy = CopyDefinitionData(old.Data(), m_pLocale, name);
      m_pLocale.Definitions.Add(copy);
      m_pLocale.Dirty = true;
      return Wrap(copy);
    }

    internal static BFPP.DefinitionData CopyDefinitionData(BFPP.DefinitionData old, BFPP.LocaleData locale, string name)
    {
      BFPP.DefinitionData copy = new BFPP.DefinitionData { Name = name, Type = old.Type, Datatype = old.Datatype, Deprecated = old.Deprecated,
        Legacy = old.Legacy, Locale = locale, Dirty = true };
      Dictionary<BFPP.NodeData, BFPP.NodeData> map = new Dictionary<BFPP.NodeData, BFPP.NodeData>();
      // Nodes and notes are copied one by one, each with the new definition as owner.
      foreach (BFPP.NodeData n in old.Nodes)
        copy.Nodes.Add(n.Copy(copy));
      foreach (BFPP.NodeData n in old.Notes)
        copy.Notes.Add(n.Copy(copy));
      // Incoming links are rebuilt by position: node i of the copy gets the copies of the nodes at
      // the same positions as node i's original inputs. This works only if AllNodes lists both
      // definitions in the same order. Example: originals [A, B] with B fed by A give
      // to[1].Inconnects holding to[0].
      List<BFPP.NodeData> from = old.AllNodes(), to = copy.AllNodes();
      for (int i = 0; i < from.Count; i++)
        foreach (BFPP.NodeData inc in from[i].Inconnects)
          to[i].Inconnects.Add(to[from.IndexOf(inc)]);
      return copy;
    }

    // Adds a package locale's data types and definitions; a name that is taken gets prefix.
    internal void Import(BFPP.LocaleData source, string prefix, Dictionary<DefinitionType, Dictionary<string, string>> defs)
    {
      // On return, defs maps each imported name to its final name. The DEFINITION_NONE key holds
      // the data type renames and is replaced on every call, while the maps for the other
      // definition types are added to.
      defs[DefinitionType.DEFINITION_NONE] = new Dictionary<string, string>();
      Dictionary<string, string> renamed = new Dictionary<string, string>();
      foreach (BFPP.DatatypeData d in source.Datatypes)
      {
        string name = d.Name;
        // The prefix is repeated until the name is free: with prefix "p_", where "X" and "p_X" are
        // both taken, the data type becomes "p_p_X". Names added earlier in the same import are
        // taken too.
        while (FindDatatype(name) != null)
          name = prefix + name;
        defs[DefinitionType.DEFINITION_NONE][d.Name] = name;
        renamed[d.Name] = name;
        // The source records themselves are renamed and moved into this locale, not copied; the
        // source's own lists are not emptied.
        d.Name = name;
        d.Locale = m_pLocale;
        m_pLocale.Datatypes.Add(d);
      }
      foreach (BFPP.DefinitionData d in source.Definitions)
      {
        string name = d.Name;
        while (FindDefinition((DefinitionType)d.Type, name) != null)
          name = prefix + name;
        if (!defs.ContainsKey((DefinitionType)d.Type))
          defs[(DefinitionType)d.Type] = new Dictionary<string, string>();
        defs[(DefinitionType)d.Type][d.Name] = name;
        // A definition follows its data type's new name only when that data type came from the
        // same source; any other data type name is kept as it is.
        if (renamed.ContainsKey(d.Datatype))
          d.Datatype = renamed[d.Datatype];
        d.Name = name;
        d.Locale = m_pLocale;
        d.Changed();
        m_pLocale.Definitions.Add(d);
      }
      m_pLocale.Dirty = true;
    }
  }
}
