/*
 * Shows a vocabulary library node's test output as one list with a row per word and category, each
 * row's tooltip describing its category. The two dictionaries given to the constructor supply
 * those descriptions, the category one first and the entity one as a fallback.
 */
#region Using directives

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeLibVocab: each word with its categories and their likelihoods.
	/// </summary>
	public class TestingFormNodeLibVocab : TestingFormTwoLists
	{
		private readonly AbbrevDescDictionary categoryabbrevmapping;
		private readonly AbbrevDescDictionary entityabbrevmapping;

		//-----------------------------------------------------------------------------
		public TestingFormNodeLibVocab(AbbrevDescDictionary cadd, AbbrevDescDictionary eadd)
		{
			categoryabbrevmapping = cadd;
			entityabbrevmapping = eadd;
			SetColumns(this.listViewFirst, "Categories:", "Word", "Normalized", "Category", "Likelihood");
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodeLibVocab onlv = output as OutputNodeLibVocab;
			if (! ClearOutput(onlv))
				return;

			foreach (OutputWordVocabStruct word in onlv.Result())
			{
				// A word without categories still gets one row with empty category and likelihood,
				// so every word appears; a word with three categories gets three rows.
				if (word.arr.Count == 0)
					AddRow(this.listViewFirst, string.Empty, word.word, word.normWord, string.Empty, string.Empty);
				foreach (OutputCategoryLikelihood ocl in word.arr)
				{
					// When the category dictionary yields an empty description, the entity
					// dictionary's description is used instead, which can be empty as well.
					string tip = Describe(categoryabbrevmapping, ocl.GetCategory());
					AddRow(this.listViewFirst, tip.Length > 0 ? tip : Describe(entityabbrevmapping, ocl.GetCategory()),
						word.word, word.normWord, ocl.GetCategory(), ocl.GetLikelihood());
				}
			}
			ResizeColumns();
		}
	}
}
