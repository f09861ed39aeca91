/*
 * Shows a guess-scoring node's test output: the best candidate on a result line, then one row per
 * candidate with its score.
 */
#region Using directives

using System.Collections.Generic;

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeGuessScoring: the best language or locale and each candidate's score in percent.
	/// </summary>
	public class TestingFormNodeGuessScoring : TestingFormTwoLists
	{
		//-----------------------------------------------------------------------------
		public TestingFormNodeGuessScoring()
		{
			// Only the first list gets columns, and Reload in this class writes nothing to the
			// second one.
			SetColumns(this.listViewFirst, "Candidates:", "Candidate", Properties.Resources.TestView_Score);
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodeGuessScoring ongs = output as OutputNodeGuessScoring;
			if (! ClearOutput(ongs))
				return;

			ShowResult("Best:", ongs.GetBest(), string.Empty);
			// Candidates and scores are parallel lists matched by index, so scores needs at least
			// as many entries as candidates; a score of 87.456 shows as 87.46.
			List<string> candidates = ongs.Candidates();
			List<double> scores = ongs.Scores();
			for (int i = 0; i < candidates.Count; i++)
				AddRow(this.listViewFirst, string.Empty, candidates[i], scores[i].ToString("F02"));
			ResizeColumns();
		}
	}
}
