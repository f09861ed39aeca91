/*
 * Wraps a native library node whose subtext is Vault's description of its library under the regex
 * resource key; the lookup's status is returned.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeLibRegexMatch : DefNode
  {
    public unsafe DefNodeLibRegexMatch(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      Vault vault = Vault.Instance();
      return vault.GetFileDescription(vault.GetLibRegexResourceKey(), GetLibrary(), ref subtext);
    }
  }
}
