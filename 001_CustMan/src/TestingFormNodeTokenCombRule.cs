/*
 * Shows a token-combination rule's output: a status saying whether the rule is satisfied, its
 * weight in the result box, and one row per condition with its words and whether it was met.
 */
#region Using directives

using System.Collections.Generic;
using System.Drawing;

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeTokenCombRule: whether the rule is satisfied, its weight and each condition.
	/// </summary>
	public class TestingFormNodeTokenCombRule : TestingFormResultList
	{
		//-----------------------------------------------------------------------------
		public TestingFormNodeTokenCombRule()
		{
			SetColumns("Condition", "Words", "Met");
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodeTokenCombRule ontcr = output as OutputNodeTokenCombRule;
			if (! ClearOutput(ontcr))
				return;

			bool satisfied = ontcr.Satisfied();
			// Green marks a satisfied rule, black an unsatisfied one.
			ShowStatus(satisfied ? Properties.Resources.TokenCombRule_Satisfied : Properties.Resources.TokenCombRule_NotSatisfied,
				satisfied ? Color.Green : Color.Black);
			// Two decimals, so a weight of 1.5 shows as 1.50.
			ShowResult("Weight:", ontcr.Weight().ToString("F02"));
			List<OutputWordTransform> conditions = ontcr.Conditions();
			List<bool> met = ontcr.ConditionsMet();
			// Conditions and ConditionsMet are read as parallel lists by the same index, so the
			// met list needs at least as many entries as the conditions list.
			for (int i = 0; i < conditions.Count; i++)
				AddRow(conditions[i].Word, conditions[i].Transform, YesNo(met[i]));
			ResizeColumns();
		}
	}
}
