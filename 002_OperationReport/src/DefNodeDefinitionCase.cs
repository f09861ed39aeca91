/*
 * Wraps a native case-definition node: its subtext is the owning definition's name, and two flags
 * plus an output case are stored as node settings, the case kept as its enum member name.
 */
using System;

namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeDefinitionCase : DefNode
  {
    public unsafe DefNodeDefinitionCase(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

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

    public bool GetSurface()
    {
      return GetFlag("surface");
    }

    public void SetSurface(bool surface)
    {
      SetFlag("surface", surface);
    }

    public bool GetUnicode()
    {
      return GetFlag("unicode");
    }

    public void SetUnicode(bool unicode)
    {
      SetFlag("unicode", unicode);
    }

    public CaseType GetOutputCase()
    {
      string outputcase = GetSetting("outputcase");
      // Empty gives CASE_NONE; any other text must name a CaseType member, as SetOutputCase writes
      // it, or Enum.Parse throws.
      return outputcase.Length == 0 ? CaseType.CASE_NONE : (CaseType)Enum.Parse(typeof(CaseType), outputcase);
    }

    public void SetOutputCase(CaseType caseType)
    {
      SetSetting("outputcase", caseType.ToString());
    }
  }
}
