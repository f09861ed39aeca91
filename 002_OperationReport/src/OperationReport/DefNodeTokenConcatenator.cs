namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeTokenConcatenator : DefNode
  {
    public unsafe DefNodeTokenConcatenator(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    { 
    }

    public override int GetSubtext(int line, ref string subtext)
    {
      return (0);
    }
  }
}
