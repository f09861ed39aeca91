/*
 * Wraps the fixed summary node of a pattern-extraction group: it cannot be moved or removed, has
 * no subtext, and offers the pattern-extraction node as the thing to insert.
 */
using System;
using System.Runtime.InteropServices;

namespace FendeVel.BlueFusionPP
{
  public partial class DefNodePatternExtractionSummary : DefNode
  {
    public unsafe DefNodePatternExtractionSummary(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean MoveUpDown()
    {
      return false;
    }
        
    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean MoveLeftRight()
    {
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean CanRemove()
    {
      return false;
    }

    public override string GetInsertTitle()
    {
      // Group.InsertType matches this title to the pattern-extraction node type, so inserting at
      // the summary adds a pattern-extraction node, and Group.AddNode places it before the
      // summary.
      return DefNode.DefaultTitle("BFPP::NODE_PATTERN_EXTRACTION", "BFPP::DEFINITION_EXTRACTION");
    }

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

    public override int ShowIndex()
    {
      return 0;
    }
  }
}
