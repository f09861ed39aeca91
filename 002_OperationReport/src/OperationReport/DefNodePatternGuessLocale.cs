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
  }
}
