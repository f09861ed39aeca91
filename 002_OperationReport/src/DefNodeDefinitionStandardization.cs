/*
 * Wraps a native standardization-definition node with no settings of its own; the output methods
 * return null, and GetSubtext reports the owning definition's name with status 0.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeDefinitionStandardization : DefNode
  {
    public unsafe DefNodeDefinitionStandardization(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    // DEPRECATED
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity)
    {
      return null;
    }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }

    public override int GetSubtext(int line, ref string subtext) 
    {
      subtext = m_pDefinition.GetName();
      return (0);
    }
  }
}
