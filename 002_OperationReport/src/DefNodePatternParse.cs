/*
 * Wraps a native parse pattern node: parsed output is null, the subtext describes its grammar
 * through Vault's pattern resource key, and a root category is stored.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodePatternParse : DefNode
  {
    public unsafe DefNodePatternParse(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }
    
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

    public string GetRootCategory() { return GetSetting("rootcategory"); }
    public void SetRootCategory(string rootCategory) { SetSetting("rootcategory", rootCategory); }
    /// <summary>
    /// Only the first field of each grammar row is collected, through the shared CategoriesOf
    /// helper.
    /// </summary>
    public AbbrevDescDictionary AllCategoriesFromGrammar(string grammar) { return DefNodePatternExtraction.CategoriesOf(new System.Collections.Generic.List<string> { grammar }); }
  }
}
