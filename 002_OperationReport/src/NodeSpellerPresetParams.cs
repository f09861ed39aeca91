/*
 * Copies a native speller preset, read through a pointer, into a managed object. FromSTL copies
 * the scalar settings and rebuilds the pass list with one managed pass per native entry.
 */
using BFPP;
using System.Collections.Generic;

namespace FendeVel.BlueFusionPP
{
	public partial class NodeSpellerPresetParams
	{
		public uint maxSuggWord;
		public uint maxSuggTotal;
		public double minScore;
		public double unknownScore;
		public double freqWeight;
		public uint minWordLength;
		public bool correctNumWords;
		public List<NodeSpellerPassParams> passes;
		public unsafe NodeSpellerPresetParams(BFPP.NodeSpellerPresetParams* stl)
		{
			// The list must exist before FromSTL runs, because FromSTL clears it and appends to
			// it.
			this.passes = new List<NodeSpellerPassParams>();
			this.FromSTL(stl);
		}
		public NodeSpellerPresetParams()
		{
			this.passes = new List<NodeSpellerPassParams>();
		}
		public unsafe void FromSTL(BFPP.NodeSpellerPresetParams* stl)
		{
			this.maxSuggWord = stl->maxSuggWord;
			this.maxSuggTotal = stl->maxSuggTotal;
			this.minScore = stl->minScore;
			this.unknownScore = stl->unknownScore;
			this.freqWeight = stl->freqWeight;
			this.minWordLength = stl->minWordLength;
			// Any nonzero native value becomes true.
			this.correctNumWords = stl->correctNumWords != 0;
			// Clearing first means a repeated FromSTL call replaces the passes instead of adding
			// to them.
			this.passes.Clear();
			// The native passes are read as a contiguous array of passCount elements. Element i is
			// reached by pointer arithmetic.
			for (int i = 0; i < stl->passCount; i++)
				this.passes.Add(new NodeSpellerPassParams(stl->passes + i));
		}
	}
}
