/*
 * Lists each token of the mapping output with the substring of the input it stands for, one row
 * per pair.
 */
#region Using directives

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeTokenMappings: each token and its text.
	/// </summary>
	public class TestingFormNodeTokenMappings : TestingFormResultList
	{
		//-----------------------------------------------------------------------------
		public TestingFormNodeTokenMappings()
		{
			SetColumns(Properties.Resources.Token, "Text");
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodeTokenMappings ontm = output as OutputNodeTokenMappings;
			if (! ClearOutput(ontm))
				return;

			// Each row pairs a token with its substring, in the order that Result returns them.
			foreach (OutputTokenPair otp in ontm.Result())
				AddRow(otp.Token, otp.Substring);
			ResizeColumns();
		}
	}
}
