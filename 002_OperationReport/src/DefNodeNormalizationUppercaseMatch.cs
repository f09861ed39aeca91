/*
 * Wraps a native match uppercasing node: the subtext is always cleared with status 0, and one
 * automatic-uppercasing flag is read and written under a single key.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeNormalizationUppercaseMatch : DefNode
  {
    public unsafe DefNodeNormalizationUppercaseMatch(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    {
    }

    public override int GetSubtext(int line, ref string subtext) 
    {
      subtext = "";
      return (0);
    }

    public bool GetAutomaticUppercasing()
    {
      return GetFlag("automaticuppercasing");
    }

    public void SetAutomaticUppercasing(bool autoUpper)
    {
      SetFlag("automaticuppercasing", autoUpper);
    }
  }
}
