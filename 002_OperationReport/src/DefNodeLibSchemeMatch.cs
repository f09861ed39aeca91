/*
 * Wraps a native scheme library node whose subtext describes its library through Vault's scheme
 * resource key; two flags are kept as settings.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeLibSchemeMatch : DefNode
  {
    public unsafe DefNodeLibSchemeMatch(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      Vault vault = Vault.Instance();
      return vault.GetFileDescription(vault.GetLibSchemeResourceKey(), GetLibrary(), ref subtext);
    }

    /// <summary>
    /// Each getter reads the same flag key that its setter writes.
    /// </summary>
    public bool GetElementFlag() { return GetFlag("elementflag"); }
    public void SetElementFlag(bool element) { SetFlag("elementflag", element); }
    public bool GetCaseSensFlag() { return GetFlag("casesensflag"); }
    public void SetCaseSensFlag(bool caseSens) { SetFlag("casesensflag", caseSens); }
  }
}
