/*
 * Fills a two-list testing form from a locale-guess output. The first list gets one row per guess,
 * showing its score, likelihood, sought category, stop flag and node index. The second list gets
 * one row for each solution of each phrase of that guess, tagged with the guess's root category.
 * The category dictionary given to the constructor supplies every row's tooltip. Reload first
 * empties the form through ClearOutput and returns early when the output is missing or invalid; it
 * sizes the columns last.
 */
#region Using directives

using System.Drawing;

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodePatternGuessLocale: each locale's score and the phrases of the input that its patterns match.
	/// </summary>
	public class TestingFormNodePatternGuessLocale : TestingFormTwoLists
	{
		/// <summary>
		/// Used only to build tooltips through Describe; when it is null every tooltip is empty.
		/// </summary>
		private readonly AbbrevDescDictionary categoryabbrevmapping;

		//-----------------------------------------------------------------------------
		public TestingFormNodePatternGuessLocale(AbbrevDescDictionary cadd)
		{
			categoryabbrevmapping = cadd;
			SetColumns(this.listViewFirst, "Locales:", "Locale", Properties.Resources.TestView_Score, "Likelihood", "Sought", "Stop", "Node");
			SetColumns(this.listViewSecond, Properties.Resources.TestView_LocaleGuessPattern + ":", "Locale", "Phrase", "Root", "Pattern", "Categories", "Words");
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodePatternGuessLocale onpgl = output as OutputNodePatternGuessLocale;
			if (! ClearOutput(onpgl))
				return;

			foreach (OutputPatternLocaleGuessStruct guess in onpgl.Result())
			{
				// "F02" gives two decimals, so a score of 0.456 shows as 0.46.
				AddRow(this.listViewFirst, Describe(categoryabbrevmapping, guess.RootCat), guess.RootCat, guess.Score.ToString("F02"),
					Program.GetEnumDescription(guess.Like), guess.SoughtCat, YesNo(guess.Stop), guess.NodeIndexInGroup.ToString());
				foreach (OutputPatternPhraseLocaleGuessStruct phrase in guess.Phrases)
					foreach (OutputSolution solution in phrase.Solutions)
					{
						string[] values = SolutionValues(solution);
						// SolutionValues returns root, pattern number, categories and words, so
						// index 2 is the categories and the tooltip describes them; the second
						// column repeats the guess's root category so each solution row shows
						// which locale it belongs to.
						AddRow(this.listViewSecond, Describe(categoryabbrevmapping, values[2]), guess.RootCat, phrase.Phrase, values[0], values[1], values[2], values[3]);
					}
				// Set per guess, so the last status written wins; the no-solutions message below
				// replaces it when no phrase produced a solution row.
				if (guess.Stop && guess.Phrases.Count > 0)
					ShowStatus(Properties.Resources.TestView_StopFlagPreventedProcessing, Color.Black);
			}
			if (this.listViewSecond.Items.Count == 0)
				ShowStatus(Properties.Resources.TestView_NoSolutionsFound, Color.Black);
			ResizeColumns();
		}
	}
}
