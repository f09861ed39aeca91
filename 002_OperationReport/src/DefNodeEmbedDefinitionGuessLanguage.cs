/*
 * Wraps a native node that names an embedded language-guessing definition, kept in the setting
 * "definition"; that name is shown as the node's subtext, and parsed output is null.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeEmbedDefinitionGuessLanguage : DefNode
  {
    public unsafe DefNodeEmbedDefinitionGuessLanguage(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
        
    public override int GetSubtext(int line, ref string subtext) 
    {
      string def = GetEmbeddedDefinition();
      Vault.Instance(); // Keep VaultResources.dll resources open
      subtext = def;
      
      // An empty name shows as (None) rather than as blank text; the status is 0 either way.
      if (def.Length == 0) subtext = "(None)";
      return (0);
    }

    public string GetEmbeddedDefinition()
    {
      return GetSetting("definition");
    }

    public void SetEmbeddedDefinition(string definition)
    {
      SetSetting("definition", definition);
    }
  }
}
