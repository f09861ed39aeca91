using System;
using System.Collections.Specialized;

namespace FendeVel.BlueFusionPP
{
  // The test outputs of these node and group kinds are computed by the [test-window] work; until then they are not available.

  public partial class DefNodeCaseConcatenator
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeDefaultCasing
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeDefaultCategories
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeEmbedDefinitionCase
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeEmbedDefinitionGuessLanguage
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeEmbedDefinitionTokenize
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeEntityScoring
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeGuessScoring
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibChop
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibPhonetics
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibRegexCategorization
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibRegexGuess
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibRegexKnownPattern
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibRegexMatch
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibRegexNormalization
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibRegexPostprocessing
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibRegexPreprocessing
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibRegexTransform
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibSchemeExtraction
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibSchemeIdentification
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibSchemeKnownWord
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibSchemeMatch
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibSchemePreprocessing
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibVocab
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeLibVocabNoise
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeMatchEncoding
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeMatchScoreThreshold
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeMatchcodeLayout
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeNormalizationTrim
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeNormalizationUppercase
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeNormalizationUppercaseMatch
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeNumberCheck
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodePatternExtraction
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodePatternExtractionSummary
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodePatternGuessLocale
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodePatternIdentification
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodePatternParse
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeSpeller
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeTokenCombRule
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeTokenConcatenator
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeTokenMappingExtraction
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class DefNodeTokenMappingParse
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupCategorization
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupExtraction
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibChop
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibPhonetics
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibRegexCategorization
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibRegexGuess
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibRegexKnownPattern
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibRegexMatch
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibRegexNormalization
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibRegexPostprocessing
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibRegexPreprocessing
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibRegexTransform
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibSchemeExtraction
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibSchemeIdentification
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibSchemeKnownWord
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibSchemeLanguage
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibSchemeMatch
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibSchemePreprocessing
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibVocab
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupLibVocabNoise
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupNormalization
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupNormalizationMatch
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupNormalizationStandardization
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupPatternExtraction
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupPatternGuessLocale
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupPatternIdentification
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupPatternParse
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupSpeller
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupTokenCombRule
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupTokenGender
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupTokenMatch
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupTokenMatchCat
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupTokenStandardization
  {
    public override Output GetParsedOutput(InputParsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }
  public partial class GroupWordAnalysis
  {
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity) { throw new NotImplementedException("[test-window]"); }
  }

  public partial class OutputNodeMultiStrings
  {
    public StringCollection Result() { throw new NotImplementedException("[test-window]"); }
  }
}
