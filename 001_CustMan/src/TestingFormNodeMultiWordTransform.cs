/*
 * Lists each word of a multi-word transform node's output next to its transform and flags whether
 * any word changed.
 */
#region Using directives

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeMultiWordTransform: each word and its transform.
	/// </summary>
	public class TestingFormNodeMultiWordTransform : TestingFormResultList
	{
		//-----------------------------------------------------------------------------
		public TestingFormNodeMultiWordTransform()
		{
			SetColumns("Word", "Transform");
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodeMultiWordTransform onmwt = output as OutputNodeMultiWordTransform;
			if (! ClearOutput(onmwt))
				return;

			// changed ends true if at least one word differs from its transform by exact,
			// case-sensitive string comparison; an empty result leaves it false.
			bool changed = false;
			foreach (OutputWordTransform owt in onmwt.Result())
			{
				AddRow(owt.Word, owt.Transform);
				changed |= (owt.Word != owt.Transform);
			}
			ShowChanged(changed);
			ResizeColumns();
		}
	}
}
