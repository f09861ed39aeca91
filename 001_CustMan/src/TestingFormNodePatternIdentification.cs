/*
 * Fills a two-list testing form from an identification output. Entity scores go into the first
 * list, with tooltips from the entity dictionary. Matched patterns go into the second list through
 * AddPatterns, with tooltips from the category dictionary. Reload empties both lists first and
 * returns early when the output is missing or invalid.
 */
#region Using directives

using System.Collections.Generic;

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodePatternIdentification: each entity's score and the patterns that the input matches.
	/// </summary>
	public class TestingFormNodePatternIdentification : TestingFormTwoLists
	{
		private readonly AbbrevDescDictionary categoryabbrevmapping;
		/// <summary>
		/// Describes the entity names in the score rows, while the category dictionary describes
		/// the pattern rows.
		/// </summary>
		private readonly AbbrevDescDictionary entityabbrevmapping;

		//-----------------------------------------------------------------------------
		public TestingFormNodePatternIdentification(AbbrevDescDictionary cadd, AbbrevDescDictionary eadd)
		{
			categoryabbrevmapping = cadd;
			entityabbrevmapping = eadd;
			SetColumns(this.listViewFirst, "Scores:", "Entity", Properties.Resources.TestView_Score);
			SetColumns(this.listViewSecond, Properties.Resources.TestView_IdentificationPattern + ":", PatternColumns);
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodePatternIdentification onpi = output as OutputNodePatternIdentification;
			if (! ClearOutput(onpi))
				return;

			// These scores are unsigned integers and show without decimals, unlike the "F02"
			// scores of the other forms.
			foreach (KeyValuePair<string, uint> score in onpi.GetScores())
				AddRow(this.listViewFirst, Describe(entityabbrevmapping, score.Key), score.Key, score.Value.ToString());
			AddPatterns(this.listViewSecond, categoryabbrevmapping, onpi.Result());
			// AddPatterns only sets the stop status on rows it adds, so this message cannot
			// replace it.
			if (this.listViewSecond.Items.Count == 0)
				ShowStatus(Properties.Resources.TestView_NoSolutionsFound, System.Drawing.Color.Black);
			ResizeColumns();
		}
	}
}
