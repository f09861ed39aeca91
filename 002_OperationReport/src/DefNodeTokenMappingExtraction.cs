/*
 * Wraps a native token mapping node with two text settings, a separator and a default token, each
 * read and written under its own key.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeTokenMappingExtraction : DefNode
  {
    public unsafe DefNodeTokenMappingExtraction(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    { 
    }

    public override int GetSubtext(int line, ref string subtext)
    {
      return (0);
    }

    public string GetSeparator()
    {
      // Unlike the concatenator nodes, this returns an empty separator as it is.
      return GetSetting("separator");
    }

    public void SetSeparator(string separator)
    {
      SetSetting("separator", separator);
    }

    public string GetDefaultToken()
    {
      return GetSetting("defaulttoken");
    }

    public void SetDefaultToken(string deftok)
    {
      SetSetting("defaulttoken", deftok);
    }
  }
}
