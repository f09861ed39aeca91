namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeEmbedDefinitionTokenize : DefNode
  {
    public unsafe DefNodeEmbedDefinitionTokenize(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
        
    public override int GetSubtext(int line, ref string subtext) 
    {
      string def = "";
      GetTokenizeDefinition(ref def);
      Vault.Instance(); // Keep VaultResources.dll resources open
      subtext = def;
      
      if (def.Length == 0) subtext = "(None)";
      return (0);
    }
  }
}
