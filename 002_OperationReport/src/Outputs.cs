/*
 * Wraps the engine's result for each node test (a BFPP.Result) in one Output subclass per node
 * kind, with typed accessors and an AppendToReport that writes one tagged block of Item lines.
 * Each constructor turns the Result into a pointer with OutputReport.Handle and hands it to the
 * base. Each private R() turns m_pOutput back into a Result with OutputReport.Of, so accessors
 * re-derive their data on every call; only OutputNodeLibVocab keeps a cached list. Reports are
 * built from OutputReport.Item lines and framed by OutputReport.Write. PatternStructs and
 * GuessLines hold the solution and language-match shaping that several kinds share, and
 * OutputValues reads fields back from the helper objects' handles.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Security;

namespace FendeVel.BlueFusionPP
{
	// The Output kinds of the node tests (the ones TestingFormView.Fill dispatches on). m_pOutput is the handle of the
	// engine's BFPP.Result of the test; each kind reads what its testing form shows from it.
	internal static class OutputReport
	{
		/// <summary>
		/// Casts the Result's Ptr() to an Output pointer, which the constructors store as
		/// m_pOutput; the value is only meaningful when read back through Of.
		/// </summary>
		internal static unsafe BFPP.Output* Handle(BFPP.Result r)
		{
			return (BFPP.Output*)r.Ptr();
		}

		/// <summary>
		/// The counterpart of Handle: reads a BFPP.Result back through BFPP.Native.From, and every
		/// R() below depends on this pairing.
		/// </summary>
		internal static unsafe BFPP.Result Of(BFPP.Output* p)
		{
			return BFPP.Native.From<BFPP.Result>(p);
		}

		// <Item name="value" .../>
		internal static string Item(params object[] pairs)
		{
			// Arguments are taken as name, value, name, value; the loop needs i + 1 < Length, so
			// an odd trailing argument is dropped and no arguments give "<Item/>". Example:
			// Item("in", "a&b", "rules", 3) yields <Item in="a&amp;b" rules="3"/>.
			string line = "<Item";
			for (int i = 0; i + 1 < pairs.Length; i += 2)
				line += " " + pairs[i] + "=\"" + SecurityElement.Escape(Convert.ToString(pairs[i + 1], CultureInfo.InvariantCulture)) + "\"";
			return line + "/>";
		}

		internal static void Write(StreamWriter fs, Output o, List<string> lines)
		{
			// The tag is the runtime class name, so OutputNodeSubstitution writes
			// <OutputNodeSubstitution> and </OutputNodeSubstitution>; an empty list gives just the
			// two tags, and lines are written unindented in list order.
			fs.WriteLine("<" + o.GetType().Name + ">");
			foreach (string line in lines)
				fs.WriteLine(line);
			fs.WriteLine("</" + o.GetType().Name + ">");
		}

		internal static unsafe List<OutputSolution> Solutions(BFPP.Solution s)
		{
			// Always a one-element list: each BFPP.Solution becomes exactly one OutputSolution
			// wrapped around its own pointer.
			return new List<OutputSolution> { new OutputSolution((BFPP.OutputSolution*)s.Ptr()) };
		}

		/// <summary>
		/// Builds a new dictionary, leaving the input unchanged; each score is rounded and
		/// negatives are clamped to 0 before the uint cast.
		/// </summary>
		internal static Dictionary<string, uint> Whole(Dictionary<string, double> scores)
		{
			Dictionary<string, uint> whole = new Dictionary<string, uint>();
			foreach (KeyValuePair<string, double> s in scores)
				whole[s.Key] = (uint)Math.Max(0, Math.Round(s.Value));
			return whole;
		}
	}

	// What the engine's handles behind the helper classes hold.
	public static class OutputValues
	{
		/// <summary>
		/// Each accessor reads the helper's pointer back as the engine structure named in the From
		/// call. GetCategories and GetWords return new lists, so edits to them leave the solution's
		/// own collections as they were.
		/// </summary>
		public static unsafe string GetCategory(this OutputCategoryLikelihood ocl)
			{ return BFPP.Native.From<BFPP.CategoryLikelihoodData>(ocl.GetPtr()).Category; }
		public static unsafe string GetLikelihood(this OutputCategoryLikelihood ocl)
			{ return BFPP.Native.From<BFPP.CategoryLikelihoodData>(ocl.GetPtr()).Likelihood; }
		public static unsafe string GetRoot(this OutputSolution os)
			{ return BFPP.Native.From<BFPP.Solution>(os.GetPtr()).Root; }
		public static unsafe uint GetPattern(this OutputSolution os)
			{ return (uint)BFPP.Native.From<BFPP.Solution>(os.GetPtr()).Pattern; }
		public static unsafe List<string> GetCategories(this OutputSolution os)
			{ return new List<string>(BFPP.Native.From<BFPP.Solution>(os.GetPtr()).Categories); }
		public static unsafe List<string> GetWords(this OutputSolution os)
			{ return new List<string>(BFPP.Native.From<BFPP.Solution>(os.GetPtr()).Words); }
	}

	public partial class OutputNodeMultiStrings : Output
	{
		/// <summary>
		/// The same constructor and R() pair recurs in every class below. The Result is stored only
		/// as a pointer, and all reads go back through R().
		/// </summary>
		internal unsafe OutputNodeMultiStrings(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public StringCollection Result()
		{
			StringCollection strings = new StringCollection();
			// A fresh StringCollection is filled on each call, holding the output texts in engine
			// order.
			strings.AddRange(R().Out.Texts().ToArray());
			return strings;
		}
	}

	// One input string and the string it becomes.
	public class OutputNodeSubstitution : Output
	{
		internal unsafe OutputNodeSubstitution(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public string Input() { return R().In.Text(); }
		public string Result() { return R().Out.Text(); }
		/// <summary>
		/// Ordinal string comparison, and R() is re-read for each side; a case change such as "st"
		/// to "St" counts as changed.
		/// </summary>
		public bool Changed() { return Input() != Result(); }

		public override void AppendToReport(StreamWriter fs)
		{
			// Writes a single line holding the whole input and output.
			OutputReport.Write(fs, this, new List<string> { OutputReport.Item("in", Input(), "out", Result()) });
		}
	}

	// Each word and its transform.
	public class OutputNodeMultiWordTransform : Output
	{
		internal unsafe OutputNodeMultiWordTransform(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public List<OutputWordTransform> Result()
		{
			BFPP.Result r = R();
			List<OutputWordTransform> list = new List<OutputWordTransform>();
			// When the input and output have the same number of words, they are paired by
			// position. For example, "St Main" to "Street Main" gives St→Street and Main→Main.
			// When the counts differ (a word was split or merged), the engine's change list is
			// used instead. Two empty word lists give an empty result.
			if (r.In.Words.Count == r.Out.Words.Count)
				for (int i = 0; i < r.In.Words.Count; i++)
					list.Add(new OutputWordTransform(r.In.Words[i].Text, r.Out.Words[i].Text));
			else
				foreach (BFPP.Change c in r.Changes)
					list.Add(new OutputWordTransform(c.In, c.Out));
			return list;
		}

		public override void AppendToReport(StreamWriter fs)
		{
			// One line per word pair, in the order Result() produced them.
			OutputReport.Write(fs, this, Result().ConvertAll(t => OutputReport.Item("word", t.Word, "transform", t.Transform)));
		}
	}

	// Phrases replaced by their standard, by rule (the library row that replaced them).
	public class OutputNodeMultiInputPhraseTransform : Output
	{
		internal unsafe OutputNodeMultiInputPhraseTransform(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public string Input() { return R().In.Text(); }
		public string ResultText() { return R().Out.Text(); }
		/// <summary>
		/// The engine's rule count, cast to uint; Result(rule) and Changed(rule) select by these
		/// rule numbers.
		/// </summary>
		public uint Rules() { return (uint)R().Rules; }
		public List<OutputPhraseTransform> Result()
			{ return R().Changes.ConvertAll(c => new OutputPhraseTransform(c.In, c.Out, c.Score, (uint)c.Rule, false)); }
		public List<OutputPhraseTransform> Result(uint rule) { return Result().FindAll(t => t.Rule == rule); }
		/// <summary>
		/// True only if some change under that rule has differing In and Out; a rule with no
		/// changes gives false.
		/// </summary>
		public bool Changed(uint rule) { return Result(rule).Exists(t => t.In != t.Out); }

		public override void AppendToReport(StreamWriter fs)
		{
			// The first line sums up the whole input, the whole output and the rule count; one
			// line per change follows.
			List<string> lines = new List<string> { OutputReport.Item("in", Input(), "out", ResultText(), "rules", Rules()) };
			lines.AddRange(Result().ConvertAll(t => OutputReport.Item("rule", t.Rule, "phrase", t.In, "standard", t.Out, "score", t.Score)));
			OutputReport.Write(fs, this, lines);
		}
	}

	// Each word, whether the library knows it, and what it becomes.
	public class OutputNodeKnownWord : Output
	{
		internal unsafe OutputNodeKnownWord(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public List<KnownWord> Result()
			{ return R().Changes.ConvertAll(c => new KnownWord { Word = c.In, Found = c.Found, Transform = c.Out }); }

		public override void AppendToReport(StreamWriter fs)
		{
			OutputReport.Write(fs, this, Result().ConvertAll(k => OutputReport.Item("word", k.Word, "found", k.Found, "transform", k.Transform)));
		}
	}

	// Each word with its categories and their likelihoods.
	public class OutputNodeLibVocab : Output
	{
		internal unsafe OutputNodeLibVocab(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }
		/// <summary>
		/// Filled on the first Result() call and handed out as is after that. Later reads do not
		/// see a new engine state, and edits a caller makes to the list show up in later reports.
		/// </summary>
		private List<OutputWordVocabStruct> result;

		public unsafe List<OutputWordVocabStruct> Result()
		{
			if (result == null)
			{
				result = new List<OutputWordVocabStruct>();
				foreach (BFPP.Word w in R().Out.Words)
				{
					// normWord is the text upper-cased with the invariant culture, so "main" gives
					// "MAIN" whatever the current culture.
					OutputWordVocabStruct s = new OutputWordVocabStruct { word = w.Text, normWord = w.Text.ToUpperInvariant(), arr = new List<OutputCategoryLikelihood>() };
					foreach (string[] cat in w.Cats)
						s.arr.Add(new OutputCategoryLikelihood((BFPP.OutputCategoryLikelihood*)new BFPP.CategoryLikelihoodData { Category = cat[0], Likelihood = cat[1] }.Ptr()));
					result.Add(s);
				}
			}
			return result;
		}

		public override void AppendToReport(StreamWriter fs)
		{
			List<string> lines = new List<string>();
			foreach (OutputWordVocabStruct s in Result())
				lines.Add(OutputReport.Item("word", s.word, "categories", string.Join(" ", s.arr.ConvertAll(c => c.GetCategory() + ":" + c.GetLikelihood()).ToArray())));
			OutputReport.Write(fs, this, lines);
		}
	}

	// The input without its noise words (one rule: the vocabulary's NOISE words).
	public class OutputNodeLibVocabNoise : Output
	{
		internal unsafe OutputNodeLibVocabNoise(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		/// <summary>
		/// Reports at least one rule even when the engine gives 0, matching the single noise rule.
		/// </summary>
		public uint Rules() { return (uint)Math.Max(1, R().Rules); }
		public bool SkipDefaultRule() { return false; }
		/// <summary>
		/// True when any change under that rule altered its text.
		/// </summary>
		public bool Changed(uint rule) { return Result().Exists(t => t.Rule == rule && t.In != t.Out); }
		public List<OutputPhraseTransform> Result()
			{ return R().Changes.ConvertAll(c => new OutputPhraseTransform(c.In, c.Out, c.Score, (uint)c.Rule, false)); }
		/// <summary>
		/// The Found flag of each change, in the same change order as Result() and FilteredWords(),
		/// so the three lists line up by index.
		/// </summary>
		public List<bool> AllNoise() { return R().Changes.ConvertAll(c => c.Found); }
		public List<StringCollection> FilteredWords()
		{
			// Each change's Items are copied into a new StringCollection per change.
			return R().Changes.ConvertAll(c => { StringCollection s = new StringCollection(); s.AddRange(c.Items.ToArray()); return s; });
		}

		public override void AppendToReport(StreamWriter fs)
		{
			List<string> lines = new List<string>();
			foreach (BFPP.Change c in R().Changes)
				lines.Add(OutputReport.Item("in", c.In, "out", c.Out, "allnoise", c.Found, "filtered", string.Join(" | ", c.Items.ToArray())));
			OutputReport.Write(fs, this, lines);
		}
	}

	// Entity or gender scores, the words assigned to each, and the identity.
	public class OutputNodeEntity : Output
	{
		internal unsafe OutputNodeEntity(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		/// <summary>
		/// Assignments apply only when the node type is GROUP_TOKEN_GENDER; for other types the
		/// form shows scores and identity alone.
		/// </summary>
		public bool UseAssignments() { return R().Node.Type == BFPP.NodeType.GROUP_TOKEN_GENDER; }
		public Dictionary<string, StringCollection> GetAssignments()
		{
			Dictionary<string, StringCollection> assignments = new Dictionary<string, StringCollection>();
			// Copies each engine assignment list into a new StringCollection under the same key.
			foreach (KeyValuePair<string, List<string>> a in R().Assignments)
			{
				assignments[a.Key] = new StringCollection();
				assignments[a.Key].AddRange(a.Value.ToArray());
			}
			return assignments;
		}
		/// <summary>
		/// Scores go through OutputReport.Whole, so the form and the report see whole non-negative
		/// numbers.
		/// </summary>
		public Dictionary<string, uint> GetScores() { return OutputReport.Whole(R().Scores); }
		public string GetIdentity() { return R().Identity; }

		public override void AppendToReport(StreamWriter fs)
		{
			// The identity comes first, then one line per score, then one line for each assigned
			// word.
			List<string> lines = new List<string> { OutputReport.Item("identity", GetIdentity()) };
			foreach (KeyValuePair<string, uint> s in GetScores())
				lines.Add(OutputReport.Item("entity", s.Key, "score", s.Value));
			foreach (KeyValuePair<string, StringCollection> a in GetAssignments())
				foreach (string word in a.Value)
					lines.Add(OutputReport.Item("assigned", a.Key, "word", word));
			OutputReport.Write(fs, this, lines);
		}
	}

	internal static class PatternStructs
	{
		/// <summary>
		/// One struct per solution. SoughtCat and RootCat both take the solution's root, Weight is
		/// always 1, Stop is always false, and MatchedString is the solution's words joined by
		/// single spaces.
		/// </summary>
		internal static List<OutputPatternSolutionStruct> Of(BFPP.Result r)
		{
			List<OutputPatternSolutionStruct> list = new List<OutputPatternSolutionStruct>();
			foreach (BFPP.Solution s in r.Solutions)
				list.Add(new OutputPatternSolutionStruct { Solutions = OutputReport.Solutions(s), SoughtCat = s.Root, RootCat = s.Root,
					NodeIndexInGroup = (uint)Math.Max(0, r.Node.Owner == null ? 0 : IndexInGroup(r.Node)), Weight = 1, Stop = false,
					MatchedString = string.Join(" ", s.Words.ToArray()) });
			return list;
		}

		private static int IndexInGroup(BFPP.NodeData n)
		{
			// Takes the owner's first child that contains n and returns n's position within it, or
			// 0 if none does. Example: owner children G1{a, b} and G2{c} give b → 1 and c → 0.
			BFPP.NodeData g = n.Owner.Nodes.Find(x => x.Nodes.Contains(n));
			return g == null ? 0 : g.Nodes.IndexOf(n);
		}

		internal static List<string> Lines(BFPP.Result r)
		{
			List<string> lines = new List<string>();
			foreach (BFPP.Solution s in r.Solutions)
				lines.Add(OutputReport.Item("root", s.Root, "pattern", string.Join(" ", s.Categories.ToArray()), "words", string.Join(" ", s.Words.ToArray())));
			return lines;
		}
	}

	// The patterns that the whole input matches, and each entity's count of them.
	public class OutputNodePatternIdentification : Output
	{
		internal unsafe OutputNodePatternIdentification(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public List<OutputPatternSolutionStruct> Result() { return PatternStructs.Of(R()); }
		public Dictionary<string, uint> GetScores() { return OutputReport.Whole(R().Scores); }

		/// <summary>
		/// Writes the raw solutions through PatternStructs.Lines, so the rounded scores from
		/// GetScores do not appear in the report.
		/// </summary>
		public override void AppendToReport(StreamWriter fs) { OutputReport.Write(fs, this, PatternStructs.Lines(R())); }
	}

	// The patterns that the whole input matches (the first is the parse) and the category of each word.
	public class OutputNodePatternParse : Output
	{
		internal unsafe OutputNodePatternParse(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public List<OutputPatternSolutionStruct> Result() { return PatternStructs.Of(R()); }
		public string GetRoot() { return R().Out.Root; }
		/// <summary>
		/// Pairs each output word's text with its category rather than with a transform.
		/// </summary>
		public List<OutputWordTransform> GetWordCategories() { return R().Out.Words.ConvertAll(w => new OutputWordTransform(w.Text, w.Cat)); }

		public override void AppendToReport(StreamWriter fs) { OutputReport.Write(fs, this, PatternStructs.Lines(R())); }
	}

	// The runs of words that the extraction patterns matched, over the input text.
	public class OutputNodePatternExtraction : Output
	{
		internal unsafe OutputNodePatternExtraction(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public string Input() { return R().In.Text(); }

		public List<OutputExtractionIteration> Result()
		{
			BFPP.Result r = R();
			OutputExtractionIteration it = new OutputExtractionIteration { wordRuns = new List<OutputExtractionPatternWordRun>(), phrases = new List<OutputExtractionPatternPhrase>() };
			uint start = 0;
			// Empty words are dropped first, so run offsets come only from the lengths of the
			// remaining words.
			List<BFPP.Word> words = r.In.Words.FindAll(w => w.Text.Length > 0);
			for (int i = 0; i < words.Count; i++)
			{
				// A word that is not the last ends one position past its text (at the separator),
				// and the next run starts one past that. For "ab cd": ab spans 0..2, cd starts at
				// 3 and, being last, ends at 3+2-1 = 4.
				uint end = start + (uint)words[i].Text.Length - (i == words.Count - 1 ? 1u : 0u);
				OutputExtractionPatternWordRunStatus status = OutputExtractionPatternWordRunStatus.WORD_RUN_NOT_CONSIDERED;
				// An input word that already has a category is discarded. Otherwise it counts as
				// considered when the output word at the same index has one, and as not considered
				// when it has none.
				if (words[i].Cat.Length > 0)
					status = OutputExtractionPatternWordRunStatus.WORD_RUN_DISCARDED;
				else if (i < r.Out.Words.Count && r.Out.Words[i].Cat.Length > 0)
					status = OutputExtractionPatternWordRunStatus.WORD_RUN_CONSIDERED;
				it.wordRuns.Add(new OutputExtractionPatternWordRun { startIndex = start, endIndex = end, status = status });
				start = end + 1;
			}
			// Phrases come from the solutions when there are any. Otherwise they come from the
			// changes, with the rule number as pattern and no solutions attached.
			if (r.Solutions.Count > 0)
				foreach (BFPP.Solution s in r.Solutions)
					it.phrases.Add(new OutputExtractionPatternPhrase { matchedString = string.Join(" ", s.Words.ToArray()), pattern = (uint)s.Pattern, simpleSolution = true, solutions = OutputReport.Solutions(s) });
			else
				foreach (BFPP.Change c in r.Changes)
					it.phrases.Add(new OutputExtractionPatternPhrase { matchedString = c.In, pattern = (uint)c.Rule, simpleSolution = true, solutions = new List<OutputSolution>() });
			// Always exactly one iteration holding every run and phrase.
			return new List<OutputExtractionIteration> { it };
		}

		public override void AppendToReport(StreamWriter fs)
		{
			List<string> lines = new List<string>();
			foreach (OutputExtractionIteration it in Result())
			{
				foreach (OutputExtractionPatternWordRun run in it.wordRuns)
					lines.Add(OutputReport.Item("run", Input().Substring((int)run.startIndex, (int)(run.endIndex - run.startIndex) + 1), "status", run.status));
				foreach (OutputExtractionPatternPhrase p in it.phrases)
					lines.Add(OutputReport.Item("phrase", p.matchedString, "pattern", p.pattern));
			}
			OutputReport.Write(fs, this, lines);
		}
	}

	// The locales whose patterns runs of the input match, by locale.
	public class OutputNodePatternGuessLocale : Output
	{
		internal unsafe OutputNodePatternGuessLocale(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public Dictionary<string, double> GetScores() { return new Dictionary<string, double>(R().Scores); }

		public List<OutputPatternLocaleGuessStruct> Result()
		{
			BFPP.Result r = R();
			List<OutputPatternLocaleGuessStruct> list = new List<OutputPatternLocaleGuessStruct>();
			// Defaults to MEDIUM when the node has no likelihood setting. An unparsable setting
			// gives the enum's zero value, since TryParse overwrites its out argument.
			LocalePatternLikelihood like = LocalePatternLikelihood.LOCALE_PATTERN_LIKELIHOOD_MEDIUM;
			if (r.Node.Get("likelihood").Length > 0)
				Enum.TryParse(r.Node.Get("likelihood"), out like);
			foreach (KeyValuePair<string, double> s in r.Scores)
			{
				OutputPatternLocaleGuessStruct g = new OutputPatternLocaleGuessStruct { Phrases = new List<OutputPatternPhraseLocaleGuessStruct>(),
					SoughtCat = s.Key, RootCat = s.Key, Like = like, Score = s.Value, Stop = r.Node.Get("stopflag") == "1" };
				// The phrases are the solutions whose root equals this locale key, so a locale
				// with no matching solution has an empty phrase list.
				foreach (BFPP.Solution sol in r.Solutions.FindAll(x => x.Root == s.Key))
					g.Phrases.Add(new OutputPatternPhraseLocaleGuessStruct { Phrase = string.Join(" ", sol.Words.ToArray()), Solutions = OutputReport.Solutions(sol) });
				list.Add(g);
			}
			return list;
		}

		public override void AppendToReport(StreamWriter fs)
		{
			List<string> lines = new List<string>();
			foreach (OutputPatternLocaleGuessStruct g in Result())
				lines.Add(OutputReport.Item("locale", g.RootCat, "score", g.Score, "phrases", string.Join(" | ", g.Phrases.ConvertAll(p => p.Phrase).ToArray())));
			OutputReport.Write(fs, this, lines);
		}
	}

	// Each token and its text.
	public class OutputNodeTokenMappings : Output
	{
		internal unsafe OutputNodeTokenMappings(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public List<OutputTokenPair> Result()
			{ return R().Out.Words.FindAll(w => w.Token.Length > 0).ConvertAll(w => new OutputTokenPair { Token = w.Token, Substring = w.Text }); }

		public override void AppendToReport(StreamWriter fs)
		{
			OutputReport.Write(fs, this, Result().ConvertAll(p => OutputReport.Item("token", p.Token, "substring", p.Substring)));
		}
	}

	internal static class GuessLines
	{
		/// <summary>
		/// Keeps only changes whose Found flag is set; each one becomes a match of input text to
		/// language, tagged with its rule.
		/// </summary>
		internal static List<OutputPhraseTransform> Matches(BFPP.Result r)
			{ return r.Changes.FindAll(c => c.Found).ConvertAll(c => new OutputPhraseTransform(c.In, c.Out, c.Score, (uint)c.Rule, false)); }

		internal static List<string> Lines(BFPP.Result r)
		{
			// Match lines come first, then one score line per language, with scores left
			// unrounded.
			List<string> lines = Matches(r).ConvertAll(m => OutputReport.Item("match", m.In, "language", m.Out, "rule", m.Rule));
			foreach (KeyValuePair<string, double> s in r.Scores)
				lines.Add(OutputReport.Item("language", s.Key, "score", s.Value));
			return lines;
		}
	}

	// The matches of the regex library's language hints, and each language's score.
	public class OutputNodeLibRegexGuess : Output
	{
		internal unsafe OutputNodeLibRegexGuess(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public uint Rules() { return (uint)R().Rules; }
		public List<OutputPhraseTransform> Result() { return GuessLines.Matches(R()); }
		/// <summary>
		/// A copy of the engine's scores, so changing the returned dictionary does not touch the
		/// Result.
		/// </summary>
		public Dictionary<string, double> GetScores() { return new Dictionary<string, double>(R().Scores); }

		public override void AppendToReport(StreamWriter fs) { OutputReport.Write(fs, this, GuessLines.Lines(R())); }
	}

	public class OutputGroupLibRegexGuess : Output
	{
		internal unsafe OutputGroupLibRegexGuess(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public uint Rules() { return (uint)R().Rules; }
		public List<OutputPhraseTransform> Result() { return GuessLines.Matches(R()); }
		public Dictionary<string, double> GetScores() { return new Dictionary<string, double>(R().Scores); }

		public override void AppendToReport(StreamWriter fs) { OutputReport.Write(fs, this, GuessLines.Lines(R())); }
	}

	// Each word and the language the scheme gives it ("" for none), and each language's score.
	public class OutputGroupLibSchemeLanguage : Output
	{
		internal unsafe OutputGroupLibSchemeLanguage(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		/// <summary>
		/// Result lists every change, while the report goes through GuessLines and so lists only
		/// the changes with Found set.
		/// </summary>
		public List<OutputWordTransform> Result() { return R().Changes.ConvertAll(c => new OutputWordTransform(c.In, c.Out)); }
		public Dictionary<string, double> GetScores() { return new Dictionary<string, double>(R().Scores); }

		public override void AppendToReport(StreamWriter fs) { OutputReport.Write(fs, this, GuessLines.Lines(R())); }
	}

	// The language or locale candidates with their scores in percent, best first.
	public class OutputNodeGuessScoring : Output
	{
		internal unsafe OutputNodeGuessScoring(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		/// <summary>
		/// Candidates and Scores are parallel lists in change order, so index i of one matches
		/// index i of the other.
		/// </summary>
		public List<string> Candidates() { return R().Changes.ConvertAll(c => c.In); }
		public List<double> Scores() { return R().Changes.ConvertAll(c => c.Score); }
		public string GetBest() { return R().Identity; }

		public override void AppendToReport(StreamWriter fs)
		{
			List<string> lines = R().Changes.ConvertAll(c => OutputReport.Item("candidate", c.In, "score", c.Score));
			// The best candidate is placed before the candidate lines, which keep change order.
			lines.Insert(0, OutputReport.Item("best", GetBest()));
			OutputReport.Write(fs, this, lines);
		}
	}

	// The suggestions for each word unknown to the vocabulary, by rule (rule 0: one edit away, rule 1: two).
	public class OutputNodeSpeller : Output
	{
		internal unsafe OutputNodeSpeller(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public uint Rules() { return (uint)R().Rules; }
		public List<OutputMultiOutputTransform> Result()
		{
			// Each suggestion item is split on tabs and needs at least three fields: field 0 is
			// the suggestion text, field 2 is passed as the second constructor argument and field
			// 1 as the third, both parsed with the invariant culture. Example: "color\t0.9\t1"
			// gives OutputSpellerQuery("color", 1, 0.9); a missing field or an unparsable number
			// throws.
			return R().Changes.ConvertAll(c => new OutputMultiOutputTransform { In = c.In, Rule = (uint)c.Rule, Suggestions = c.Items.ConvertAll(s =>
				{ string[] f = s.Split('\t'); return new OutputSpellerQuery(f[0], double.Parse(f[2], CultureInfo.InvariantCulture), double.Parse(f[1], CultureInfo.InvariantCulture)); }) });
		}
		public List<OutputMultiOutputTransform> Result(uint rule) { return Result().FindAll(t => t.Rule == rule); }
		/// <summary>
		/// True when any change carries that rule, even if its suggestion list is empty.
		/// </summary>
		public bool Changed(uint rule) { return Result(rule).Count > 0; }

		public override void AppendToReport(StreamWriter fs)
		{
			List<string> lines = new List<string>();
			// One line per suggestion, so a word with no suggestions writes nothing.
			foreach (OutputMultiOutputTransform t in Result())
				foreach (OutputSpellerQuery q in t.Suggestions)
					lines.Add(OutputReport.Item("word", t.In, "rule", t.Rule, "suggestion", q.Out, "score", q.Score));
			OutputReport.Write(fs, this, lines);
		}
	}

	// Whether the rule's conditions hold for the tokens.
	public class OutputNodeTokenCombRule : Output
	{
		internal unsafe OutputNodeTokenCombRule(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		/// <summary>
		/// Satisfied only when the identity is exactly "1"; any other string, including "", means
		/// not satisfied.
		/// </summary>
		public bool Satisfied() { return R().Identity == "1"; }
		/// <summary>
		/// Reads the "weight" score by key, which throws KeyNotFoundException if the engine gave
		/// none.
		/// </summary>
		public double Weight() { return R().Scores["weight"]; }
		public List<OutputWordTransform> Conditions() { return R().Changes.ConvertAll(c => new OutputWordTransform(c.In, c.Out)); }
		public List<bool> ConditionsMet() { return R().Changes.ConvertAll(c => c.Found); }

		public override void AppendToReport(StreamWriter fs)
		{
			List<string> lines = R().Changes.ConvertAll(c => OutputReport.Item("condition", c.In, "words", c.Out, "met", c.Found));
			// The summary line comes first, then one line per condition with its words and whether
			// it was met.
			lines.Insert(0, OutputReport.Item("satisfied", Satisfied(), "weight", Weight()));
			OutputReport.Write(fs, this, lines);
		}
	}

	// Each member rule of the group and whether it is satisfied.
	public class OutputGroupTokenCombRule : Output
	{
		internal unsafe OutputGroupTokenCombRule(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		/// <summary>
		/// The rule count is the number of changes, and RuleNames, Satisfied and Weights are
		/// parallel lists in that order.
		/// </summary>
		public uint Rules() { return (uint)R().Changes.Count; }
		public List<string> RuleNames() { return R().Changes.ConvertAll(c => c.In); }
		public List<bool> Satisfied() { return R().Changes.ConvertAll(c => c.Found); }
		public List<double> Weights() { return R().Changes.ConvertAll(c => c.Score); }

		public override void AppendToReport(StreamWriter fs)
		{
			OutputReport.Write(fs, this, R().Changes.ConvertAll(c => OutputReport.Item("rule", c.In, "satisfied", c.Found, "weight", c.Score)));
		}
	}

	// The match code of each token combination rule, and the score against the threshold.
	public class OutputNodeMatchcodeLayout : Output
	{
		internal unsafe OutputNodeMatchcodeLayout(DefNode node, BFPP.Result r) : base(OutputReport.Handle(r), node) { }
		private unsafe BFPP.Result R() { return OutputReport.Of(m_pOutput); }

		public string GetMatchcode() { return R().Identity; }
		public List<OutputMatchcodeStringPair> Result()
		{
			List<OutputMatchcodeStringPair> pairs = new List<OutputMatchcodeStringPair>();
			foreach (BFPP.Change c in R().Changes)
				pairs.Add(new OutputMatchcodeStringPair((uint)c.Rule, c.In, c.Out, pairs.Exists(p => p.encoded == c.Out && c.Out.Length > 0), c.Score, c.Found));
			return pairs;
		}
		public List<OutputMatchScoreThresholdStruct> Thresholds()
			{ return R().Changes.ConvertAll(c => new OutputMatchScoreThresholdStruct((uint)c.Rule, c.In, c.Score, c.Found)); }

		public override void AppendToReport(StreamWriter fs)
		{
			OutputReport.Write(fs, this, Result().ConvertAll(p => OutputReport.Item("rule", p.rule, "unencoded", p.unencoded, "encoded", p.encoded,
				"duplicate", p.isDuplicate, "score", p.score, "passed", p.passed)));
		}
	}
}
