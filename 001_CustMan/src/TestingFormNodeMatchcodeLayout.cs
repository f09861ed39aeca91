/*
 * Shows a match-code layout node's test output: a status with the number of rule codes, the node's
 * match code, and one row per rule with its unencoded and encoded code, duplicate flag, score and
 * passed flag.
 */
#region Using directives

using System.Collections.Generic;
using System.Drawing;

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeMatchcodeLayout: the match code, and each rule's code with its score against the threshold.
	/// </summary>
	public class TestingFormNodeMatchcodeLayout : TestingFormResultList
	{
		//-----------------------------------------------------------------------------
		public TestingFormNodeMatchcodeLayout()
		{
			SetColumns("Rule", "Unencoded", "Encoded", "Duplicate", Properties.Resources.TestView_Score, "Passed");
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodeMatchcodeLayout onml = output as OutputNodeMatchcodeLayout;
			if (! ClearOutput(onml))
				return;

			List<OutputMatchcodeStringPair> pairs = onml.Result();
			// The count covers every pair about to be listed, duplicates included.
			ShowStatus(Properties.Resources.NumMatchcodes + " " + pairs.Count, Color.Black);
			ShowResult("Match code:", onml.GetMatchcode());
			// Rule numbers print one-based, the two flags as yes/no and the score with two
			// decimals, e.g. 0.875 as 0.88.
			foreach (OutputMatchcodeStringPair omsp in pairs)
				AddRow(string.Format(Properties.Resources.Rule, omsp.rule + 1), omsp.unencoded, omsp.encoded,
					YesNo(omsp.isDuplicate), omsp.score.ToString("F02"), YesNo(omsp.passed));
			ResizeColumns();
		}
	}
}
