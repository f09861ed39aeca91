namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeEmbedDefinitionCase : DefNode
  {
    public unsafe DefNodeEmbedDefinitionCase(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }
        
    /// <summary>
    /// Shows the embedded case definition's name, or "(None)" when the setting is empty; the line
    /// is ignored and 0 is always returned.
    /// </summary>
    public override int GetSubtext(int line, ref string subtext) 
    {
      string def = GetDefinition();
      Vault.Instance(); // Keep VaultResources.dll resources open
      subtext = def;

      if (def.Length == 0) subtext = "(None)";
      return (0);
    }

    // The name of the embedded case definition (DefNode.GetDefinition() is the definition that holds the node).
    public new string GetDefinition()
    {
      return GetSetting("definition");
    }

    public void SetDefinition(string definition)
    {
      SetSetting("definition", definition);
    }
  }
}
