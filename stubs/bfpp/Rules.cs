// Stand-in for the native engine's node tests: how a test input flows through a definition's nodes and what each
// node or group kind computes from it (the values behind the Output kinds of FendeVel.BlueFusionPP).
//
// A node is tested on the input run through the nodes before it (following the links back to the first node; a
// group member has the nodes before its group in front of it). What flows is a list of words (before any chop the
// whole input is one word, a parsed input one word per filled token that carries the token); each word may carry
// categories (with a likelihood), a token, a pattern category and a "known" mark. Each kind has one plain flow rule:
//
//   NODE_DEFINITION_<type> (start node)   passes the input on
//   NODE_NORMALIZATION_TRIM                trims each word and collapses runs of spaces
//   NODE_NORMALIZATION_UPPERCASE(_MATCH)   upper-cases each word
//   NODE_LIB_CHOP                          splits each word at the chop table's separators (separators are dropped)
//   NODE_LIB_REGEX_PREPROCESSING, _POSTPROCESSING, _NORMALIZATION, _MATCH, _TRANSFORM
//                                          applies the library's regex/replacement rows, in order, to each word
//                                          (a word that becomes empty is dropped)
//   NODE_LIB_REGEX_CATEGORIZATION          a word gets the replacement of each row whose regex it matches as category
//   NODE_LIB_REGEX_KNOWN_PATTERN           the same, and the word is marked known
//   NODE_LIB_REGEX_GUESS                   each match of a row's regex in the text scores 1 for the row's language
//   NODE_LIB_SCHEME_PREPROCESSING          replaces the phrases inside each word by their standard
//   NODE_LIB_SCHEME_MATCH, _EXTRACTION, _IDENTIFICATION
//                                          replaces phrases (runs of words, longest first) by their standard
//                                          (rule = the row; extraction and identification have one rule)
//   NODE_LIB_SCHEME_KNOWN_WORD             the same, and marks the replaced words known (their casing stays)
//   NODE_LIB_SCHEME_LANGUAGE               each word found in the scheme scores 1 for its standard (a language)
//   NODE_LIB_VOCAB                         gives each word its categories (and likelihoods) from the vocabulary
//   NODE_LIB_VOCAB_NOISE                   drops the words that the vocabulary has as NOISE
//   NODE_DEFAULT_CATEGORIES                a word without a category gets the setting categories (WORD when unset)
//   NODE_NUMBER_CHECK                      a word of digits gets NUMBER
//   NODE_DEFAULT_CASING                    each word not marked known gets its first letter upper, the rest lower
//   NODE_LIB_PHONETICS                     applies its pattern/replacement rows, in order, to each word
//   NODE_SPELLER                           a word unknown to the vocabulary and to the known-words scheme (setting
//                                          knownlist) becomes the closest of their words
//                                          (edit distance 1, or 2 below sensitivity 95; rule = distance - 1)
//   NODE_MATCH_ENCODING                    each word keeps its first letter and its other consonants except H W Y,
//                                          without doubles
//   NODE_PATTERN_PARSE, _IDENTIFICATION    the word-category sequence matched as a whole against the grammar's
//                                          patterns (ROOT<TAB>CAT CAT ...): each word gets its pattern category;
//                                          identification scores 1 per matching pattern for its root (the entity)
//   NODE_PATTERN_EXTRACTION, _GUESS_LOCALE runs of words matched against the patterns, longest first, left to right
//                                          (setting rootcategory / soughtcategory keeps one root); guess locale
//                                          scores 1 per match for the root (a locale)
//   NODE_PATTERN_EXTRACTION_SUMMARY        lists the phrases that the extraction nodes before it found
//   NODE_TOKEN_MAPPINGS_PARSE, _EXTRACTION each word goes to the token that its pattern category (else its first
//                                          category) names: setting "tokens" rows token<TAB>cat..., else the token
//                                          whose name contains the category (GIVEN -> Given Name), else the setting
//                                          defaulttoken, else the first token not used yet
//   NODE_CASE_CONCATENATOR, NODE_TOKEN_CONCATENATOR   joins the words with a space into one word, known when all
//                                          of them were
//   NODE_ENTITY_SCORING                    the entities' scores in percent of all matching patterns; best = identity
//   NODE_GUESS_SCORING                     the languages'/locales' scores in percent of all scores; best first
//   NODE_TOKEN_COMB_RULE                   satisfied when every condition (token, category, likelihood, negate)
//                                          holds for the token's words; "used" 0 skips it
//   NODE_MATCHCODE_LAYOUT                  the match code: each token's text without spaces, cut to its length
//                                          (setting positions at the sensitivity, else (sensitivity - 45) / 5),
//                                          joined by $; one code per token combination rule, else one
//   NODE_MATCH_SCORE_THRESHOLD             score = percent of words that have a token; passed when >= setting
//                                          threshold (80 when unset)
//   NODE_GENDER_TOKEN_ORDER                passes the input on
//   NODE_DEFINITION_EMBEDDED_TOKENIZE      runs the called definition (setting "definition") on the words without a
//                                          token; its tokens become those words
//   NODE_DEFINITION_EMBEDDED_CASE(_POST)   runs the called definition on each word not marked known
//   NODE_DEFINITION_EMBEDDED_GUESS_LANGUAGE runs the called definition; its scores join the flow's scores
//   GROUP_*                                runs its member nodes in order (none when its setting "used" is 0);
//   GROUP_TOKEN_GENDER                     also scores each gender category by its words' likelihoods
//                                          (HIGH 3, MEDIUM 2, LOW 1); identity = the best one's first letter, else U
//   GROUP_TOKEN_COMB_RULE                  also lists each member rule and whether it is satisfied
//
// A test's values (Result) are the flow in and out, the changes the node made (Change: in, out, rule, found, score,
// items), and the rule count, scores, assignments, identity and pattern solutions where the kind has them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace BFPP
{
	public class Word
	{
		public string Text = "", Token = "", Cat = "";
		public bool Known;
		public List<string[]> Cats = new List<string[]>();   // category, likelihood

		public Word Copy(string text)
			{ Word w = (Word)MemberwiseClone(); w.Text = text; w.Cats = new List<string[]>(Cats); return w; }
		public bool Has(string category)
			{ return Cats.Exists(c => c[0] == category); }
		public void Add(string category, string likelihood)
			{ if (!Has(category)) Cats.Add(new string[] { category, likelihood }); }
	}

	public class Flow
	{
		public List<Word> Words = new List<Word>();
		public string Root = "";
		public Dictionary<string, double> Guesses = new Dictionary<string, double>();
		public Dictionary<string, double> Entities = new Dictionary<string, double>();
		public List<string[]> Phrases = new List<string[]>();   // root, phrase
		public List<bool> CombRules = new List<bool>();

		public Flow Copy()
		{
			Flow f = (Flow)MemberwiseClone();
			f.Words = Words.ConvertAll(w => w.Copy(w.Text));
			f.Guesses = new Dictionary<string, double>(Guesses);
			f.Entities = new Dictionary<string, double>(Entities);
			f.Phrases = new List<string[]>(Phrases);
			f.CombRules = new List<bool>(CombRules);
			return f;
		}

		public List<string> Texts()
			{ return Words.ConvertAll(w => w.Text); }
		public string Text()
			{ return string.Join(" ", Texts().FindAll(t => t.Length > 0).ToArray()); }
	}

	public class Change
	{
		public string In = "", Out = "";
		public int Rule;
		public bool Found;
		public double Score;
		public List<string> Items = new List<string>();
	}

	public class Solution : Native
	{
		public string Root = "";
		public int Pattern;
		public List<string> Categories = new List<string>(), Words = new List<string>();
	}

	public class CategoryLikelihoodData : Native
	{
		public string Category = "", Likelihood = "";
	}

	// The values that a node's test computed.
	public class Result : Native
	{
		public NodeData Node;
		public Flow In, Out;
		public List<Change> Changes = new List<Change>();
		public int Rules;
		public Dictionary<string, double> Scores = new Dictionary<string, double>();
		public Dictionary<string, List<string>> Assignments = new Dictionary<string, List<string>>();
		public string Identity = "";
		public List<Solution> Solutions = new List<Solution>();
	}

	// What a test needs from the managed API: the called definitions, the data types' tokens and the sensitivity.
	public class Env
	{
		public Func<DefinitionData, string, DefinitionData> Resolve;
		public Func<string, List<string>> Tokens;
		public int Sensitivity = FendeVel.BlueFusionPP.Constants.SENSITIVITY_DEFAULT;
		public int Depth;
	}

	public static class Rules
	{
		// The test of node n on the input flow f: the flow through the nodes before it, then the node's step.
		public static Result Test(NodeData n, Flow f, Env env)
		{
			foreach (NodeData b in Before(n))
				f = Step(b, f, env, new Result());
			Result r = new Result { Node = n };
			Step(n, f, env, r);
			return r;
		}

		public static Flow Start(string text)
		{
			Flow f = new Flow();
			f.Words.Add(new Word { Text = text ?? "" });
			return f;
		}

		// A definition run on text: its nodes in flow order.
		public static Flow Run(DefinitionData d, string text, Env env)
		{
			Flow f = Start(text);
			if (env.Depth > 8)
				return f;
			env.Depth++;
			foreach (NodeData n in Order(d.Nodes))
				f = Step(n, f, env, new Result());
			env.Depth--;
			return f;
		}

		// Nodes in flow order: the first has no link from the others, each next is linked from the one before.
		public static List<NodeData> Order(List<NodeData> nodes)
		{
			List<NodeData> rest = new List<NodeData>(nodes), order = new List<NodeData>();
			while (rest.Count > 0)
			{
				NodeData next = order.Count == 0 ? null : rest.Find(x => x.Inconnects.Contains(order[order.Count - 1]));
				if (next == null)
					next = rest.Find(x => !x.Inconnects.Exists(rest.Contains)) ?? rest[0];
				order.Add(next);
				rest.Remove(next);
			}
			return order;
		}

		public static List<NodeData> Before(NodeData n)
		{
			DefinitionData d = n.Owner;
			NodeData group = d == null ? null : d.Nodes.Find(g => g.Nodes.Contains(n));
			List<NodeData> nodes = group != null ? group.Nodes : d != null ? d.Nodes : new List<NodeData>();
			List<NodeData> before = group != null ? Before(group) : new List<NodeData>(), order = Order(nodes);
			before.AddRange(order.GetRange(0, Math.Max(0, order.IndexOf(n))));
			return before;
		}

		// The rows of the library file that the node's setting names; none when it names none.
		public static List<string[]> Library(NodeData n, string setting)
		{
			List<string[]> rows = new List<string[]>();
			string file = n.Get(setting), path = string.Empty, name = string.Empty;
			if (file.Length == 0)
				return rows;
			if (FendeVel.BlueFusionPP.Vault.Instance().GetInfoFromShortFilename(file, ref path, ref name) != 0)
				throw new FendeVel.BlueFusionPP.BFExceptionSingle("The library file " + file + " is not in the QKB.");
			Engine.ReadLibrary(path, rows);
			return rows;
		}

		private static string Field(string[] row, int i)
			{ return row.Length > i ? row[i] : ""; }

		// One node's or group's step: the next flow, with the node's values in r.
		public static Flow Step(NodeData n, Flow f, Env env, Result r)
		{
			r.Node = n;
			r.In = f;
			Flow o = f.Copy();
			r.Out = o;
			string type = n.Type.ToString();
			if (type.StartsWith("GROUP_"))
				return Group(n, o, env, r);
			List<string[]> lib;
			switch (n.Type)
			{
				case NodeType.NODE_NORMALIZATION_TRIM:
					PerWord(o, r, w => Regex.Replace(w.Trim(), " {2,}", " "));
					break;
				case NodeType.NODE_NORMALIZATION_UPPERCASE:
				case NodeType.NODE_NORMALIZATION_UPPERCASE_MATCH:
					PerWord(o, r, w => w.ToUpperInvariant());
					break;
				case NodeType.NODE_LIB_CHOP:
					List<string> seps = Library(n, "library").ConvertAll(row => row[0]).FindAll(s => s.Length > 0);
					List<Word> chopped = new List<Word>();
					foreach (Word w in o.Words)
						foreach (string part in w.Text.Split(seps.ToArray(), StringSplitOptions.RemoveEmptyEntries))
							chopped.Add(w.Copy(part));
					o.Words = chopped;
					break;
				case NodeType.NODE_LIB_REGEX_PREPROCESSING:
				case NodeType.NODE_LIB_REGEX_POSTPROCESSING:
				case NodeType.NODE_LIB_REGEX_NORMALIZATION:
				case NodeType.NODE_LIB_REGEX_MATCH:
				case NodeType.NODE_LIB_REGEX_TRANSFORM:
					lib = Library(n, "library");
					r.Rules = lib.Count;
					foreach (Word w in o.Words)
						for (int i = 0; i < lib.Count; i++)
						{
							string before = w.Text;
							w.Text = Replace(w.Text, lib[i][0], Field(lib[i], 1));
							if (before != w.Text && n.Type == NodeType.NODE_LIB_REGEX_TRANSFORM)
								r.Changes.Add(new Change { In = before, Out = w.Text, Rule = i, Found = true, Score = 100 });
						}
					if (n.Type != NodeType.NODE_LIB_REGEX_TRANSFORM)
						Pairs(f, o, r);
					o.Words.RemoveAll(w => w.Text.Length == 0);
					break;
				case NodeType.NODE_LIB_REGEX_CATEGORIZATION:
				case NodeType.NODE_LIB_REGEX_KNOWN_PATTERN:
					lib = Library(n, "library");
					foreach (Word w in o.Words)
					{
						List<string[]> rows = lib.FindAll(x => Matches(w.Text, x[0]));
						rows.ForEach(row => w.Add(Field(row, 1), "HIGH"));
						w.Known |= n.Type == NodeType.NODE_LIB_REGEX_KNOWN_PATTERN && rows.Count > 0;
						r.Changes.Add(new Change { In = w.Text, Out = string.Join(" ", rows.ConvertAll(row => Field(row, 1)).ToArray()), Found = rows.Count > 0 });
					}
					break;
				case NodeType.NODE_LIB_REGEX_GUESS:
					lib = Library(n, "library");
					r.Rules = lib.Count;
					for (int i = 0; i < lib.Count; i++)
						foreach (Match m in SafeMatches(o.Text(), lib[i][0]))
						{
							r.Changes.Add(new Change { In = m.Value, Out = Field(lib[i], 1), Rule = i, Found = true, Score = 1 });
							Score(r.Scores, Field(lib[i], 1), 1);
						}
					Merge(o.Guesses, r.Scores);
					break;
				case NodeType.NODE_LIB_SCHEME_PREPROCESSING:
					lib = Library(n, "library");
					foreach (Word w in o.Words)
					{
						List<Word> parts = new List<string>(w.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ConvertAll(t => w.Copy(t));
						Phrases(parts, lib, n.Get("casesensflag") == "1", r, false);
						w.Text = string.Join(" ", parts.ConvertAll(p => p.Text).ToArray());
					}
					break;
				case NodeType.NODE_LIB_SCHEME_MATCH:
				case NodeType.NODE_LIB_SCHEME_EXTRACTION:
				case NodeType.NODE_LIB_SCHEME_IDENTIFICATION:
				case NodeType.NODE_LIB_SCHEME_KNOWN_WORD:
					lib = Library(n, "library");
					bool ruled = n.Type != NodeType.NODE_LIB_SCHEME_EXTRACTION && n.Type != NodeType.NODE_LIB_SCHEME_IDENTIFICATION;
					r.Rules = ruled ? lib.Count : 1;   // the Test window offers no Rule for extraction and identification
					Phrases(o.Words, lib, n.Get("casesensflag") == "1", r, n.Type == NodeType.NODE_LIB_SCHEME_KNOWN_WORD);
					if (!ruled)
						r.Changes.ForEach(x => x.Rule = 0);
					break;
				case NodeType.NODE_LIB_SCHEME_LANGUAGE:
					lib = Library(n, "library");
					foreach (Word w in o.Words)
					{
						string[] row = lib.Find(x => x[0].ToUpperInvariant() == w.Text.ToUpperInvariant());
						r.Changes.Add(new Change { In = w.Text, Out = row == null ? "" : Field(row, 1), Found = row != null, Score = row == null ? 0 : 1 });
						if (row != null)
							Score(r.Scores, Field(row, 1), 1);
					}
					Merge(o.Guesses, r.Scores);
					break;
				case NodeType.NODE_LIB_VOCAB:
					lib = Library(n, "library");
					foreach (Word w in o.Words)
						foreach (string[] row in lib.FindAll(x => x[0].ToUpperInvariant() == w.Text.ToUpperInvariant()))
							w.Add(Field(row, 1), Field(row, 2));
					break;
				case NodeType.NODE_LIB_VOCAB_NOISE:
					lib = Library(n, "library");
					Change c = new Change { In = f.Text(), Score = 100 };
					o.Words.RemoveAll(w => lib.Exists(x => x[0].ToUpperInvariant() == w.Text.ToUpperInvariant() && Field(x, 1) == "NOISE"));
					c.Out = o.Text();
					foreach (Word w in f.Words)
						if (!o.Words.Exists(x => x.Text == w.Text))
							c.Items.Add(w.Text);
					c.Found = o.Words.Count == 0 && f.Words.Count > 0;
					r.Changes.Add(c);
					r.Rules = 1;
					break;
				case NodeType.NODE_DEFAULT_CATEGORIES:
					List<Word> none = o.Words.FindAll(w => w.Cats.Count == 0);
					foreach (string cat in (n.Get("categories").Length > 0 ? n.Get("categories") : "WORD").Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
						none.ForEach(w => w.Add(cat, "MEDIUM"));
					break;
				case NodeType.NODE_NUMBER_CHECK:
					o.Words.FindAll(w => Regex.IsMatch(w.Text, "^[0-9]+$")).ForEach(w => w.Add("NUMBER", "HIGH"));
					break;
				case NodeType.NODE_DEFAULT_CASING:
					foreach (Word w in o.Words)
						if (!w.Known && w.Text.Length > 0)
							w.Text = w.Text.Substring(0, 1).ToUpperInvariant() + w.Text.Substring(1).ToLowerInvariant();
					Pairs(f, o, r);
					break;
				case NodeType.NODE_LIB_PHONETICS:
					lib = Library(n, "library");
					foreach (Word w in o.Words)
						foreach (string[] row in lib)
							w.Text = w.Text.ToUpperInvariant().Replace(row[0].ToUpperInvariant(), Field(row, 1));
					Pairs(f, o, r);
					break;
				case NodeType.NODE_SPELLER:
					Speller(n, o, env, r);
					break;
				case NodeType.NODE_MATCH_ENCODING:
					foreach (Word w in o.Words)
						w.Text = Encode(w.Text);
					Pairs(f, o, r);
					break;
				case NodeType.NODE_PATTERN_PARSE:
				case NodeType.NODE_PATTERN_IDENTIFICATION:
					Whole(n, o, r);
					break;
				case NodeType.NODE_PATTERN_EXTRACTION:
				case NodeType.NODE_PATTERN_GUESS_LOCALE:
					Runs(n, o, r);
					break;
				case NodeType.NODE_PATTERN_EXTRACTION_SUMMARY:
					foreach (string[] p in o.Phrases)
						r.Changes.Add(new Change { In = p[1], Out = p[0], Found = true });
					break;
				case NodeType.NODE_TOKEN_MAPPINGS_PARSE:
				case NodeType.NODE_TOKEN_MAPPINGS_EXTRACTION:
					MapTokens(n, o, env);
					break;
				case NodeType.NODE_CASE_CONCATENATOR:
				case NodeType.NODE_TOKEN_CONCATENATOR:
					o.Words = new List<Word> { new Word { Text = o.Text(), Known = o.Words.TrueForAll(w => w.Known) } };
					break;
				case NodeType.NODE_ENTITY_SCORING:
					Percent(o.Entities, r);
					break;
				case NodeType.NODE_GUESS_SCORING:
					Percent(o.Guesses, r);
					break;
				case NodeType.NODE_TOKEN_COMB_RULE:
					CombRule(n, o, r);
					break;
				case NodeType.NODE_MATCHCODE_LAYOUT:
				case NodeType.NODE_MATCH_SCORE_THRESHOLD:
					MatchCode(n, o, env, r);
					break;
				case NodeType.NODE_DEFINITION_EMBEDDED_TOKENIZE:
				case NodeType.NODE_DEFINITION_EMBEDDED_CASE:
				case NodeType.NODE_DEFINITION_EMBEDDED_CASE_POST:
				case NodeType.NODE_DEFINITION_EMBEDDED_GUESS_LANGUAGE:
					Embedded(n, o, env, r);
					break;
			}
			return o;
		}

		// A group runs its members in order; its values are theirs together.
		private static Flow Group(NodeData g, Flow o, Env env, Result r)
		{
			if (g.Get("used") == "0")
				return o;
			Flow f = o;
			foreach (NodeData m in Order(g.Nodes))
			{
				Result mr = new Result();
				f = Step(m, f, env, mr);
				if (g.Type == NodeType.GROUP_TOKEN_COMB_RULE)
					r.Changes.Add(new Change { In = m.Title, Found = mr.Identity == "1", Rule = r.Changes.Count, Score = mr.Scores.Count > 0 ? mr.Scores["weight"] : 0 });
				else
					r.Changes.AddRange(mr.Changes);
				r.Rules = Math.Max(r.Rules, mr.Rules);
				Merge(r.Scores, mr.Scores);
				r.Solutions.AddRange(mr.Solutions);
				if (mr.Identity.Length > 0)
					r.Identity = mr.Identity;
			}
			r.Out = f;
			if (g.Type == NodeType.GROUP_TOKEN_GENDER)
			{
				r.Scores.Clear();
				for (int i = 0; i < f.Words.Count && i < r.In.Words.Count; i++)
					foreach (string[] cat in f.Words[i].Cats)
						if (!r.In.Words[i].Has(cat[0]))
						{
							if (!r.Assignments.ContainsKey(cat[0]))
								r.Assignments[cat[0]] = new List<string>();
							r.Assignments[cat[0]].Add(f.Words[i].Text);
							Score(r.Scores, cat[0], cat[1] == "HIGH" ? 3 : cat[1] == "MEDIUM" ? 2 : 1);
						}
				string best = Best(r.Scores);
				r.Identity = best.Length == 0 ? "U" : best.Substring(0, 1);
			}
			if (g.Type == NodeType.GROUP_TOKEN_COMB_RULE)
				r.Rules = r.Changes.Count;
			return f;
		}

		private static void PerWord(Flow o, Result r, Func<string, string> rule)
		{
			foreach (Word w in o.Words)
			{
				string before = w.Text;
				w.Text = rule(w.Text);
				r.Changes.Add(new Change { In = before, Out = w.Text, Found = before != w.Text });
			}
		}

		// Word-by-word changes of a step that keeps the words.
		private static void Pairs(Flow f, Flow o, Result r)
		{
			r.Changes.Clear();
			for (int i = 0; i < f.Words.Count && i < o.Words.Count; i++)
				r.Changes.Add(new Change { In = f.Words[i].Text, Out = o.Words[i].Text, Found = f.Words[i].Text != o.Words[i].Text });
		}

		private static string Replace(string text, string pattern, string replacement)
		{
			try { return Regex.Replace(text, pattern, replacement); }
			catch (ArgumentException) { return text; }
		}

		private static bool Matches(string text, string pattern)
		{
			try { return Regex.IsMatch(text, pattern); }
			catch (ArgumentException) { return false; }
		}

		private static List<Match> SafeMatches(string text, string pattern)
		{
			List<Match> list = new List<Match>();
			try { foreach (Match m in Regex.Matches(text, pattern)) list.Add(m); }
			catch (ArgumentException) { }
			return list;
		}

		// Replaces runs of words that form a scheme phrase, longest first, by the phrase's standard.
		private static void Phrases(List<Word> words, List<string[]> lib, bool casesensitive, Result r, bool known)
		{
			int longest = 1;
			foreach (string[] row in lib)
				longest = Math.Max(longest, row[0].Split(' ').Length);
			for (int i = 0; i < words.Count; i++)
			{
				bool found = false;
				for (int k = Math.Min(longest, words.Count - i); k > 0 && !found; k--)
				{
					string phrase = string.Join(" ", words.GetRange(i, k).ConvertAll(w => w.Text).ToArray());
					int rule = lib.FindIndex(row => casesensitive ? row[0] == phrase : row[0].ToUpperInvariant() == phrase.ToUpperInvariant());
					if (rule < 0)
						continue;
					found = true;
					Word merged = words[i].Copy(Field(lib[rule], 1));
					merged.Known |= known;
					for (int j = i + 1; j < i + k; j++)
						words[j].Cats.ForEach(cat => merged.Add(cat[0], cat[1]));
					words.RemoveRange(i, k);
					words.Insert(i, merged);
					r.Changes.Add(new Change { In = phrase, Out = merged.Text, Rule = rule, Found = true, Score = 100 });
				}
				if (!found && known)
					r.Changes.Add(new Change { In = words[i].Text, Out = words[i].Text, Rule = -1, Found = false });
			}
		}

		private static void Score(Dictionary<string, double> scores, string key, double add)
		{
			double s;
			scores.TryGetValue(key, out s);
			scores[key] = s + add;
		}

		private static void Merge(Dictionary<string, double> into, Dictionary<string, double> from)
		{
			foreach (KeyValuePair<string, double> s in from)
				Score(into, s.Key, s.Value);
		}

		private static string Best(Dictionary<string, double> scores)
		{
			string best = "";
			double max = 0;
			foreach (KeyValuePair<string, double> s in scores)
				if (s.Value > max)
				{
					best = s.Key;
					max = s.Value;
				}
			return best;
		}

		private static void Percent(Dictionary<string, double> scores, Result r)
		{
			double total = 0;
			foreach (double s in scores.Values)
				total += s;
			foreach (KeyValuePair<string, double> s in scores)
				r.Scores[s.Key] = total == 0 ? 0 : Math.Round(100 * s.Value / total);
			r.Identity = total == 0 ? "UNKNOWN" : Best(scores);
			foreach (KeyValuePair<string, double> s in r.Scores)
				r.Changes.Add(new Change { In = s.Key, Score = s.Value, Found = s.Key == r.Identity });
			r.Changes.Sort((a, b) => b.Score.CompareTo(a.Score));
		}

		// Optimal string alignment distance (insert, delete, replace, transpose).
		public static int Distance(string a, string b)
		{
			int[,] d = new int[a.Length + 1, b.Length + 1];
			for (int i = 0; i <= a.Length; i++) d[i, 0] = i;
			for (int j = 0; j <= b.Length; j++) d[0, j] = j;
			for (int i = 1; i <= a.Length; i++)
				for (int j = 1; j <= b.Length; j++)
				{
					d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
					if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
						d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
				}
			return d[a.Length, b.Length];
		}

		private static void Speller(NodeData n, Flow o, Env env, Result r)
		{
			List<string[]> lib = Library(n, "library");
			if (n.Get("knownlist").Length > 0)
				lib.AddRange(Library(n, "knownlist"));
			int maxdistance = env.Sensitivity >= 95 ? 1 : 2;
			r.Rules = 2;
			foreach (Word w in o.Words)
			{
				string word = w.Text.ToUpperInvariant();
				if (word.Length < 3 || lib.Exists(row => row[0].ToUpperInvariant() == word))
					continue;
				Change[] rules = { new Change { In = w.Text, Rule = 0 }, new Change { In = w.Text, Rule = 1 } };
				string best = null;
				double bestscore = 0;
				foreach (string[] row in lib)
				{
					string v = row[0].ToUpperInvariant();
					int d = Distance(word, v);
					if (d == 0 || d > maxdistance || rules[d - 1].Items.Exists(x => x.StartsWith(v + "\t")))
						continue;
					double score = Math.Round(100.0 * (1 - (double)d / Math.Max(word.Length, v.Length)));
					rules[d - 1].Items.Add(v + "\t" + score.ToString(CultureInfo.InvariantCulture) + "\t" + (Field(row, 2) == "HIGH" ? 1.0 : Field(row, 2) == "MEDIUM" ? 0.66 : 0.33).ToString(CultureInfo.InvariantCulture));
					if (score > bestscore)
					{
						best = v;
						bestscore = score;
					}
				}
				foreach (Change c in rules)
					if (c.Items.Count > 0)
					{
						c.Found = true;
						c.Out = c.Items[0].Split('\t')[0];
						r.Changes.Add(c);
					}
				if (best != null)
					w.Text = best;
			}
		}

		public static string Encode(string word)
		{
			StringBuilder code = new StringBuilder();
			string up = word.ToUpperInvariant();
			for (int i = 0; i < up.Length; i++)
				if ((i == 0 || "AEIOUHWY ".IndexOf(up[i]) < 0) && (code.Length == 0 || code[code.Length - 1] != up[i]))
					code.Append(up[i]);
			return code.ToString();
		}

		// The grammar's patterns: root, categories.
		private static List<KeyValuePair<string, string[]>> Grammar(NodeData n)
		{
			List<KeyValuePair<string, string[]>> patterns = new List<KeyValuePair<string, string[]>>();
			string root = n.Get("rootcategory").Length > 0 ? n.Get("rootcategory") : n.Get("soughtcategory");
			foreach (string[] row in Library(n, "library"))
				if (root.Length == 0 || row[0] == root)
					patterns.Add(new KeyValuePair<string, string[]>(row[0], Field(row, 1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
			return patterns;
		}

		private static bool Fits(List<Word> words, int start, string[] cats)
		{
			if (cats.Length == 0 || start + cats.Length > words.Count)
				return false;
			for (int i = 0; i < cats.Length; i++)
				if (!words[start + i].Has(cats[i]))
					return false;
			return true;
		}

		private static Solution Solve(List<KeyValuePair<string, string[]>> patterns, int p, List<Word> words, int start, Result r)
		{
			Solution s = new Solution { Root = patterns[p].Key, Pattern = p, Categories = new List<string>(patterns[p].Value) };
			for (int i = 0; i < s.Categories.Count; i++)
				s.Words.Add(words[start + i].Text);
			r.Solutions.Add(s);
			return s;
		}

		// Parse and identification: the whole word sequence against each pattern.
		private static void Whole(NodeData n, Flow o, Result r)
		{
			List<KeyValuePair<string, string[]>> patterns = Grammar(n);
			foreach (KeyValuePair<string, string[]> p in patterns)
				if (!r.Scores.ContainsKey(p.Key))
					r.Scores[p.Key] = 0;
			for (int p = 0; p < patterns.Count; p++)
				if (patterns[p].Value.Length == o.Words.Count && Fits(o.Words, 0, patterns[p].Value))
				{
					Solution s = Solve(patterns, p, o.Words, 0, r);
					r.Scores[s.Root] += 1;
					if (r.Solutions.Count == 1)
					{
						o.Root = s.Root;
						for (int i = 0; i < o.Words.Count; i++)
							o.Words[i].Cat = s.Categories[i];
					}
				}
			if (n.Type == NodeType.NODE_PATTERN_IDENTIFICATION)
				Merge(o.Entities, r.Scores);
		}

		// Extraction and locale guess: runs of words against the patterns, longest first, left to right.
		private static void Runs(NodeData n, Flow o, Result r)
		{
			List<KeyValuePair<string, string[]>> patterns = Grammar(n);
			for (int start = 0; start < o.Words.Count; start++)
			{
				int best = -1;
				for (int p = 0; p < patterns.Count; p++)
					if (Fits(o.Words, start, patterns[p].Value) && (best < 0 || patterns[p].Value.Length > patterns[best].Value.Length))
						best = p;
				if (best < 0)
					continue;
				Solution s = Solve(patterns, best, o.Words, start, r);
				for (int i = 0; i < s.Categories.Count; i++)
					o.Words[start + i].Cat = s.Categories[i];
				string phrase = string.Join(" ", s.Words.ToArray());
				o.Phrases.Add(new string[] { s.Root, phrase });
				r.Changes.Add(new Change { In = phrase, Out = s.Root, Rule = best, Found = true, Score = 1 });
				Score(r.Scores, s.Root, 1);
				start += s.Categories.Count - 1;
			}
			if (n.Type == NodeType.NODE_PATTERN_GUESS_LOCALE)
				Merge(o.Guesses, r.Scores);
		}

		private static void MapTokens(NodeData n, Flow o, Env env)
		{
			DefinitionData d = n.Owner;
			List<string> tokens = d == null ? new List<string>() : env.Tokens(d.Datatype);
			List<string[]> rows = Rows.Read(n.Get("tokens"));
			List<string> used = new List<string>();
			List<Word> unmapped = new List<Word>();
			foreach (Word w in o.Words)
			{
				string cat = w.Cat.Length > 0 ? w.Cat : w.Cats.Count > 0 ? w.Cats[0][0] : "";
				string[] row = rows.Find(x => Array.IndexOf(x, cat, 1) > 0);
				string token = row != null ? row[0] : cat.Length == 0 ? null
					: tokens.Find(t => t.Replace(" ", "").ToUpperInvariant().Contains(cat.ToUpperInvariant()));
				if (token == null && n.Get("defaulttoken").Length > 0)
					token = n.Get("defaulttoken");
				if (token == null)
					unmapped.Add(w);
				else
				{
					w.Token = token;
					used.Add(token);
				}
			}
			foreach (Word w in unmapped)
			{
				w.Token = tokens.Find(t => !used.Contains(t)) ?? "";
				used.Add(w.Token);
			}
			// The words of a token become one word.
			string separator = n.Get("separator").Length > 0 ? n.Get("separator") : " ";
			List<Word> joined = new List<Word>();
			foreach (Word w in o.Words)
			{
				Word first = joined.Find(x => x.Token == w.Token && w.Token.Length > 0);
				if (first == null)
					joined.Add(w);
				else
				{
					first.Text += separator + w.Text;
					w.Cats.ForEach(cat => first.Add(cat[0], cat[1]));
				}
			}
			o.Words = joined;
		}

		private static void CombRule(NodeData n, Flow o, Result r)
		{
			bool used = n.Get("used") != "0", all = used;
			foreach (string[] row in Rows.Read(n.Get("conditions")))
			{
				List<Word> words = o.Words.FindAll(w => w.Token == row[0]);
				bool holds = words.Exists(w => w.Cats.Exists(c => c[0] == Field(row, 1) && Rank(c[1]) >= Rank(Field(row, 2))));
				if (Field(row, 3) == "1")
					holds = !holds;
				all &= holds;
				r.Changes.Add(new Change { In = (Field(row, 3) == "1" ? "NOT " : "") + row[0] + " " + Field(row, 1) + " " + Field(row, 2),
					Out = string.Join(" ", words.ConvertAll(w => w.Text).ToArray()), Found = holds });
			}
			r.Identity = all ? "1" : "0";
			double weight = FendeVel.BlueFusionPP.Constants.MATCH_DEFN_TOKEN_COMB_RULE_WEIGHT_DEFAULT;
			double.TryParse(n.Get("weight"), NumberStyles.Float, CultureInfo.InvariantCulture, out weight);
			r.Scores["weight"] = n.Get("weight").Length == 0 ? FendeVel.BlueFusionPP.Constants.MATCH_DEFN_TOKEN_COMB_RULE_WEIGHT_DEFAULT : weight;
			o.CombRules.Add(all);
		}

		private static int Rank(string likelihood)
		{
			string[] ranks = { "LIKELIHOOD_VERY_LOW", "LIKELIHOOD_LOW", "LIKELIHOOD_MEDIUM", "LIKELIHOOD_HIGH", "LIKELIHOOD_VERY_HIGH" };
			int i = Array.IndexOf(ranks, likelihood);
			if (i < 0)
				i = Array.IndexOf(ranks, "LIKELIHOOD_" + likelihood);
			return i < 0 ? 0 : i;
		}

		private static void MatchCode(NodeData n, Flow o, Env env, Result r)
		{
			DefinitionData d = n.Owner;
			List<string> tokens = d == null ? new List<string>() : env.Tokens(d.Datatype);
			List<string[]> positions = Rows.Read(n.Get("positions"));
			List<string> parts = new List<string>();
			foreach (string token in tokens)
			{
				string text = string.Join("", o.Words.FindAll(w => w.Token == token).ConvertAll(w => w.Text.Replace(" ", "")).ToArray());
				int length = Math.Max(1, (env.Sensitivity - 45) / 5);
				string[] row = positions.Find(x => x.Length > 4 && x[0] == token && env.Sensitivity > int.Parse(x[1]) && env.Sensitivity <= int.Parse(x[2]));
				if (row != null)
					length = Math.Max(0, int.Parse(row[4]) - int.Parse(row[3]) + 1);
				if (text.Length > 0)
					parts.Add(text.Length > length ? text.Substring(0, length) : text);
			}
			foreach (Word w in o.Words.FindAll(x => x.Token.Length == 0))
				parts.Add(w.Text.Replace(" ", ""));
			string code = string.Join("$", parts.ToArray());
			int withtoken = o.Words.FindAll(w => w.Token.Length > 0).Count;
			double score = o.Words.Count == 0 ? 0 : Math.Round(100.0 * withtoken / o.Words.Count);
			double threshold = 80;
			if (n.Get("threshold").Length > 0)
				threshold = double.Parse(n.Get("threshold"), CultureInfo.InvariantCulture);
			List<bool> rules = o.CombRules.Count > 0 ? o.CombRules : new List<bool> { true };
			for (int i = 0; i < rules.Count; i++)
			{
				bool passed = rules[i] && (n.Type != NodeType.NODE_MATCH_SCORE_THRESHOLD || score >= threshold);
				r.Changes.Add(new Change { In = o.Text(), Out = rules[i] ? code : "", Rule = i, Found = passed, Score = score });
			}
			r.Rules = rules.Count;
			r.Identity = code;
		}

		private static void Embedded(NodeData n, Flow o, Env env, Result r)
		{
			DefinitionData called = env.Resolve(n.Owner, n.Get("definition"));
			if (called == null)
				throw new FendeVel.BlueFusionPP.BFExceptionSingle("The definition " + n.Get("definition") + " is not in the locale.");
			if (n.Type == NodeType.NODE_DEFINITION_EMBEDDED_CASE || n.Type == NodeType.NODE_DEFINITION_EMBEDDED_CASE_POST)
			{
				foreach (Word w in o.Words)
					if (!w.Known)
						w.Text = Run(called, w.Text, env).Text();
				return;
			}
			List<Word> tokened = o.Words.FindAll(w => w.Token.Length > 0 && n.Type == NodeType.NODE_DEFINITION_EMBEDDED_TOKENIZE);
			o.Words.RemoveAll(tokened.Contains);
			Flow c = Run(called, o.Text(), env);
			if (n.Type == NodeType.NODE_DEFINITION_EMBEDDED_GUESS_LANGUAGE)
			{
				Percent(c.Guesses, r);
				Merge(o.Guesses, c.Guesses);
				return;
			}
			o.Words = tokened;
			o.Words.AddRange(c.Words.FindAll(w => w.Text.Length > 0));
			foreach (Word w in o.Words)
				r.Changes.Add(new Change { In = w.Token, Out = w.Text, Found = true });
		}
	}
}
