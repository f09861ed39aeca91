/*
 * Lists each string of a multi-string node's output as its own row under a single Result column,
 * in the output's order.
 */
#region Using directives

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeMultiStrings: the strings the node puts out.
	/// </summary>
	public class TestingFormNodeMultiStrings : TestingFormResultList
	{
		//-----------------------------------------------------------------------------
		public TestingFormNodeMultiStrings()
		{
			SetColumns("Result");
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodeMultiStrings onms = output as OutputNodeMultiStrings;
			if (! ClearOutput(onms))
				return;

			// An empty result adds no rows, and this method sets no status text.
			foreach (string str in onms.Result())
				AddRow(str);
			ResizeColumns();
		}
	}
}
