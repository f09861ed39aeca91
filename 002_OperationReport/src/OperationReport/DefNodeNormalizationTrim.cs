namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeNormalizationTrim : DefNode
  {
    public unsafe DefNodeNormalizationTrim(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    {
    }
  }
}
