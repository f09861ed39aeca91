/*
 * Shows a regex-guess library node's test output in two lists: each match with its language, rule,
 * score and skipped flag, and then each language's score, with the rule count on a result line.
 * Reload only casts and hands the parts to Fill, which the group form also calls with its own
 * output's parts, so both share this layout.
 */
#region Using directives

using System.Collections.Generic;

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeLibRegexGuess: the matches of the regex library's language hints and each language's score.
	/// </summary>
	public class TestingFormNodeLibRegexGuess : TestingFormTwoLists
	{
		//-----------------------------------------------------------------------------
		public TestingFormNodeLibRegexGuess()
		{
			// Five columns in the order Fill writes them: match input, its output as the language,
			// rule, score, skipped.
			SetColumns(this.listViewFirst, "Matches:", "Match", "Language", "Rule", Properties.Resources.TestView_Score, Properties.Resources.TestView_Skipped);
			SetColumns(this.listViewSecond, "Scores:", "Language", Properties.Resources.TestView_Score);
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodeLibRegexGuess onlrg = output as OutputNodeLibRegexGuess;
			if (ClearOutput(onlrg))
				Fill(onlrg.Rules(), onlrg.Result(), onlrg.GetScores());
		}

		//-----------------------------------------------------------------------------
		//		Fill (also for the group's output)
		//-----------------------------------------------------------------------------
		protected void Fill(uint rules, List<OutputPhraseTransform> matches, Dictionary<string, double> scores)
		{
			// Rule indices arrive zero-based and are shown one-based, so rule 0 appears as rule 1.
			ShowResult("Rules:", rules.ToString(), string.Empty);
			foreach (OutputPhraseTransform match in matches)
				AddRow(this.listViewFirst, string.Empty, match.In, match.Out, string.Format(Properties.Resources.Rule, match.Rule + 1),
					match.Score.ToString("F02"), YesNo(match.Skipped));
			AddScores(this.listViewSecond, null, scores);
			// When there is no match row at all, the status says no solutions were found; the
			// scores list is filled either way.
			if (this.listViewFirst.Items.Count == 0)
				ShowStatus(Properties.Resources.TestView_NoSolutionsFound, System.Drawing.Color.Black);
			ResizeColumns();
		}
	}
}
