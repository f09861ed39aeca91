/*
 * Holds a locale-guessing pattern node's settings: a grammar library, a root and a sought
 * category, element and stop flags, and a likelihood kept as its enum member name. Its subtext is
 * Vault's description of the grammar.
 */
using System;
using System.Collections.Generic;

namespace FendeVel.BlueFusionPP
{
  public partial class DefNodePatternGuessLocale : DefNode
  {
    public unsafe DefNodePatternGuessLocale(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }
    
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

    public override int ShowIndex()
    {
      return 1;
    }

    /// <summary>
    /// Writes all settings in one call, with the grammar stored as the node's library.
    /// </summary>
    public void Set(string grammar, string rootCategory, string soughtCategory, bool element, LocalePatternLikelihood likelihood, bool stopFlag)
    {
      SetLibrary(grammar);
      SetSetting("rootcategory", rootCategory);
      SetSetting("soughtcategory", soughtCategory);
      SetFlag("elementflag", element);
      SetSetting("likelihood", likelihood.ToString());
      SetFlag("stopflag", stopFlag);
    }

    public string GetRootCategory()
    {
      return GetSetting("rootcategory");
    }

    public string GetSoughtCategory()
    {
      return GetSetting("soughtcategory");
    }

    public bool GetElementFlag()
    {
      return GetFlag("elementflag");
    }

    public LocalePatternLikelihood GetLikelihood()
    {
      string likelihood = GetSetting("likelihood");
      // Empty means LOCALE_PATTERN_LIKELIHOOD_MEDIUM; other text must name a member, as Set writes
      // it, or Enum.Parse throws.
      return likelihood.Length == 0 ? LocalePatternLikelihood.LOCALE_PATTERN_LIKELIHOOD_MEDIUM
        : (LocalePatternLikelihood)Enum.Parse(typeof(LocalePatternLikelihood), likelihood);
    }

    public bool GetStopFlag()
    {
      return GetFlag("stopflag");
    }

    public AbbrevDescDictionary AllCategoriesFromGrammar(string grammar)
    {
      // Uses DefNodePatternExtraction.CategoriesOf without pattern words, so only the first field
      // of each grammar row is collected.
      return DefNodePatternExtraction.CategoriesOf(new List<string> { grammar });
    }
  }
}
