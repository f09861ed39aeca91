/*
 * Provides low-level range helpers over fixed-size element layouts, addressed through raw pointers
 * and byte offsets. Tag getters read none of their arguments and return an empty tag value whose
 * type alone selects between scalar and nonscalar overloads. Unwrap helpers pull a raw element
 * pointer out of an iterator, most of them from byte offset 4. The tags and raw pointers they
 * produce are the parameter types taken by the move, fill, copy and destroy routines. All of those
 * routines work on half-open ranges [first, last): destroy and fill loops step by a fixed element
 * size, and move routines block-copy arrays of 4-byte pointers.
 */
using BFPP;
using std;

internal partial class Module1
{
	/// <summary>
	/// Copies the 32-byte CategoryMaxWords elements of [_First, _Last) so that the last one ends
	/// right before _Dest, working from the back toward the front. The backward order keeps an
	/// overlapping source intact when the destination range lies above it. The returned value is
	/// the start of the destination range. The three tag parameters are never read.
	/// </summary>
	internal static unsafe CategoryMaxWords* MoveBackwardCategoryMaxWords(CategoryMaxWords* _First, CategoryMaxWords* _Last, CategoryMaxWords* _Dest, random_access_iterator_tag _First_dest_cat, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		// Computes the start of the destination range up front. The byte span shifted right by 5
		// gives the element count, which is multiplied back by 32. Example: _First=1000,
		// _Last=1064, _Dest=2064 gives 64>>5=2 elements and a result of 2064-64=2000.
		CategoryMaxWords* ptr = (CategoryMaxWords*)((byte*)_Dest - ((long)_Last - (long)_First >> 5) * 32);
		CategoryMaxWords* ptr2 = _Last;
		// On an empty range the copy loop is skipped, and the result computed above equals _Dest.
		if (_First != _Last)
		{
			// Holds the distance _Dest-_Last typed as a pointer. Adding it to any source address
			// gives the matching destination slot, so only one cursor has to move.
			CategoryMaxWords* ptr3 = (CategoryMaxWords*)((long)_Dest - (long)_Last);
			do
			{
				// The cursor is decremented before each copy, so _Last itself is never read. The
				// loop ends right after the element at _First has been copied. Continuing the
				// example, the source slots are 1032 and then 1000.
				CategoryMaxWords* ptr4 = (ptr2 = (CategoryMaxWords*)((byte*)ptr2 - 32));
				// The destination slot is the source address plus the fixed distance. In the
				// example: 2064-1064+1032=2032, then 2000.
				CategoryMaxWords* ptr5 = (CategoryMaxWords*)((long)ptr3 + (long)ptr2);
				// Each element is copied in two parts. The part starting at offset 0 goes through
				// AssignElement, with the destination first and the source second, and the int at
				// offset 28 is copied directly. CopyCategoryMaxWords uses the same layout.
				AssignElement((NodeHandle*)ptr5, (NodeHandle*)ptr4);
				*(int*)((byte*)ptr5 + 28) = *(int*)((byte*)ptr4 + 28);
			}
			while (ptr2 != _First);
		}
		return ptr;
	}

	/// <summary>
	/// Neither argument is read. The returned scalar tag steers callers toward the overload for
	/// pointer-to-pointer ranges, such as DestroySolutionRuleRange.
	/// </summary>
	internal static unsafe _Scalar_ptr_iterator_tag GetSolutionRuleScalarTag(OutputSolutionRule*** _First_ptr, OutputSolutionRule*** _Dest_arg)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// The body is empty. The range holds only OutputSolutionRule pointers, so nothing is done per
	/// slot, and the allocator is not touched.
	/// </summary>
	internal static unsafe void DestroySolutionRuleRange(OutputSolutionRule** _First, OutputSolutionRule** _Last, SolutionRuleAllocator* _Al, _Scalar_ptr_iterator_tag __unnamed003)
	{
	}

