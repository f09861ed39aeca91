/*
 * Wraps a native vocabulary library node whose subtext is Vault's description of its library under
 * the vocabulary resource key; the lookup's status is returned.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeLibVocab : DefNode
  {
    public unsafe DefNodeLibVocab(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      Vault vault = Vault.Instance();
      return vault.GetFileDescription(vault.GetLibVocabResourceKey(), GetLibrary(), ref subtext);
    }
  }
}
