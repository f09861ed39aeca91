/*
 * Runs single nodes of the sample QKB's definitions on short strings and checks the typed output
 * each one returns. Each test looks up a node by definition name and node title in the ENUSA
 * locale through the PropertiesEditorTests helpers. It then usually feeds text through Test, which
 * wraps the text in an InputUnparsed, asks the node for its unparsed output at a sensitivity,
 * destroys the input and checks the output's type and validity. A few tests pass a token-to-string
 * map as InputParsed instead, and one writes a whole definition's report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FendeVel.BlueFusionPP;
using Xunit;

namespace CustMan.Tests
{
	// The test outputs of the node kinds on the sample QKB, got as TestingFormView gets them.
	public class EngineOutputTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own sample QKB,
		/// released in Dispose.
		/// </summary>
		private readonly SampleQkb sample = new SampleQkb();

		public void Dispose()
		{
			sample.Dispose();
		}

		private Definition Def(string name)
		{
			return PropertiesEditorTests.Def(sample.Enusa(), name);
		}

		/// <summary>
		/// Finds the node with this title in the named definition of ENUSA; a test casts it when it
		/// needs a particular node kind, as the token combination rule test does.
		/// </summary>
		private DefNode Node(string definition, string title)
		{
			return PropertiesEditorTests.Node(sample.Enusa(), definition, title);
		}

		/// <summary>
		/// The input is destroyed right after GetUnparsedOutput and before the asserts, so the
		/// returned output must stand without it. A type other than T or an invalid output fails
		/// the test here rather than in a later cast. Sensitivity defaults to 85, the value most
		/// tests use.
		/// </summary>
		private static T Test<T>(DefNode node, string text, int sensitivity = 85) where T : Output
		{
			InputUnparsed input = new InputUnparsed();
			input.SetText(text);
			Output output = node.GetUnparsedOutput(input, sensitivity);
			input.Destroy();
			Assert.IsType<T>(output);
			Assert.True(output.Valid());
			return (T)output;
		}

		[Fact]
		public void ChopSplitsTheNormalizedInputIntoWordsUnparsedAndParsed()
		{
			DefNode chop = Node("Name", "Words");
			// Punctuation is dropped and the words are uppercased: "Mr. John Q Smith, Jr." gives
			// five words with no period or comma left.
			Assert.Equal(new[] { "MR", "JOHN", "Q", "SMITH", "JR" }, Test<OutputNodeMultiStrings>(chop, "Mr. John Q Smith, Jr.").Result().Cast<string>());

			InputParsed parsed = new InputParsed();
			// Parsed input skips tokenizing: the node gets token values from the map and returns
			// them uppercased, here ANN then LEE.
			parsed.SetTokenStringMap(new Dictionary<string, string> { { "Given Name", "ann" }, { "Family Name", "lee" } });
			OutputNodeMultiStrings o = (OutputNodeMultiStrings)chop.GetParsedOutput(parsed, 85);
			parsed.Destroy();
			Assert.Equal(new[] { "ANN", "LEE" }, o.Result().Cast<string>());
			// Destroy is observable through Valid: an output that was valid reports itself invalid
			// once destroyed.
			o.Destroy();
			Assert.False(o.Valid());
		}

		[Fact]
		public void UppercaseSubstitutesTheTrimmedInput()
		{
			OutputNodeSubstitution o = Test<OutputNodeSubstitution>(Node("Name", "Uppercase"), "  mr john  public ");
			// Input() is the text trimmed at both ends with the double space between john and
			// public squeezed to one; Changed holds because the uppercased result differs from it.
			Assert.Equal("mr john public", o.Input());
			Assert.Equal("MR JOHN PUBLIC", o.Result());
			Assert.True(o.Changed());
		}

		[Fact]
		public void VocabularyGivesEachWordItsCategories()
		{
			// Each word carries its own list of category/likelihood pairs: JOHN has one, GIVEN at
			// HIGH, JR has SUFFIX alone, and PUBLIC has an empty list rather than no entry.
			List<OutputWordVocabStruct> words = Test<OutputNodeLibVocab>(Node("Name", "Name words"), "mr john q public jr").Result();
			Assert.Equal(new[] { "MR", "JOHN", "Q", "PUBLIC", "JR" }, words.Select(w => w.word));
			Assert.Equal("GIVEN:HIGH", string.Join(" ", words[1].arr.Select(c => c.GetCategory() + ":" + c.GetLikelihood())));
			Assert.Equal("SUFFIX", words[4].arr.Single().GetCategory());
			Assert.Empty(words[3].arr);
		}

		[Fact]
		public void SchemeMatchReplacesPhrasesByTheirStandard()
		{
			// Only ST matches the scheme, so exactly one transform comes back; ResultText is the
			// whole input with that phrase replaced. Changed takes the transform's rule index, and
			// Rules counts more rules than that index.
			OutputNodeMultiInputPhraseTransform o = Test<OutputNodeMultiInputPhraseTransform>(Node("Address Match", "Street types"), "12 main st");
			OutputPhraseTransform t = o.Result().Single();
			Assert.Equal("ST", t.In);
			Assert.Equal("STREET", t.Out);
			Assert.Equal("12 MAIN STREET", o.ResultText());
			Assert.True(o.Changed(t.Rule));
			Assert.True(o.Rules() > t.Rule);
		}

		[Fact]
		public void PatternParseAndTokenMappingsFollowTheGrammar()
		{
			// First() takes the first solution found; its single pattern holds one category per
			// word, in input order.
			OutputPatternSolutionStruct s = Test<OutputNodePatternParse>(Node("Name", "Name patterns"), "mr john q smith jr").Result().First();
			Assert.Equal("NAME", s.RootCat);
			Assert.Equal(new[] { "PREFIX", "GIVEN", "INITIAL", "FAMILY", "SUFFIX" }, s.Solutions.Single().GetCategories());

			List<OutputTokenPair> tokens = Test<OutputNodeTokenMappings>(Node("Name", "Map to tokens"), "mr john q smith jr").Result();
			// The pairs are joined in the order the node returns them, each written as
			// token=substring.
			Assert.Equal("Prefix=MR Given Name=JOHN Middle Name=Q Family Name=SMITH Suffix=JR", string.Join(" ", tokens.Select(p => p.Token + "=" + p.Substring)));
		}

		[Fact]
		public void MatchCodeIsBuiltFromTheEncodedTokensAndNarrowsWithSensitivity()
		{
			DefNode layout = Node("Name Match", "Match code layout");
			// At sensitivity 85 the pair holds the match code before and after encoding: the words
			// are joined by a space unencoded and by $ encoded. At 50 the same name narrows to
			// J$S.
			OutputMatchcodeStringPair pair = Test<OutputNodeMatchcodeLayout>(layout, "john smith", 85).Result().Single();
			Assert.Equal("JN SMT", pair.unencoded);
			Assert.Equal("JN$SMT", pair.encoded);
			Assert.True(pair.passed);
			Assert.Equal("J$S", Test<OutputNodeMatchcodeLayout>(layout, "john smith", 50).GetMatchcode());

			InputParsed parsed = new InputParsed();
			// Tokens come straight from the map, so johnson and william give JNSN$WLM without any
			// parsing.
			parsed.SetTokenStringMap(new Dictionary<string, string> { { "Given Name", "johnson" }, { "Family Name", "william" } });
			Assert.Equal("JNSN$WLM", ((OutputNodeMatchcodeLayout)layout.GetParsedOutput(parsed, 85)).GetMatchcode());
			parsed.Destroy();
		}

		[Fact]
		public void SpellerSuggestsAVocabularyWordForAnUnknownWord()
		{
			// The misspelt JHON comes back as In with rule 0, and JOHN is its first suggestion;
			// the node reports two rules.
			OutputNodeSpeller o = Test<OutputNodeSpeller>(Node("Name Match", "Correct names"), "jhon smith");
			OutputMultiOutputTransform t = o.Result().Single();
			Assert.Equal("JHON", t.In);
			Assert.Equal(0u, t.Rule);
			Assert.Equal("JOHN", t.Suggestions.First().Out);
			Assert.Equal(2u, o.Rules());
		}

		[Fact]
		public void RegexGuessAndGuessScoringFindTheLanguage()
		{
			// Two telltale words match, CALLE and DEL, and SPANISH scores 2.0 while SOL adds
			// nothing; the scoring node on the same text then picks SPANISH as best.
			OutputNodeLibRegexGuess guess = Test<OutputNodeLibRegexGuess>(Node("Language", "Telltale words"), "calle del sol");
			Assert.Equal(new[] { "CALLE", "DEL" }, guess.Result().Select(m => m.In));
			Assert.Equal(2.0, guess.GetScores()["SPANISH"]);
			Assert.Equal("SPANISH", Test<OutputNodeGuessScoring>(Node("Language", "Score languages"), "calle del sol").GetBest());
		}

		[Fact]
		public void TokenCombRuleHoldsWhenTheTokensHaveTheCategories()
		{
			DefNodeTokenCombRule rule = (DefNodeTokenCombRule)Node("Name Match", "Given + Family");
			// The conditions are set on the node before it runs; each names a token, a category, a
			// likelihood and a flag. With only "john" the Given Name condition holds and the
			// Family Name one does not, so ConditionsMet is true, false and the rule is not
			// satisfied.
			rule.Conditions(new List<Condition> { new Condition("Given Name", "GIVEN", Likelihood.LIKELIHOOD_HIGH, false),
				new Condition("Family Name", "FAMILY", Likelihood.LIKELIHOOD_HIGH, false) });
			Assert.True(Test<OutputNodeTokenCombRule>(rule, "john smith").Satisfied());
			OutputNodeTokenCombRule alone = Test<OutputNodeTokenCombRule>(rule, "john");
			Assert.False(alone.Satisfied());
			Assert.Equal(new[] { true, false }, alone.ConditionsMet());
		}

		[Fact]
		public void GenderGroupAssignsWordsAndScoresGenders()
		{
			// MR and JOHN are assigned to MALE, the MALE score comes to 6 and the identity is M.
			OutputNodeEntity o = Test<OutputNodeEntity>(Node("Gender", "Token gender"), "mr john smith");
			Assert.True(o.UseAssignments());
			Assert.Equal(new[] { "MR", "JOHN" }, o.GetAssignments()["MALE"].Cast<string>());
			Assert.Equal(6u, o.GetScores()["MALE"]);
			Assert.Equal("M", o.GetIdentity());
		}

		[Fact]
		public void AnInputLongerThanTheMaximumIsRefused()
		{
			InputUnparsed input = new InputUnparsed();
			// One character over Constants.MAX_CHARS_STRING makes SetText itself throw, before any
			// node sees the input.
			Assert.Throws<BFExceptionSingle>(() => input.SetText(new string('a', Constants.MAX_CHARS_STRING + 1)));
		}

		[Fact]
		public void DefinitionReportHoldsEachNodesOutput()
		{
			// The report goes through a StreamWriter into memory; Flush is needed before the
			// stream is read, or text could still sit in the writer's buffer.
			MemoryStream stream = new MemoryStream();
			StreamWriter writer = new StreamWriter(stream);
			Def("Name").AppendToReport(writer, "mr john q smith jr");
			writer.Flush();
			string report = System.Text.Encoding.UTF8.GetString(stream.ToArray());
			// A leading U+FEFF is trimmed so that StartsWith sees the Definition element itself.
			Assert.StartsWith("<Definition name=\"Name\"", report.TrimStart('\uFEFF'));
			// Carriage returns are removed so the expected \n breaks match whatever line ending
			// the writer uses.
			Assert.Contains("<Node name=\"Words\">\n<OutputNodeMultiStrings>\nMR\nJOHN\nQ\nSMITH\nJR\n</OutputNodeMultiStrings>", report.Replace("\r", ""));
			Assert.Contains("<Item root=\"NAME\" pattern=\"PREFIX GIVEN INITIAL FAMILY SUFFIX\"", report);
			Assert.Contains("<Item token=\"Given Name\" substring=\"JOHN\"/>", report);
			// No node in the definition failed while the report was built: an Exception element
			// would appear in its place.
			Assert.DoesNotContain("<Exception>", report);
		}
	}
}
