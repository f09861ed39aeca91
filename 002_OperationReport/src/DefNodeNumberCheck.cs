/*
 * Wraps a native number-check node; GetSubtext leaves the text unchanged and returns 0.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeNumberCheck : DefNode
  {
    public unsafe DefNodeNumberCheck(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      return (0);
    }
  }
}
