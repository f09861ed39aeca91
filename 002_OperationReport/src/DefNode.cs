/*
 * Wraps one native BFPP diagram node for the node classes of a definition and keeps the
 * managed-side state the native node does not hold: its group, group index and null mark. Title,
 * comment, type, geometry, colours, links and the node kind's string settings are read and written
 * through the NodeData view that Data() returns. Each setter then tells that data's owner, if it
 * has one, through Changed(). The class also checks a node's library files and called definition,
 * and writes a test run of the node as an XML fragment. Static helpers read and write per-type
 * defaults for colours, titles, spacing and size, keyed by "BFPP::"-prefixed type strings that map
 * one to one onto BFPP.NodeType.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FendeVel.BlueFusionPP
{
	public abstract partial class DefNode
	{
		/// <summary>
		/// Position of this node within OwningGroup. SetGroup writes it together with OwningGroup,
		/// and both constructors start it at 0.
		/// </summary>
		private int groupindex;
		/// <summary>
		/// Native node that every Data()-based accessor reads and writes. The parameterless
		/// constructor leaves it null, so those accessors expect a subclass or caller to have a
		/// real node behind it.
		/// </summary>
		protected unsafe BFPP.Node* m_pNode;
		protected Definition m_pDefinition;
		/// <summary>
		/// Group that holds this node, or null. Only the constructors and SetGroup assign it.
		/// </summary>
		protected Group OwningGroup;
		/// <summary>
		/// Only SetNull turns this mark on, and nothing shown turns it off again. The pointer
		/// constructor does not assign it, so it keeps the default false.
		/// </summary>
		protected bool m_isNull;

		/// <summary>
		/// Each concrete node kind supplies these three. AppendToReport calls GetUnparsedOutput
		/// with Constants.SENSITIVITY_DEFAULT to build a report.
		/// </summary>
		public abstract int GetSubtext(int line, ref string subtext);
		public abstract Output GetUnparsedOutput(InputUnparsed input, int sensitivity);
		public abstract Output GetParsedOutput(InputParsed input, int sensitivity);

		/// <summary>
		/// Starts with no group and index 0. m_isNull is left at its default of false.
		/// </summary>
		public unsafe DefNode(BFPP.Node* pNode, Definition pDefinition)
			{ m_pNode = pNode; m_pDefinition = pDefinition; OwningGroup = null; groupindex = 0; }

		/// <summary>
		/// Builds an empty wrapper with no native node and no definition. Unlike the other
		/// constructor, it also calls Vault.Instance() before returning.
		/// </summary>
		public unsafe DefNode()
			{ m_pNode = null; m_pDefinition = null; OwningGroup = null; m_isNull = false; Vault.Instance(); groupindex = 0; }

		/// <summary>
		/// Default for node kinds that cannot be disabled. Subclasses override it.
		/// </summary>
		public virtual bool GetDisabled()
			{ return false; }

		/// <summary>
		/// Shows the node by its title, which comes from the native data through GetTitle.
		/// </summary>
		public override string ToString()
			{ return GetTitle(); }
		/// <summary>
		/// Two wrappers are equal when they have the same runtime type and point at the same native
		/// node. Two separate wrapper objects around one node therefore compare equal.
		/// </summary>
		public override unsafe bool Equals(object obj)
		{
			// A different runtime type is never equal, even when the pointer matches.
			if (this.GetType().Equals(obj.GetType()) == false)
				return false;

			return (this.m_pNode == ((DefNode)obj).m_pNode) ? true : false;
		}

		public unsafe BFPP.Node* GetPtr()
			{ return m_pNode; }

		/// <summary>
		/// Only reports the mark set by SetNull. It does not look at m_pNode.
		/// </summary>
		public bool GetNull()
			{ return m_isNull; }
		public void SetNull()
			{ m_isNull = true; }

		public Group GetGroup()
			{ return OwningGroup; }
		public int GetGroupIndex()
			{ return groupindex; }
		/// <summary>
		/// Sets group and index in one step, so the pair never points at a new group with an old
		/// index.
		/// </summary>
		public void SetGroup(Group g, int i)
			{ OwningGroup = g; groupindex = i; }

		public Definition GetDefinition()
			{ return m_pDefinition; }

		/// <summary>
		/// Gives the "BFPP::NODE_..." form, for example "BFPP::NODE_LIB_CHOP". This is the form the
		/// static default helpers and NodeTypeStringToEnum accept.
		/// </summary>
		public virtual string GetNodeTypeAsString()
			{ return NodeTypeEnumToString(GetNodeType()); }

		/// <summary>
		/// Default for kinds without deprecation: it reports false and clears replacement to an
		/// empty string. SetDeprecated is a no-op here, so only overriding kinds store the flag.
		/// </summary>
		public virtual bool GetDeprecated (ref string replacement)
			{ replacement = string.Empty; return false; }
		public virtual void SetDeprecated (bool deprecated, ref string replacement)
			{ }

		/// <summary>
		/// Looks up the per-type default colour string and parses it as hexadecimal. The fallback
		/// "FF000000" gives 0xFF000000, which is 4278190080. A default that is not valid hex makes
		/// Convert.ToUInt32 throw.
		/// </summary>
		public virtual uint GetDefaultBorderColor (string definitiontype)
			{ return Convert.ToUInt32(DefaultBorderColor(GetNodeTypeAsString(), definitiontype), 16); }
		/// <summary>
		/// Same path as the border colour. The fallback "FFFFFFFF" parses to 4294967295.
		/// </summary>
		public virtual uint GetDefaultBackgroundColor (string definitiontype)
			{ return Convert.ToUInt32(DefaultBackgroundColor(GetNodeTypeAsString(), definitiontype), 16); }

		/// <summary>
		/// Layout and editing permissions that node kinds may override. By default a node shows
		/// index 0, moves up and down but not left and right, and can be removed.
		/// </summary>
		public virtual int ShowIndex()
			{ return 0; }

		public virtual bool MoveUpDown()
			{ return true; }

		public virtual bool MoveLeftRight()
			{ return false; }

		public virtual bool CanRemove()
			{ return true; }

		/// <summary>
		/// Writes one &lt;Node&gt; element holding the result of running testinput through this
		/// node unparsed. The element is always closed, whichever step fails.
		/// </summary>
		public virtual unsafe void AppendToReport(StreamWriter fs, String testinput)
		{
			// SecurityElement.Escape turns characters such as quote, ampersand and angle brackets
			// into XML entities, so any title stays inside the name attribute.
			fs.WriteLine("<Node name=\"" + System.Security.SecurityElement.Escape(this.GetTitle()) + "\">");
			Output o;
			// The input owns a native element in m_pInput. This method frees it below once the
			// output has been computed.
			InputUnparsed input = new InputUnparsed();
			// If the test text cannot be set, only an <Exception> element is written. The node is
			// closed and the method returns without running the node. BFExceptionSingle reports
			// through GetMessage(), other exceptions through Message.
			try { input.SetText(testinput); }
			catch (BFExceptionSingle bfse)
				{ fs.WriteLine("<Exception>" + System.Security.SecurityElement.Escape(bfse.GetMessage()) + "</Exception>"); fs.WriteLine("</Node>"); return; }
			catch (Exception e)
				{ fs.WriteLine("<Exception>" + System.Security.SecurityElement.Escape(e.Message) + "</Exception>"); fs.WriteLine("</Node>"); return; }
			// Preset to null so that a throwing GetUnparsedOutput leaves o null and the output
			// block below is skipped.
			o = null;
			// Failures here are written as an <Exception> element but do not return early. The
			// input is still freed and the node still closed.
			try { o = this.GetUnparsedOutput(input, Constants.SENSITIVITY_DEFAULT); }
			catch (BFExceptionSingle bfse) { fs.WriteLine("<Exception>" + System.Security.SecurityElement.Escape(bfse.GetMessage()) + "</Exception>"); }
			catch (Exception e) { fs.WriteLine("<Exception>" + System.Security.SecurityElement.Escape(e.Message) + "</Exception>"); }

			// The native input is released in two calls, DestroyElement and then delete. m_pInput
			// is set to null afterwards so the input object no longer refers to freed memory.
			if (input.m_pInput != null)
			{
				std.NodeHandle* pInput = input.m_pInput;
				Module1.DestroyElement(pInput);
				Module1.delete((void*)pInput);
				input.m_pInput = null;
			}

			// The output writes its own report content inside this node's element, then its native
			// resources are released with Destroy. Any exception text written above comes before
			// it.
			if (o != null)
			{
				o.AppendToReport(fs);
				o.Destroy();
			}

			fs.WriteLine("</Node>");
		}

		// The engine object behind m_pNode: its geometry, colours, links and the node kind's settings.
		public unsafe BFPP.NodeData Data()
			{ return BFPP.Native.From<BFPP.NodeData>(m_pNode); }

		// A setting of the node kind; settings are strings: flags "1"/"0", numbers, enum names, rows of tab-separated fields.
		protected string GetSetting(string name)
			{ return Data().Get(name); }
		/// <summary>
		/// Typed helpers over the string settings. A flag is true only for exactly "1", so "0", an
		/// empty string or "true" all read as false. SetFlag writes "1" or "0".
		/// </summary>
		protected void SetSetting(string name, string value)
			{ Data().Set(name, value); }
		protected bool GetFlag(string name)
			{ return GetSetting(name) == "1"; }
		protected void SetFlag(string name, bool flag)
			{ SetSetting(name, flag ? "1" : "0"); }
		/// <summary>
		/// An empty setting returns the caller's unset value. Anything else is parsed with the
		/// invariant culture, so "2.5" reads as 2.5 whatever the machine's decimal separator is. A
		/// non-numeric value makes double.Parse throw.
		/// </summary>
		protected double GetNumber(string name, double unset)
			{ string v = GetSetting(name); return v.Length == 0 ? unset : double.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		/// <summary>
		/// Written with the invariant culture so that GetNumber parses it back to the same value.
		/// </summary>
		protected void SetNumber(string name, double number)
			{ SetSetting(name, number.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		/// <summary>
		/// Rows are kept as one string setting. BFPP.Rows.Read and Write convert between that
		/// string and a list of field arrays, so a change to one returned row is stored only by
		/// passing the list back to SetRows.
		/// </summary>
		protected List<string[]> GetRows(string name)
			{ return BFPP.Rows.Read(GetSetting(name)); }
		protected void SetRows(string name, List<string[]> rows)
			{ SetSetting(name, BFPP.Rows.Write(rows)); }

		/// <summary>
		/// Getters read the native data directly. Every setter below also calls Changed() so the
		/// owner learns of the edit.
		/// </summary>
		public string GetTitle()
			{ return Data().Title; }
		public void SetTitle(string title)
			{ Data().Title = title; Changed(); }
		public string GetComment()
			{ return Data().Comment; }
		public void SetComment(string contents)
			{ Data().Comment = contents; Changed(); }
		public BFPP.NodeType GetNodeType()
			{ return Data().Type; }
		public int GetXCoord()
			{ return Data().X; }
		public int GetYCoord()
			{ return Data().Y; }
		public uint GetWidth()
			{ return Data().Width; }
		public uint GetHeight()
			{ return Data().Height; }
		public void SetWidth(uint width)
			{ Data().Width = width; Changed(); }
		public void SetHeight(uint height)
			{ Data().Height = height; Changed(); }
		public uint GetBackgroundColor()
			{ return Data().Background; }
		public uint GetBorderColor()
			{ return Data().Border; }
		public void SetBackgroundColor(uint argb)
			{ Data().Background = argb; Changed(); }
		public void SetBorderColor(uint argb)
			{ Data().Border = argb; Changed(); }

		// Moving a group (not resizing it) moves its nodes with it.
		public void SetXCoord(int x, bool resize)
		{
			// The shift for each child is x - d.X, taken while d.X still holds the old position,
			// so d.X must be written last. With d.X = 100 and x = 130, children at 110 and 150
			// move to 140 and 180. When resize is true the loop runs over an empty list and only
			// this node's own X changes.
			BFPP.NodeData d = Data();
			foreach (BFPP.NodeData n in resize ? new List<BFPP.NodeData>() : d.Nodes)
				n.X += x - d.X;
			d.X = x; Changed();
		}
		/// <summary>
		/// Same rule as SetXCoord on the vertical axis. With d.Y = 40 and y = 25, a child at 60
		/// moves to 45.
		/// </summary>
		public void SetYCoord(int y, bool resize)
		{
			BFPP.NodeData d = Data();
			foreach (BFPP.NodeData n in resize ? new List<BFPP.NodeData>() : d.Nodes)
				n.Y += y - d.Y;
			d.Y = y; Changed();
		}

		/// <summary>
		/// Notifies the owner of the native data only when it has one. A node without an owner
		/// changes silently.
		/// </summary>
		private void Changed()
		{
			if (Data().Owner != null)
				Data().Owner.Changed();
		}

		// The nodes linked into this one.
		public List<DefNode> GetInconnects()
		{
			// Builds a new list on each call, mapping every linked NodeData back to a DefNode
			// through the definition's Wrap. Changes to the returned list do not touch the links.
			List<DefNode> list = new List<DefNode>();
			foreach (BFPP.NodeData n in Data().Inconnects)
				list.Add(m_pDefinition.Wrap(n));
			return list;
		}

		// The library file that the node uses, for a node that takes one; a pattern node's library is its grammar.
		public bool CanTakeLibrary()
		{
			// Tests the enum name without the "BFPP::" prefix. NODE_LIB_CHOP, NODE_SPELLER and
			// NODE_PATTERN_PARSE take a library. NODE_PATTERN_EXTRACTION_SUMMARY and every GROUP_
			// type, such as GROUP_LIB_CHOP, do not.
			string t = GetNodeType().ToString();
			return t.StartsWith("NODE_LIB_") || t == "NODE_SPELLER" || (t.StartsWith("NODE_PATTERN_") && t != "NODE_PATTERN_EXTRACTION_SUMMARY");
		}
		public string GetLibrary()
			{ return GetSetting("library"); }
		public void SetLibrary(string file)
			{ SetSetting("library", file); }
		/// <summary>
		/// For a pattern node the grammar is the same "library" setting, so GetGrammar and
		/// SetLibrary read and write one value.
		/// </summary>
		public string GetGrammar()
			{ return GetLibrary(); }
		/// <summary>
		/// Scans every setting value, not just "library", and keeps each one for which Vault.Folder
		/// returns a non-empty string. It appends to the caller's list without clearing it, so
		/// calling it twice on one list gives duplicates.
		/// </summary>
		public void LibraryFiles(List<string> libfiles)
		{
			foreach (string value in Data().Settings.Values)
				if (Vault.Folder(value).Length > 0)
					libfiles.Add(value);
		}

		// Valid when each library file it names is in the QKB, a node that takes a library names one,
		// and a definition that it calls is in its locale or a locale that it inherits from.
		public bool GetValid(ref string errorMsg)
		{
			// The checks run in order and each failure overwrites errorMsg. When several fail,
			// only the last failure's message is returned, and the result is true only when none
			// failed.
			errorMsg = string.Empty;
			List<string> libfiles = new List<string>();
			// The file list is gathered once and used for both the "none selected" check and the
			// per-file lookup below.
			LibraryFiles(libfiles);
			if (CanTakeLibrary() && libfiles.Count == 0)
				errorMsg = "No library file is selected.";
			string path = string.Empty, name = string.Empty;
			// A non-zero result from GetInfoFromShortFilename marks the file as not found. path
			// and name are only output buffers for that call.
			foreach (string file in libfiles)
				if (Vault.Instance().GetInfoFromShortFilename(file, ref path, ref name) != 0)
					errorMsg = "The library file " + file + " is not in the QKB.";
			// An empty "definition" setting means the node calls no definition and skips the
			// locale check. Otherwise the name is resolved against the owning definition's
			// datatype, and a null result fails validation.
			string called = GetSetting("definition");
			if (called.Length > 0 && m_pDefinition.GetLocale().Resolve(m_pDefinition.Data().Datatype, called) == null)
				errorMsg = "The definition " + called + " is not in the locale.";
			return errorMsg.Length == 0;
		}

		/// <summary>
		/// Title offered when the node is inserted, looked up by this node's type and its
		/// definition's type through DefaultTitle.
		/// </summary>
		public virtual string GetInsertTitle()
			{ return DefaultTitle(GetNodeTypeAsString(), m_pDefinition.GetDefinitionTypeAsString()); }

		/// <summary>
		/// Each getter returns the per-type, per-definition-type default stored under a key such as
		/// "border" or "background", or the given fallback when none is stored. The matching
		/// three-argument overload stores a new default under the same key.
		/// </summary>
		public static string DefaultBorderColor(string nodetype, string definitiontype)
			{ return BFPP.Node.GetDefault("border", NodeTypeStringToEnum(nodetype), Definition.DefinitionTypeStringToEnum(definitiontype), "FF000000"); }
		public static void DefaultBorderColor(string nodetype, string definitiontype, string color)
			{ BFPP.Node.SetDefault("border", NodeTypeStringToEnum(nodetype), Definition.DefinitionTypeStringToEnum(definitiontype), color); }
		public static string DefaultBackgroundColor(string nodetype, string definitiontype)
			{ return BFPP.Node.GetDefault("background", NodeTypeStringToEnum(nodetype), Definition.DefinitionTypeStringToEnum(definitiontype), "FFFFFFFF"); }
		public static void DefaultBackgroundColor(string nodetype, string definitiontype, string color)
			{ BFPP.Node.SetDefault("background", NodeTypeStringToEnum(nodetype), Definition.DefinitionTypeStringToEnum(definitiontype), color); }

		// Unless the diagram sets one, the title is made of the node type's words: "BFPP::NODE_LIB_CHOP" gives "Lib Chop".
		public static string DefaultTitle(string nodetype, string definitiontype)
		{
			// An unknown type string throws here, before any default is looked up.
			BFPP.NodeType type = NodeTypeStringToEnum(nodetype);
			// Steps for "BFPP::NODE_LIB_CHOP": the enum name "NODE_LIB_CHOP" loses everything up
			// to its first underscore, giving "LIB_CHOP". Underscores become spaces, and the text
			// is lowered to "lib chop" before title casing. ToTitleCase leaves all-capital words
			// unchanged, so without ToLower the result would stay "LIB CHOP".
			string title = System.Globalization.CultureInfo.InvariantCulture.TextInfo.ToTitleCase(type.ToString().Substring(type.ToString().IndexOf('_') + 1).Replace('_', ' ').ToLower());
			// The computed words are only the fallback. A default title stored under "title" for
			// this type pair takes precedence.
			return BFPP.Node.GetDefault("title", type, Definition.DefinitionTypeStringToEnum(definitiontype), title);
		}
		public static void DefaultTitle(string nodetype, string definitiontype, string title)
			{ BFPP.Node.SetDefault("title", NodeTypeStringToEnum(nodetype), Definition.DefinitionTypeStringToEnum(definitiontype), title); }

		/// <summary>
		/// Matching is exact and case-sensitive, and needs the "BFPP::" prefix, so "NODE_LIB_CHOP"
		/// or "bfpp::NODE_LIB_CHOP" throw. Any unlisted string, including an empty one, throws with
		/// the text in the message. A new node type must be added here and in NodeTypeEnumToString
		/// to round-trip.
		/// </summary>
		public static BFPP.NodeType NodeTypeStringToEnum(string nodetypestring)
		{
			if (nodetypestring == "BFPP::NODE_DEFAULT_CASING")
				return BFPP.NodeType.NODE_DEFAULT_CASING;
			else if (nodetypestring == "BFPP::NODE_DEFAULT_CATEGORIES")
				return BFPP.NodeType.NODE_DEFAULT_CATEGORIES;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_ANALYSIS")
				return BFPP.NodeType.NODE_DEFINITION_ANALYSIS;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_CASE")
				return BFPP.NodeType.NODE_DEFINITION_CASE;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_EXTRACTION")
				return BFPP.NodeType.NODE_DEFINITION_EXTRACTION;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_GENDER")
				return BFPP.NodeType.NODE_DEFINITION_GENDER;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_GUESS_LANGUAGE")
				return BFPP.NodeType.NODE_DEFINITION_GUESS_LANGUAGE;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_GUESS_LOCALE")
				return BFPP.NodeType.NODE_DEFINITION_GUESS_LOCALE;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_IDENTIFICATION")
				return BFPP.NodeType.NODE_DEFINITION_IDENTIFICATION;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_MATCH")
				return BFPP.NodeType.NODE_DEFINITION_MATCH;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_PARSE")
				return BFPP.NodeType.NODE_DEFINITION_PARSE;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_STANDARDIZATION")
				return BFPP.NodeType.NODE_DEFINITION_STANDARDIZATION;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_EMBEDDED_CASE")
				return BFPP.NodeType.NODE_DEFINITION_EMBEDDED_CASE;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_EMBEDDED_CASE_POST")
				return BFPP.NodeType.NODE_DEFINITION_EMBEDDED_CASE_POST;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_EMBEDDED_GUESS_LANGUAGE")
				return BFPP.NodeType.NODE_DEFINITION_EMBEDDED_GUESS_LANGUAGE;
			else if (nodetypestring == "BFPP::NODE_DEFINITION_EMBEDDED_TOKENIZE")
				return BFPP.NodeType.NODE_DEFINITION_EMBEDDED_TOKENIZE;
			else if (nodetypestring == "BFPP::NODE_CASE_CONCATENATOR")
				return BFPP.NodeType.NODE_CASE_CONCATENATOR;
			else if (nodetypestring == "BFPP::NODE_ENTITY_SCORING")
				return BFPP.NodeType.NODE_ENTITY_SCORING;
			else if (nodetypestring == "BFPP::NODE_GENDER_TOKEN_ORDER")
				return BFPP.NodeType.NODE_GENDER_TOKEN_ORDER;
			else if (nodetypestring == "BFPP::NODE_GUESS_SCORING")
				return BFPP.NodeType.NODE_GUESS_SCORING;
			else if (nodetypestring == "BFPP::NODE_LIB_CHOP")
				return BFPP.NodeType.NODE_LIB_CHOP;
			else if (nodetypestring == "BFPP::NODE_LIB_PHONETICS")
				return BFPP.NodeType.NODE_LIB_PHONETICS;
			else if (nodetypestring == "BFPP::NODE_LIB_REGEX_CATEGORIZATION")
				return BFPP.NodeType.NODE_LIB_REGEX_CATEGORIZATION;
			else if (nodetypestring == "BFPP::NODE_LIB_REGEX_GUESS")
				return BFPP.NodeType.NODE_LIB_REGEX_GUESS;
			else if (nodetypestring == "BFPP::NODE_LIB_REGEX_KNOWN_PATTERN")
				return BFPP.NodeType.NODE_LIB_REGEX_KNOWN_PATTERN;
			else if (nodetypestring == "BFPP::NODE_LIB_REGEX_MATCH")
				return BFPP.NodeType.NODE_LIB_REGEX_MATCH;
			else if (nodetypestring == "BFPP::NODE_LIB_REGEX_NORMALIZATION")
				return BFPP.NodeType.NODE_LIB_REGEX_NORMALIZATION;
			else if (nodetypestring == "BFPP::NODE_LIB_REGEX_POSTPROCESSING")
				return BFPP.NodeType.NODE_LIB_REGEX_POSTPROCESSING;
			else if (nodetypestring == "BFPP::NODE_LIB_REGEX_PREPROCESSING")
				return BFPP.NodeType.NODE_LIB_REGEX_PREPROCESSING;
			else if (nodetypestring == "BFPP::NODE_LIB_REGEX_TRANSFORM")
				return BFPP.NodeType.NODE_LIB_REGEX_TRANSFORM;
			else if (nodetypestring == "BFPP::NODE_LIB_SCHEME_EXTRACTION")
				return BFPP.NodeType.NODE_LIB_SCHEME_EXTRACTION;
			else if (nodetypestring == "BFPP::NODE_LIB_SCHEME_IDENTIFICATION")
				return BFPP.NodeType.NODE_LIB_SCHEME_IDENTIFICATION;
			else if (nodetypestring == "BFPP::NODE_LIB_SCHEME_KNOWN_WORD")
				return BFPP.NodeType.NODE_LIB_SCHEME_KNOWN_WORD;
			else if (nodetypestring == "BFPP::NODE_LIB_SCHEME_LANGUAGE")
				return BFPP.NodeType.NODE_LIB_SCHEME_LANGUAGE;
			else if (nodetypestring == "BFPP::NODE_LIB_SCHEME_MATCH")
				return BFPP.NodeType.NODE_LIB_SCHEME_MATCH;
			else if (nodetypestring == "BFPP::NODE_LIB_SCHEME_PREPROCESSING")
				return BFPP.NodeType.NODE_LIB_SCHEME_PREPROCESSING;
			else if (nodetypestring == "BFPP::NODE_SPELLER")
				return BFPP.NodeType.NODE_SPELLER;
			else if (nodetypestring == "BFPP::NODE_LIB_VOCAB")
				return BFPP.NodeType.NODE_LIB_VOCAB;
			else if (nodetypestring == "BFPP::NODE_LIB_VOCAB_NOISE")
				return BFPP.NodeType.NODE_LIB_VOCAB_NOISE;
			else if (nodetypestring == "BFPP::NODE_MATCH_ENCODING")
				return BFPP.NodeType.NODE_MATCH_ENCODING;
			else if (nodetypestring == "BFPP::NODE_MATCHCODE_LAYOUT")
				return BFPP.NodeType.NODE_MATCHCODE_LAYOUT;
			else if (nodetypestring == "BFPP::NODE_MATCH_SCORE_THRESHOLD")
				return BFPP.NodeType.NODE_MATCH_SCORE_THRESHOLD;
			else if (nodetypestring == "BFPP::NODE_NUMBER_CHECK")
				return BFPP.NodeType.NODE_NUMBER_CHECK;
			else if (nodetypestring == "BFPP::NODE_PATTERN_EXTRACTION")
				return BFPP.NodeType.NODE_PATTERN_EXTRACTION;
			else if (nodetypestring == "BFPP::NODE_PATTERN_EXTRACTION_SUMMARY")
				return BFPP.NodeType.NODE_PATTERN_EXTRACTION_SUMMARY;
			else if (nodetypestring == "BFPP::NODE_PATTERN_GUESS_LOCALE")
				return BFPP.NodeType.NODE_PATTERN_GUESS_LOCALE;
			else if (nodetypestring == "BFPP::NODE_PATTERN_IDENTIFICATION")
				return BFPP.NodeType.NODE_PATTERN_IDENTIFICATION;
			else if (nodetypestring == "BFPP::NODE_PATTERN_PARSE")
				return BFPP.NodeType.NODE_PATTERN_PARSE;
			else if (nodetypestring == "BFPP::NODE_TOKEN_COMB_RULE")
				return BFPP.NodeType.NODE_TOKEN_COMB_RULE;
			else if (nodetypestring == "BFPP::NODE_TOKEN_CONCATENATOR")
				return BFPP.NodeType.NODE_TOKEN_CONCATENATOR;
			else if (nodetypestring == "BFPP::NODE_TOKEN_MAPPINGS_EXTRACTION")
				return BFPP.NodeType.NODE_TOKEN_MAPPINGS_EXTRACTION;
			else if (nodetypestring == "BFPP::NODE_TOKEN_MAPPINGS_PARSE")
				return BFPP.NodeType.NODE_TOKEN_MAPPINGS_PARSE;
			else if (nodetypestring == "BFPP::NODE_NORMALIZATION_TRIM")
				return BFPP.NodeType.NODE_NORMALIZATION_TRIM;
			else if (nodetypestring == "BFPP::NODE_NORMALIZATION_UPPERCASE")
				return BFPP.NodeType.NODE_NORMALIZATION_UPPERCASE;
			else if (nodetypestring == "BFPP::NODE_NORMALIZATION_UPPERCASE_MATCH")
				return BFPP.NodeType.NODE_NORMALIZATION_UPPERCASE_MATCH;
			else if (nodetypestring == "BFPP::GROUP_CATEGORIZATION")
				return BFPP.NodeType.GROUP_CATEGORIZATION;
			else if (nodetypestring == "BFPP::GROUP_EXTRACTION")
				return BFPP.NodeType.GROUP_EXTRACTION;
			else if (nodetypestring == "BFPP::GROUP_NORMALIZATION")
				return BFPP.NodeType.GROUP_NORMALIZATION;
			else if (nodetypestring == "BFPP::GROUP_NORMALIZATION_MATCH")
				return BFPP.NodeType.GROUP_NORMALIZATION_MATCH;
			else if (nodetypestring == "BFPP::GROUP_NORMALIZATION_STANDARDIZATION")
				return BFPP.NodeType.GROUP_NORMALIZATION_STANDARDIZATION;
			else if (nodetypestring == "BFPP::GROUP_LIB_PHONETICS")
				return BFPP.NodeType.GROUP_LIB_PHONETICS;
			else if (nodetypestring == "BFPP::GROUP_LIB_REGEX_CATEGORIZATION")
				return BFPP.NodeType.GROUP_LIB_REGEX_CATEGORIZATION;
			else if (nodetypestring == "BFPP::GROUP_LIB_REGEX_MATCH")
				return BFPP.NodeType.GROUP_LIB_REGEX_MATCH;
			else if (nodetypestring == "BFPP::GROUP_LIB_REGEX_NORMALIZATION")
				return BFPP.NodeType.GROUP_LIB_REGEX_NORMALIZATION;
			else if (nodetypestring == "BFPP::GROUP_LIB_REGEX_POSTPROCESSING")
				return BFPP.NodeType.GROUP_LIB_REGEX_POSTPROCESSING;
			else if (nodetypestring == "BFPP::GROUP_LIB_REGEX_PREPROCESSING")
				return BFPP.NodeType.GROUP_LIB_REGEX_PREPROCESSING;
			else if (nodetypestring == "BFPP::GROUP_LIB_REGEX_GUESS")
				return BFPP.NodeType.GROUP_LIB_REGEX_GUESS;
			else if (nodetypestring == "BFPP::GROUP_LIB_REGEX_KNOWN_PATTERN")
				return BFPP.NodeType.GROUP_LIB_REGEX_KNOWN_PATTERN;
			else if (nodetypestring == "BFPP::GROUP_LIB_REGEX_TRANSFORM")
				return BFPP.NodeType.GROUP_LIB_REGEX_TRANSFORM;
			else if (nodetypestring == "BFPP::GROUP_LIB_SCHEME_EXTRACTION")
				return BFPP.NodeType.GROUP_LIB_SCHEME_EXTRACTION;
			else if (nodetypestring == "BFPP::GROUP_LIB_SCHEME_IDENTIFICATION")
				return BFPP.NodeType.GROUP_LIB_SCHEME_IDENTIFICATION;
			else if (nodetypestring == "BFPP::GROUP_LIB_SCHEME_KNOWN_WORD")
				return BFPP.NodeType.GROUP_LIB_SCHEME_KNOWN_WORD;
			else if (nodetypestring == "BFPP::GROUP_LIB_SCHEME_LANGUAGE")
				return BFPP.NodeType.GROUP_LIB_SCHEME_LANGUAGE;
			else if (nodetypestring == "BFPP::GROUP_LIB_SCHEME_MATCH")
				return BFPP.NodeType.GROUP_LIB_SCHEME_MATCH;
			else if (nodetypestring == "BFPP::GROUP_LIB_SCHEME_PREPROCESSING")
				return BFPP.NodeType.GROUP_LIB_SCHEME_PREPROCESSING;
			else if (nodetypestring == "BFPP::GROUP_LIB_CHOP")
				return BFPP.NodeType.GROUP_LIB_CHOP;
			else if (nodetypestring == "BFPP::GROUP_SPELLER")
				return BFPP.NodeType.GROUP_SPELLER;
			else if (nodetypestring == "BFPP::GROUP_LIB_VOCAB")
				return BFPP.NodeType.GROUP_LIB_VOCAB;
			else if (nodetypestring == "BFPP::GROUP_LIB_VOCAB_NOISE")
				return BFPP.NodeType.GROUP_LIB_VOCAB_NOISE;
			else if (nodetypestring == "BFPP::GROUP_PATTERN_EXTRACTION")
				return BFPP.NodeType.GROUP_PATTERN_EXTRACTION;
			else if (nodetypestring == "BFPP::GROUP_PATTERN_GUESS_LOCALE")
				return BFPP.NodeType.GROUP_PATTERN_GUESS_LOCALE;
			else if (nodetypestring == "BFPP::GROUP_PATTERN_IDENTIFICATION")
				return BFPP.NodeType.GROUP_PATTERN_IDENTIFICATION;
			else if (nodetypestring == "BFPP::GROUP_PATTERN_PARSE")
				return BFPP.NodeType.GROUP_PATTERN_PARSE;
			else if (nodetypestring == "BFPP::GROUP_TOKEN_COMB_RULE")
				return BFPP.NodeType.GROUP_TOKEN_COMB_RULE;
			else if (nodetypestring == "BFPP::GROUP_TOKEN_MATCH")
				return BFPP.NodeType.GROUP_TOKEN_MATCH;
			else if (nodetypestring == "BFPP::GROUP_TOKEN_MATCH_CAT")
				return BFPP.NodeType.GROUP_TOKEN_MATCH_CAT;
			else if (nodetypestring == "BFPP::GROUP_TOKEN_STANDARDIZATION")
				return BFPP.NodeType.GROUP_TOKEN_STANDARDIZATION;
			else if (nodetypestring == "BFPP::GROUP_TOKEN_GENDER")
				return BFPP.NodeType.GROUP_TOKEN_GENDER;
			else if (nodetypestring == "BFPP::GROUP_WORD_ANALYSIS")
				return BFPP.NodeType.GROUP_WORD_ANALYSIS;
			else if (nodetypestring == "BFPP::NODE_NONE")
				return BFPP.NodeType.NODE_NONE;
			else throw new Exception("Unknown node type: " + nodetypestring);
		}
		/// <summary>
		/// Inverse of NodeTypeStringToEnum: each enum value maps to its name with "BFPP::" in
		/// front. A value not listed throws, and the message gives its integer, since such a value
		/// has no name to show.
		/// </summary>
		public static string NodeTypeEnumToString(BFPP.NodeType nodetypeenum)
		{
			if (nodetypeenum == BFPP.NodeType.NODE_DEFAULT_CASING)
				return "BFPP::NODE_DEFAULT_CASING";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFAULT_CATEGORIES)
				return "BFPP::NODE_DEFAULT_CATEGORIES";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_ANALYSIS)
				return "BFPP::NODE_DEFINITION_ANALYSIS";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_CASE)
				return "BFPP::NODE_DEFINITION_CASE";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_EXTRACTION)
				return "BFPP::NODE_DEFINITION_EXTRACTION";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_GENDER)
				return "BFPP::NODE_DEFINITION_GENDER";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_GUESS_LANGUAGE)
				return "BFPP::NODE_DEFINITION_GUESS_LANGUAGE";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_GUESS_LOCALE)
				return "BFPP::NODE_DEFINITION_GUESS_LOCALE";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_IDENTIFICATION)
				return "BFPP::NODE_DEFINITION_IDENTIFICATION";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_MATCH)
				return "BFPP::NODE_DEFINITION_MATCH";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_PARSE)
				return "BFPP::NODE_DEFINITION_PARSE";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_STANDARDIZATION)
				return "BFPP::NODE_DEFINITION_STANDARDIZATION";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_EMBEDDED_CASE)
				return "BFPP::NODE_DEFINITION_EMBEDDED_CASE";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_EMBEDDED_CASE_POST)
				return "BFPP::NODE_DEFINITION_EMBEDDED_CASE_POST";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_EMBEDDED_GUESS_LANGUAGE)
				return "BFPP::NODE_DEFINITION_EMBEDDED_GUESS_LANGUAGE";
			else if (nodetypeenum == BFPP.NodeType.NODE_DEFINITION_EMBEDDED_TOKENIZE)
				return "BFPP::NODE_DEFINITION_EMBEDDED_TOKENIZE";
			else if (nodetypeenum == BFPP.NodeType.NODE_CASE_CONCATENATOR)
				return "BFPP::NODE_CASE_CONCATENATOR";
			else if (nodetypeenum == BFPP.NodeType.NODE_ENTITY_SCORING)
				return "BFPP::NODE_ENTITY_SCORING";
			else if (nodetypeenum == BFPP.NodeType.NODE_GENDER_TOKEN_ORDER)
				return "BFPP::NODE_GENDER_TOKEN_ORDER";
			else if (nodetypeenum == BFPP.NodeType.NODE_GUESS_SCORING)
				return "BFPP::NODE_GUESS_SCORING";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_CHOP)
				return "BFPP::NODE_LIB_CHOP";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_PHONETICS)
				return "BFPP::NODE_LIB_PHONETICS";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_REGEX_CATEGORIZATION)
				return "BFPP::NODE_LIB_REGEX_CATEGORIZATION";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_REGEX_GUESS)
				return "BFPP::NODE_LIB_REGEX_GUESS";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_REGEX_KNOWN_PATTERN)
				return "BFPP::NODE_LIB_REGEX_KNOWN_PATTERN";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_REGEX_MATCH)
				return "BFPP::NODE_LIB_REGEX_MATCH";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_REGEX_NORMALIZATION)
				return "BFPP::NODE_LIB_REGEX_NORMALIZATION";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_REGEX_POSTPROCESSING)
				return "BFPP::NODE_LIB_REGEX_POSTPROCESSING";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_REGEX_PREPROCESSING)
				return "BFPP::NODE_LIB_REGEX_PREPROCESSING";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_REGEX_TRANSFORM)
				return "BFPP::NODE_LIB_REGEX_TRANSFORM";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_SCHEME_EXTRACTION)
				return "BFPP::NODE_LIB_SCHEME_EXTRACTION";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_SCHEME_IDENTIFICATION)
				return "BFPP::NODE_LIB_SCHEME_IDENTIFICATION";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_SCHEME_KNOWN_WORD)
				return "BFPP::NODE_LIB_SCHEME_KNOWN_WORD";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_SCHEME_LANGUAGE)
				return "BFPP::NODE_LIB_SCHEME_LANGUAGE";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_SCHEME_MATCH)
				return "BFPP::NODE_LIB_SCHEME_MATCH";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_SCHEME_PREPROCESSING)
				return "BFPP::NODE_LIB_SCHEME_PREPROCESSING";
			else if (nodetypeenum == BFPP.NodeType.NODE_SPELLER)
				return "BFPP::NODE_SPELLER";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_VOCAB)
				return "BFPP::NODE_LIB_VOCAB";
			else if (nodetypeenum == BFPP.NodeType.NODE_LIB_VOCAB_NOISE)
				return "BFPP::NODE_LIB_VOCAB_NOISE";
			else if (nodetypeenum == BFPP.NodeType.NODE_MATCH_ENCODING)
				return "BFPP::NODE_MATCH_ENCODING";
			else if (nodetypeenum == BFPP.NodeType.NODE_MATCHCODE_LAYOUT)
				return "BFPP::NODE_MATCHCODE_LAYOUT";
			else if (nodetypeenum == BFPP.NodeType.NODE_MATCH_SCORE_THRESHOLD)
				return "BFPP::NODE_MATCH_SCORE_THRESHOLD";
			else if (nodetypeenum == BFPP.NodeType.NODE_NUMBER_CHECK)
				return "BFPP::NODE_NUMBER_CHECK";
			else if (nodetypeenum == BFPP.NodeType.NODE_PATTERN_EXTRACTION)
				return "BFPP::NODE_PATTERN_EXTRACTION";
			else if (nodetypeenum == BFPP.NodeType.NODE_PATTERN_EXTRACTION_SUMMARY)
				return "BFPP::NODE_PATTERN_EXTRACTION_SUMMARY";
			else if (nodetypeenum == BFPP.NodeType.NODE_PATTERN_GUESS_LOCALE)
				return "BFPP::NODE_PATTERN_GUESS_LOCALE";
			else if (nodetypeenum == BFPP.NodeType.NODE_PATTERN_IDENTIFICATION)
				return "BFPP::NODE_PATTERN_IDENTIFICATION";
			else if (nodetypeenum == BFPP.NodeType.NODE_PATTERN_PARSE)
				return "BFPP::NODE_PATTERN_PARSE";
			else if (nodetypeenum == BFPP.NodeType.NODE_TOKEN_COMB_RULE)
				return "BFPP::NODE_TOKEN_COMB_RULE";
			else if (nodetypeenum == BFPP.NodeType.NODE_TOKEN_CONCATENATOR)
				return "BFPP::NODE_TOKEN_CONCATENATOR";
			else if (nodetypeenum == BFPP.NodeType.NODE_TOKEN_MAPPINGS_EXTRACTION)
				return "BFPP::NODE_TOKEN_MAPPINGS_EXTRACTION";
			else if (nodetypeenum == BFPP.NodeType.NODE_TOKEN_MAPPINGS_PARSE)
				return "BFPP::NODE_TOKEN_MAPPINGS_PARSE";
			else if (nodetypeenum == BFPP.NodeType.NODE_NORMALIZATION_TRIM)
				return "BFPP::NODE_NORMALIZATION_TRIM";
			else if (nodetypeenum == BFPP.NodeType.NODE_NORMALIZATION_UPPERCASE)
				return "BFPP::NODE_NORMALIZATION_UPPERCASE";
			else if (nodetypeenum == BFPP.NodeType.NODE_NORMALIZATION_UPPERCASE_MATCH)
				return "BFPP::NODE_NORMALIZATION_UPPERCASE_MATCH";
			else if (nodetypeenum == BFPP.NodeType.GROUP_CATEGORIZATION)
				return "BFPP::GROUP_CATEGORIZATION";
			else if (nodetypeenum == BFPP.NodeType.GROUP_EXTRACTION)
				return "BFPP::GROUP_EXTRACTION";
			else if (nodetypeenum == BFPP.NodeType.GROUP_NORMALIZATION)
				return "BFPP::GROUP_NORMALIZATION";
			else if (nodetypeenum == BFPP.NodeType.GROUP_NORMALIZATION_MATCH)
				return "BFPP::GROUP_NORMALIZATION_MATCH";
			else if (nodetypeenum == BFPP.NodeType.GROUP_NORMALIZATION_STANDARDIZATION)
				return "BFPP::GROUP_NORMALIZATION_STANDARDIZATION";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_PHONETICS)
				return "BFPP::GROUP_LIB_PHONETICS";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_REGEX_CATEGORIZATION)
				return "BFPP::GROUP_LIB_REGEX_CATEGORIZATION";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_REGEX_MATCH)
				return "BFPP::GROUP_LIB_REGEX_MATCH";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_REGEX_NORMALIZATION)
				return "BFPP::GROUP_LIB_REGEX_NORMALIZATION";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_REGEX_POSTPROCESSING)
				return "BFPP::GROUP_LIB_REGEX_POSTPROCESSING";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_REGEX_PREPROCESSING)
				return "BFPP::GROUP_LIB_REGEX_PREPROCESSING";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_REGEX_GUESS)
				return "BFPP::GROUP_LIB_REGEX_GUESS";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_REGEX_KNOWN_PATTERN)
				return "BFPP::GROUP_LIB_REGEX_KNOWN_PATTERN";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_REGEX_TRANSFORM)
				return "BFPP::GROUP_LIB_REGEX_TRANSFORM";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_SCHEME_EXTRACTION)
				return "BFPP::GROUP_LIB_SCHEME_EXTRACTION";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_SCHEME_IDENTIFICATION)
				return "BFPP::GROUP_LIB_SCHEME_IDENTIFICATION";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_SCHEME_KNOWN_WORD)
				return "BFPP::GROUP_LIB_SCHEME_KNOWN_WORD";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_SCHEME_LANGUAGE)
				return "BFPP::GROUP_LIB_SCHEME_LANGUAGE";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_SCHEME_MATCH)
				return "BFPP::GROUP_LIB_SCHEME_MATCH";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_SCHEME_PREPROCESSING)
				return "BFPP::GROUP_LIB_SCHEME_PREPROCESSING";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_CHOP)
				return "BFPP::GROUP_LIB_CHOP";
			else if (nodetypeenum == BFPP.NodeType.GROUP_SPELLER)
				return "BFPP::GROUP_SPELLER";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_VOCAB)
				return "BFPP::GROUP_LIB_VOCAB";
			else if (nodetypeenum == BFPP.NodeType.GROUP_LIB_VOCAB_NOISE)
				return "BFPP::GROUP_LIB_VOCAB_NOISE";
			else if (nodetypeenum == BFPP.NodeType.GROUP_PATTERN_EXTRACTION)
				return "BFPP::GROUP_PATTERN_EXTRACTION";
			else if (nodetypeenum == BFPP.NodeType.GROUP_PATTERN_GUESS_LOCALE)
				return "BFPP::GROUP_PATTERN_GUESS_LOCALE";
			else if (nodetypeenum == BFPP.NodeType.GROUP_PATTERN_IDENTIFICATION)
				return "BFPP::GROUP_PATTERN_IDENTIFICATION";
			else if (nodetypeenum == BFPP.NodeType.GROUP_PATTERN_PARSE)
				return "BFPP::GROUP_PATTERN_PARSE";
			else if (nodetypeenum == BFPP.NodeType.GROUP_TOKEN_COMB_RULE)
				return "BFPP::GROUP_TOKEN_COMB_RULE";
			else if (nodetypeenum == BFPP.NodeType.GROUP_TOKEN_MATCH)
				return "BFPP::GROUP_TOKEN_MATCH";
			else if (nodetypeenum == BFPP.NodeType.GROUP_TOKEN_MATCH_CAT)
				return "BFPP::GROUP_TOKEN_MATCH_CAT";
			else if (nodetypeenum == BFPP.NodeType.GROUP_TOKEN_STANDARDIZATION)
				return "BFPP::GROUP_TOKEN_STANDARDIZATION";
			else if (nodetypeenum == BFPP.NodeType.GROUP_TOKEN_GENDER)
				return "BFPP::GROUP_TOKEN_GENDER";
			else if (nodetypeenum == BFPP.NodeType.GROUP_WORD_ANALYSIS)
				return "BFPP::GROUP_WORD_ANALYSIS";
			else if (nodetypeenum == BFPP.NodeType.NODE_NONE)
				return "BFPP::NODE_NONE";
			else throw new Exception("Unknown node type: " + (int)nodetypeenum);
		}

		/// <summary>
		/// Each spacing and size helper turns both type strings into enums, so an unknown node type
		/// throws before the native default is touched. The setter then stores the value as uint
		/// for that node type and definition type.
		/// </summary>
		public static void DefaultTopSpacing(string nodetype, string definitiontype, int spacing)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			// The int is cast to uint, so in an unchecked context a negative spacing such as -1 is
			// stored as 4294967295.
			BFPP.Node.SetDefaultUILocationTop(typeenum, (uint)spacing, defenum); return;
		}
		public static int DefaultTopSpacing(string nodetype, string definitiontype)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			// The stored uint is cast back to int, so a stored 4294967295 reads as -1 here,
			// matching what the setter received.
			return (int)BFPP.Node.GetDefaultUILocationTop(typeenum, defenum);
		}
		/// <summary>
		/// Same pattern as the top spacing, for the bottom edge.
		/// </summary>
		public static void DefaultBottomSpacing(string nodetype, string definitiontype, int spacing)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			BFPP.Node.SetDefaultUILocationBottom(typeenum, (uint)spacing, defenum); return;
		}
		public static int DefaultBottomSpacing(string nodetype, string definitiontype)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			return (int)BFPP.Node.GetDefaultUILocationBottom(typeenum, defenum);
		}
		/// <summary>
		/// Same pattern for the left edge. A negative value is stored wrapped as uint, as with the
		/// top spacing.
		/// </summary>
		public static void DefaultLeftSpacing(string nodetype, string definitiontype, int spacing)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			BFPP.Node.SetDefaultUILocationLeft(typeenum, (uint)spacing, defenum); return; 
		}
		public static int DefaultLeftSpacing(string nodetype, string definitiontype)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			return (int)BFPP.Node.GetDefaultUILocationLeft(typeenum, defenum);
		}
		/// <summary>
		/// Same pattern for the right edge.
		/// </summary>
		public static void DefaultRightSpacing(string nodetype, string definitiontype, int spacing)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			BFPP.Node.SetDefaultUILocationRight(typeenum, (uint)spacing, defenum); return;
		}
		public static int DefaultRightSpacing(string nodetype, string definitiontype)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			return (int)BFPP.Node.GetDefaultUILocationRight(typeenum, defenum);
		}
		/// <summary>
		/// Default height for the type pair, stored as uint like the spacings.
		/// </summary>
		public static void DefaultHeight(string nodetype, string definitiontype, int size)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			BFPP.Node.SetDefaultUISizeHeight(typeenum, (uint)size, defenum); return;
		}
		/// <summary>
		/// Reads the height back with the same uint-to-int cast as DefaultTopSpacing.
		/// </summary>
		public static int DefaultHeight(string nodetype, string definitiontype)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			return (int)BFPP.Node.GetDefaultUISizeHeight(typeenum, defenum);
		}
		/// <summary>
		/// Default width for the type pair, stored as uint.
		/// </summary>
		public static void DefaultWidth(string nodetype, string definitiontype, int size)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			BFPP.Node.SetDefaultUISizeWidth(typeenum, (uint)size, defenum); return;
		}
		/// <summary>
		/// Reads the width back. A stored value above int.MaxValue comes back negative.
		/// </summary>
		public static int DefaultWidth(string nodetype, string definitiontype)
		{
			BFPP.NodeType typeenum = NodeTypeStringToEnum(nodetype);
			BFPP.DefinitionType defenum = Definition.DefinitionTypeStringToEnum(definitiontype);

			return (int)BFPP.Node.GetDefaultUISizeWidth(typeenum, defenum);
		}
	}
}
