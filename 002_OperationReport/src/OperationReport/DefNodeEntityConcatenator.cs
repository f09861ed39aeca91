namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeCaseConcatenator : DefNode
  {
    public unsafe DefNodeCaseConcatenator(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    { 
    }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }

    public override int GetSubtext(int line, ref string subtext)
    {
      return (0);
    }
  }
}
