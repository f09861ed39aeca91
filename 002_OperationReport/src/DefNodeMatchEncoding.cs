/*
 * Wraps a native match-encoding node; GetSubtext leaves the caller's text as it is and returns 0.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeMatchEncoding : DefNode
  {
    public unsafe DefNodeMatchEncoding(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      return (0);
    }
  }
}
