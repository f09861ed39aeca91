/*
 * Wraps a native library node whose subtext is Vault's description of its library under the
 * phonetics resource key; the status of the lookup is passed back.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeLibPhonetics : DefNode
  {
    public unsafe DefNodeLibPhonetics(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }
    
    public override int GetSubtext(int line, ref string subtext) 
    {
      Vault vault = Vault.Instance();
      return vault.GetFileDescription(vault.GetLibPhoneticsResourceKey(), GetLibrary(), ref subtext);
    }
  }
}
