/*
 * Shows the substitution output as a single row of input and resulting string. The status line
 * says whether the substitution changed anything.
 */
#region Using directives

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeSubstitution: the input string and the string it becomes.
	/// </summary>
	public class TestingFormNodeSubstitution : TestingFormResultList
	{
		//-----------------------------------------------------------------------------
		public TestingFormNodeSubstitution()
		{
			SetColumns("Input", "Result");
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodeSubstitution ons = output as OutputNodeSubstitution;
			if (! ClearOutput(ons))
				return;

			// Green when the string changed, black when it did not.
			ShowChanged(ons.Changed());
			AddRow(ons.Input(), ons.Result());
			ResizeColumns();
		}
	}
}
