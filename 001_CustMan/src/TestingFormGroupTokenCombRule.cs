/*
 * Shows a token combination rule group's test output as a three-column list: one row per member
 * rule with its satisfied text and weight, then a status line saying whether the group as a whole
 * is satisfied.
 */
#region Using directives

using System.Collections.Generic;
using System.Drawing;

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormGroupTokenCombRule: each member rule of the group, whether it is satisfied and its weight.
	/// </summary>
	public class TestingFormGroupTokenCombRule : TestingFormResultList
	{
		//-----------------------------------------------------------------------------
		public TestingFormGroupTokenCombRule()
		{
			SetColumns("Rule", "Satisfied", "Weight");
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			// The as-cast gives null when the output is of another kind, and everything after the
			// ClearOutput check reads from ogtcr.
			OutputGroupTokenCombRule ogtcr = output as OutputGroupTokenCombRule;
			if (! ClearOutput(ogtcr))
				return;

			// The three lists are read by the same index, so satisfied and weights need at least
			// as many entries as names; a weight prints with two decimals, e.g. 0.5 shows as 0.50.
			List<string> names = ogtcr.RuleNames();
			List<bool> satisfied = ogtcr.Satisfied();
			List<double> weights = ogtcr.Weights();
			for (int i = 0; i < names.Count; i++)
				AddRow(names[i], satisfied[i] ? Properties.Resources.TokenCombRule_Satisfied : Properties.Resources.TokenCombRule_NotSatisfied,
					weights[i].ToString("F02"));
			// The group counts as satisfied as soon as any one member rule is, and only that case
			// turns the status green.
			bool any = satisfied.Contains(true);
			ShowStatus(any ? Properties.Resources.TokenCombRuleGroup_Satisfied : Properties.Resources.TokenCombRuleGroup_NotSatisfied,
				any ? Color.Green : Color.Black);
			ResizeColumns();
		}
	}
}
