/*
 * Wraps a native library node whose subtext is Vault's description of its library under the chop
 * resource key; the status of that lookup is returned.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeLibChop : DefNode
  {
    public unsafe DefNodeLibChop(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      Vault vault = Vault.Instance();
      return vault.GetFileDescription(vault.GetLibChopResourceKey(), GetLibrary(), ref subtext);
    }
  }
}
