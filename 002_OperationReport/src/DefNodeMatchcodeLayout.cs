/*
 * Builds, for each data-type token, a list of start and end positions for every 5-point
 * sensitivity band from the rows of one setting, and wraps each pair as a native view tied to this
 * node.
 */
using System.Collections.Generic;

namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeMatchcodeLayout : DefNode
  {
    public unsafe DefNodeMatchcodeLayout(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      return (0);
    }

    // For each token of the data type, its start and end position in the match code at each sensitivity range
    // 95-100, 90-95, ... 50-55; rows token, low, high, start, end of the setting "positions".
    public unsafe Dictionary<string, List<StartEndPair>> Positions()
    {
      Dictionary<string, List<StartEndPair>> positions = new Dictionary<string, List<StartEndPair>>();
      Datatype datatype = m_pDefinition.GetDatatype();
      List<string[]> rows = GetRows("positions");
      // Without a data type the loop sees no tokens, and an empty dictionary is returned.
      foreach (Token token in datatype == null ? new List<Token>() : datatype.GetTokens())
      {
        List<StartEndPair> pairs = new List<StartEndPair>();
        // With a maximum of 100 and a minimum of 50 this gives 10 pairs per token, highest band
        // first.
        for (int high = Constants.SENSITIVITY_MAX; high > Constants.SENSITIVITY_MIN; high -= 5)
        {
          BFPP.StartEndPairData pair = new BFPP.StartEndPairData { Node = Data(), Setting = "positions", Token = token.GetName(),
            Low = (uint)high - 5, High = (uint)high };
          // A row matches on the token and on both bounds as decimal text; later matching rows
          // overwrite earlier ones, and rows with fewer than five fields are skipped.
          foreach (string[] row in rows)
            if (row.Length > 4 && row[0] == pair.Token && row[1] == pair.Low.ToString() && row[2] == pair.High.ToString())
            {
              pair.Start = uint.Parse(row[3]);
              pair.End = uint.Parse(row[4]);
            }
          pairs.Add(new StartEndPair((BFPP.StartEndPair*)pair.Ptr()));
        }
        positions[token.GetName()] = pairs;
      }
      return positions;
    }
  }
}
