using System;
using System.Runtime.InteropServices;

namespace FendeVel.BlueFusionPP
{
  public partial class DefNodePatternExtraction : DefNode
  {
    public unsafe DefNodePatternExtraction(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }
    
    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean MoveLeftRight()
    {
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean MoveUpDown()
    {
      return false;
    }
    
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
    
    public override int GetSubtext(int line, ref string subtext) 
    {
      Vault vault = Vault.Instance();
      return vault.GetFileDescription(vault.GetPatternResourceKey(), GetGrammar(), ref subtext);
    }

    public override int ShowIndex()
    {
      return 1;
    }
  }
}
