namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeDefaultCategories : DefNode
  {
    public unsafe DefNodeDefaultCategories(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }
  }
}
