/*
 * Wraps a native definition node whose only stored value is a separator setting; parsed output is
 * null, and GetSubtext leaves the caller's text as passed and returns 0.
 */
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

    // What is put between the joined parts; unset, a space.
    public string GetSeparator()
    {
      string separator = GetSetting("separator");
      // Any empty stored value, including one written by SetSeparator(""), reads back as a single
      // space.
      return separator.Length == 0 ? " " : separator;
    }

    public void SetSeparator(string separator)
    {
      SetSetting("separator", separator);
    }
  }
}
