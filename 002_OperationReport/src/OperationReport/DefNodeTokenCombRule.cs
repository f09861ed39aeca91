using System;
using System.Runtime.InteropServices;

namespace FendeVel.BlueFusionPP
{
  public partial class Condition
  {
    public string token;
    public string abbr;
    public Likelihood like;
    public Boolean negate;

    public Condition(string t, string a, Likelihood l, [MarshalAs(UnmanagedType.U1)] Boolean n)
    {
      this.token = t;
      this.abbr = a;
      this.like = l;
      this.negate = n;
    }
  }
  
  public partial class DefNodeTokenCombRule : DefNode
  {
    public unsafe DefNodeTokenCombRule(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition)
    {
    }
    
    public override int ShowIndex()
    {
      return 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean GetDisabled()
    {
      Boolean b_used = false;
      GetUsed(ref b_used);
      return !b_used;
    }

    public override int GetSubtext(int line, ref string subtext) 
    {
      return (0);
    }

  }
}
