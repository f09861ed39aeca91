/*
 * Lists a known-word library node's test output, one row per word with a yes/no for whether it was
 * found and the transform it produced.
 */
#region Using directives

using FendeVel.BlueFusionPP;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeLibKnownWord: each word, whether the library knows it, and what it becomes.
	/// </summary>
	public class TestingFormNodeLibKnownWord : TestingFormResultList
	{
		//-----------------------------------------------------------------------------
		public TestingFormNodeLibKnownWord()
		{
			SetColumns("Word", "Known", "Result");
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			OutputNodeKnownWord onkw = output as OutputNodeKnownWord;
			if (! ClearOutput(onkw))
				return;

			// Found and unfound words both get a row; the Result column shows kw.Transform either
			// way.
			foreach (KnownWord kw in onkw.Result())
				AddRow(kw.Word, YesNo(kw.Found), kw.Transform);
			ResizeColumns();
		}
	}
}
