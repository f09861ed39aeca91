// Stand-in for the native Blue Fusion engine structs (namespace BFPP) and the MSVC runtime/STL pieces (namespace std)
// that the decompiled Module1 files (Module1.StlAlgorithms.cs, Module1.CheckedIterators.cs, Module1.VectorMembers.cs) reference.
// They only need to compile: nothing in the program calls these stubs, and the structs are only handled through pointers.
using System;
using System.Runtime.InteropServices;

namespace BFPP
{
	public partial struct AbbrevDesc { }
	public partial struct CategoryLikelihood { }
	public partial struct CategoryMaxWords { }
	public partial struct CategoryValue { }
	public partial struct Condition { }
	public partial struct CopyHelper { }
	public partial struct NoSolutionTokenMapStruct { }
	public partial struct Node { }
	public partial struct NodeSpellerPassParams { }
	public partial struct Note { }
	public partial struct OutputCategoryLikelihood { }
	public partial struct OutputEntitySolutionStruct { }
	public partial struct OutputExtractionIteration { }
	public partial struct OutputExtractionPatternPhrase { }
	public partial struct OutputExtractionPatternWordRun { }
	public partial struct OutputKnownWord { }
	public partial struct OutputMatchcodeStringPair { }
	public partial struct OutputMultiInputPhraseTransform { }
	public partial struct OutputMultiOutputTransform { }
	public partial struct OutputNgram { }
	public partial struct OutputPatternLocaleGuessStruct { }
	public partial struct OutputPatternPhraseLocaleGuessStruct { }
	public partial struct OutputPatternSolutionStruct { }
	public partial struct OutputSolution { }
	public partial struct OutputSolutionRule { }
	public partial struct OutputSpellerQuery { }
	public partial struct OutputTokenPair { }
	public partial struct OutputWordTransform { }
	public partial struct OutputWordVocabStruct { }
	public partial struct ParameterEntityTriple { }
	public partial struct SoughtCategoryTokenStruct { }
	public partial struct StartEndPair { }
	public partial struct TokenMapStruct { }
}

