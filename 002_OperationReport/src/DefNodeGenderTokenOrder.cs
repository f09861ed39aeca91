using System.Collections.Generic;

namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeGenderTokenOrder : DefNode
  {
    public unsafe DefNodeGenderTokenOrder(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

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
      // No subtext is produced, and subtext keeps whatever value the caller passed in.
      return (0);
    }

    // The tokens in the order in which they decide the gender; unset, the data type's tokens.
    public List<string> GetTokenOrder()
    {
      List<string> order = new List<string>();
      // Only the first field of each row is read.
      foreach (string[] row in GetRows("tokenorder"))
        order.Add(row[0]);
      // The fallback applies only when no row is stored, so saving an empty list brings back the
      // data type's order. With no data type the list stays empty.
      if (order.Count == 0 && m_pDefinition.GetDatatype() != null)
        foreach (Token token in m_pDefinition.GetDatatype().GetTokens())
          order.Add(token.GetName());
      return order;
    }

    public void SetTokenOrder(List<string> order)
    {
      // Each token becomes a one-field row, which is the form GetTokenOrder reads back.
      List<string[]> rows = new List<string[]>();
      foreach (string token in order)
        rows.Add(new string[] { token });
      SetRows("tokenorder", rows);
    }
  }
}
