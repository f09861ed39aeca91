/*
 * Wraps a native match-definition node whose subtext is the owning definition's name; its one
 * stored option is a flag for weighting scores by sensitivity, and both output methods return
 * null.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeDefinitionMatch : DefNode
  {
    public unsafe DefNodeDefinitionMatch(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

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

    public bool GetWeightScoreBySensitivity()
    {
      // Reads the flag that SetWeightScoreBySensitivity writes, under the same key.
      return GetFlag("weightscorebysensitivity");
    }

    public void SetWeightScoreBySensitivity(bool weightScoreBySens)
    {
      SetFlag("weightscorebysensitivity", weightScoreBySens);
    }
  }
}
