// Stand-in for the native Blue Fusion engine (namespace BFPP) under the managed API FendeVel.BlueFusionPP.
// The real engine is a native library that cannot be had here; this plain stand-in keeps a QKB in memory.
//
// Native pointers (BFPP.Node*, BFPP.Note*, BFPP.Token*, BFPP.Datatype*, ...) are GCHandles of the objects below
// (Native.Ptr / Native.From): the same object always gives the same pointer.
//
// A QKB is a folder. Its content is one file, qkb.xml:
//   <qkb>
//     <locale iso="ENUSA" description="English (United States)" parent="EN" type="LOCALE_COUNTRY" readonly="0" libraries="ENUSA EN">
//       <datatype name="Name" comment="..."> <token name="Given Name"/> ... </datatype>
//       <definition name="Name" type="DEFINITION_PARSE" datatype="Name" deprecated="" legacy="0">
//         <node id="1" type="NODE_LIB_CHOP" title="..." comment="..." x="0" y="0" width="120" height="40"
//               border="FF000000" background="FFFFFFFF" in="0">   (in: ids of the nodes linked into this one)
//           <setting name="library">en_name.chp</setting>           (the node kind's settings)
//           <node .../>                                                (a group's member nodes)
//         </node>
//         <note ... same attributes as a node ...>
//       </definition>
//     </locale>
//   </qkb>
// "parent" and "libraries" are optional; the libraries of a locale are the locales whose library files it may use.
//
// Library ("vault") files sit in the QKB folder's subfolders chopinfo (.chp), grammar (.gmr), phonetx (.phx),
// regexlib (.rgx), scheme (.sch) and vocab (.vcb). Each is a UTF-8 text table: lines "@name ...", "@locale ...",
// "@author ..." give its description, locale and author; lines starting with # and empty lines are comments;
// every other line is one row whose fields are separated by tabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace BFPP
{
	public enum NodeType
	{
		NODE_DEFAULT_CASING, NODE_DEFAULT_CATEGORIES, NODE_DEFINITION_ANALYSIS, NODE_DEFINITION_CASE, NODE_DEFINITION_EXTRACTION,
		NODE_DEFINITION_GENDER, NODE_DEFINITION_GUESS_LANGUAGE, NODE_DEFINITION_GUESS_LOCALE, NODE_DEFINITION_IDENTIFICATION,
		NODE_DEFINITION_MATCH, NODE_DEFINITION_PARSE, NODE_DEFINITION_STANDARDIZATION, NODE_DEFINITION_EMBEDDED_CASE,
		NODE_DEFINITION_EMBEDDED_CASE_POST, NODE_DEFINITION_EMBEDDED_GUESS_LANGUAGE, NODE_DEFINITION_EMBEDDED_TOKENIZE,
		NODE_CASE_CONCATENATOR, NODE_ENTITY_SCORING, NODE_GENDER_TOKEN_ORDER, NODE_GUESS_SCORING, NODE_LIB_CHOP, NODE_LIB_PHONETICS,
		NODE_LIB_REGEX_CATEGORIZATION, NODE_LIB_REGEX_GUESS, NODE_LIB_REGEX_KNOWN_PATTERN, NODE_LIB_REGEX_MATCH,
		NODE_LIB_REGEX_NORMALIZATION, NODE_LIB_REGEX_POSTPROCESSING, NODE_LIB_REGEX_PREPROCESSING, NODE_LIB_REGEX_TRANSFORM,
		NODE_LIB_SCHEME_EXTRACTION, NODE_LIB_SCHEME_IDENTIFICATION, NODE_LIB_SCHEME_KNOWN_WORD, NODE_LIB_SCHEME_LANGUAGE,
		NODE_LIB_SCHEME_MATCH, NODE_LIB_SCHEME_PREPROCESSING, NODE_SPELLER, NODE_LIB_VOCAB, NODE_LIB_VOCAB_NOISE, NODE_MATCH_ENCODING,
		NODE_MATCHCODE_LAYOUT, NODE_MATCH_SCORE_THRESHOLD, NODE_NUMBER_CHECK, NODE_PATTERN_EXTRACTION, NODE_PATTERN_EXTRACTION_SUMMARY,
		NODE_PATTERN_GUESS_LOCALE, NODE_PATTERN_IDENTIFICATION, NODE_PATTERN_PARSE, NODE_TOKEN_COMB_RULE, NODE_TOKEN_CONCATENATOR,
		NODE_TOKEN_MAPPINGS_EXTRACTION, NODE_TOKEN_MAPPINGS_PARSE, NODE_NORMALIZATION_TRIM, NODE_NORMALIZATION_UPPERCASE,
		NODE_NORMALIZATION_UPPERCASE_MATCH, GROUP_CATEGORIZATION, GROUP_EXTRACTION, GROUP_NORMALIZATION, GROUP_NORMALIZATION_MATCH,
		GROUP_NORMALIZATION_STANDARDIZATION, GROUP_LIB_PHONETICS, GROUP_LIB_REGEX_CATEGORIZATION, GROUP_LIB_REGEX_MATCH,
		GROUP_LIB_REGEX_NORMALIZATION, GROUP_LIB_REGEX_POSTPROCESSING, GROUP_LIB_REGEX_PREPROCESSING, GROUP_LIB_REGEX_GUESS,
		GROUP_LIB_REGEX_KNOWN_PATTERN, GROUP_LIB_REGEX_TRANSFORM, GROUP_LIB_SCHEME_EXTRACTION, GROUP_LIB_SCHEME_IDENTIFICATION,
		GROUP_LIB_SCHEME_KNOWN_WORD, GROUP_LIB_SCHEME_LANGUAGE, GROUP_LIB_SCHEME_MATCH, GROUP_LIB_SCHEME_PREPROCESSING, GROUP_LIB_CHOP,
		GROUP_SPELLER, GROUP_LIB_VOCAB, GROUP_LIB_VOCAB_NOISE, GROUP_PATTERN_EXTRACTION, GROUP_PATTERN_GUESS_LOCALE,
		GROUP_PATTERN_IDENTIFICATION, GROUP_PATTERN_PARSE, GROUP_TOKEN_COMB_RULE, GROUP_TOKEN_MATCH, GROUP_TOKEN_MATCH_CAT,
		GROUP_TOKEN_STANDARDIZATION, GROUP_TOKEN_GENDER, GROUP_WORD_ANALYSIS, NODE_NONE
	}

	public enum DefinitionType
	{
		DEFINITION_CASE, DEFINITION_GENDER, DEFINITION_EXTRACTION, DEFINITION_IDENTIFICATION, DEFINITION_MATCH, DEFINITION_PARSE,
		DEFINITION_ANALYSIS, DEFINITION_STANDARDIZATION, DEFINITION_GUESS_LANGUAGE, DEFINITION_GUESS_LOCALE, DEFINITION_NONE
	}

	public partial struct Token { }
	public partial struct Datatype { }
	public partial struct Output { }
	public partial struct ParameterEntityValues { }
	public partial struct ParameterParseOptimization { }

	[StructLayout(LayoutKind.Sequential, Size = 112)]
	public partial struct NodeSpellerPassParams { }

	public unsafe struct NodeSpellerPresetParams
	{
		public uint maxSuggWord, maxSuggTotal, minWordLength;
		public double minScore, unknownScore, freqWeight;
		public byte correctNumWords;
		public int passCount;
		public NodeSpellerPassParams* passes;
	}

	// An engine object that native pointers point to.
	public class Native
	{
		protected IntPtr handle;

		public unsafe void* Ptr()
		{
			if (handle == IntPtr.Zero)
				handle = GCHandle.ToIntPtr(GCHandle.Alloc(this));
			return (void*)handle;
		}

		public static unsafe T From<T>(void* p) where T : class
		{
			return p == null ? null : (T)GCHandle.FromIntPtr((IntPtr)p).Target;
		}
	}

	public class LocaleData : Native
	{
		public string Iso, Description, Parent = "", Type = "LOCALE_NONE";
		public bool ReadOnly, Dirty;
		public List<string> Libraries = new List<string>();
		public List<DatatypeData> Datatypes = new List<DatatypeData>();
		public List<DefinitionData> Definitions = new List<DefinitionData>();
		public List<string> LoadErrors = new List<string>();
	}

	public class DatatypeData : Native
	{
		public string Name, Comment = "";
		public bool Dirty;
		public LocaleData Locale;
		public List<TokenData> Tokens = new List<TokenData>();
	}

	public class TokenData : Native
	{
		public string Name;
	}

	public class DefinitionData : Native
	{
		public string Name, Datatype, Deprecated = "";
		public DefinitionType Type;
		public bool Legacy, Dirty;
		public LocaleData Locale;
		public List<NodeData> Nodes = new List<NodeData>();
		public List<NodeData> Notes = new List<NodeData>();

		public void Changed()
		{
			Dirty = true;
			if (Locale != null)
				Locale.Dirty = true;
		}

		// Every node of the definition, group members included, in order.
		public List<NodeData> AllNodes()
		{
			List<NodeData> all = new List<NodeData>();
			foreach (NodeData n in Nodes)
			{
				all.Add(n);
				all.AddRange(n.Nodes);
			}
			return all;
		}
	}

	// A node, a group (with member Nodes) or a note of a definition.
	public class NodeData : Native
	{
		public NodeType Type;
		public string Title = "", Comment = "";
		public int X, Y;
		public uint Width = 120, Height = 40, Border = 0xFF000000, Background = 0xFFFFFFFF;
		public DefinitionData Owner;
		public List<NodeData> Nodes = new List<NodeData>();
		public List<NodeData> Inconnects = new List<NodeData>();
		public Dictionary<string, string> Settings = new Dictionary<string, string>();

		public string Get(string key)
		{
			string value;
			return Settings.TryGetValue(key, out value) ? value : string.Empty;
		}

		public void Set(string key, string value)
		{
			Settings[key] = value ?? string.Empty;
			if (Owner != null)
				Owner.Changed();
		}

		public NodeData Copy(DefinitionData owner)
		{
			NodeData c = (NodeData)MemberwiseClone();
			c.handle = IntPtr.Zero;
			c.Owner = owner;
			c.Settings = new Dictionary<string, string>(Settings);
			c.Inconnects = new List<NodeData>();
			c.Nodes = new List<NodeData>();
			foreach (NodeData n in Nodes)
				c.Nodes.Add(n.Copy(owner));
			return c;
		}
	}

	public partial struct Node
	{
		// Default sizes, spacings, paddings, colours and titles per node type and definition type, as the diagram sets them.
		private static Dictionary<string, string> defaults = new Dictionary<string, string>();

		public static string GetDefault(string what, NodeType type, DefinitionType deftype, string unset)
		{
			string value;
			return defaults.TryGetValue(what + "|" + type + "|" + deftype, out value) ? value : unset;
		}

		public static void SetDefault(string what, NodeType type, DefinitionType deftype, string value)
			{ defaults[what + "|" + type + "|" + deftype] = value; }

		public static uint GetDefaultUILocationTop(NodeType t, DefinitionType d) { return uint.Parse(GetDefault("top", t, d, "20")); }
		public static void SetDefaultUILocationTop(NodeType t, uint v, DefinitionType d) { SetDefault("top", t, d, v.ToString()); }
		public static uint GetDefaultUILocationBottom(NodeType t, DefinitionType d) { return uint.Parse(GetDefault("bottom", t, d, "20")); }
		public static void SetDefaultUILocationBottom(NodeType t, uint v, DefinitionType d) { SetDefault("bottom", t, d, v.ToString()); }
		public static uint GetDefaultUILocationLeft(NodeType t, DefinitionType d) { return uint.Parse(GetDefault("left", t, d, "20")); }
		public static void SetDefaultUILocationLeft(NodeType t, uint v, DefinitionType d) { SetDefault("left", t, d, v.ToString()); }
		public static uint GetDefaultUILocationRight(NodeType t, DefinitionType d) { return uint.Parse(GetDefault("right", t, d, "20")); }
		public static void SetDefaultUILocationRight(NodeType t, uint v, DefinitionType d) { SetDefault("right", t, d, v.ToString()); }
		public static uint GetDefaultUISizeHeight(NodeType t, DefinitionType d) { return uint.Parse(GetDefault("height", t, d, "40")); }
		public static void SetDefaultUISizeHeight(NodeType t, uint v, DefinitionType d) { SetDefault("height", t, d, v.ToString()); }
		public static uint GetDefaultUISizeWidth(NodeType t, DefinitionType d) { return uint.Parse(GetDefault("width", t, d, "120")); }
		public static void SetDefaultUISizeWidth(NodeType t, uint v, DefinitionType d) { SetDefault("width", t, d, v.ToString()); }
	}

	// Reads and writes qkb.xml, and reads the library files.
	public static class Engine
	{
		public static string QkbFile(string qkbpath)
			{ return Path.Combine(qkbpath, "qkb.xml"); }

		public static List<LocaleData> Load(string qkbpath)
		{
			XmlDocument doc = new XmlDocument();
			doc.PreserveWhitespace = true;
			doc.Load(QkbFile(qkbpath));
			List<LocaleData> locales = new List<LocaleData>();
			foreach (XmlElement le in doc.DocumentElement.SelectNodes("locale"))
			{
				LocaleData l = new LocaleData { Iso = le.GetAttribute("iso"), Description = le.GetAttribute("description"),
					Parent = le.GetAttribute("parent"), Type = le.GetAttribute("type"), ReadOnly = le.GetAttribute("readonly") == "1" };
				l.Libraries.AddRange(le.GetAttribute("libraries").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
				foreach (XmlElement de in le.SelectNodes("datatype"))
				{
					DatatypeData d = new DatatypeData { Name = de.GetAttribute("name"), Comment = de.GetAttribute("comment"), Locale = l };
					foreach (XmlElement te in de.SelectNodes("token"))
						d.Tokens.Add(new TokenData { Name = te.GetAttribute("name") });
					l.Datatypes.Add(d);
				}
				foreach (XmlElement fe in le.SelectNodes("definition"))
				{
					DefinitionData f = new DefinitionData { Name = fe.GetAttribute("name"), Datatype = fe.GetAttribute("datatype"),
						Deprecated = fe.GetAttribute("deprecated"), Legacy = fe.GetAttribute("legacy") == "1", Locale = l };
					try { f.Type = (DefinitionType)Enum.Parse(typeof(DefinitionType), fe.GetAttribute("type")); }
					catch (ArgumentException) { l.LoadErrors.Add("Definition " + f.Name + ": unknown type " + fe.GetAttribute("type")); continue; }
					Dictionary<string, NodeData> ids = new Dictionary<string, NodeData>();
					List<KeyValuePair<NodeData, string>> links = new List<KeyValuePair<NodeData, string>>();
					foreach (XmlElement ne in fe.SelectNodes("node"))
						f.Nodes.Add(ReadNode(ne, f, ids, links));
					foreach (XmlElement ne in fe.SelectNodes("note"))
						f.Notes.Add(ReadNode(ne, f, ids, links));
					foreach (KeyValuePair<NodeData, string> link in links)
						foreach (string id in link.Value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
						{
							if (ids.ContainsKey(id))
								link.Key.Inconnects.Add(ids[id]);
							else
								l.LoadErrors.Add("Definition " + f.Name + ": link to unknown node " + id);
						}
					l.Definitions.Add(f);
				}
				locales.Add(l);
			}
			return locales;
		}

		private static NodeData ReadNode(XmlElement ne, DefinitionData f, Dictionary<string, NodeData> ids, List<KeyValuePair<NodeData, string>> links)
		{
			NodeData n = new NodeData { Owner = f, Title = ne.GetAttribute("title"), Comment = ne.GetAttribute("comment"),
				X = int.Parse("0" + ne.GetAttribute("x")), Y = int.Parse("0" + ne.GetAttribute("y")),
				Width = uint.Parse("0" + ne.GetAttribute("width")), Height = uint.Parse("0" + ne.GetAttribute("height")),
				Border = Convert.ToUInt32("0" + ne.GetAttribute("border"), 16), Background = Convert.ToUInt32("0" + ne.GetAttribute("background"), 16) };
			n.Type = ne.Name == "note" ? NodeType.NODE_NONE : (NodeType)Enum.Parse(typeof(NodeType), ne.GetAttribute("type"));
			ids[ne.GetAttribute("id")] = n;
			links.Add(new KeyValuePair<NodeData, string>(n, ne.GetAttribute("in")));
			foreach (XmlElement se in ne.SelectNodes("setting"))
				n.Settings[se.GetAttribute("name")] = se.InnerText;
			foreach (XmlElement ce in ne.SelectNodes("node"))
				n.Nodes.Add(ReadNode(ce, f, ids, links));
			return n;
		}

		public static void Save(string file, List<LocaleData> locales)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("qkb");
			doc.AppendChild(root);
			foreach (LocaleData l in locales)
			{
				XmlElement le = Add(root, "locale", "iso", l.Iso, "description", l.Description, "parent", l.Parent, "type", l.Type,
					"readonly", l.ReadOnly ? "1" : "0", "libraries", string.Join(" ", l.Libraries.ToArray()));
				foreach (DatatypeData d in l.Datatypes)
				{
					XmlElement de = Add(le, "datatype", "name", d.Name, "comment", d.Comment);
					foreach (TokenData t in d.Tokens)
						Add(de, "token", "name", t.Name);
				}
				foreach (DefinitionData f in l.Definitions)
				{
					XmlElement fe = Add(le, "definition", "name", f.Name, "type", f.Type.ToString(), "datatype", f.Datatype,
						"deprecated", f.Deprecated, "legacy", f.Legacy ? "1" : "0");
					List<NodeData> all = f.AllNodes();
					all.AddRange(f.Notes);
					foreach (NodeData n in f.Nodes)
						WriteNode(fe, "node", n, all);
					foreach (NodeData n in f.Notes)
						WriteNode(fe, "note", n, all);
				}
			}
			doc.Save(file);
		}

		private static void WriteNode(XmlElement parent, string tag, NodeData n, List<NodeData> all)
		{
			List<string> ins = new List<string>();
			foreach (NodeData i in n.Inconnects)
				ins.Add(all.IndexOf(i).ToString());
			XmlElement ne = Add(parent, tag, "id", all.IndexOf(n).ToString(), "type", n.Type.ToString(), "title", n.Title,
				"comment", n.Comment, "x", n.X.ToString(), "y", n.Y.ToString(), "width", n.Width.ToString(), "height", n.Height.ToString(),
				"border", n.Border.ToString("X8"), "background", n.Background.ToString("X8"), "in", string.Join(" ", ins.ToArray()));
			foreach (KeyValuePair<string, string> s in n.Settings)
				Add(ne, "setting", "name", s.Key).InnerText = s.Value;
			foreach (NodeData c in n.Nodes)
				WriteNode(ne, "node", c, all);
		}

		private static XmlElement Add(XmlElement parent, string tag, params string[] attributes)
		{
			XmlElement e = parent.OwnerDocument.CreateElement(tag);
			for (int i = 0; i < attributes.Length; i += 2)
				e.SetAttribute(attributes[i], attributes[i + 1]);
			parent.AppendChild(e);
			return e;
		}

		// A library file: its header fields (name, locale, author) and its rows.
		public static Dictionary<string, string> ReadLibrary(string path, List<string[]> rows)
		{
			Dictionary<string, string> header = new Dictionary<string, string> { { "name", "" }, { "locale", "" }, { "author", "" } };
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				if (line.StartsWith("@"))
				{
					int space = (line + " ").IndexOf(' ');
					header[line.Substring(1, space - 1)] = line.Substring(Math.Min(space + 1, line.Length)).Trim();
				}
				else if (rows != null && line.Trim().Length > 0 && !line.StartsWith("#"))
					rows.Add(line.Split('\t'));
			}
			return header;
		}
	}
}

