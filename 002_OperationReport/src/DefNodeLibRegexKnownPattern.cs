/*
 * Wraps a native library node; its subtext is the description Vault gives for the node's library
 * under the regex resource key, with that lookup's status returned.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeLibRegexKnownPattern : DefNode
  {
    public unsafe DefNodeLibRegexKnownPattern(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }
    
    public override int GetSubtext(int line, ref string subtext) 
    {
      Vault vault = Vault.Instance();
      return vault.GetFileDescription(vault.GetLibRegexResourceKey(), GetLibrary(), ref subtext);
    }
  }
}
