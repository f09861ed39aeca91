namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeTokenMappingExtraction : DefNode
  {
    public unsafe DefNodeTokenMappingExtraction(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    { 
    }

    public override int GetSubtext(int line, ref string subtext)
    {
      return (0);
    }
  }
}
