/*
 * Wraps a native guess-scoring node and adds only a GetSubtext that leaves the text unchanged and
 * returns 0.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeGuessScoring : DefNode
  {
    public unsafe DefNodeGuessScoring(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    { 
    }

    public override int GetSubtext(int line, ref string subtext)
    {
      return (0);
    }
  }
}
