/*
 * Wraps a native scoring node; GetSubtext leaves the caller's text unchanged and returns 0.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeEntityScoring : DefNode
  {
    public unsafe DefNodeEntityScoring(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    { 
    }

    public override int GetSubtext(int line, ref string subtext)
    {
      return (0);
    }
  }
}
