/*
 * Fills a two-list testing form from a parse output. The parse root goes in the single result box,
 * each word with its category goes into the first list, and the matched patterns go into the
 * second list. Every tooltip comes from the category dictionary.
 */
#region Using directives

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodePatternParse: the root of the parse, the category of each word and the patterns
	/// that the input matches (the first is the parse).
	/// </summary>
	public class TestingFormNodePatternParse : TestingFormTwoLists
	{
		private readonly AbbrevDescDictionary categoryabbrevmapping;

		//-----------------------------------------------------------------------------
		public TestingFormNodePatternParse(AbbrevDescDictionary cadd)
		{
			// Tooltip source for the root, the word categories and the pattern rows; null gives
			// empty tips.
			categoryabbrevmapping = cadd;
			SetColumns(this.listViewFirst, "Words:", "Word", "Category");
			SetColumns(this.listViewSecond, "Patterns:", PatternColumns);
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodePatternParse onpp = output as OutputNodePatternParse;
			if (! ClearOutput(onpp))
				return;

			// The first call makes the result box visible and moves the lists down below it; the
			// root's description becomes its tooltip.
			ShowResult("Root:", onpp.GetRoot(), Describe(categoryabbrevmapping, onpp.GetRoot()));
			foreach (OutputWordTransform word in onpp.GetWordCategories())
				AddRow(this.listViewFirst, Describe(categoryabbrevmapping, word.Transform), word.Word, word.Transform);
			AddPatterns(this.listViewSecond, categoryabbrevmapping, onpp.Result());
			// Uses the parse-specific message, since an empty pattern list means the input has no
			// parse.
			if (this.listViewSecond.Items.Count == 0)
				ShowStatus(Properties.Resources.TestView_NoParseSolutions, System.Drawing.Color.Black);
			ResizeColumns();
		}
	}
}
