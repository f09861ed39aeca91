/*
 * Wraps a native definition node that stores nothing of its own: parsed output is null, and
 * GetSubtext clears the caller's text and returns 0.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeDefaultCasing : DefNode
  {
    public unsafe DefNodeDefaultCasing(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }

    public override int GetSubtext(int line, ref string subtext) 
    {
      subtext = "";
      return (0);
    }
  }
}
