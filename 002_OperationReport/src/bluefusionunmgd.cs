/*
 * Declares plain data holders and enumerations with no behaviour of their own. The classes expose
 * public fields that callers fill in, and the enums pin named settings to integer codes, with
 * display text in System.ComponentModel Description attributes. Extraction results nest: an
 * iteration holds lists of word runs and phrases, and each phrase holds its own solution list. No
 * type here initializes its lists, so every list field is null until a caller assigns one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace FendeVel.BlueFusionPP
{
    public class OutputExtractionIteration
    {
        public List<OutputExtractionPatternWordRun> wordRuns;
        public List<OutputExtractionPatternPhrase> phrases;
    }

    public class OutputExtractionPatternPhrase
    {
        public string matchedString;
        public uint pattern;
        public bool simpleSolution;
        public List<OutputSolution> solutions;
    }

    public class OutputExtractionPatternWordRun
    {
        /// <summary>
        /// Both indices are unsigned and start at 0. Nothing here ties them to each other or to any
        /// length.
        /// </summary>
        public uint startIndex;
        public uint endIndex;
        /// <summary>
        /// As a class field, this starts at the enum's zero value, WORD_RUN_NOT_CONSIDERED, until a
        /// caller sets it.
        /// </summary>
        public OutputExtractionPatternWordRunStatus status;
    }

    /// <summary>
    /// Members take implicit values 0, 1 and 2 from declaration order. Reordering them changes the
    /// codes, unlike the explicitly numbered enums below.
    /// </summary>
    public enum OutputExtractionPatternWordRunStatus
    {
        WORD_RUN_NOT_CONSIDERED,

        WORD_RUN_CONSIDERED,

        WORD_RUN_DISCARDED
    }

    /// <summary>
    /// The (Unknown) member comes last with the highest code. DefinitionType,
    /// LanguageRegexLikelihood, LibraryType, Likelihood, LocaleType and Priority share this layout,
    /// though LibraryType's text lacks the parentheses.
    /// </summary>
    public enum CaseType
    {
        [Description("Lowercase")]
        CASE_LOWER = 0,
        [Description("Uppercase")]
        CASE_UPPER = 1,
        [Description("Propercase")]
        CASE_PROPER = 2,
        [Description("(Unknown)")]
        CASE_NONE = 3
    }

    public enum DefinitionType
    {
        [Description("Case")]
        DEFINITION_CASE = 0,
        [Description("Gender")]
        DEFINITION_GENDER = 1,
        [Description("Extraction")]
        DEFINITION_EXTRACTION = 2,
        [Description("Identification")]
        DEFINITION_IDENTIFICATION = 3,
        [Description("Match")]
        DEFINITION_MATCH = 4,
        [Description("Parse")]
        DEFINITION_PARSE = 5,
        [Description("Pattern Analysis")]
        DEFINITION_ANALYSIS = 6,
        [Description("Standardization")]
        DEFINITION_STANDARDIZATION = 7,
        [Description("Language Guess")]
        DEFINITION_GUESS_LANGUAGE = 8,
        [Description("Locale Guess")]
        DEFINITION_GUESS_LOCALE = 9,
        [Description("(Unknown)")]
        DEFINITION_NONE = 10
    }

    public enum InputLength
    {
        [Description("Short")]
        PARSE_INPUT_LENGTH_SHORT = 0,
        [Description("Long")]
        PARSE_INPUT_LENGTH_LONG = 1,
        [Description("Automatic")]
        PARSE_INPUT_LENGTH_AUTO = 2
    }

    /// <summary>
    /// Codes run from very high at 0 to never at 5, so a larger number here means less likely. This
    /// is the reverse of Likelihood, where 0 is very low.
    /// </summary>
    public enum LanguageRegexLikelihood
    {
        [Description("Very high")]
        LANGUAGE_LIKELIHOOD_VERY_HIGH = 0,
        [Description("High")]
        LANGUAGE_LIKELIHOOD_HIGH = 1,
        [Description("Medium")]
        LANGUAGE_LIKELIHOOD_MEDIUM = 2,
        [Description("Low")]
        LANGUAGE_LIKELIHOOD_LOW = 3,
        [Description("Very low")]
        LANGUAGE_LIKELIHOOD_VERY_LOW = 4,
        [Description("Never")]
        LANGUAGE_LIKELIHOOD_NEVER = 5,
        [Description("(Unknown)")]
        LANGUAGE_LIKELIHOOD_NONE = 6
    }

    public enum LibraryType
    {
        [Description("Chop Table")]
        LIB_CHOP = 0,
        [Description("Grammar Library")]
        LIB_GRAMMAR = 1,
        [Description("Phonetics Library")]
        LIB_PHONETICS = 2,
        [Description("Regex Library")]
        LIB_REGEX = 3,
        [Description("Scheme Library")]
        LIB_SCHEME = 4,
        [Description("Vocabulary")]
        LIB_VOCAB = 5,
        [Description("Unknown")]
        LIB_NONE = 6
    }

    /// <summary>
    /// Codes ascend from very low at 0 to very high at 4, so comparing codes orders by likelihood.
    /// LIKELIHOOD_NONE at 5 would still compare above very high.
    /// </summary>
    public enum Likelihood
    {
        [Description("Very low")]
        LIKELIHOOD_VERY_LOW = 0,
        [Description("Low")]
        LIKELIHOOD_LOW = 1,
        [Description("Medium")]
        LIKELIHOOD_MEDIUM = 2,
        [Description("High")]
        LIKELIHOOD_HIGH = 3,
        [Description("Very high")]
        LIKELIHOOD_VERY_HIGH = 4,
        [Description("(Unknown)")]
        LIKELIHOOD_NONE = 5
    }

    /// <summary>
    /// Runs from always at 0 to never at 6, with no unknown member. Every code is a real rank, in
    /// the same direction as LanguageRegexLikelihood.
    /// </summary>
    public enum LocalePatternLikelihood
    {
        [Description("Always")]
        LOCALE_PATTERN_LIKELIHOOD_ALWAYS = 0,
        [Description("Very high")]
        LOCALE_PATTERN_LIKELIHOOD_VERY_HIGH = 1,
        [Description("High")]
        LOCALE_PATTERN_LIKELIHOOD_HIGH = 2,
        [Description("Medium")]
        LOCALE_PATTERN_LIKELIHOOD_MEDIUM = 3,
        [Description("Low")]
        LOCALE_PATTERN_LIKELIHOOD_LOW = 4,
        [Description("Very low")]
        LOCALE_PATTERN_LIKELIHOOD_VERY_LOW = 5,
        [Description("Never")]
        LOCALE_PATTERN_LIKELIHOOD_NEVER = 6
    }

    public enum LocaleType
    {
        [Description("Encoding")]
        LOCALE_ENCODING = 0,
        [Description("Language")]
        LOCALE_LANGUAGE = 1,
        [Description("Country")]
        LOCALE_COUNTRY = 2,
        [Description("(Unknown)")]
        LOCALE_NONE = 3
    }

    public enum Priority
    {
        [Description("Very low")]
        PRIORITY_VERY_LOW = 0,
        [Description("Low")]
        PRIORITY_LOW = 1,
        [Description("Medium")]
        PRIORITY_MEDIUM = 2,
        [Description("High")]
        PRIORITY_HIGH = 3,
        [Description("Very high")]
        PRIORITY_VERY_HIGH = 4,
        [Description("(Unknown)")]
        PRIORITY_NONE = 5
    }

    /// <summary>
    /// Codes rise with the allowed effort, from very low at 0 to intensive at 5.
    /// </summary>
    public enum ResourceLimit
    {
        [Description("Very low")]
        PARSE_RESOURCE_LIMIT_VERY_LOW = 0,
        [Description("Low")]
        PARSE_RESOURCE_LIMIT_LOW = 1,
        [Description("Medium")]
        PARSE_RESOURCE_LIMIT_MEDIUM = 2,
        [Description("High")]
        PARSE_RESOURCE_LIMIT_HIGH = 3,
        [Description("Very high")]
        PARSE_RESOURCE_LIMIT_VERY_HIGH = 4,
        [Description("Intensive")]
        PARSE_RESOURCE_LIMIT_INTENSIVE = 5
    }

    /// <summary>
    /// A seven-step scale centred on SCORING_BIAS_EQUAL at 3. Lower codes lean toward scheme
    /// scoring and higher ones toward regex, so 1 and 5 mirror each other.
    /// </summary>
    public enum ScoringBias
    {
        [Description("Scheme only")]
        SCORING_BIAS_SCHEME_ONLY = 0,
        [Description("Scheme mostly")]
        SCORING_BIAS_SCHEME_MOST = 1,
        [Description("Scheme slightly")]
        SCORING_BIAS_SCHEME_SLIGHT = 2,
        [Description("Equal")]
        SCORING_BIAS_EQUAL = 3,
        [Description("Regex slightly")]
        SCORING_BIAS_REGEX_SLIGHT = 4,
        [Description("Regex mostly")]
        SCORING_BIAS_REGEX_MOST = 5,
        [Description("Regex only")]
        SCORING_BIAS_REGEX_ONLY = 6
    }

    /// <summary>
    /// Built-in presets descend from high at 0 to low at 2. SPELLER_PRESET_CUSTOM at 3 sits outside
    /// that ordering.
    /// </summary>
    public enum SpellerPreset
    {
        [Description("High")]
        SPELLER_PRESET_HIGH = 0,
        [Description("Medium")]
        SPELLER_PRESET_MEDIUM = 1,
        [Description("Low")]
        SPELLER_PRESET_LOW = 2,
        [Description("Custom")]
        SPELLER_PRESET_CUSTOM = 3
    }

    /// <summary>
    /// Pairs an input string and a rule number with a list of speller queries. The list is null
    /// until assigned.
    /// </summary>
    public class OutputMultiOutputTransform
    {
        public string In;
        public uint Rule;
        public List<OutputSpellerQuery> Suggestions;
    }
}
