namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeNormalizationUppercase : DefNode
  {
    public unsafe DefNodeNormalizationUppercase(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    {
    }
  }
}