namespace std
{
	public partial struct AbbrevCursor { }
	public partial struct AllocHolderA { }
	public partial struct AllocHolderB { }
	public partial struct AllocHolderC { }
	public partial struct AllocHolderD { }
	public partial struct AllocHolderE { }
	public partial struct AllocHolderF { }
	public partial struct AllocHolderG { }
	public partial struct Allocator { }
	public partial struct AllocatorRef2 { }
	public partial struct AuxHandle { }
	public partial struct ByteBuffer { public partial struct const_iterator { } }
	public partial struct ByteStream { public partial struct const_iterator { } }
	public partial struct CategoryAllocator { }
	public partial struct CategoryAux { }
	public partial struct CategoryBound { }
	public partial struct CategoryIterator { }
	public partial struct CategoryIteratorBase { }
	public partial struct CategoryLikelihoodAllocator { }
	public partial struct CategoryLikelihoodIterator { }
	public partial struct CategoryLikelihoodStorage { }
	public partial struct CategoryProxy { }
	public partial struct CategoryRange { }
	public partial struct CategorySpan { }
	public partial struct CategoryTokenBound { }
	public partial struct CategoryTokenSpan { }
	public partial struct CategoryValueSpan { }
	public partial struct ConditionBound { }
	public partial struct ConditionCursor { }
	public partial struct ConditionSpan { }
	public partial struct DequeAllocator { }
	public partial struct DequeAux { }
	public partial struct ElementRange { }
	public partial struct ElementRangeView { }
	public partial struct EntityBound { }
	public partial struct EntityCursor { }
	public partial struct EntitySolutionStorage { }
	public partial struct ExtractionBound { }
	public partial struct ExtractionPhraseAllocator { }
	public partial struct ExtractionPhraseCursor { }
	public partial struct ExtractionPhraseStorage { }
	public partial struct ExtractionSpan { }
	public partial struct ExtractionWordRunAllocator { }
	public partial struct ExtractionWordRunStorage { }
	public partial struct HashContainer { public partial struct iterator { } public partial struct const_iterator { } }
	public partial struct HashMap { public partial struct const_iterator { } }
	public partial struct IterationCursor { }
	public partial struct IteratorPair { }
	public partial struct KnownWordBound { }
	public partial struct KnownWordCursor { }
	public partial struct KnownWordSpan { }
	public partial struct LocaleBound { }
	public partial struct LocaleSpan { }
	public partial struct MatchcodeBound { }
	public partial struct MatchcodeCursor { }
	public partial struct MatchcodeSpan { }
	public partial struct MultiInputCursor { }
	public partial struct MultiOutputBound { }
	public partial struct MultiOutputCursor { }
	public partial struct MultiOutputSpan { }
	public partial struct NgramBound { }
	public partial struct NgramCursor { }
	public partial struct NgramSpan { }
	public partial struct NoSolutionCursor { }
	public partial struct NodeHandle { }
	public partial struct NodeHandleHa { }
	public partial struct NodeListHb { }
	public partial struct NodePointerAllocator { }
	public partial struct NodePointerAux { }
	public partial struct NodePointerIterator { }
	public partial struct NodePointerVector { }
	public partial struct NodeTreeStorage { }
	public partial struct NodeTreeStorageB { }
	public partial struct NoteAllocator { }
	public partial struct NoteAux { }
	public partial struct NoteIterator { }
	public partial struct NoteIteratorPair { }
	public partial struct NoteVector { }
	public partial struct ParameterBound { }
	public partial struct ParameterSpan { }
	public partial struct PatternGuessCursor { }
	public partial struct PatternLocaleAllocator { }
	public partial struct PatternPhraseLocaleAllocator { }
	public partial struct PatternPhraseLocaleStorage { }
	public partial struct PatternSolutionAllocator { }
	public partial struct PatternSolutionCursor { }
	public partial struct PatternSolutionStorage { }
	public partial struct PhraseGuessCursor { }
	public partial struct PhraseTransformProxy { }
	public partial struct PlaceholderStruct { }
	public partial struct QueryRangeGp { }
	public partial struct RangeAllocator { }
	public partial struct RangeGr { }
	public partial struct RangeIterator { }
	public partial struct RangeIu { }
	public partial struct RunIterator { }
	public partial struct SearchState { }
	public partial struct SolutionAllocator { }
	public partial struct SolutionRuleAllocator { }
	public partial struct SolutionRuleProxy { }
	public partial struct SpellerPassList { }
	public partial struct SpellerQueryAllocator { }
	public partial struct SpellerQueryCursor { }
	public partial struct StartEndBound { }
	public partial struct StartEndCursor { }
	public partial struct StartEndSpan { }
	public partial struct StdDiCursor { }
	public partial struct TokenAuxContainer { }
	public partial struct TokenBuffer { }
	public partial struct TokenMapBuffer { }
	public partial struct TokenMapCursor { }
	public partial struct TokenPairBound { }
	public partial struct TokenPairSpan { }
	public partial struct VocabHc { }
	public partial struct VocabProxy { }
	public partial struct WordTransformProxy { }
	public partial struct WordVocabAllocator { }
	public partial struct _Aux_cont { }
	public partial struct _Nonscalar_ptr_iterator_tag { }
	public partial struct _Range_checked_iterator_tag { }
	public partial struct _Scalar_ptr_iterator_tag { }
	public partial struct _Unchanged_checked_iterator_base_type_tag { }
	public partial struct _Undefined_move_tag { }
	public partial struct li { }
	public partial struct lm { }
	public partial struct lq { }
	public partial struct lv { }
	public partial struct lz { }
	public partial struct md { }
	public partial struct mh { }
	public partial struct nf { }
	public partial struct nn { }
	public partial struct oc { }
	public partial struct og { }
	public partial struct ok { }
	public partial struct op { }
	public partial struct ov { }
	public partial struct ow { }
	public partial struct oz { }
	public partial struct pd { }
	public partial struct pi { }
	public partial struct pj { }
	public partial struct pm { }
	public partial struct pn { }
	public partial struct pq { }
	public partial struct pu { }
	public partial struct pv { }
	public partial struct py { }
	public partial struct qg { }
	public partial struct qo { }
	public partial struct qp { }
	public partial struct qs { }
	public partial struct qw { }
	public partial struct random_access_iterator_tag { }
	public partial struct rn { }
	public partial struct rv { }
	public partial struct sp { }
	public partial struct sq { }
	public partial struct sr { }
	public partial struct ss { }
	public partial struct st { }
	public partial struct su { }
	public partial struct sx { }
	public partial struct sy { }
	public partial struct sz { }
	public partial struct ta { }
	public partial struct tb { }
	public partial struct tc { }
	public partial struct td { }
	public partial struct te { }
	public partial struct tf { }
	public partial struct tg { }
}

