/*
 * Wraps a native scheme preprocessing node: the subtext is Vault's description of its library
 * under the scheme resource key, and two flags and an output case are stored as settings.
 */
using System;

namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeLibSchemePreprocessing : DefNode
  {
    public unsafe DefNodeLibSchemePreprocessing(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      Vault vault = Vault.Instance();
      return vault.GetFileDescription(vault.GetLibSchemeResourceKey(), GetLibrary(), ref subtext);
    }

    public bool GetElementFlag()
    {
      return GetFlag("elementflag");
    }

    public void SetElementFlag(bool element)
    {
      SetFlag("elementflag", element);
    }

    public bool GetCaseSensFlag()
    {
      return GetFlag("casesensflag");
    }

    public void SetCaseSensFlag(bool caseSens)
    {
      SetFlag("casesensflag", caseSens);
    }

    // The output case matters where the definition's output keeps its case: in standardization and case definitions.
    public bool UseOutputCase()
    {
      DefinitionType type = m_pDefinition.GetDefinitionType();
      // Any other definition type gives false, whatever output case is stored.
      return type == DefinitionType.DEFINITION_STANDARDIZATION || type == DefinitionType.DEFINITION_CASE;
    }

    public CaseType GetOutputCase()
    {
      string outputcase = GetSetting("outputcase");
      // Empty reads as CASE_NONE; otherwise the text must be a CaseType member name, as
      // SetOutputCase writes it, or Enum.Parse throws.
      return outputcase.Length == 0 ? CaseType.CASE_NONE : (CaseType)Enum.Parse(typeof(CaseType), outputcase);
    }

    public void SetOutputCase(CaseType ct)
    {
      SetSetting("outputcase", ct.ToString());
    }
  }
}