namespace std
{
	public partial struct NodeHandleGo { }
}

namespace FendeVel.BlueFusionPP
{
	internal struct VaultInstance { }

	// The engine's exported functions for the default group paddings.
	internal static class NativeMethods
	{
		public static void Set_TopPad(BFPP.NodeType t, uint v, BFPP.DefinitionType d) { BFPP.Node.SetDefault("toppad", t, d, v.ToString()); }
		public static uint Get_TopPad(BFPP.NodeType t, BFPP.DefinitionType d) { return uint.Parse(BFPP.Node.GetDefault("toppad", t, d, "30")); }
		public static void Set_BotPad(BFPP.NodeType t, uint v, BFPP.DefinitionType d) { BFPP.Node.SetDefault("botpad", t, d, v.ToString()); }
		public static uint Get_BotPad(BFPP.NodeType t, BFPP.DefinitionType d) { return uint.Parse(BFPP.Node.GetDefault("botpad", t, d, "10")); }
		public static void Set_LeftPad(BFPP.NodeType t, uint v, BFPP.DefinitionType d) { BFPP.Node.SetDefault("leftpad", t, d, v.ToString()); }
		public static uint Get_LeftPad(BFPP.NodeType t, BFPP.DefinitionType d) { return uint.Parse(BFPP.Node.GetDefault("leftpad", t, d, "10")); }
		public static void Set_RightPad(BFPP.NodeType t, uint v, BFPP.DefinitionType d) { BFPP.Node.SetDefault("rightpad", t, d, v.ToString()); }
		public static uint Get_RightPad(BFPP.NodeType t, BFPP.DefinitionType d) { return uint.Parse(BFPP.Node.GetDefault("rightpad", t, d, "10")); }
	}
}

internal unsafe partial class Module1
{
	// Native strings and parsed inputs are handles of their managed values here.
	internal static void DestroyElement(std.NodeHandle* p) { GCHandle.FromIntPtr((IntPtr)p).Free(); }
	/// <summary>
	/// Frees nothing in this stub, unlike C++ delete, which destroys and frees what it is given; a
	/// handle passed here stays allocated.
	/// </summary>
	internal static void delete(void* p) { }
	internal static void* edp(std.NodeHandleGo* p, uint flags) { GCHandle.FromIntPtr((IntPtr)p).Free(); return p; }
}