internal unsafe partial class Module1
{
	internal static void delete(void* ptr, void* place) { }
	/// <summary>
	/// Allocation failure here raises OutOfMemoryException from Marshal.AllocHGlobal, while C++
	/// operator new throws std::bad_alloc; a size above int.MaxValue turns negative in the cast and
	/// also makes AllocHGlobal throw.
	/// </summary>
	internal static void* @new(uint size) => (void*)Marshal.AllocHGlobal((int)size);
	/// <summary>
	/// The MSVC runtime passes this call to its invalid-parameter handler, which by default ends
	/// the process; this stub throws an ArgumentException instead, which callers can catch.
	/// </summary>
	internal static void _invalid_parameter_noinfo() => throw new ArgumentException("Invalid parameter passed to a checked STL iterator.");
	/// <summary>
	/// Unlike the CRT memmove_s, this stub has no null checks and always returns 0. When count
	/// exceeds destSize, Buffer.MemoryCopy throws ArgumentOutOfRangeException, where memmove_s
	/// would call the invalid-parameter handler and return an error code.
	/// </summary>
	internal static int memmove_s(void* dest, uint destSize, void* src, uint count) { Buffer.MemoryCopy(src, dest, destSize, count); return 0; }
	internal static std.NodeHandle* AssignElement(std.NodeHandle* left, std.NodeHandle* right) => throw new NotSupportedException();
	internal static void dwv(BFPP.OutputWordVocabStruct* ptr) => throw new NotSupportedException();
	internal static void bbg(BFPP.OutputExtractionIteration* ptr) => throw new NotSupportedException();
	internal static void bca(BFPP.OutputPatternPhraseLocaleGuessStruct* ptr) => throw new NotSupportedException();
	internal static void bbv(BFPP.OutputPatternSolutionStruct* ptr) => throw new NotSupportedException();
	internal static void bbf(BFPP.OutputExtractionPatternPhrase* ptr) => throw new NotSupportedException();
	internal static void bby(BFPP.OutputPatternLocaleGuessStruct* ptr) => throw new NotSupportedException();
	internal static void dvt(BFPP.Condition* ptr, BFPP.Condition* val) => throw new NotSupportedException();
	internal static void cer(std.NodePointerVector* vector) => throw new NotSupportedException();
	internal static void cfd(std.NoteVector* vector) => throw new NotSupportedException();
	internal static int ddu(int first, int last, int dest) => throw new NotSupportedException();
	internal static int ddu(int first, BFPP.Node** last, int dest) => throw new NotSupportedException();
	internal static int ddw(int first, int last, int dest) => throw new NotSupportedException();
	internal static int ddw(int first, BFPP.Note** last, int dest) => throw new NotSupportedException();
	internal static int ddv(std.NodePointerVector* vector, int first, int last, int dest) => throw new NotSupportedException();
	internal static int ddv(std.NodePointerVector* vector, BFPP.Node** first, int last, int dest) => throw new NotSupportedException();
	internal static int ddx(std.NoteVector* vector, int first, int last, int dest) => throw new NotSupportedException();
	internal static int ddx(std.NoteVector* vector, BFPP.Note** first, int last, int dest) => throw new NotSupportedException();
	internal static bool AllocateNodePointers(std.NodePointerVector* vector, uint count) => throw new NotSupportedException();
	internal static bool AllocateNotes(std.NoteVector* vector, uint count) => throw new NotSupportedException();
	internal static void cgv() => throw new NotSupportedException();
	internal static void chb() => throw new NotSupportedException();
	internal static void chh() => throw new NotSupportedException();
	internal static void chn() => throw new NotSupportedException();
	internal static void cht() => throw new NotSupportedException();
	internal static void chz() => throw new NotSupportedException();
	internal static void cif() => throw new NotSupportedException();
	internal static BFPP.OutputCategoryLikelihood** cgy(std.CategoryLikelihoodAllocator* al, uint count) => throw new NotSupportedException();
	internal static BFPP.OutputSolution** che(std.SolutionAllocator* al, uint count) => throw new NotSupportedException();
	internal static BFPP.OutputPatternPhraseLocaleGuessStruct* chk(std.PatternPhraseLocaleAllocator* al, uint count) => throw new NotSupportedException();
	internal static BFPP.OutputPatternSolutionStruct* chq(std.PatternSolutionAllocator* al, uint count) => throw new NotSupportedException();
	internal static BFPP.OutputSpellerQuery* chw(std.SpellerQueryAllocator* al, uint count) => throw new NotSupportedException();
	internal static BFPP.OutputExtractionPatternWordRun* cic(std.ExtractionWordRunAllocator* al, uint count) => throw new NotSupportedException();
	internal static BFPP.OutputExtractionPatternPhrase* cii(std.ExtractionPhraseAllocator* al, uint count) => throw new NotSupportedException();
	internal static std.HashContainer.const_iterator* cea(std.HashContainer.const_iterator* it) => throw new NotSupportedException();
}
