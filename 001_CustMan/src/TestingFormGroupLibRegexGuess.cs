#region Using directives

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormGroupLibRegexGuess: the matches of the group's regex libraries and each language's score.
	/// </summary>
	public class TestingFormGroupLibRegexGuess : TestingFormNodeLibRegexGuess
	{
		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			// Another output type becomes null here and still goes to ClearOutput. Fill, shared
			// with the node form, runs only when that returns true.
			OutputGroupLibRegexGuess oglrg = output as OutputGroupLibRegexGuess;
			if (ClearOutput(oglrg))
				Fill(oglrg.Rules(), oglrg.Result(), oglrg.GetScores());
		}
	}
}
