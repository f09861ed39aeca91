/*
 * Gives each node and group kind its test output: the engine's BFPP.Rules.Test runs the node on a
 * test input, and the resulting BFPP.Result is wrapped in the Output class that displays that
 * kind. Unparsed input enters as raw text through BFPP.Rules.Start. Parsed input becomes a
 * BFPP.Flow with one word per non-blank token value, tagged with the token name. Both paths share
 * one environment built by TestEnv, which clamps the sensitivity and lets the engine resolve
 * called definitions and find a data type's tokens through the node's locale and its parents. Some
 * kinds override only GetUnparsedOutput, so their test here always starts from raw text.
 */
using System;
using System.Collections.Generic;

namespace FendeVel.BlueFusionPP
{
  // The test outputs of the node and group kinds. A node is tested on the test input run through the nodes before it
  // in its definition (a parsed input: one word per filled token, carrying the token); the engine's flow rules (BFPP.Rules,
  // table at its top) compute the values from the input, the node's settings and its library file, and the node's Output
  // kind holds them.
  public abstract partial class DefNode
  {
    internal BFPP.Result Test(InputUnparsed input, int sensitivity)
    {
      // The engine builds its starting flow from the raw text itself; no tokens are assigned
      // beforehand.
      return BFPP.Rules.Test(Data(), BFPP.Rules.Start(input.GetText()), TestEnv(sensitivity));
    }

    internal BFPP.Result Test(InputParsed input, int sensitivity)
    {
      // Words follow the order in which the token map gives its pairs. Values are trimmed and
      // blank ones skipped: {GIVEN: " Ann ", FAMILY: ""} gives the single word "Ann" tagged GIVEN.
      BFPP.Flow flow = new BFPP.Flow();
      foreach (KeyValuePair<string, string> token in input.GetTokenStringMap())
        if (token.Value.Trim().Length > 0)
          flow.Words.Add(new BFPP.Word { Text = token.Value.Trim(), Token = token.Key });
      return BFPP.Rules.Test(Data(), flow, TestEnv(sensitivity));
    }

