/*
 * Shows a multi-input phrase transform node's output rule by rule. Reload keeps the output in a
 * field, shows the result text and hands the rule list to PopulateRules; FillRule then reads that
 * same field for the chosen rule index, so it depends on an earlier Reload.
 */
#region Using directives

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeMultiInputPhraseTransform: the phrases each rule replaced by their standard.
	/// </summary>
	public class TestingFormNodeMultiInputPhraseTransform : TestingFormResultList
	{
		/// <summary>
		/// Set by Reload and read by FillRule; a failed cast leaves it null.
		/// </summary>
		OutputNodeMultiInputPhraseTransform onmipt;

		//-----------------------------------------------------------------------------
		public TestingFormNodeMultiInputPhraseTransform()
		{
			SetColumns("Input", "Result", Properties.Resources.TestView_Score);
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			onmipt = output as OutputNodeMultiInputPhraseTransform;
			if (! ClearOutput(onmipt))
				return;

			ShowResult("Result:", onmipt.ResultText());
			PopulateRules(onmipt.Rules());
		}

		//-----------------------------------------------------------------------------
		//		FillRule
		//-----------------------------------------------------------------------------
		public override void FillRule(int ruleIndex)
		{
			if (! ClearOutput(onmipt))
				return;

			// The int index is cast to uint for both calls on the stored output.
			ShowChanged(onmipt.Changed((uint)ruleIndex));
			// A skipped phrase shows the skipped text in place of its output but still lists its
			// score.
			foreach (OutputPhraseTransform opt in onmipt.Result((uint)ruleIndex))
				AddRow(opt.In, opt.Skipped ? Properties.Resources.TestView_Skipped : opt.Out, opt.Score.ToString("F02"));
			ResizeColumns();
		}
	}
}
