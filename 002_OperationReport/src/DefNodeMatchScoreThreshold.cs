/*
 * Wraps a native match node that stores one score threshold as a number setting; GetSubtext leaves
 * the text unchanged and returns 0.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeMatchScoreThreshold : DefNode
  {
    public unsafe DefNodeMatchScoreThreshold(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      return (0);
    }

    // The lowest score (0 to 100) that counts as a match; unset, 80.
    public uint GetThreshold()
    {
      // SetThreshold stores any uint, and nothing here limits it to 100.
      return (uint)GetNumber("threshold", 80);
    }

    public void SetThreshold(uint threshold)
    {
      SetNumber("threshold", threshold);
    }
  }
}
