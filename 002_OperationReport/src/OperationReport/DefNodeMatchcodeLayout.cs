namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeMatchcodeLayout : DefNode
  {
    public unsafe DefNodeMatchcodeLayout(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      return (0);
    }
  }
}
