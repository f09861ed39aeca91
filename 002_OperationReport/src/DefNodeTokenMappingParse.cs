/*
 * Edits a parse definition's token mapping: which pattern categories map to each data-type token,
 * which tokens and categories apply when no pattern solution is found, which vocabulary categories
 * are excluded, and the separator for each token. Each list is a row setting, read and written in
 * matching layouts. Category choices come from the definition's grammars and vocabularies through
 * DefNodePatternExtraction's helpers.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeTokenMappingParse : DefNode
  {
    public unsafe DefNodeTokenMappingParse(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    { 
    }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }

    public override int GetSubtext(int line, ref string subtext)
    {
      return(0);
    }

    /// <summary>
    /// Empty when the definition has no data type, which also leaves GetTokens and GetSeparatorInfo
    /// empty.
    /// </summary>
    private List<string> Tokens()
    {
      List<string> tokens = new List<string>();
      Datatype datatype = m_pDefinition.GetDatatype();
      if (datatype != null)
        foreach (Token token in datatype.GetTokens())
          tokens.Add(token.GetName());
      return tokens;
    }

    // The categories of the definition's grammars and vocabularies, which pattern solutions are made of.
    public AbbrevDescDictionary AllCategories()
    {
      List<string> libraries = DefNodePatternExtraction.LibrariesOf(m_pDefinition, LibraryType.LIB_GRAMMAR);
      libraries.AddRange(DefNodePatternExtraction.LibrariesOf(m_pDefinition, LibraryType.LIB_VOCAB));
      return DefNodePatternExtraction.CategoriesOf(libraries);
    }

    // The categories of the definition's vocabularies, by which words are mapped when no pattern solution is found.
    public AbbrevDescDictionary AllNoSolCategories()
    {
      return DefNodePatternExtraction.CategoriesOf(DefNodePatternExtraction.LibrariesOf(m_pDefinition, LibraryType.LIB_VOCAB));
    }

    // For each token the pattern categories that map to it; rows token, category, category ...
    public List<TokenMapStruct> GetTokens()
    {
      List<TokenMapStruct> maps = new List<TokenMapStruct>();
      List<string[]> rows = GetRows("tokens");
      foreach (string token in Tokens())
      {
        StringCollection categories = new StringCollection();
        string[] row = rows.Find(r => r[0] == token);
        // For a row {"T", "A", "B"}, token T gets categories A and B, and a token with no row gets
        // none. Only the first row for a token is read, and rows for tokens outside the data type
        // are dropped.
        for (int i = 1; row != null && i < row.Length; i++)
          categories.Add(row[i]);
        maps.Add(new TokenMapStruct(token, categories));
      }
      return maps;
    }

    public void SetTokens(List<TokenMapStruct> tokens)
    {
      List<string[]> rows = new List<string[]>();
      foreach (TokenMapStruct map in tokens)
      {
        // The token goes first and its categories follow, the layout that GetTokens reads.
        List<string> row = new List<string> { map.GetToken() };
        foreach (string category in map.GetArray())
          row.Add(category);
        rows.Add(row.ToArray());
      }
      SetRows("tokens", rows);
    }

    // The tokens that words map to by category when no pattern solution is found; rows token, category, maxwords, category, maxwords ...
    public List<NoSolutionTokenMapStruct> GetNoSolutionTokens()
    {
      List<NoSolutionTokenMapStruct> maps = new List<NoSolutionTokenMapStruct>();
      foreach (string[] row in GetRows("nosolutiontokens"))
      {
        List<CategoryMaxWords> categories = new List<CategoryMaxWords>();
        // The fields after the token pair up as category and count; for {"T", "C1", "2", "C2"}
        // only C1 with 2 is kept and the unpaired C2 is dropped. uint.Parse throws on a count that
        // is not a number.
        for (int i = 1; i + 1 < row.Length; i += 2)
          categories.Add(new CategoryMaxWords(row[i], uint.Parse(row[i + 1])));
        maps.Add(new NoSolutionTokenMapStruct(row[0], categories));
      }
      return maps;
    }

    public void SetNoSolutionTokens(List<NoSolutionTokenMapStruct> tokens)
    {
      List<string[]> rows = new List<string[]>();
      foreach (NoSolutionTokenMapStruct map in tokens)
      {
        List<string> row = new List<string> { map.GetToken() };
        foreach (CategoryMaxWords category in map.GetArray())
        {
          row.Add(category.GetCategory());
          // Counts are written as decimal text so that GetNoSolutionTokens can parse them back.
          row.Add(category.GetMaxWords().ToString());
        }
        rows.Add(row.ToArray());
      }
      SetRows("nosolutiontokens", rows);
    }

    public void AddNoSolutionToken(string token)
    {
      List<string[]> rows = GetRows("nosolutiontokens");
      // A token that is already present is left as it was, so its categories are kept; a new token
      // gets a row with no categories.
      if (rows.Find(r => r[0] == token) == null)
      {
        rows.Add(new string[] { token });
        SetRows("nosolutiontokens", rows);
      }
    }

    public void RemoveNoSolutionToken(string token)
    {
      List<string[]> rows = GetRows("nosolutiontokens");
      // Rows are written back only when something was removed.
      if (rows.RemoveAll(r => r[0] == token) > 0)
        SetRows("nosolutiontokens", rows);
    }

    public string GetDefaultToken()
    {
      return GetSetting("defaulttoken");
    }

    public void SetDefaultToken(string defaulttoken)
    {
      SetSetting("defaulttoken", defaulttoken);
    }

    // Each no-solution category, and whether it is excluded; one excluded category per row.
    public Dictionary<string, bool> GetExcludedCategories()
    {
      Dictionary<string, bool> categories = new Dictionary<string, bool>();
      // Starts with every vocabulary category marked false; each excluded row then sets its
      // category true, including a category the vocabularies no longer contain.
      foreach (AbbrevDesc category in AllNoSolCategories())
        categories[category.Abbreviation] = false;
      foreach (string[] row in GetRows("excludedcategories"))
        categories[row[0]] = true;
      return categories;
    }

    public void IncludeCategory(string cat)
    {
      List<string[]> rows = GetRows("excludedcategories");
      if (rows.RemoveAll(r => r[0] == cat) > 0)
        SetRows("excludedcategories", rows);
    }

    public void ExcludeCategory(string cat)
    {
      List<string[]> rows = GetRows("excludedcategories");
      // Adding a category twice leaves one row.
      if (rows.Find(r => r[0] == cat) == null)
      {
        rows.Add(new string[] { cat });
        SetRows("excludedcategories", rows);
      }
    }

    public void RemoveAllExcludedCategories()
    {
      SetRows("excludedcategories", new List<string[]>());
    }

    // For each token whether its words are joined by a separator, and which (unset: a space); rows token, use, separator.
    public Dictionary<string, SeparatorInfo> GetSeparatorInfo()
    {
      Dictionary<string, SeparatorInfo> separators = new Dictionary<string, SeparatorInfo>();
      List<string[]> rows = GetRows("separatorinfo");
      foreach (string token in Tokens())
      {
        string[] row = rows.Find(r => r[0] == token);
        // Without a row, a token uses a space separator. A row needs at least two fields, with "1"
        // meaning the separator is used, and one without a third field gets an empty separator.
        separators[token] = row == null ? new SeparatorInfo(true, " ") : new SeparatorInfo(row[1] == "1", row.Length > 2 ? row[2] : "");
      }
      return separators;
    }

    public void SetSeparatorInfo(Dictionary<string, SeparatorInfo> seps)
    {
      List<string[]> rows = new List<string[]>();
      foreach (KeyValuePair<string, SeparatorInfo> sep in seps)
        rows.Add(new string[] { sep.Key, sep.Value.UseSeparator ? "1" : "0", sep.Value.Separator });
      SetRows("separatorinfo", rows);
    }
  }
}
