/*
 * A group is a definition node that holds an ordered list of member nodes, which GetNodes wraps
 * anew on each call. AddNode, RemoveNode, MoveUp and MoveDown edit the group's native node data in
 * place, shifting positions of members and other nodes and notes where needed. Relink then
 * rebuilds the members into a chain and tells the owner it changed. Static padding methods read
 * and write layout defaults through NativeMethods. Subclasses choose whether the stored used
 * setting decides Used, and the pattern-extraction group pins its last member for moves.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

namespace FendeVel.BlueFusionPP
{
  public abstract partial class Group : DefNode
  {
    /// <summary>
    /// The same pointer that is given to the base constructor; Equals compares wrappers by it.
    /// </summary>
    unsafe protected BFPP.Node* m_pGroup;
    
    public unsafe Group(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) 
    {
      m_pGroup = pGroup;
    }

    /// <summary>
    /// Leaves the group pointer and the definition null; two such groups of the same type compare
    /// equal.
    /// </summary>
    public unsafe Group()
    {
      m_pGroup = null;
      m_pDefinition = null;
    }

    public override string ToString()
    {
      // Groups print as their titles, for example in lists that call ToString.
      return GetTitle();
    }
   
    [return: MarshalAs(UnmanagedType.U1)]
    public override unsafe Boolean Equals(Object obj)
    {
      // The runtime types must match exactly, so a base-typed wrapper and a subclass wrapper of
      // the same native group are not equal.
      if (obj == null || !obj.GetType().Equals(this.GetType()))
        return false;

      return (m_pGroup == ((Group)obj).m_pGroup);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual Boolean Used()
    {
      return true;
    }

    public override int GetSubtext(int line, ref string subtext) 
    {
      return (0);
    }


    /// <summary>
    /// Writes the group's own entry first, then each member's entry in order; a member that is
    /// itself a group writes its own members in turn.
    /// </summary>
    public override void AppendToReport(StreamWriter fs, string testinput)
    {      
      base.AppendToReport(fs, testinput);
      List<DefNode> nodes = GetNodes();
      for(int i = 0; i < nodes.Count; i++)
        nodes[i].AppendToReport(fs, testinput);      
    }

    // The group's nodes, in order.
    public List<DefNode> GetNodes()
    {
      // Each call builds new wrappers and tells each one its group and index; the wrappers of two
      // calls are not the same objects, so IndexOf in the move checks depends on DefNode equality.
      List<DefNode> list = new List<DefNode>();
      List<BFPP.NodeData> members = Data().Nodes;
      for (int i = 0; i < members.Count; i++)
      {
        DefNode node = m_pDefinition.Wrap(members[i]);
        node.SetGroup(this, i);
        list.Add(node);
      }
      return list;
    }

    // The node type that the group holds: the one named like the group, else that of its first node.
    private string ContainedType()
    {
      // For example, a group type GROUP_X gives "BFPP::NODE_X" when NodeType has NODE_X, and
      // otherwise the first member's type. An empty group with no such type gives "", which makes
      // AddNode with a null node return null.
      string type = GetNodeType().ToString().Replace("GROUP_", "NODE_");
      if (Enum.IsDefined(typeof(BFPP.NodeType), type))
        return "BFPP::" + type;
      return Data().Nodes.Count > 0 ? "BFPP::" + Data().Nodes[0].Type : "";
    }

    public string GetContainedTypeTitle()
    {
      string type = ContainedType();
      // Empty when the group has no contained type; otherwise that type's default title for the
      // owning definition's type.
      return type.Length == 0 ? "" : DefaultTitle(type, m_pDefinition.GetDefinitionTypeAsString());
    }

    public bool GetCanAddNode()
    {
      return ContainedType().Length > 0;
    }

    // A group keeps at least one node.
    public bool GetCanRemoveNode()
    {
      return Data().Nodes.Count > 1;
    }

    public virtual bool GetCanMoveUp(DefNode node)
    {
      // A node that is not found gives -1, so it cannot move up; the first member cannot move up
      // either.
      return GetNodes().IndexOf(node) > 0;
    }

    public virtual bool GetCanMoveDown(DefNode node)
    {
      List<DefNode> nodes = GetNodes();
      // True for every member but the last; the -1 of an absent node fails the first test.
      return nodes.IndexOf(node) >= 0 && nodes.IndexOf(node) < nodes.Count - 1;
    }

    // The node type that an insert title names: the node's own, else the first whose default title it is.
    private string InsertType(DefNode node, string deftype)
    {
      // When two node types share a default title, enum order decides which one is inserted.
      string title = node.GetInsertTitle();
      if (DefaultTitle(node.GetNodeTypeAsString(), deftype) == title)
        return node.GetNodeTypeAsString();
      foreach (BFPP.NodeType t in Enum.GetValues(typeof(BFPP.NodeType)))
        if (t.ToString().StartsWith("NODE_") && DefaultTitle(NodeTypeEnumToString(t), deftype) == title)
          return NodeTypeEnumToString(t);
      return ContainedType();
    }

    // Inserts a new node after node (before a pattern extraction summary, which stays last), of the type that its insert
    // title names, or first when node is null, of the contained type, with the default size, in its place in the group:
    // the later members and the nodes and notes below the group move down, and the group grows, to make room for it.
    public DefNode AddNode(DefNode node)
    {
      // Example: a group at Y = 100 with top padding 10 puts a first node at Y = 110. Inserted
      // after a member at Y = 110 with height 40 and bottom spacing 5, a new node of height 40
      // lands at Y = 155 and by = 40 + 5 = 45, so the later members, the outside nodes and notes
      // at or below the old bottom edge, and the group's height all move by 45.
      string deftype = m_pDefinition.GetDefinitionTypeAsString(), gtype = GetNodeTypeAsString();
      string type = node == null ? ContainedType() : InsertType(node, deftype);
      // With no type to insert, such as an empty group whose type names no node type, nothing is
      // added.
      if (type.Length == 0)
        return null;
      BFPP.NodeData g = Data(), n = new BFPP.NodeData { Type = NodeTypeStringToEnum(type), Owner = g.Owner, Title = DefaultTitle(type, deftype),
        Width = (uint)DefaultWidth(type, deftype), Height = (uint)DefaultHeight(type, deftype) };
      // After a summary node the insert index is the summary's own, so the new node goes before it
      // and the summary is pushed down; a null node inserts at index 0.
      int at = node == null ? 0 : g.Nodes.IndexOf(node.Data()) + (node is DefNodePatternExtractionSummary ? 0 : 1), by = (int)n.Height + DefaultBottomSpacing(type, deftype);
      // Members are aligned at the group's X plus its left padding.
      n.X = g.X + DefaultLeftPadding(gtype, deftype);
      n.Y = at == 0 ? g.Y + DefaultTopPadding(gtype, deftype) : g.Nodes[at - 1].Y + (int)g.Nodes[at - 1].Height + DefaultBottomSpacing(type, deftype);
      // Shifting runs before the insert below, so the new node itself is not moved.
      for (int i = at; i < g.Nodes.Count; i++)
        g.Nodes[i].Y += by;
      List<BFPP.NodeData> all = g.Owner.AllNodes();
      all.AddRange(g.Owner.Notes);
      // The bottom edge uses the height before it grows, and members are skipped because the loop
      // above already moved them.
      foreach (BFPP.NodeData below in all)
        if (below.Y >= g.Y + g.Height && !g.Nodes.Contains(below))
          below.Y += by;
      g.Height += (uint)by;
      // The width only ever grows here, to fit the new node plus the left and right padding.
      g.Width = Math.Max(g.Width, n.Width + (uint)(DefaultLeftPadding(gtype, deftype) + DefaultRightPadding(gtype, deftype)));
      g.Nodes.Insert(at, n);
      // Rebuilds the chain so the new node is linked from the one before it and into the next.
      Relink();
      return m_pDefinition.Wrap(n);
    }

    public void RemoveNode(DefNode node)
    {
      // Links into the removed node are dropped from every node of the owner; positions and the
      // group's size stay as they were.
      Data().Nodes.Remove(node.Data());
      foreach (BFPP.NodeData n in Data().Owner.AllNodes())
        n.Inconnects.Remove(node.Data());
      Relink();
    }

    public void MoveUp(DefNode node)
    {
      Move(node, -1);
    }

    public void MoveDown(DefNode node)
    {
      Move(node, 1);
    }

    private void Move(DefNode node, int by)
    {
      List<BFPP.NodeData> nodes = Data().Nodes;
      // Callers must check GetCanMoveUp or GetCanMoveDown first: a node at the wrong end, or one
      // that is not found, makes the indexing below throw.
      int i = nodes.IndexOf(node.Data());
      BFPP.NodeData other = nodes[i + by];
      // Swaps positions with the neighbour, so the two trade places on screen as well as in the
      // list.
      int x = other.X, y = other.Y;
      other.X = node.Data().X;
      other.Y = node.Data().Y;
      node.Data().X = x;
      node.Data().Y = y;
      nodes.RemoveAt(i);
      nodes.Insert(i + by, node.Data());
      Relink();
    }

    // The group's nodes stay a chain, each linked from the one before it.
    private void Relink()
    {
      List<BFPP.NodeData> nodes = Data().Nodes;
      for (int i = 0; i < nodes.Count; i++)
      {
        // Clearing drops every incoming link of each member, including links from outside the
        // group; the first member ends with none.
        nodes[i].Inconnects.Clear();
        if (i > 0)
          nodes[i].Inconnects.Add(nodes[i - 1]);
      }
      // AddNode, RemoveNode and Move all end here, so the owner is told of every change they make.
      Data().Owner.Changed();
    }

    // Whether the group takes part when the definition runs.
    public bool GetUsed()
    {
      // Only the text "0" marks the group unused; an unset setting counts as used.
      return GetSetting("used") != "0";
    }

    public void SetUsed(bool used)
    {
      SetFlag("used", used);
    }

    #region Padding Methods

    // Sets the default top padding for the specified node type and definition type
    public static void DefaultTopPadding(string nodetype, int padding, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      // In the default unchecked context (uint)padding wraps a negative value; for example, -1
      // becomes 4294967295.
      NativeMethods.Set_TopPad(nodeType, (uint)padding, defType);
    }

    // Returns the default top padding for the specified node type and definition type
    public static int DefaultTopPadding(string nodetype, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      // The stored uint is cast back to int, so a value above int.MaxValue comes back negative.
      return (int)NativeMethods.Get_TopPad(nodeType, defType);
    }


    // Sets the default bottom padding for the specified node type and definition type
    public static void DefaultBottomPadding(string nodetype, int padding, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      // Uses the same conversions and casts as the top-padding setter.
      NativeMethods.Set_BotPad(nodeType, (uint)padding, defType);
    }
    
    // Returns the default bottom padding for the specified node type and definition type
    public static int DefaultBottomPadding(string nodetype, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      // Like the top-padding getter, this casts the stored uint to int.
      return (int)NativeMethods.Get_BotPad(nodeType, defType);
    }

    
    // Sets the default left padding for the specified node type and definition type
    public static void DefaultLeftPadding(string nodetype, int padding, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      // A negative padding wraps to a large uint here too.
      NativeMethods.Set_LeftPad(nodeType, (uint)padding, defType);
    }

    // Returns the default left padding for the specified node type and definition type
    public static int DefaultLeftPadding(string nodetype, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      // The result comes back through an int cast, as with the other getters.
      return (int)NativeMethods.Get_LeftPad(nodeType, defType);
    }

    
    // Sets the default right padding for the specified node type and definition type
    public static void DefaultRightPadding(string nodetype, int padding, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      // Converts both names to enums and casts padding to uint, as the other setters do.
      NativeMethods.Set_RightPad(nodeType, (uint)padding, defType);
    }
    
    // Returns the default right padding for the specified node type and definition type
    public static int DefaultRightPadding(string nodetype, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      // The same uint-to-int cast as the other padding getters.
      return (int)NativeMethods.Get_RightPad(nodeType, defType);
    }
    
    #endregion
  
  }

  public partial class GroupTokenMatch : Group
  {
    public unsafe GroupTokenMatch(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      // Reads the stored used setting, so a group whose value is "0" is reported unused.
      return GetUsed();
    }
  }

  public partial class GroupTokenMatchCat : Group
  {    
    public unsafe GroupTokenMatchCat(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      // Overrides the base, which always reports used, with the stored setting.
      return GetUsed();
    }
  }

  public partial class GroupTokenStandardization : Group
  {
    public unsafe GroupTokenStandardization(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      // Used follows the stored setting, where unset means used.
      return GetUsed();
    }
  }

  public partial class GroupExtraction : Group
  {
    public unsafe GroupExtraction(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      // Used follows the stored setting, and parsed output is null.
      return GetUsed();
    }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  
  }

  public partial class GroupTokenGender : Group
  {
    public unsafe GroupTokenGender(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      // Reports the stored used setting instead of the base's fixed true.
      return GetUsed();
    }
  }

  public partial class GroupLibRegexKnownPattern : Group
  {
    public unsafe GroupLibRegexKnownPattern(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupLibRegexGuess : Group
  {
    public unsafe GroupLibRegexGuess(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupLibSchemeExtraction : Group
  {
    public unsafe GroupLibSchemeExtraction(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupLibSchemeIdentification : Group
  {
    public unsafe GroupLibSchemeIdentification(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupLibSchemeKnownWord : Group
  {
    public unsafe GroupLibSchemeKnownWord(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupLibSchemeLanguage : Group
  {
    public unsafe GroupLibSchemeLanguage(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupPatternIdentification : Group
  {
    public unsafe GroupPatternIdentification(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupPatternExtraction : Group
  {
    public unsafe GroupPatternExtraction(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean GetCanMoveDown(DefNode node)
    {
      List<DefNode> nodes = GetNodes();
      // Example with members [A, B, S]: A can move down, B cannot because it sits second-to-last,
      // and S, being last, cannot.
      return (nodes.IndexOf(node) != nodes.Count - 1) && (nodes.Count <= 1 || nodes.IndexOf(node) != nodes.Count - 2) && base.GetCanMoveDown(node);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean GetCanMoveUp(DefNode node)
    {
      List<DefNode> nodes = GetNodes();
      // The last member cannot move up either, so it stays below all the others; with [A, B, S]
      // only B can move up.
      return (nodes.IndexOf(node) != nodes.Count - 1) && base.GetCanMoveUp(node);
    }

  }

  public partial class GroupWordAnalysis : Group
  {
    public unsafe GroupWordAnalysis(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      // Used follows the stored setting, where only "0" means unused.
      return GetUsed();
    }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupPatternGuessLocale : Group
  {
    public unsafe GroupPatternGuessLocale(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupPatternParse : Group
  {
    public unsafe GroupPatternParse(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupCategorization : Group
  {
    public unsafe GroupCategorization(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupLibChop : Group
  {
    /// <summary>
    /// Adds nothing to Group, so Used stays true whatever the used setting holds.
    /// </summary>
    public unsafe GroupLibChop(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupLibPhonetics : Group
  {
    public unsafe GroupLibPhonetics(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupLibRegexCategorization : Group
  {
    public unsafe GroupLibRegexCategorization(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupLibRegexMatch : Group
  {
    public unsafe GroupLibRegexMatch(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupLibRegexNormalization : Group
  {
    /// <summary>
    /// Besides the inherited members, stores one flag for removing empty words; Used is not
    /// overridden, so it stays true.
    /// </summary>
    public unsafe GroupLibRegexNormalization(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }

    public bool GetRemoveEmptyWords()
    {
      return GetFlag("removeemptywords");
    }

    public void SetRemoveEmptyWords(bool removeEmptyWords)
    {
      SetFlag("removeemptywords", removeEmptyWords);
    }
  }

  public partial class GroupLibRegexPostprocessing : Group
  {
    public unsafe GroupLibRegexPostprocessing(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupLibRegexPreprocessing : Group
  {
    public unsafe GroupLibRegexPreprocessing(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupLibRegexTransform : Group
  {
    public unsafe GroupLibRegexTransform(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupLibSchemeMatch : Group
  {
    public unsafe GroupLibSchemeMatch(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupLibSchemePreprocessing : Group
  {
    public unsafe GroupLibSchemePreprocessing(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupLibVocab : Group
  {
    public unsafe GroupLibVocab(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupLibVocabNoise : Group
  {
    public unsafe GroupLibVocabNoise(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupNormalization : Group
  {
    /// <summary>
    /// Adds nothing to Group, so this group always reports itself used.
    /// </summary>
    public unsafe GroupNormalization(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupNormalizationMatch : Group
  {
    public unsafe GroupNormalizationMatch(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupNormalizationStandardization : Group
  {
    public unsafe GroupNormalizationStandardization(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupSpeller : Group
  {
    /// <summary>
    /// Inherits everything from Group, so Used returns true regardless of any stored setting.
    /// </summary>
    public unsafe GroupSpeller(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }

  public partial class GroupTokenCombRule : Group
  {
    public unsafe GroupTokenCombRule(BFPP.Node* pGroup, Definition pDefinition) : base(pGroup, pDefinition) { }
  }
}
