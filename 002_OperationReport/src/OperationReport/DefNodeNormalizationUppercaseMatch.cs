namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeNormalizationUppercaseMatch : DefNode
  {
    public unsafe DefNodeNormalizationUppercaseMatch(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    {
    }
  }
}
