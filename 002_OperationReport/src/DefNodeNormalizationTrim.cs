/*
 * Wraps a native trim node that stores nothing; its subtext is always cleared, and the status is
 * 0.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeNormalizationTrim : DefNode
  {
    public unsafe DefNodeNormalizationTrim(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    {
    }

    public override int GetSubtext(int line, ref string subtext) 
    {
      subtext = "";
      return (0);
    }
  }
}
