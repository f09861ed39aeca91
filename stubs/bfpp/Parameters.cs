// Part of the stand-in for the native Blue Fusion engine (see Engine.cs): the parameter objects that BFPP.ParameterEntityValues*,
// BFPP.ParameterEntityTriple*, BFPP.ParameterParseOptimization* and BFPP.StartEndPair* point to (through Native.Ptr).
// Each keeps its values, read from its node's settings, and writes them back into those settings when they change.
// A list setting holds rows separated by \n, with fields separated by \t.
using System;
using System.Collections.Generic;

namespace BFPP
{
	public static class Rows
	{
		public static List<string[]> Read(string value)
		{
			List<string[]> rows = new List<string[]>();
			foreach (string row in value.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
				rows.Add(row.Split('\t'));
			return rows;
		}

		public static string Write(List<string[]> rows)
		{
			List<string> lines = new List<string>();
			foreach (string[] row in rows)
				lines.Add(string.Join("\t", row));
			return string.Join("\n", lines.ToArray());
		}
	}

	// Name/description/default triples (such as a gender definition's gender values): rows name, description, default ("1"/"0").
	public class ParameterEntityValuesData : Native
	{
		public NodeData Node;
		public string Setting;
		public List<ParameterEntityTripleData> Triples = new List<ParameterEntityTripleData>();

		public ParameterEntityValuesData(NodeData node, string setting)
		{
			Node = node;
			Setting = setting;
			foreach (string[] row in Rows.Read(node.Get(setting)))
				Triples.Add(new ParameterEntityTripleData { Owner = this, Name = row[0], Description = row.Length > 1 ? row[1] : "",
					Default = row.Length > 2 && row[2] == "1" });
		}

		public void Write()
		{
			List<string[]> rows = new List<string[]>();
			foreach (ParameterEntityTripleData t in Triples)
				rows.Add(new string[] { t.Name, t.Description, t.Default ? "1" : "0" });
			Node.Set(Setting, Rows.Write(rows));
		}
	}

	public class ParameterEntityTripleData : Native
	{
		public ParameterEntityValuesData Owner;
		public string Name = "", Description = "";
		public bool Default;
	}

	// A pattern node's parse optimization: the settings resources and inputlength (enum names) and levels (a number).
	public class ParameterParseOptimizationData : Native
	{
		public NodeData Node;
		public string Resources, Levels, InputLength;

		public ParameterParseOptimizationData(NodeData node)
		{
			Node = node;
			Resources = node.Get("resources");
			Levels = node.Get("levels");
			InputLength = node.Get("inputlength");
		}

		public void Write()
		{
			Node.Set("resources", Resources);
			Node.Set("levels", Levels);
			Node.Set("inputlength", InputLength);
		}
	}

	// The start and end position of a token in the match code at a sensitivity range (0, 0: not in it):
	// rows token, low, high, start, end of a setting.
	public class StartEndPairData : Native
	{
		public NodeData Node;
		public string Setting, Token;
		public uint Low, High, Start, End;

		public void Write()
		{
			List<string[]> rows = Rows.Read(Node.Get(Setting));
			rows.RemoveAll(r => r.Length > 2 && r[0] == Token && r[1] == Low.ToString() && r[2] == High.ToString());
			rows.Add(new string[] { Token, Low.ToString(), High.ToString(), Start.ToString(), End.ToString() });
			Node.Set(Setting, Rows.Write(rows));
		}
	}
}
