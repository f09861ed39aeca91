/*
 * Shows a scheme-language group's test output in two lists: the first pairs each word with the
 * language its transform gives, and the second holds each language's score.
 */
#region Using directives

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeGroupLibSchemeLanguage: each word with the language the schemes give it, and each language's score.
	/// </summary>
	public class TestingFormNodeGroupLibSchemeLanguage : TestingFormTwoLists
	{
		//-----------------------------------------------------------------------------
		public TestingFormNodeGroupLibSchemeLanguage()
		{
			// Each list gets a caption and then its column headers; only the score header comes
			// from the resources.
			SetColumns(this.listViewFirst, "Words:", "Word", "Language");
			SetColumns(this.listViewSecond, "Scores:", "Language", Properties.Resources.TestView_Score);
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputGroupLibSchemeLanguage oglsl = output as OutputGroupLibSchemeLanguage;
			if (! ClearOutput(oglsl))
				return;

			// The empty second argument is the slot where other forms pass a row tooltip, so these
			// word rows carry none.
			foreach (OutputWordTransform word in oglsl.Result())
				AddRow(this.listViewFirst, string.Empty, word.Word, word.Transform);
			// The scores go into the second list after every word row is in, and ResizeColumns
			// runs once both lists are full.
			AddScores(this.listViewSecond, null, oglsl.GetScores());
			ResizeColumns();
		}
	}
}
