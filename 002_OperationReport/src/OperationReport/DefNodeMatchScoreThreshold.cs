namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeMatchScoreThreshold : DefNode
  {
    public unsafe DefNodeMatchScoreThreshold(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      return (0);
    }
  }
}
