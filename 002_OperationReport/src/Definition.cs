/*
 * Wraps a BFPP.DefinitionData together with the Locale it belongs to, and is built through Create,
 * which picks one of the subclasses at the end by the data's Type value. Node data is wrapped
 * lazily by Wrap, which keeps one DefNode per NodeData and finds the wrapper class by turning the
 * node type's enum name into a class name. Node listing, validation, layout, reports and the
 * category and entity queries all reach nodes through Wrap. Methods that edit the data (notes,
 * deprecation, layout) call Changed on it after the edit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace FendeVel.BlueFusionPP
{
  // A definition of a data type: its nodes, groups and notes. Each definition type has its own subclass.
  public abstract class Definition
  {
    private BFPP.DefinitionData m_pDefinition;
    private Locale m_pLocale;
    /// <summary>
    /// Keyed by the NodeData instance, so repeated Wrap calls for the same data return the same
    /// wrapper object.
    /// </summary>
    private Dictionary<BFPP.NodeData, DefNode> m_nodes = new Dictionary<BFPP.NodeData, DefNode>();

    protected Definition(BFPP.DefinitionData pDefinition, Locale pLocale)
    {
      m_pDefinition = pDefinition;
      m_pLocale = pLocale;
    }

    internal static Definition Create(BFPP.DefinitionData pDefinition, Locale pLocale)
    {
      // The array order must follow the numeric values of BFPP.DefinitionType, because the type
      // value is used as the index: a value of 4 yields DefinitionMatch. A value outside 0 to 9
      // throws IndexOutOfRangeException.
      Type[] types = { typeof(DefinitionCase), typeof(DefinitionGender), typeof(DefinitionExtraction), typeof(DefinitionIdentification),
        typeof(DefinitionMatch), typeof(DefinitionParse), typeof(DefinitionAnalysis), typeof(DefinitionStandardization),
        typeof(DefinitionGuessLanguage), typeof(DefinitionGuessLocale) };
      // NonPublic is needed because every subclass constructor below is internal.
      return (Definition)Activator.CreateInstance(types[(int)pDefinition.Type], BindingFlags.NonPublic | BindingFlags.Instance, null,
        new object[] { pDefinition, pLocale }, null);
    }

    public BFPP.DefinitionData Data() { return m_pDefinition; }
    public override string ToString() { return GetName(); }
    public string GetName() { return m_pDefinition.Name; }
    public Locale GetLocale() { return m_pLocale; }
    public DefinitionType GetDefinitionType() { return (DefinitionType)m_pDefinition.Type; }
    /// <summary>
    /// The "BFPP::" prefix is added to the enum name here; DefinitionTypeStringToEnum removes it
    /// again, and Enum.Parse throws on any other unknown name.
    /// </summary>
    public string GetDefinitionTypeAsString() { return "BFPP::" + m_pDefinition.Type; }
    public bool GetLegacyVersion() { return m_pDefinition.Legacy; }
    public bool GetDirty() { return m_pDefinition.Dirty; }
    public void SetDirty(bool dirty) { m_pDefinition.Dirty = dirty; }

    public static BFPP.DefinitionType DefinitionTypeStringToEnum(string definitiontype)
    {
      return (BFPP.DefinitionType)Enum.Parse(typeof(BFPP.DefinitionType), definitiontype.Replace("BFPP::", ""));
    }

    public unsafe Datatype GetDatatype()
    {
      // Walks from the definition's own locale up through its parents, and the first locale that
      // finds the datatype name wins. The returned Datatype is tied to that locale, which may be
      // an ancestor; the method returns null when no locale in the chain has the name.
      for (Locale l = m_pLocale; l != null; l = l.GetParent())
      {
        BFPP.DatatypeData d = l.FindDatatype(m_pDefinition.Datatype);
        if (d != null)
          return new Datatype((BFPP.Datatype*)d.Ptr(), l);
      }
      return null;
    }

    public bool GetDeprecated(ref string depreason)
    {
      // depreason always receives the stored text, even when it is empty; non-empty text means
      // deprecated.
      depreason = m_pDefinition.Deprecated;
      return depreason.Length > 0;
    }

    public void SetDeprecated(bool deprecated, string replacement)
    {
      // An empty replacement stores "Deprecated" so that GetDeprecated's non-empty test still
      // reports the flag; passing false stores an empty string.
      m_pDefinition.Deprecated = deprecated ? (replacement.Length > 0 ? replacement : "Deprecated") : "";
      m_pDefinition.Changed();
    }

    public bool CanBeRemoved()
    {
      // Removable only when the locale is writable and its UsedBy lookup returns null.
      return !m_pLocale.GetIsReadOnly() && m_pLocale.UsedBy(m_pDefinition, null) == null;
    }

    // Valid when it has a node and every node is valid.
    public bool GetValid(ref string err)
    {
      err = string.Empty;
      // Only the top-level list is checked for emptiness, but every node from AllNodes is then
      // validated. The first failure stops the loop, and its message is prefixed with the node's
      // title, giving "Title: reason".
      if (m_pDefinition.Nodes.Count == 0)
      {
        err = "The definition has no nodes.";
        return false;
      }
      foreach (BFPP.NodeData n in m_pDefinition.AllNodes())
        if (!Wrap(n).GetValid(ref err))
        {
          err = n.Title + ": " + err;
          return false;
        }
      return true;
    }

    // The wrapper of a node, group or note of this definition: the same one each time.
    internal unsafe DefNode Wrap(BFPP.NodeData n)
    {
      if (!m_nodes.ContainsKey(n))
      {
        // Notes are the nodes of type NODE_NONE, which AddNote creates.
        if (n.Type == BFPP.NodeType.NODE_NONE)
          m_nodes[n] = new Note((BFPP.Note*)n.Ptr(), this);
        else
        {
          string name = "";
          // Each underscore-separated word is capitalised and joined: NODE_DEFINITION_GENDER
          // becomes NodeDefinitionGender, and the Replace calls below turn it into
          // DefNodeDefinitionGender.
          foreach (string word in n.Type.ToString().Split('_'))
            name += word.Substring(0, 1) + word.Substring(1).ToLower();
          name = name.Replace("Node", "DefNode").Replace("DefinitionEmbedded", "EmbedDefinition").Replace("CasePost", "Case")
            .Replace("TokenMappings", "TokenMapping");
          // The resulting class must exist in the FendeVel.BlueFusionPP namespace and have a
          // (BFPP.Node*, Definition) constructor.
          ConstructorInfo create = Type.GetType("FendeVel.BlueFusionPP." + name).GetConstructor(new Type[] { typeof(BFPP.Node*), typeof(Definition) });
          // A pointer cannot be boxed into the argument array, so it is passed as an IntPtr.
          m_nodes[n] = (DefNode)create.Invoke(new object[] { new IntPtr(n.Ptr()), this });
        }
      }
      return m_nodes[n];
    }

    /// <summary>
    /// Returns only top-level nodes, in a new list on each call; members of a group are reached
    /// through Group.GetNodes.
    /// </summary>
    public List<DefNode> GetNodes()
    {
      List<DefNode> list = new List<DefNode>();
      foreach (BFPP.NodeData n in m_pDefinition.Nodes)
        list.Add(Wrap(n));
      return list;
    }

    /// <summary>
    /// Returns null when the definition has no nodes.
    /// </summary>
    public DefNode LastNode()
    {
      List<DefNode> nodes = GetNodes();
      return nodes.Count == 0 ? null : nodes[nodes.Count - 1];
    }

    public List<Note> GetNotes()
    {
      List<Note> list = new List<Note>();
      // The cast assumes that every entry of Notes wraps as a Note, which holds for the notes that
      // AddNote creates.
      foreach (BFPP.NodeData n in m_pDefinition.Notes)
        list.Add((Note)Wrap(n));
      return list;
    }

    public Note AddNote()
    {
      BFPP.NodeData n = new BFPP.NodeData { Type = BFPP.NodeType.NODE_NONE, Owner = m_pDefinition };
      m_pDefinition.Notes.Add(n);
      m_pDefinition.Changed();
      return (Note)Wrap(n);
    }

    public void RemoveNote(Note note)
    {
      // Removes the note's data from the Notes list.
      m_pDefinition.Notes.Remove(note.Data());
      m_pDefinition.Changed();
    }

    // Places the nodes one under the other with the default sizes and spacings, each group around its members.
    public void ArrangeNodesDefault()
    {
      string deftype = GetDefinitionTypeAsString();
      // y accumulates top spacing, height and bottom spacing for each node. With a top spacing of
      // 10, a height of 40 and a bottom spacing of 5, the first node sits at 10 and the second at
      // 10+40+5+10 = 65.
      int y = 0;
      foreach (DefNode node in GetNodes())
      {
        string type = node.GetNodeTypeAsString();
        y += DefNode.DefaultTopSpacing(type, deftype);
        node.SetXCoord(DefNode.DefaultLeftSpacing(type, deftype), false);
        node.SetYCoord(y, false);
        node.SetWidth((uint)DefNode.DefaultWidth(type, deftype));
        node.SetHeight((uint)DefNode.DefaultHeight(type, deftype));
        if (node is Group)
        {
          // Members are stacked from the group's top plus its top padding. The group is widened to
          // fit its widest member plus the left and right padding, and grown to cover the members
          // plus the bottom padding. Because of the Math.Max calls it never becomes smaller than
          // its default size.
          int inner = y + Group.DefaultTopPadding(type, deftype);
          int left = node.GetXCoord() + Group.DefaultLeftPadding(type, deftype);
          foreach (DefNode member in ((Group)node).GetNodes())
          {
            string mtype = member.GetNodeTypeAsString();
            member.SetXCoord(left, false);
            member.SetYCoord(inner, false);
            member.SetWidth((uint)DefNode.DefaultWidth(mtype, deftype));
            member.SetHeight((uint)DefNode.DefaultHeight(mtype, deftype));
            inner += (int)member.GetHeight() + DefNode.DefaultBottomSpacing(mtype, deftype);
            node.SetWidth(Math.Max(node.GetWidth(), member.GetWidth() + (uint)(Group.DefaultLeftPadding(type, deftype) + Group.DefaultRightPadding(type, deftype))));
          }
          node.SetHeight((uint)Math.Max((int)node.GetHeight(), inner - y + Group.DefaultBottomPadding(type, deftype)));
        }
        // The advance uses the group's grown height, so the next node starts below all of the
        // group's members.
        y += (int)node.GetHeight() + DefNode.DefaultBottomSpacing(type, deftype);
      }
      m_pDefinition.Changed();
    }

    // The categories of the library files that the nodes use (and those of the definition it tokenizes with): the grammars'
    // row heads and pattern words, the vocabularies' categories.
    public AbbrevDescDictionary AllCategories()
    {
      // Grammar and vocabulary libraries are merged into one list before their categories are
      // read.
      List<string> libraries = DefNodePatternExtraction.LibrariesOf(this, LibraryType.LIB_GRAMMAR);
      libraries.AddRange(DefNodePatternExtraction.LibrariesOf(this, LibraryType.LIB_VOCAB));
      return DefNodePatternExtraction.CategoriesOf(libraries, true);
    }

    // The entities (identities) that the outputs of the nodes score: the root categories of the identification patterns'
    // grammars, the gender values and the gender categories that the token gender groups' vocabularies give.
    public AbbrevDescDictionary AllEntities()
    {
      // A single pass sorts the nodes: identification patterns are kept as they are, gender groups
      // contribute their member nodes, and gender definition nodes add their values directly.
      List<BFPP.NodeData> identification = new List<BFPP.NodeData>(), gender = new List<BFPP.NodeData>();
      List<AbbrevDesc> found = new List<AbbrevDesc>();
      foreach (BFPP.NodeData n in m_pDefinition.AllNodes())
        if (n.Type == BFPP.NodeType.NODE_PATTERN_IDENTIFICATION)
          identification.Add(n);
        else if (n.Type == BFPP.NodeType.GROUP_TOKEN_GENDER)
          gender.AddRange(n.Nodes);
        else if (n.Type == BFPP.NodeType.NODE_DEFINITION_GENDER)
          foreach (ParameterEntityTriple value in ((DefNodeDefinitionGender)Wrap(n)).GetGenderValues().GetList())
            found.Add(new AbbrevDesc(value.GetName(), value.GetDescription()));
      found.AddRange(DefNodePatternExtraction.CategoriesOf(DefNodePatternExtraction.LibrariesOf(identification, LibraryType.LIB_GRAMMAR)));
      found.AddRange(DefNodePatternExtraction.CategoriesOf(DefNodePatternExtraction.LibrariesOf(gender, LibraryType.LIB_VOCAB)));
      AbbrevDescDictionary entities = new AbbrevDescDictionary();
      // Entries with an empty abbreviation are dropped, and on duplicates the first occurrence
      // wins. Gender values therefore take precedence over grammar categories, which take
      // precedence over vocabulary categories.
      foreach (AbbrevDesc entity in found)
        if (entity.Abbreviation.Length > 0 && entities.GetAbbreviation(entity.Abbreviation) == null)
          entities.Add(entity);
      return entities;
    }

    public void AppendToReport(StreamWriter sw, string test)
    {
      sw.WriteLine("<Definition name=\"" + GetName() + "\" type=\"" + GetDefinitionTypeAsString() + "\">");
      // Each top-level node writes its own element inside the Definition element, in list order.
      foreach (DefNode node in GetNodes())
        node.AppendToReport(sw, test);
      sw.WriteLine("</Definition>");
    }
  }

  /// <summary>
  /// The subclasses only carry the type that Create selects; all of their behaviour is inherited
  /// from Definition.
  /// </summary>
  public class DefinitionCase : Definition { internal DefinitionCase(BFPP.DefinitionData d, Locale l) : base(d, l) { } }
  public class DefinitionGender : Definition { internal DefinitionGender(BFPP.DefinitionData d, Locale l) : base(d, l) { } }
  public class DefinitionExtraction : Definition { internal DefinitionExtraction(BFPP.DefinitionData d, Locale l) : base(d, l) { } }
  public class DefinitionIdentification : Definition { internal DefinitionIdentification(BFPP.DefinitionData d, Locale l) : base(d, l) { } }
  public class DefinitionMatch : Definition { internal DefinitionMatch(BFPP.DefinitionData d, Locale l) : base(d, l) { } }
  public class DefinitionParse : Definition { internal DefinitionParse(BFPP.DefinitionData d, Locale l) : base(d, l) { } }
  public class DefinitionAnalysis : Definition { internal DefinitionAnalysis(BFPP.DefinitionData d, Locale l) : base(d, l) { } }
  public class DefinitionStandardization : Definition { internal DefinitionStandardization(BFPP.DefinitionData d, Locale l) : base(d, l) { } }
  public class DefinitionGuessLanguage : Definition { internal DefinitionGuessLanguage(BFPP.DefinitionData d, Locale l) : base(d, l) { } }
  public class DefinitionGuessLocale : Definition { internal DefinitionGuessLocale(BFPP.DefinitionData d, Locale l) : base(d, l) { } }
}