	/// <summary>
	/// Returns a nonscalar tag and ignores both arguments. Its type alone selects the
	/// element-by-element overloads.
	/// </summary>
	internal static unsafe _Nonscalar_ptr_iterator_tag GetWordTransformNonscalarTag(OutputWordTransform** _First_ptr, OutputWordTransform** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetWordVocabNonscalarTag(OutputWordVocabStruct** _First_ptr, OutputWordVocabStruct** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Visits each 80-byte OutputWordVocabStruct in [_First, _Last) and passes it to dwv. The byte
	/// span must be a multiple of 80, because the loop stops only on exact equality with _Last.
	/// Example: a 240-byte span visits three elements.
	/// </summary>
	internal static unsafe void DestroyWordVocabRange(OutputWordVocabStruct* _First, OutputWordVocabStruct* _Last, WordVocabAllocator* _Al, _Nonscalar_ptr_iterator_tag __unnamed003)
	{
		// Without this check, the do-while would run once on an empty range and touch the element
		// at _Last.
		if (_First != _Last)
		{
			do
			{
				// Each element is handed over before the cursor advances, so the slots are
				// processed in ascending address order.
				dwv(_First);
				_First = (OutputWordVocabStruct*)((byte*)_First + 80);
			}
			while (_First != _Last);
		}
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetMultiInputPhraseTag(OutputMultiInputPhraseTransform** _First_ptr, OutputMultiInputPhraseTransform** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetDiNonscalarTag(CopyHelper** _First_ptr, CopyHelper** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetKnownWordNonscalarTag(OutputKnownWord** _First_ptr, OutputKnownWord** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetMultiOutputTransformTag(OutputMultiOutputTransform** _First_ptr, OutputMultiOutputTransform** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetMatchcodeStringPairTag(OutputMatchcodeStringPair** _First_ptr, OutputMatchcodeStringPair** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetEntitySolutionTag(OutputEntitySolutionStruct** _First_ptr, OutputEntitySolutionStruct** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetExtractionIterationTag(OutputExtractionIteration** _First_ptr, OutputExtractionIteration** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Walks 48-byte OutputExtractionIteration elements and passes each one to bbg. The span must
	/// be a multiple of 48. The allocator is not read.
	/// </summary>
	internal static unsafe void DestroyExtractionIterationRange(OutputExtractionIteration* _First, OutputExtractionIteration* _Last, ow* _Al, _Nonscalar_ptr_iterator_tag __unnamed003)
	{
		// This check skips an empty range; otherwise the do-while would process _Last once.
		if (_First != _Last)
		{
			do
			{
				bbg(_First);
				_First = (OutputExtractionIteration*)((byte*)_First + 48);
			}
			while (_First != _Last);
		}
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetPatternLocaleGuessTag(OutputPatternLocaleGuessStruct** _First_ptr, OutputPatternLocaleGuessStruct** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetTokenPairTag(OutputTokenPair** _First_ptr, OutputTokenPair** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetNgramTag(OutputNgram** _First_ptr, OutputNgram** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Walks 40-byte OutputNgram elements and passes each one to DestroyElement, typed as
	/// NodeHandle. The span must be a multiple of 40; for example, 120 bytes gives three calls.
	/// </summary>
	internal static unsafe void DestroyNgramRange(OutputNgram* _First, OutputNgram* _Last, pj* _Al, _Nonscalar_ptr_iterator_tag __unnamed003)
	{
		if (_First != _Last)
		{
			do
			{
				DestroyElement((NodeHandle*)_First);
				_First = (OutputNgram*)((byte*)_First + 40);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Scalar tag for ranges of ParameterEntityTriple pointers. It pairs with the empty
	/// DestroyParameterEntityRange.
	/// </summary>
	internal static unsafe _Scalar_ptr_iterator_tag GetParameterEntityTripleTag(ParameterEntityTriple*** _First_ptr, ParameterEntityTriple*** _Dest_arg)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// The body is empty. The slots hold pointers, so no per-element step runs.
	/// </summary>
	internal static unsafe void DestroyParameterEntityRange(ParameterEntityTriple** _First, ParameterEntityTriple** _Last, pn* _Al, _Scalar_ptr_iterator_tag __unnamed003)
	{
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetAbbrevDescTag(AbbrevDesc** _First_ptr, AbbrevDesc** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Scalar tag for arrays of CategoryLikelihood pointers. The arguments are not read.
	/// </summary>
	internal static unsafe _Scalar_ptr_iterator_tag GetCategoryLikelihoodScalarTag(CategoryLikelihood*** _First_ptr, CategoryLikelihood*** _Dest_arg)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// The body is empty. The range holds pointers only, and the allocator is unused.
	/// </summary>
	internal static unsafe void DestroyCategoryLikelihoodRange(CategoryLikelihood** _First, CategoryLikelihood** _Last, pv* _Al, _Scalar_ptr_iterator_tag __unnamed003)
	{
	}

	/// <summary>
	/// Scalar tag for arrays of StartEndPair pointers.
	/// </summary>
	internal static unsafe _Scalar_ptr_iterator_tag GetStartEndPairScalarTag(StartEndPair*** _First_ptr, StartEndPair*** _Dest_arg)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// The body is empty, as with the other pointer-array ranges.
	/// </summary>
	internal static unsafe void DestroyStartEndPairRange(StartEndPair** _First, StartEndPair** _Last, qp* _Al, _Scalar_ptr_iterator_tag __unnamed003)
	{
	}

	/// <summary>
	/// Reads the element pointer straight out of the slot. The overload that takes a SearchState
	/// reads it from offset 4 instead.
	/// </summary>
	internal static unsafe SoughtCategoryTokenStruct* UnwrapSoughtCategoryToken(SoughtCategoryTokenStruct** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Writes a copy of *_Val into every 56-byte slot of [_First, _Last) using two AssignElement
	/// calls, one at offset 0 and one at offset 28. The span must be a multiple of 56.
	/// </summary>
	internal static unsafe void FillSoughtCategoryTokenRange(SoughtCategoryTokenStruct* _First, SoughtCategoryTokenStruct* _Last, SoughtCategoryTokenStruct* _Val)
	{
		if (_First != _Last)
		{
			// The address of the source's second part is computed once, because _Val stays fixed
			// while only _First moves.
			SoughtCategoryTokenStruct* ptr = (SoughtCategoryTokenStruct*)((byte*)_Val + 28);
			do
			{
				AssignElement((NodeHandle*)_First, (NodeHandle*)_Val);
				AssignElement((NodeHandle*)((byte*)_First + 28), (NodeHandle*)ptr);
				// Advances one 56-byte element. Example: a 168-byte span is filled in three
				// passes.
				_First = (SoughtCategoryTokenStruct*)((byte*)_First + 56);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Hands back _Ret_val unchanged. Neither range pointer is read.
	/// </summary>
	internal static unsafe random_access_iterator_tag* ReturnIteratorFirst(random_access_iterator_tag* _Ret_val, SoughtCategoryTokenStruct** _First_ptr, SoughtCategoryTokenStruct** _Dest_arg)
	{
		return _Ret_val;
	}

	/// <summary>
	/// Returns an empty move tag, which selects the plain element-wise path for
	/// SoughtCategoryTokenStruct.
	/// </summary>
	internal static unsafe _Undefined_move_tag GetUndefinedMoveTag(SoughtCategoryTokenStruct** _First_ptr)
	{
		_Undefined_move_tag _Tag;
		return _Tag;
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetNoSolutionTokenMapTag(NoSolutionTokenMapStruct** _First_ptr, NoSolutionTokenMapStruct** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetTokenMapTag(TokenMapStruct** _First_ptr, TokenMapStruct** _Dest_arg)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	internal static unsafe Condition* UnwrapCondition(Condition** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Fills every 64-byte Condition slot with *_Val. The layout copied is two AssignElement parts
	/// at offsets 0 and 28, an int at offset 56, and a single byte at offset 60.
	/// </summary>
	internal static unsafe void FillConditionRange(Condition* _First, Condition* _Last, Condition* _Val)
	{
		if (_First != _Last)
		{
			// The three source field addresses are computed once before the loop, since _Val never
			// moves.
			Condition* ptr = (Condition*)((byte*)_Val + 28);
			bool* ptr2 = (bool*)((byte*)_Val + 60);
			int* ptr3 = (int*)((byte*)_Val + 56);
			do
			{
				// The parts are assigned in ascending offset order, matching CopyCondition.
				AssignElement((NodeHandle*)_First, (NodeHandle*)_Val);
				AssignElement((NodeHandle*)((byte*)_First + 28), (NodeHandle*)ptr);
				*(int*)((byte*)_First + 56) = *ptr3;
				*(byte*)((byte*)_First + 60) = *(byte*)ptr2;
				// Advances one 64-byte element. The span must be a multiple of 64.
				_First = (Condition*)((byte*)_First + 64);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Returns _Ret_val as given. The pointer arguments are not read.
	/// </summary>
	internal static unsafe random_access_iterator_tag* ReturnConditionIteratorFirst(random_access_iterator_tag* _Ret_val, Condition** _First_ptr, Condition** _Dest_arg)
	{
		return _Ret_val;
	}

	/// <summary>
	/// Empty move tag for Condition ranges.
	/// </summary>
	internal static unsafe _Undefined_move_tag GetConditionMoveTag(Condition** _First_ptr)
	{
		_Undefined_move_tag _Tag;
		return _Tag;
	}

	/// <summary>
	/// Plain dereference of the slot. The CategoryIterator overload reads from offset 4.
	/// </summary>
	internal static unsafe CategoryValue* UnwrapCategoryValue(CategoryValue** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Fills 56-byte CategoryValue slots with *_Val, using the same two-part layout as
	/// FillSoughtCategoryTokenRange at offsets 0 and 28.
	/// </summary>
	internal static unsafe void FillCategoryValueRange(CategoryValue* _First, CategoryValue* _Last, CategoryValue* _Val)
	{
		if (_First != _Last)
		{
			CategoryValue* ptr = (CategoryValue*)((byte*)_Val + 28);
			do
			{
				AssignElement((NodeHandle*)_First, (NodeHandle*)_Val);
				AssignElement((NodeHandle*)((byte*)_First + 28), (NodeHandle*)ptr);
				// Steps 56 bytes. The span must be an exact multiple, or the loop never meets
				// _Last.
				_First = (CategoryValue*)((byte*)_First + 56);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Passes _Ret_val through untouched.
	/// </summary>
	internal static unsafe random_access_iterator_tag* ReturnCategoryValueIteratorFirst(random_access_iterator_tag* _Ret_val, CategoryValue** _First_ptr, CategoryValue** _Dest_arg)
	{
		return _Ret_val;
	}

	/// <summary>
	/// Empty move tag for CategoryValue.
	/// </summary>
	internal static unsafe _Undefined_move_tag GetCategoryValueMoveTag(CategoryValue** _First_ptr)
	{
		_Undefined_move_tag _Tag;
		return _Tag;
	}

	/// <summary>
	/// Scalar tag for uint ranges.
	/// </summary>
	internal static unsafe _Scalar_ptr_iterator_tag GetUintScalarTag(uint** _First_ptr, uint** _Dest_arg)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// The body is empty. Plain uint values need no per-element step.
	/// </summary>
	internal static unsafe void DestroyUintRange(uint* _First, uint* _Last, RangeAllocator* _Al, _Scalar_ptr_iterator_tag __unnamed003)
	{
	}

	/// <summary>
	/// Copies _Drop into _Grab and returns _Grab. The part at offset 0 goes through AssignElement,
	/// and the int at offset 28 is copied directly.
	/// </summary>
	internal static unsafe CategoryMaxWords* CopyCategoryMaxWords(CategoryMaxWords* _Grab, CategoryMaxWords* _Drop)
	{
		AssignElement((NodeHandle*)_Grab, (NodeHandle*)_Drop);
		*(int*)((byte*)_Grab + 28) = *(int*)((byte*)_Drop + 28);
		return _Grab;
	}

	/// <summary>
	/// Copies both 28-byte-spaced parts of a SoughtCategoryTokenStruct from _Drop into _Grab, then
	/// returns _Grab.
	/// </summary>
	internal static unsafe SoughtCategoryTokenStruct* CopySoughtCategoryToken(SoughtCategoryTokenStruct* _Grab, SoughtCategoryTokenStruct* _Drop)
	{
		AssignElement((NodeHandle*)_Grab, (NodeHandle*)_Drop);
		AssignElement((NodeHandle*)((byte*)_Grab + 28), (NodeHandle*)((byte*)_Drop + 28));
		return _Grab;
	}

	/// <summary>
	/// Copies all four Condition fields (two AssignElement parts, the int at 56, and the byte at
	/// 60) from _Drop into _Grab. This matches the per-slot work of FillConditionRange.
	/// </summary>
	internal static unsafe Condition* CopyCondition(Condition* _Grab, Condition* _Drop)
	{
		AssignElement((NodeHandle*)_Grab, (NodeHandle*)_Drop);
		AssignElement((NodeHandle*)((byte*)_Grab + 28), (NodeHandle*)((byte*)_Drop + 28));
		*(int*)((byte*)_Grab + 56) = *(int*)((byte*)_Drop + 56);
		*(byte*)((byte*)_Grab + 60) = *(byte*)((byte*)_Drop + 60);
		return _Grab;
	}

	/// <summary>
	/// Copies a CategoryValue in two AssignElement parts at offsets 0 and 28, then returns _Grab.
	/// </summary>
	internal static unsafe CategoryValue* CopyCategoryValue(CategoryValue* _Grab, CategoryValue* _Drop)
	{
		AssignElement((NodeHandle*)_Grab, (NodeHandle*)_Drop);
		AssignElement((NodeHandle*)((byte*)_Grab + 28), (NodeHandle*)((byte*)_Drop + 28));
		return _Grab;
	}

	/// <summary>
	/// The allocator is not read. The element pointer is passed straight to bca.
	/// </summary>
	internal static unsafe void DestroyPatternPhraseLocaleGuess(PatternPhraseLocaleAllocator* _Al, OutputPatternPhraseLocaleGuessStruct* _Ptr)
	{
		bca(_Ptr);
	}

	/// <summary>
	/// Ignores the allocator and passes the element to bbv.
	/// </summary>
	internal static unsafe void DestroyPatternSolution(PatternSolutionAllocator* _Al, OutputPatternSolutionStruct* _Ptr)
	{
		bbv(_Ptr);
	}

	/// <summary>
	/// Passes the element to DestroyElement, typed as NodeHandle.
	/// </summary>
	internal static unsafe void DestroySpellerQuery(SpellerQueryAllocator* _Al, OutputSpellerQuery* _Ptr)
	{
		DestroyElement((NodeHandle*)_Ptr);
	}

	/// <summary>
	/// The body is empty. The element is left as it is.
	/// </summary>
	internal static unsafe void DestroyExtractionPatternWordRun(ExtractionWordRunAllocator* _Al, OutputExtractionPatternWordRun* _Ptr)
	{
	}

	/// <summary>
	/// Ignores the allocator and passes the element to bbf.
	/// </summary>
	internal static unsafe void DestroyExtractionPatternPhrase(ExtractionPhraseAllocator* _Al, OutputExtractionPatternPhrase* _Ptr)
	{
		bbf(_Ptr);
	}

	/// <summary>
	/// The body is empty. Neither argument is read.
	/// </summary>
	internal static unsafe void DestroyNodeSpellerPassParams(Allocator* _Al, NodeSpellerPassParams* _Ptr)
	{
	}

	/// <summary>
	/// Passes the element to DestroyElement, typed as NodeHandle, which is the same step
	/// DestroyNgram uses.
	/// </summary>
	internal static unsafe void DestroyCategoryMaxWords(CategoryAllocator* _Al, CategoryMaxWords* _Ptr)
	{
		DestroyElement((NodeHandle*)_Ptr);
	}

	/// <summary>
	/// Single-element form of DestroyWordVocabRange. It passes the element to dwv.
	/// </summary>
	internal static unsafe void DestroyWordVocabStruct(WordVocabAllocator* _Al, OutputWordVocabStruct* _Ptr)
	{
		dwv(_Ptr);
	}

	/// <summary>
	/// Single-element form of DestroyExtractionIterationRange. It passes the element to bbg.
	/// </summary>
	internal static unsafe void DestroyExtractionIteration(ow* _Al, OutputExtractionIteration* _Ptr)
	{
		bbg(_Ptr);
	}

	/// <summary>
	/// Ignores the allocator and passes the element to bby.
	/// </summary>
	internal static unsafe void DestroyPatternLocaleGuess(PatternLocaleAllocator* _Al, OutputPatternLocaleGuessStruct* _Ptr)
	{
		bby(_Ptr);
	}

	/// <summary>
	/// Single-element form of DestroyNgramRange.
	/// </summary>
	internal static unsafe void DestroyNgram(pj* _Al, OutputNgram* _Ptr)
	{
		DestroyElement((NodeHandle*)_Ptr);
	}

	/// <summary>
	/// The allocator is not read. The destination and source pointers are passed to dvt in that
	/// order.
	/// </summary>
	internal static unsafe void ConstructCondition(DequeAllocator* _Al, Condition* _Ptr, Condition* _Val)
	{
		dvt(_Ptr, _Val);
	}

	/// <summary>
	/// Returns the pointer stored at byte offset 4 of the iterator. The first four bytes are
	/// skipped.
	/// </summary>
	internal static unsafe OutputCategoryLikelihood** UnwrapOutputCategoryLikelihood(CategoryLikelihoodIterator* _It)
	{
		return *(OutputCategoryLikelihood***)((byte*)_It + 4);
	}

	/// <summary>
	/// Scalar tag, because the unwrapped range holds OutputCategoryLikelihood pointers.
	/// </summary>
	internal static unsafe _Scalar_ptr_iterator_tag GetOutputCategoryLikelihoodTag(CategoryLikelihoodIterator* _First_arg, OutputCategoryLikelihood*** _Dest_ptr)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Moves an array of 4-byte OutputCategoryLikelihood pointers from [_First, _Last) to _Dest in
	/// a single block and returns one past the last written slot. The allocator and tag parameters
	/// are not read.
	/// </summary>
	internal static unsafe OutputCategoryLikelihood** MoveOutputCategoryLikelihoods(OutputCategoryLikelihood** _First, OutputCategoryLikelihood** _Last, OutputCategoryLikelihood** _Dest, CategoryLikelihoodAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		// Gets the element count by shifting the byte span right by 2. Example: _First=1000 and
		// _Last=1012 give 12>>2=3 pointers, so num2 becomes 12.
		uint num = (uint)(int)((long)_Last - (long)_First >> 2);
		int num2 = (int)num * 4;
		long num3 = num2 + (long)_Dest;
		// With a count of zero, memmove_s is not called and the result equals _Dest.
		if (num > 0)
		{
			// The destination size passed equals the byte count, so the size check in memmove_s
			// always passes. Because memmove semantics apply, overlapping ranges are copied
			// correctly.
			memmove_s(_Dest, (uint)num2, _First, (uint)num2);
		}
		// Returns the end of the destination range. In the example, that is _Dest+12.
		return (OutputCategoryLikelihood**)num3;
	}

	/// <summary>
	/// Reads the OutputSolution pointer array from offset 4 of the iterator.
	/// </summary>
	internal static unsafe OutputSolution** UnwrapOutputSolution(RangeGr* _It)
	{
		return *(OutputSolution***)((byte*)_It + 4);
	}

	internal static unsafe _Scalar_ptr_iterator_tag GetOutputSolutionTag(RangeGr* _First_arg, OutputSolution*** _Dest_ptr)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Moves 4-byte OutputSolution pointers in one block and returns _Dest plus the byte count. An
	/// empty range skips the copy.
	/// </summary>
	internal static unsafe OutputSolution** MoveOutputSolutions(OutputSolution** _First, OutputSolution** _Last, OutputSolution** _Dest, SolutionAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		uint num = (uint)(int)((long)_Last - (long)_First >> 2);
		int num2 = (int)num * 4;
		long num3 = num2 + (long)_Dest;
		if (num > 0)
		{
			memmove_s(_Dest, (uint)num2, _First, (uint)num2);
		}
		return (OutputSolution**)num3;
	}

	/// <summary>
	/// Returns the element pointer held at offset 4 of the cursor.
	/// </summary>
	internal static unsafe OutputPatternPhraseLocaleGuessStruct* UnwrapPatternPhraseLocaleGuess(PhraseGuessCursor* _It)
	{
		return *(OutputPatternPhraseLocaleGuessStruct**)((byte*)_It + 4);
	}

	/// <summary>
	/// Nonscalar tag, since the elements are structures rather than pointers.
	/// </summary>
	internal static unsafe _Nonscalar_ptr_iterator_tag GetPatternPhraseLocaleGuessTag(PhraseGuessCursor* _First_arg, OutputPatternPhraseLocaleGuessStruct** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputPatternSolutionStruct pointer from offset 4.
	/// </summary>
	internal static unsafe OutputPatternSolutionStruct* UnwrapPatternSolution(PatternSolutionCursor* _It)
	{
		return *(OutputPatternSolutionStruct**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetPatternSolutionTag(PatternSolutionCursor* _First_arg, OutputPatternSolutionStruct** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputSpellerQuery pointer from offset 4.
	/// </summary>
	internal static unsafe OutputSpellerQuery* UnwrapSpellerQuery(SpellerQueryCursor* _It)
	{
		return *(OutputSpellerQuery**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetSpellerQueryTag(SpellerQueryCursor* _First_arg, OutputSpellerQuery** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputExtractionPatternWordRun pointer from offset 4.
	/// </summary>
	internal static unsafe OutputExtractionPatternWordRun* UnwrapExtractionPatternWordRun(RunIterator* _It)
	{
		return *(OutputExtractionPatternWordRun**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetExtractionPatternWordRunTag(RunIterator* _First_arg, OutputExtractionPatternWordRun** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputExtractionPatternPhrase pointer from offset 4.
	/// </summary>
	internal static unsafe OutputExtractionPatternPhrase* UnwrapExtractionPatternPhrase(ExtractionPhraseCursor* _It)
	{
		return *(OutputExtractionPatternPhrase**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetExtractionPatternPhraseTag(ExtractionPhraseCursor* _First_arg, OutputExtractionPatternPhrase** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the NodeSpellerPassParams pointer from offset 4 of an ElementRangeView.
	/// </summary>
	internal static unsafe NodeSpellerPassParams* UnwrapNodeSpellerPassParams(ElementRangeView* _It)
	{
		return *(NodeSpellerPassParams**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetNodeSpellerPassParamsTag(ElementRangeView* _First_arg, NodeSpellerPassParams** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Same offset-4 read as the ElementRangeView overload, applied to an ElementRange.
	/// </summary>
	internal static unsafe NodeSpellerPassParams* UnwrapNodeSpellerPassParamsIterator(ElementRange* _It)
	{
		return *(NodeSpellerPassParams**)((byte*)_It + 4);
	}

	/// <summary>
	/// Reads the CategoryMaxWords pointer from offset 4. The 32-byte elements it points to are what
	/// MoveBackwardCategoryMaxWords walks.
	/// </summary>
	internal static unsafe CategoryMaxWords* UnwrapCategoryMaxWords(CategoryRange* _It)
	{
		return *(CategoryMaxWords**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetCategoryMaxWordsTag(CategoryRange* _First_arg, CategoryMaxWords** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputSolutionRule pointer array from offset 4.
	/// </summary>
	internal static unsafe OutputSolutionRule** UnwrapSolutionRule(NodeHandleHa* _It)
	{
		return *(OutputSolutionRule***)((byte*)_It + 4);
	}

	internal static unsafe _Scalar_ptr_iterator_tag GetSolutionRuleTag(NodeHandleHa* _First_arg, OutputSolutionRule*** _Dest_ptr)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Block-moves 4-byte OutputSolutionRule pointers using the same count, copy and return steps
	/// as MoveOutputCategoryLikelihoods.
	/// </summary>
	internal static unsafe OutputSolutionRule** MoveSolutionRules(OutputSolutionRule** _First, OutputSolutionRule** _Last, OutputSolutionRule** _Dest, SolutionRuleAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		uint num = (uint)(int)((long)_Last - (long)_First >> 2);
		int num2 = (int)num * 4;
		long num3 = num2 + (long)_Dest;
		if (num > 0)
		{
			memmove_s(_Dest, (uint)num2, _First, (uint)num2);
		}
		return (OutputSolutionRule**)num3;
	}

	/// <summary>
	/// Reads the OutputWordTransform pointer from offset 4.
	/// </summary>
	internal static unsafe OutputWordTransform* UnwrapWordTransform(NodeListHb* _It)
	{
		return *(OutputWordTransform**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetWordTransformTag(NodeListHb* _First_arg, OutputWordTransform** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputWordVocabStruct pointer from offset 4. Ranges of these 80-byte elements are
	/// what DestroyWordVocabRange walks.
	/// </summary>
	internal static unsafe OutputWordVocabStruct* UnwrapWordVocabStruct(VocabHc* _It)
	{
		return *(OutputWordVocabStruct**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetWordVocabStructTag(VocabHc* _First_arg, OutputWordVocabStruct** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputMultiInputPhraseTransform pointer from offset 4.
	/// </summary>
	internal static unsafe OutputMultiInputPhraseTransform* UnwrapMultiInputPhraseTransform(MultiInputCursor* _It)
	{
		return *(OutputMultiInputPhraseTransform**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetMultiInputPhraseTransformTag(MultiInputCursor* _First_arg, OutputMultiInputPhraseTransform** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the CopyHelper pointer from offset 4.
	/// </summary>
	internal static unsafe CopyHelper* UnwrapDi(StdDiCursor* _It)
	{
		return *(CopyHelper**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetDiTag(StdDiCursor* _First_arg, CopyHelper** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputKnownWord pointer from offset 4.
	/// </summary>
	internal static unsafe OutputKnownWord* UnwrapKnownWord(KnownWordCursor* _It)
	{
		return *(OutputKnownWord**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetKnownWordTag(KnownWordCursor* _First_arg, OutputKnownWord** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputMultiOutputTransform pointer from offset 4.
	/// </summary>
	internal static unsafe OutputMultiOutputTransform* UnwrapMultiOutputTransform(MultiOutputCursor* _It)
	{
		return *(OutputMultiOutputTransform**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetMultiOutputTransformIteratorTag(MultiOutputCursor* _First_arg, OutputMultiOutputTransform** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputMatchcodeStringPair pointer from offset 4.
	/// </summary>
	internal static unsafe OutputMatchcodeStringPair* UnwrapMatchcodeStringPair(MatchcodeCursor* _It)
	{
		return *(OutputMatchcodeStringPair**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetMatchcodeStringPairIteratorTag(MatchcodeCursor* _First_arg, OutputMatchcodeStringPair** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputEntitySolutionStruct pointer from offset 4.
	/// </summary>
	internal static unsafe OutputEntitySolutionStruct* UnwrapEntitySolution(EntityCursor* _It)
	{
		return *(OutputEntitySolutionStruct**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetEntitySolutionIteratorTag(EntityCursor* _First_arg, OutputEntitySolutionStruct** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputExtractionIteration pointer from offset 4. These are the 48-byte elements
	/// that DestroyExtractionIterationRange steps over.
	/// </summary>
	internal static unsafe OutputExtractionIteration* UnwrapExtractionIteration(IterationCursor* _It)
	{
		return *(OutputExtractionIteration**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetExtractionIterationIteratorTag(IterationCursor* _First_arg, OutputExtractionIteration** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputPatternLocaleGuessStruct pointer from offset 4.
	/// </summary>
	internal static unsafe OutputPatternLocaleGuessStruct* UnwrapPatternLocaleGuess(PatternGuessCursor* _It)
	{
		return *(OutputPatternLocaleGuessStruct**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetPatternLocaleGuessIteratorTag(PatternGuessCursor* _First_arg, OutputPatternLocaleGuessStruct** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputTokenPair pointer from offset 4.
	/// </summary>
	internal static unsafe OutputTokenPair* UnwrapTokenPair(TokenPairBound* _It)
	{
		return *(OutputTokenPair**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetTokenPairIteratorTag(TokenPairBound* _First_arg, OutputTokenPair** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the OutputNgram pointer from offset 4. These are the 40-byte elements walked by
	/// DestroyNgramRange.
	/// </summary>
	internal static unsafe OutputNgram* UnwrapNgram(NgramCursor* _It)
	{
		return *(OutputNgram**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetNgramIteratorTag(NgramCursor* _First_arg, OutputNgram** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the ParameterEntityTriple pointer array from offset 4.
	/// </summary>
	internal static unsafe ParameterEntityTriple** UnwrapParameterEntityTriple(ParameterBound* _It)
	{
		return *(ParameterEntityTriple***)((byte*)_It + 4);
	}

	internal static unsafe _Scalar_ptr_iterator_tag GetParameterEntityTripleIteratorTag(ParameterBound* _First_arg, ParameterEntityTriple*** _Dest_ptr)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Moves ParameterEntityTriple pointers in one block. For example, an 8-byte span copies 2
	/// pointers and returns _Dest+8.
	/// </summary>
	internal static unsafe ParameterEntityTriple** MoveParameterEntityTriples(ParameterEntityTriple** _First, ParameterEntityTriple** _Last, ParameterEntityTriple** _Dest, pn* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		uint num = (uint)(int)((long)_Last - (long)_First >> 2);
		int num2 = (int)num * 4;
		long num3 = num2 + (long)_Dest;
		if (num > 0)
		{
			memmove_s(_Dest, (uint)num2, _First, (uint)num2);
		}
		return (ParameterEntityTriple**)num3;
	}

	/// <summary>
	/// Reads the AbbrevDesc pointer from offset 4.
	/// </summary>
	internal static unsafe AbbrevDesc* UnwrapAbbrevDesc(AbbrevCursor* _It)
	{
		return *(AbbrevDesc**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetAbbrevDescIteratorTag(AbbrevCursor* _First_arg, AbbrevDesc** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the CategoryLikelihood pointer array from offset 4.
	/// </summary>
	internal static unsafe CategoryLikelihood** UnwrapCategoryLikelihood(CategoryBound* _It)
	{
		return *(CategoryLikelihood***)((byte*)_It + 4);
	}

	internal static unsafe _Scalar_ptr_iterator_tag GetCategoryLikelihoodIteratorTag(CategoryBound* _First_arg, CategoryLikelihood*** _Dest_ptr)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Moves CategoryLikelihood pointers in one block. memmove_s runs only when the count is
	/// positive.
	/// </summary>
	internal static unsafe CategoryLikelihood** MoveCategoryLikelihoods(CategoryLikelihood** _First, CategoryLikelihood** _Last, CategoryLikelihood** _Dest, pv* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		uint num = (uint)(int)((long)_Last - (long)_First >> 2);
		int num2 = (int)num * 4;
		long num3 = num2 + (long)_Dest;
		if (num > 0)
		{
			memmove_s(_Dest, (uint)num2, _First, (uint)num2);
		}
		return (CategoryLikelihood**)num3;
	}

	/// <summary>
	/// Reads the StartEndPair pointer array from offset 4.
	/// </summary>
	internal static unsafe StartEndPair** UnwrapStartEndPair(StartEndCursor* _It)
	{
		return *(StartEndPair***)((byte*)_It + 4);
	}

	internal static unsafe _Scalar_ptr_iterator_tag GetStartEndPairIteratorTag(StartEndCursor* _First_arg, StartEndPair*** _Dest_ptr)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Moves StartEndPair pointers in one block and returns the end of the destination range.
	/// </summary>
	internal static unsafe StartEndPair** MoveStartEndPairs(StartEndPair** _First, StartEndPair** _Last, StartEndPair** _Dest, qp* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		uint num = (uint)(int)((long)_Last - (long)_First >> 2);
		int num2 = (int)num * 4;
		long num3 = num2 + (long)_Dest;
		if (num > 0)
		{
			memmove_s(_Dest, (uint)num2, _First, (uint)num2);
		}
		return (StartEndPair**)num3;
	}

	/// <summary>
	/// Offset-4 overload for SearchState. It is distinct from the pointer-to-pointer overload
	/// above, which dereferences the slot directly.
	/// </summary>
	internal static unsafe SoughtCategoryTokenStruct* UnwrapSoughtCategoryToken(SearchState* _It)
	{
		return *(SoughtCategoryTokenStruct**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetSoughtCategoryTokenIteratorTag(SearchState* _First_arg, SoughtCategoryTokenStruct** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the NoSolutionTokenMapStruct pointer from offset 4.
	/// </summary>
	internal static unsafe NoSolutionTokenMapStruct* UnwrapNoSolutionTokenMap(NoSolutionCursor* _It)
	{
		return *(NoSolutionTokenMapStruct**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetNoSolutionTokenMapIteratorTag(NoSolutionCursor* _First_arg, NoSolutionTokenMapStruct** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Reads the TokenMapStruct pointer from offset 4.
	/// </summary>
	internal static unsafe TokenMapStruct* UnwrapTokenMap(TokenMapCursor* _It)
	{
		return *(TokenMapStruct**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetTokenMapIteratorTag(TokenMapCursor* _First_arg, TokenMapStruct** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Offset-4 overload for ConditionCursor. Its result is suitable as the _First argument of
	/// FillConditionRange.
	/// </summary>
	internal static unsafe Condition* UnwrapCondition(ConditionCursor* _It)
	{
		return *(Condition**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetConditionIteratorTag(ConditionCursor* _First_arg, Condition** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Offset-4 overload for CategoryIterator.
	/// </summary>
	internal static unsafe CategoryValue* UnwrapCategoryValue(CategoryIterator* _It)
	{
		return *(CategoryValue**)((byte*)_It + 4);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetCategoryValueIteratorTag(CategoryIterator* _First_arg, CategoryValue** _Dest_ptr)
	{
		_Nonscalar_ptr_iterator_tag _Val;
		return _Val;
	}

	/// <summary>
	/// Dereferences the slot directly, with no offset. The base-type tag is not read.
	/// </summary>
	internal static unsafe Node** UnwrapNodeIterator(Node*** _It, _Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return *(Node***)_It;
	}

	/// <summary>
	/// Moves Node pointers in one block. The element count is the byte span shifted right by 2, and
	/// the result is _Dest plus that span.
	/// </summary>
	internal static unsafe Node** MoveNodes(Node** _First, Node** _Last, Node** _Dest, NodePointerAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		uint num = (uint)(int)((long)_Last - (long)_First >> 2);
		int num2 = (int)num * 4;
		long num3 = num2 + (long)_Dest;
		if (num > 0)
		{
			memmove_s(_Dest, (uint)num2, _First, (uint)num2);
		}
		return (Node**)num3;
	}

	/// <summary>
	/// Plain dereference of the Note pointer slot. The tag is not read.
	/// </summary>
	internal static unsafe Note** UnwrapNoteIterator(Note*** _It, _Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return *(Note***)_It;
	}

	/// <summary>
	/// Moves Note pointers in one block. Overlapping source and destination are handled by
	/// memmove_s.
	/// </summary>
	internal static unsafe Note** MoveNotes(Note** _First, Note** _Last, Note** _Dest, NoteAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		uint num = (uint)(int)((long)_Last - (long)_First >> 2);
		int num2 = (int)num * 4;
		long num3 = num2 + (long)_Dest;
		if (num > 0)
		{
			memmove_s(_Dest, (uint)num2, _First, (uint)num2);
		}
		return (Note**)num3;
	}

	/// <summary>
	/// Returns the pointer held in the slot. The tag argument is not read.
	/// </summary>
	internal static unsafe NodeSpellerPassParams* UnwrapNodeSpellerPassParamsPointer(NodeSpellerPassParams** _It, _Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return *(NodeSpellerPassParams**)_It;
	}

	/// <summary>
	/// Reads the uint pointer from offset 4 of the RangeIterator.
	/// </summary>
	internal static unsafe uint* UnwrapUint(RangeIterator* _It)
	{
		return *(uint**)((byte*)_It + 4);
	}

	/// <summary>
	/// Scalar tag for uint ranges reached through RangeIterator. It pairs with the empty
	/// DestroyUintRange.
	/// </summary>
	internal static unsafe _Scalar_ptr_iterator_tag GetUintIteratorTag(RangeIterator* _First_arg, uint** _Dest_ptr)
	{
		_Scalar_ptr_iterator_tag _Val;
		return _Val;
	}
}