    // Called definitions are resolved from this node's locale; a data type's tokens are found there or in a parent.
    private BFPP.Env TestEnv(int sensitivity)
    {
      // The locale is read once, when the environment is built; both lambdas below use it later,
      // while the engine runs.
      Locale locale = m_pDefinition.GetLocale();
      return new BFPP.Env
      {
        Sensitivity = Math.Min(Constants.SENSITIVITY_MAX, Math.Max(Constants.SENSITIVITY_MIN, sensitivity)),
        Resolve = (caller, name) => locale.Resolve(caller.Datatype, name),
        Tokens = datatype =>
        {
          List<string> tokens = new List<string>();
          // The search stops at the first locale in the chain that yields at least one token. A
          // locale that holds the data type with no tokens lets the search go on to its parent. An
          // unknown data type gives an empty list.
          for (Locale l = locale; l != null && tokens.Count == 0; l = l.GetParent())
            if (l.FindDatatype(datatype) != null)
              l.FindDatatype(datatype).Tokens.ForEach(t => tokens.Add(t.Name));
          return tokens;
        }
      };
    }
  }
  public partial class DefNodeCaseConcatenator
  {
    /// <summary>
    /// Raw text only; the result is shown as several strings, as for the token concatenator,
    /// embedded case and chop kinds.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiStrings(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeDefaultCasing
  {
    /// <summary>
    /// Raw text only; the result is read as per-word transforms, the display that the phonetics,
    /// regex match, regex normalization and match encoding kinds also use.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeDefaultCategories
  {
    /// <summary>
    /// Both input kinds are tested and shown with the vocabulary output, which the regex
    /// categorization, number check and word analysis kinds also use.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeEmbedDefinitionCase
  {
    /// <summary>
    /// Both input kinds give the same strings output; any definition the engine calls for this node
    /// is looked up through TestEnv's Resolve.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiStrings(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiStrings(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeEmbedDefinitionGuessLanguage
  {
    /// <summary>
    /// Raw text only, shown with the guess scoring output that DefNodeGuessScoring uses for both
    /// input kinds.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeGuessScoring(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeEmbedDefinitionTokenize
  {
    /// <summary>
    /// Raw text only; the result is read as token mappings, like the token mapping kinds and
    /// GroupExtraction.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeTokenMappings(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeEntityScoring
  {
    /// <summary>
    /// Shares the entity output with GroupTokenGender; parsed words reach the engine tagged with
    /// their token names.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeEntity(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeEntity(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeGuessScoring
  {
    /// <summary>
    /// The same output for both inputs; the embedded language guess kind uses this output for raw
    /// text only.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeGuessScoring(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeGuessScoring(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibChop
  {
    /// <summary>
    /// Both inputs give strings, the same pairing that GroupLibChop uses for groups.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiStrings(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiStrings(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibPhonetics
  {
    /// <summary>
    /// Word transform output for both inputs, the same as GroupLibPhonetics.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibRegexCategorization
  {
    /// <summary>
    /// Read through the vocabulary output, as GroupLibRegexCategorization is.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibRegexGuess
  {
    /// <summary>
    /// No other kind here uses OutputNodeLibRegexGuess; the group counterpart uses
    /// OutputGroupLibRegexGuess and takes raw text only.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeLibRegexGuess(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeLibRegexGuess(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibRegexKnownPattern
  {
    /// <summary>
    /// Known word output, shared with the scheme known word node and both known word groups; the
    /// regex known pattern group tests raw text only.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeKnownWord(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeKnownWord(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibRegexMatch
  {
    /// <summary>
    /// Both inputs give a word transform output, like GroupLibRegexMatch.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibRegexNormalization
  {
    /// <summary>
    /// Shown as word transforms rather than substitutions, unlike the preprocessing and
    /// postprocessing kinds.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibRegexPostprocessing
  {
    /// <summary>
    /// Substitution output for both inputs; every preprocessing, postprocessing, trim and uppercase
    /// kind uses it.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibRegexPreprocessing
  {
    /// <summary>
    /// Same substitution output as its postprocessing sibling and GroupLibRegexPreprocessing.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibRegexTransform
  {
    /// <summary>
    /// Phrase transform output for both inputs; the scheme extraction and identification kinds use
    /// it for raw text only.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibSchemeExtraction
  {
    /// <summary>
    /// Raw text only, with the same phrase transform output as the scheme identification and regex
    /// transform kinds.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibSchemeIdentification
  {
    /// <summary>
    /// Raw text only, shown like scheme extraction.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibSchemeKnownWord
  {
    /// <summary>
    /// Both inputs are tested here, while GroupLibSchemeKnownWord tests raw text only.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeKnownWord(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeKnownWord(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibSchemeMatch
  {
    /// <summary>
    /// Shown as phrase transforms, whereas the regex match kind is shown as per-word transforms.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibSchemePreprocessing
  {
    /// <summary>
    /// Substitution output for both inputs, the same as GroupLibSchemePreprocessing.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibVocab
  {
    /// <summary>
    /// Vocabulary output; the noise variant below has its own output class.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeLibVocabNoise
  {
    /// <summary>
    /// OutputNodeLibVocabNoise is shared only with GroupLibVocabNoise.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeLibVocabNoise(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeLibVocabNoise(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeMatchEncoding
  {
    /// <summary>
    /// Per-word transform output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeMatchScoreThreshold
  {
    /// <summary>
    /// Shown with the matchcode layout output, the same class that DefNodeMatchcodeLayout uses, for
    /// both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMatchcodeLayout(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMatchcodeLayout(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeMatchcodeLayout
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMatchcodeLayout(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMatchcodeLayout(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeNormalizationTrim
  {
    /// <summary>
    /// Trimming results are shown as substitutions, like the uppercase kinds after it.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeNormalizationUppercase
  {
    /// <summary>
    /// Substitution output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeNormalizationUppercaseMatch
  {
    /// <summary>
    /// Substitution output for both inputs, the same as GroupNormalizationMatch.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeNumberCheck
  {
    /// <summary>
    /// Vocabulary output for both inputs, although the kind checks numbers.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
  }
  public partial class DefNodePatternExtraction
  {
    /// <summary>
    /// Raw text only; the summary kind and GroupPatternExtraction share this output class.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodePatternExtraction(this, Test(input, sensitivity)); }
  }
  public partial class DefNodePatternExtractionSummary
  {
    /// <summary>
    /// Raw text only, with the plain extraction kind's output class.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodePatternExtraction(this, Test(input, sensitivity)); }
  }
  public partial class DefNodePatternGuessLocale
  {
    /// <summary>
    /// Raw text only; GroupPatternGuessLocale uses the same output class.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodePatternGuessLocale(this, Test(input, sensitivity)); }
  }
  public partial class DefNodePatternIdentification
  {
    /// <summary>
    /// Raw text only; GroupPatternIdentification uses the same output class.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodePatternIdentification(this, Test(input, sensitivity)); }
  }
  public partial class DefNodePatternParse
  {
    /// <summary>
    /// Raw text only; GroupPatternParse uses the same output class.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodePatternParse(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeSpeller
  {
    /// <summary>
    /// Speller output for both inputs, as for GroupSpeller.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSpeller(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSpeller(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeTokenCombRule
  {
    /// <summary>
    /// The node output class, whereas GroupTokenCombRule uses OutputGroupTokenCombRule.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeTokenCombRule(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeTokenCombRule(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeTokenConcatenator
  {
    /// <summary>
    /// Strings output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiStrings(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiStrings(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeTokenMappingExtraction
  {
    /// <summary>
    /// Token mappings for both inputs; the parse kind below takes raw text only.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeTokenMappings(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeTokenMappings(this, Test(input, sensitivity)); }
  }
  public partial class DefNodeTokenMappingParse
  {
    /// <summary>
    /// Raw text only, shown as token mappings.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeTokenMappings(this, Test(input, sensitivity)); }
  }
  public partial class GroupCategorization
  {
    /// <summary>
    /// A group tested like a node through the inherited Test; raw text only, with vocabulary
    /// output.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
  }
  public partial class GroupExtraction
  {
    /// <summary>
    /// Raw text only; the result is read as token mappings.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeTokenMappings(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibChop
  {
    /// <summary>
    /// Strings for both inputs, as for DefNodeLibChop.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiStrings(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiStrings(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibPhonetics
  {
    /// <summary>
    /// Per-word transforms for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibRegexCategorization
  {
    /// <summary>
    /// Vocabulary output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibRegexGuess
  {
    /// <summary>
    /// Raw text only, with the group's own regex guess output class rather than the node's.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputGroupLibRegexGuess(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibRegexKnownPattern
  {
    /// <summary>
    /// Raw text only, whereas the node counterpart also accepts parsed input.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeKnownWord(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibRegexMatch
  {
    /// <summary>
    /// Per-word transforms for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibRegexNormalization
  {
    /// <summary>
    /// Per-word transforms for both inputs, as for the node counterpart.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibRegexPostprocessing
  {
    /// <summary>
    /// Substitution output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibRegexPreprocessing
  {
    /// <summary>
    /// Substitution output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibRegexTransform
  {
    /// <summary>
    /// Phrase transform output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibSchemeExtraction
  {
    /// <summary>
    /// Raw text only, phrase transform output.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibSchemeIdentification
  {
    /// <summary>
    /// Raw text only, phrase transform output.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibSchemeKnownWord
  {
    /// <summary>
    /// Raw text only, known word output.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeKnownWord(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibSchemeLanguage
  {
    /// <summary>
    /// Raw text only; no other kind here uses OutputGroupLibSchemeLanguage.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputGroupLibSchemeLanguage(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibSchemeMatch
  {
    /// <summary>
    /// Phrase transform output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiInputPhraseTransform(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibSchemePreprocessing
  {
    /// <summary>
    /// Substitution output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibVocab
  {
    /// <summary>
    /// Vocabulary output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
  }
  public partial class GroupLibVocabNoise
  {
    /// <summary>
    /// Noise vocabulary output, shared with DefNodeLibVocabNoise.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeLibVocabNoise(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeLibVocabNoise(this, Test(input, sensitivity)); }
  }
  public partial class GroupNormalization
  {
    /// <summary>
    /// Substitution output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class GroupNormalizationMatch
  {
    /// <summary>
    /// Substitution output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class GroupNormalizationStandardization
  {
    /// <summary>
    /// Shown as substitutions, whereas GroupTokenStandardization is shown as per-word transforms.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSubstitution(this, Test(input, sensitivity)); }
  }
  public partial class GroupPatternExtraction
  {
    /// <summary>
    /// Raw text only, with the pattern extraction output.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodePatternExtraction(this, Test(input, sensitivity)); }
  }
  public partial class GroupPatternGuessLocale
  {
    /// <summary>
    /// Raw text only, with the locale guess output.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodePatternGuessLocale(this, Test(input, sensitivity)); }
  }
  public partial class GroupPatternIdentification
  {
    /// <summary>
    /// Raw text only, with the pattern identification output.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodePatternIdentification(this, Test(input, sensitivity)); }
  }
  public partial class GroupPatternParse
  {
    /// <summary>
    /// Raw text only, with the pattern parse output.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodePatternParse(this, Test(input, sensitivity)); }
  }
  public partial class GroupSpeller
  {
    /// <summary>
    /// Speller output for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeSpeller(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeSpeller(this, Test(input, sensitivity)); }
  }
  public partial class GroupTokenCombRule
  {
    /// <summary>
    /// The group's own token combination output class for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputGroupTokenCombRule(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputGroupTokenCombRule(this, Test(input, sensitivity)); }
  }
  public partial class GroupTokenGender
  {
    /// <summary>
    /// Entity output for both inputs, shared with DefNodeEntityScoring.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeEntity(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeEntity(this, Test(input, sensitivity)); }
  }
  public partial class GroupTokenMatch
  {
    /// <summary>
    /// Per-word transforms for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
  }
  public partial class GroupTokenMatchCat
  {
    /// <summary>
    /// Per-word transforms for both inputs, the same as the plain token match group.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
  }
  public partial class GroupTokenStandardization
  {
    /// <summary>
    /// Per-word transforms for both inputs.
    /// </summary>
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeMultiWordTransform(this, Test(input, sensitivity)); }
  }
  public partial class GroupWordAnalysis
  {
    /// <summary>
    /// Raw text only, shown with the vocabulary output.
    /// </summary>
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { return new OutputNodeLibVocab(this, Test(input, sensitivity)); }
  }
}
