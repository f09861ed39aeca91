/*
 * Wraps a native library node whose subtext is the description Vault finds for its library under
 * the regex resource key; the lookup's status is returned.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeLibRegexPostprocessing : DefNode
  {
    public unsafe DefNodeLibRegexPostprocessing(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }
    
    public override int GetSubtext(int line, ref string subtext) 
    {
      Vault vault = Vault.Instance();
      return vault.GetFileDescription(vault.GetLibRegexResourceKey(), GetLibrary(), ref subtext);
    }

  }
}
