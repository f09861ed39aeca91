/*
 * Shows spelling suggestions one rule at a time. Reload keeps the output and hands the rule count
 * to PopulateRules. The view's rule combo box, or the default path when there is no view, then
 * calls FillRule with an index. FillRule lists every input word of that rule with its suggestions.
 */
#region Using directives

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeSpeller: the suggestions of each rule for the words unknown to the vocabulary.
	/// </summary>
	public class TestingFormNodeSpeller : TestingFormResultList
	{
		/// <summary>
		/// Kept between Reload and FillRule, because FillRule receives only a rule index.
		/// </summary>
		OutputNodeSpeller ons;

		//-----------------------------------------------------------------------------
		public TestingFormNodeSpeller()
		{
			SetColumns("Word", "Suggestion", Properties.Resources.TestView_Score, "Weight");
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			ons = output as OutputNodeSpeller;
			if (! ClearOutput(ons))
				return;

			PopulateRules(ons.Rules());
		}

		//-----------------------------------------------------------------------------
		//		FillRule
		//-----------------------------------------------------------------------------
		public override void FillRule(int ruleIndex)
		{
			// Repeated here because the view can call FillRule again for another rule; it also
			// empties the list left by the previous rule.
			if (! ClearOutput(ons))
				return;

			// The index comes from the combo box or from Math.Max, and the default path never
			// passes a negative one.
			ShowChanged(ons.Changed((uint)ruleIndex));
			foreach (OutputMultiOutputTransform omot in ons.Result((uint)ruleIndex))
			{
				// A word with no suggestions still gets a row, so every word of the rule appears.
				if (omot.Suggestions.Count == 0)
					AddRow(omot.In, Properties.Resources.TestView_NoSolutionsFound);
				foreach (OutputSpellerQuery osq in omot.Suggestions)
					AddRow(omot.In, osq.Out, osq.Score.ToString("F02"), osq.Prewt.ToString("F02"));
			}
			ResizeColumns();
		}
	}
}
