/*
 * Holds a pattern-extraction node's settings (grammar, root category, sought-category rows, flags,
 * weight, match limit), plus shared static helpers. LibrariesOf(Definition) gathers a definition's
 * nodes, including those of the definition its embedded tokenize node calls, and
 * LibrariesOf(nodes) picks library names from them. CategoriesOf then reads those files through
 * the engine; other node types call these helpers for their category lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace FendeVel.BlueFusionPP
{
  public partial class DefNodePatternExtraction : DefNode
  {
    public unsafe DefNodePatternExtraction(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }
    
    /// <summary>
    /// Reports true for left-right moves, and the override below reports false for up-down moves.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean MoveLeftRight()
    {
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean MoveUpDown()
    {
      return false;
    }
    
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
    
    public override int GetSubtext(int line, ref string subtext) 
    {
      Vault vault = Vault.Instance();
      return vault.GetFileDescription(vault.GetPatternResourceKey(), GetGrammar(), ref subtext);
    }

    /// <summary>
    /// Returns 1, where the extraction summary node returns 0.
    /// </summary>
    public override int ShowIndex()
    {
      return 1;
    }

    /// <summary>
    /// Writes every field in one call; each mapping becomes a row (sought category, token) that
    /// GetSoughtCategories reads back, and the grammar is stored as the node's library.
    /// </summary>
    public void Set(string grammar, string rootCategory, List<SoughtCategoryTokenStruct> mappings, bool element, uint weight, uint maxMatches)
    {
      List<string[]> rows = new List<string[]>();
      foreach (SoughtCategoryTokenStruct mapping in mappings)
        rows.Add(new string[] { mapping.Sought, mapping.Token });
      SetLibrary(grammar);
      SetSetting("rootcategory", rootCategory);
      SetRows("soughtcategories", rows);
      SetFlag("elementflag", element);
      SetNumber("weight", weight);
      SetNumber("maxmatches", maxMatches);
    }

    public string GetRootCategory()
    {
      return GetSetting("rootcategory");
    }

    public List<SoughtCategoryTokenStruct> GetSoughtCategories()
    {
      List<SoughtCategoryTokenStruct> mappings = new List<SoughtCategoryTokenStruct>();
      // A row with a single field gives an empty token.
      foreach (string[] row in GetRows("soughtcategories"))
        mappings.Add(new SoughtCategoryTokenStruct(row[0], row.Length > 1 ? row[1] : ""));
      return mappings;
    }

    public bool GetElementFlag()
    {
      return GetFlag("elementflag");
    }

    public uint GetWeight()
    {
      // Unset, the weight reads as 1.
      return (uint)GetNumber("weight", 1);
    }

    public uint GetMaxMatches()
    {
      // Unset, the limit is Constants.UNLIMITED.
      return (uint)GetNumber("maxmatches", Constants.UNLIMITED);
    }

    // The parse optimization (settings resources, levels and inputlength).
    public unsafe ParameterParseOptimization GetParameters()
    {
      // Builds a native view over this node's data and wraps its pointer as the managed parameters
      // type.
      BFPP.ParameterParseOptimizationData parameters = new BFPP.ParameterParseOptimizationData(Data());
      return new ParameterParseOptimization((BFPP.ParameterParseOptimization*)parameters.Ptr());
    }

    public StringCollection AllTokens()
    {
      StringCollection tokens = new StringCollection();
      Datatype datatype = m_pDefinition.GetDatatype();
      if (datatype != null)
        foreach (Token token in datatype.GetTokens())
          tokens.Add(token.GetName());
      return tokens;
    }

    public AbbrevDescDictionary AllCategoriesFromGrammar(string library)
    {
      // Reads only the first field of each grammar row; pattern words are not included.
      return CategoriesOf(new List<string> { library });
    }

    // The categories of library files: a grammar row's first field (and, with patternWords, the words of its pattern),
    // a vocabulary row's second field (word, category).
    internal static AbbrevDescDictionary CategoriesOf(List<string> libraries, bool patternWords = false)
    {
      AbbrevDescDictionary categories = new AbbrevDescDictionary();
      foreach (string library in libraries)
      {
        string path = string.Empty, name = string.Empty;
        // A library whose short name Vault cannot resolve (nonzero status) is skipped.
        if (Vault.Instance().GetInfoFromShortFilename(library, ref path, ref name) != 0)
          continue;
        List<string[]> rows = new List<string[]>();
        BFPP.Engine.ReadLibrary(path, rows);
        // For example, a grammar row {"ROOT", "A B"} gives ROOT, and with patternWords also A and
        // B; a vocabulary row {"WORD1", "CAT"} gives CAT. Any library type other than a grammar is
        // read at field 1.
        int field = Vault.LibraryTypeOf(library) == LibraryType.LIB_GRAMMAR ? 0 : 1;
        foreach (string[] row in rows)
        {
          // A row too short for the field contributes "", which the length check below drops.
          List<string> found = new List<string> { row.Length > field ? row[field] : "" };
          // Splitting on single spaces leaves empty entries where spaces are doubled; those also
          // fail the length check.
          if (patternWords && field == 0 && row.Length > 1)
            found.AddRange(row[1].Split(' '));
          // The first occurrence of a category wins, and its abbreviation and description are both
          // the category text.
          foreach (string category in found)
            if (category.Length > 0 && categories.GetAbbreviation(category) == null)
              categories.Add(new AbbrevDesc(category, category));
        }
      }
      return categories;
    }

    // The library files of a kind (LIB_GRAMMAR, LIB_VOCAB ...) that the nodes of a definition use,
    // and the nodes of the parse or extraction definition that it tokenizes with.
    internal static List<string> LibrariesOf(Definition definition, LibraryType type)
    {
      List<BFPP.NodeData> nodes = definition.Data().AllNodes();
      Datatype datatype = definition.GetDatatype();
      // Embedded tokenize nodes are followed only when the definition has a data type. The called
      // definition is looked up among that data type's definitions in the locale, as an extraction
      // definition when the node's "extraction" value is "1" and as a parse definition otherwise,
      // and is matched by the node's "definition" value.
      foreach (BFPP.NodeData node in definition.Data().AllNodes())
        if (node.Type == BFPP.NodeType.NODE_DEFINITION_EMBEDDED_TOKENIZE && datatype != null)
          foreach (Definition called in definition.GetLocale().GetDefinitions(datatype,
            node.Get("extraction") == "1" ? DefinitionType.DEFINITION_EXTRACTION : DefinitionType.DEFINITION_PARSE, true))
            if (called.GetName() == node.Get("definition"))
              nodes.AddRange(called.Data().AllNodes());
      return LibrariesOf(nodes, type);
    }

    // The library files of a kind that the nodes use.
    internal static List<string> LibrariesOf(List<BFPP.NodeData> nodes, LibraryType type)
    {
      // A setting value under any key counts if Vault classifies it as the requested library type;
      // names keep the order in which they are first seen, without duplicates.
      List<string> libraries = new List<string>();
      foreach (BFPP.NodeData node in nodes)
        foreach (string value in node.Settings.Values)
          if (Vault.LibraryTypeOf(value) == type && !libraries.Contains(value))
            libraries.Add(value);
      return libraries;
    }
  }
}
