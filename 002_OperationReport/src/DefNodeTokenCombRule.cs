/*
 * A token-combination rule node keeps its used flag, weight, sensitivity range, conditions and
 * per-token actions as settings, and Condition is the plain record for one condition row. The
 * categories offered for conditions come from the grammars and vocabularies the definition uses,
 * through DefNodePatternExtraction's static helpers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FendeVel.BlueFusionPP
{
  public partial class Condition
  {
    /// <summary>
    /// The fields map one-to-one to a conditions row: token, category, likelihood and negate.
    /// </summary>
    public string token;
    public string abbr;
    public Likelihood like;
    public Boolean negate;

    public Condition(string t, string a, Likelihood l, [MarshalAs(UnmanagedType.U1)] Boolean n)
    {
      this.token = t;
      this.abbr = a;
      this.like = l;
      this.negate = n;
    }
  }
  
  public partial class DefNodeTokenCombRule : DefNode
  {
    public unsafe DefNodeTokenCombRule(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    {
    }
    
    public override int ShowIndex()
    {
      return 1;
    }

    /// <summary>
    /// GetDisabled is the inverse of the used setting.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean GetDisabled()
    {
      Boolean b_used = false;
      GetUsed(ref b_used);
      return !b_used;
    }

    public override int GetSubtext(int line, ref string subtext) 
    {
      return (0);
    }

    public void GetUsed(ref bool status)
    {
      // Only the text "0" means unused, and an unset setting counts as used.
      status = GetSetting("used") != "0";
    }

    public void SetUsed(bool enable)
    {
      SetFlag("used", enable);
    }

    public void GetWeight(ref double weight)
    {
      // Unset, the weight is Constants.MATCH_DEFN_TOKEN_COMB_RULE_WEIGHT_DEFAULT.
      weight = GetNumber("weight", Constants.MATCH_DEFN_TOKEN_COMB_RULE_WEIGHT_DEFAULT);
    }

    public void SetWeight(double weight)
    {
      SetNumber("weight", weight);
    }

    public void GetSensitivities(ref uint minsens, ref uint maxsens)
    {
      minsens = (uint)GetNumber("sensitivitylow", Constants.SENSITIVITY_MIN);
      maxsens = (uint)GetNumber("sensitivityhigh", Constants.SENSITIVITY_MAX);
    }

    /// <summary>
    /// Takes high before low, the reverse of GetSensitivities' out parameters; for example,
    /// SetSensitivities(90, 60) gives minsens 60 and maxsens 90.
    /// </summary>
    public void SetSensitivities(uint high, uint low)
    {
      SetNumber("sensitivityhigh", high);
      SetNumber("sensitivitylow", low);
    }

    // Rows token, category, likelihood, negate.
    public List<Condition> Conditions()
    {
      List<Condition> conditions = new List<Condition>();
      // Every row needs four fields; the third must name a Likelihood member, as the setter below
      // writes it, and only "1" negates.
      foreach (string[] row in GetRows("conditions"))
        conditions.Add(new Condition(row[0], row[1], (Likelihood)Enum.Parse(typeof(Likelihood), row[2]), row[3] == "1"));
      return conditions;
    }

    public void Conditions(List<Condition> conds)
    {
      List<string[]> rows = new List<string[]>();
      foreach (Condition c in conds)
        rows.Add(new string[] { c.token, c.abbr, c.like.ToString(), c.negate ? "1" : "0" });
      SetRows("conditions", rows);
    }

    // For each token the token that it becomes ("" for none); rows token, action.
    public Dictionary<string, string> Actions()
    {
      Dictionary<string, string> actions = new Dictionary<string, string>();
      // The keys are the data type's tokens in its order, each starting at ""; rows naming other
      // tokens are ignored, and a later row for a token overrides an earlier one.
      foreach (string token in AllTokens())
        actions[token] = "";
      foreach (string[] row in GetRows("actions"))
        if (actions.ContainsKey(row[0]))
          actions[row[0]] = row.Length > 1 ? row[1] : "";
      return actions;
    }

    public void Actions(Dictionary<string, string> actions)
    {
      List<string[]> rows = new List<string[]>();
      // Writes every entry, including empty actions.
      foreach (KeyValuePair<string, string> action in actions)
        rows.Add(new string[] { action.Key, action.Value });
      SetRows("actions", rows);
    }

    public List<string> AllTokens()
    {
      List<string> tokens = new List<string>();
      Datatype datatype = m_pDefinition.GetDatatype();
      // With no data type the list is empty.
      if (datatype != null)
        foreach (Token token in datatype.GetTokens())
          tokens.Add(token.GetName());
      return tokens;
    }

    // The categories of the grammars and vocabularies that the definition uses.
    public AbbrevDescDictionary AllCategories()
    {
      // Grammar and vocabulary names are joined before reading, so a category found in both
      // appears only once.
      List<string> libraries = DefNodePatternExtraction.LibrariesOf(m_pDefinition, LibraryType.LIB_GRAMMAR);
      libraries.AddRange(DefNodePatternExtraction.LibrariesOf(m_pDefinition, LibraryType.LIB_VOCAB));
      return DefNodePatternExtraction.CategoriesOf(libraries);
    }
  }
}
