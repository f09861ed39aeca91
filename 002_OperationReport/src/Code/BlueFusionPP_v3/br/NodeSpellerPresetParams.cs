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
			this.passes = new List<NodeSpellerPassParams>();
			this.FromSTL(stl);
		}
		public NodeSpellerPresetParams()
		{
			this.passes = new List<NodeSpellerPassParams>();
		}
	}
}
