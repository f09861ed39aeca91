/*
 * Provides bounds-checked cursor helpers over many span and container layouts. Each span keeps a
 * tag word at offset 0 and 32-bit begin and end addresses at offsets 12 and 16. The Head and Tail
 * methods first check that begin is not past end, then copy the tag and one of those addresses
 * into a caller-owned two-word bound: tag at offset 0, address at offset 4. The NotEquals and Less
 * methods compare two such bounds by their address word, but only after requiring both to carry
 * the same non-zero tag; any other pair is routed to _invalid_parameter_noinfo. The Begin methods
 * fill a cursor from a container's first word and its word at offset 24, without any check.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Tests whether two cursors point at different positions. Word 0 of each cursor is its tag and
	/// word 4 is its position. Example: tags 0x20 and 0x20 with positions 0x1000 and 0x1008 give
	/// true; equal positions give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedHandle(std.StdDiCursor* left, std.StdDiCursor* right)
	{
		// The left tag is read once and then reused for both the zero test and the equality test.
		uint result = *(uint*)left;
		// num is 1 only when the left tag is non-zero and both tags are the same value. A cursor
		// whose tag was never set, or two cursors from spans with different tags, leave num at 0.
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			// If this call returns, nothing stops the method, and the position comparison below
			// still runs.
			_invalid_parameter_noinfo();
		}
		// The positions are compared as unsigned 32-bit values, so the result depends only on the
		// address word and never on the tag.
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Builds a bound at the first element of the span. The caller supplies the storage for the
	/// bound and gets the same pointer back, so the result can be passed straight into a
	/// comparison.
	/// </summary>
	internal unsafe static std.KnownWordBound* KnownWordSpanHead(std.KnownWordSpan* span, std.KnownWordBound* bound)
	{
		// Offset 12 holds the span's begin address as a 32-bit integer, which is widened into a
		// typed element pointer.
		BFPP.OutputKnownWord* ptr = (BFPP.OutputKnownWord*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		// The check rejects a span whose begin address lies above its end address. When begin
		// equals end the span is empty, and the resulting head bound is equal to the tail bound.
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		// On return, word 0 of the bound holds the span's tag and word 4 holds the begin address.
		return bound;
	}
	/// <summary>
	/// Builds a bound one past the last element, using the end address at offset 16. Together with
	/// the head bound it forms a half-open range [begin, end).
	/// </summary>
	internal unsafe static std.KnownWordBound* KnownWordSpanTail(std.KnownWordSpan* span, std.KnownWordBound* bound)
	{
		// The end address is read first; the begin address is read only for the range check.
		BFPP.OutputKnownWord* obj = (BFPP.OutputKnownWord*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		// This is the same begin-not-above-end rule as in the head method, written with the
		// operands in reverse order.
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		// The returned bound carries the span's tag, so comparing it with a head bound from the
		// same span passes the tag check.
		return bound;
	}
	/// <summary>
	/// Same tag-checked inequality as NotEqualsTaggedHandle, here for known-word cursors. It is
	/// suited to loops that run from KnownWordSpanHead until KnownWordSpanTail.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedCursor(std.KnownWordCursor* left, std.KnownWordCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Same tag-checked inequality, applied to speller query cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedToken(std.SpellerQueryCursor* left, std.SpellerQueryCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span of multi-output transform records. The layout and the checks match
	/// KnownWordSpanHead.
	/// </summary>
	internal unsafe static std.MultiOutputBound* MultiOutputSpanHead(std.MultiOutputSpan* span, std.MultiOutputBound* bound)
	{
		BFPP.OutputMultiOutputTransform* ptr = (BFPP.OutputMultiOutputTransform*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the multi-output span; the end address is taken from offset 16.
	/// </summary>
	internal unsafe static std.MultiOutputBound* MultiOutputSpanTail(std.MultiOutputSpan* span, std.MultiOutputBound* bound)
	{
		BFPP.OutputMultiOutputTransform* obj = (BFPP.OutputMultiOutputTransform*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Tag-checked inequality for multi-output cursors. Comparing bounds from two different spans
	/// means comparing two different tags, which triggers the check.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedSlot(std.MultiOutputCursor* left, std.MultiOutputCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span of matchcode string-pair records.
	/// </summary>
	internal unsafe static std.MatchcodeBound* MatchcodeSpanHead(std.MatchcodeSpan* span, std.MatchcodeBound* bound)
	{
		BFPP.OutputMatchcodeStringPair* ptr = (BFPP.OutputMatchcodeStringPair*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the matchcode span; it is valid only when begin is not above end.
	/// </summary>
	internal unsafe static std.MatchcodeBound* MatchcodeSpanTail(std.MatchcodeSpan* span, std.MatchcodeBound* bound)
	{
		BFPP.OutputMatchcodeStringPair* obj = (BFPP.OutputMatchcodeStringPair*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Tag-checked inequality for matchcode cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedFlag(std.MatchcodeCursor* left, std.MatchcodeCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for entity solution storage. That storage uses the same tag, begin and end
	/// offsets as the other spans.
	/// </summary>
	internal unsafe static std.EntityBound* EntitySpanHead(std.EntitySolutionStorage* span, std.EntityBound* bound)
	{
		BFPP.OutputEntitySolutionStruct* ptr = (BFPP.OutputEntitySolutionStruct*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for entity solution storage.
	/// </summary>
	internal unsafe static std.EntityBound* EntitySpanTail(std.EntitySolutionStorage* span, std.EntityBound* bound)
	{
		BFPP.OutputEntitySolutionStruct* obj = (BFPP.OutputEntitySolutionStruct*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Tag-checked inequality for entity cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedMarker(std.EntityCursor* left, std.EntityCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Tag-checked inequality for pattern solution cursors. No head or tail method for that cursor
	/// type is shown here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedNode(std.PatternSolutionCursor* left, std.PatternSolutionCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span of extraction iteration records.
	/// </summary>
	internal unsafe static std.ExtractionBound* ExtractionSpanHead(std.ExtractionSpan* span, std.ExtractionBound* bound)
	{
		BFPP.OutputExtractionIteration* ptr = (BFPP.OutputExtractionIteration*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the extraction span.
	/// </summary>
	internal unsafe static std.ExtractionBound* ExtractionSpanTail(std.ExtractionSpan* span, std.ExtractionBound* bound)
	{
		BFPP.OutputExtractionIteration* obj = (BFPP.OutputExtractionIteration*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Tag-checked inequality for iteration cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedEntry(std.IterationCursor* left, std.IterationCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span of pattern locale guess records.
	/// </summary>
	internal unsafe static std.LocaleBound* LocaleSpanHead(std.LocaleSpan* span, std.LocaleBound* bound)
	{
		BFPP.OutputPatternLocaleGuessStruct* ptr = (BFPP.OutputPatternLocaleGuessStruct*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the locale span.
	/// </summary>
	internal unsafe static std.LocaleBound* LocaleSpanTail(std.LocaleSpan* span, std.LocaleBound* bound)
	{
		BFPP.OutputPatternLocaleGuessStruct* obj = (BFPP.OutputPatternLocaleGuessStruct*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Tag-checked inequality for pattern guess cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedBlock(std.PatternGuessCursor* left, std.PatternGuessCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Tag-checked inequality for phrase guess cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedRecord(std.PhraseGuessCursor* left, std.PhraseGuessCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span of token pairs.
	/// </summary>
	internal unsafe static std.TokenPairBound* TokenPairSpanHead(std.TokenPairSpan* span, std.TokenPairBound* bound)
	{
		BFPP.OutputTokenPair* ptr = (BFPP.OutputTokenPair*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the token-pair span.
	/// </summary>
	internal unsafe static std.TokenPairBound* TokenPairSpanTail(std.TokenPairSpan* span, std.TokenPairBound* bound)
	{
		BFPP.OutputTokenPair* obj = (BFPP.OutputTokenPair*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Compares two token-pair bounds directly rather than a separate cursor type. The tag rule
	/// still applies, so both bounds must come from the same span.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTokenPairBound(std.TokenPairBound* left, std.TokenPairBound* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span of n-gram records.
	/// </summary>
	internal unsafe static std.NgramBound* NgramSpanHead(std.NgramSpan* span, std.NgramBound* bound)
	{
		BFPP.OutputNgram* ptr = (BFPP.OutputNgram*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the n-gram span.
	/// </summary>
	internal unsafe static std.NgramBound* NgramSpanTail(std.NgramSpan* span, std.NgramBound* bound)
	{
		BFPP.OutputNgram* obj = (BFPP.OutputNgram*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Tag-checked inequality for n-gram cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedSymbol(std.NgramCursor* left, std.NgramCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span whose elements are pointers to parameter-entity triples rather than
	/// the records themselves.
	/// </summary>
	internal unsafe static std.ParameterBound* ParameterSpanHead(std.ParameterSpan* span, std.ParameterBound* bound)
	{
		// The begin address points at the first stored pointer, so the bound's address word moves
		// in pointer-sized steps.
		BFPP.ParameterEntityTriple** ptr = (BFPP.ParameterEntityTriple**)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the parameter span of pointers.
	/// </summary>
	internal unsafe static std.ParameterBound* ParameterSpanTail(std.ParameterSpan* span, std.ParameterBound* bound)
	{
		BFPP.ParameterEntityTriple** obj = (BFPP.ParameterEntityTriple**)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Ordering test between two parameter bounds. It uses the same tag check as the inequality
	/// methods, but then applies an unsigned less-than to the positions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessParameterBound(std.ParameterBound* left, std.ParameterBound* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		// Example: with equal tags, positions 0x2000 and 0x2004 give true, and swapping them gives
		// false. Equal positions give false, so this is a strict ordering.
		return *(uint*)((nint)left + 4) < *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Strict ordering for category range cursors, with the same non-zero, equal-tag precondition.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessTaggedStamp(std.CategoryRange* left, std.CategoryRange* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) < *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span of pointers to category likelihood records.
	/// </summary>
	internal unsafe static std.CategoryBound* CategorySpanHead(std.CategorySpan* span, std.CategoryBound* bound)
	{
		BFPP.CategoryLikelihood** ptr = (BFPP.CategoryLikelihood**)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the category span.
	/// </summary>
	internal unsafe static std.CategoryBound* CategorySpanTail(std.CategorySpan* span, std.CategoryBound* bound)
	{
		BFPP.CategoryLikelihood** obj = (BFPP.CategoryLikelihood**)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Counts the elements of the category span without building any bounds and without the range
	/// check.
	/// </summary>
	internal unsafe static uint CategorySpanCount(std.CategorySpan* span)
	{
		// The byte distance from begin to end is shifted right by 2, which divides it by the
		// 4-byte size of each stored 32-bit pointer. Example: begin 0x1000 and end 0x1010 give 16
		// bytes and a count of 4. If end were below begin, the signed difference would be negative
		// before the cast.
		return (uint)((*(int*)((nint)span + 16) - *(int*)((nint)span + 12)) >> 2);
	}
	/// <summary>
	/// Strict ordering for category bounds. It can be used with CategorySpanHead and
	/// CategorySpanTail to test whether a bound lies before the end.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessCategoryBound(std.CategoryBound* left, std.CategoryBound* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) < *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Fills a node-list iterator from a hash container. Word 0 of the container is copied into
	/// word 0 of the iterator, and the container's word at offset 24 goes into word 4.
	/// </summary>
	internal unsafe static std.HashContainer.iterator* NodeListBegin(std.HashContainer* container, std.HashContainer.iterator* iterator)
	{
		// The word at offset 24 is written before the tag word, and neither value is checked here.
		// The tag check happens only later, inside the comparison methods.
		int value = *(int*)((nint)container + 24);
		*(int*)((nint)iterator + 4) = value;
		*(int*)iterator = *(int*)container;
		// The caller-owned iterator is returned so it can be passed straight into a comparison.
		return iterator;
	}
	/// <summary>
	/// Same begin construction as NodeListBegin, for a byte buffer: the tag comes from word 0 and
	/// the position from offset 24.
	/// </summary>
	internal unsafe static std.ByteBuffer.const_iterator* ByteBufferBegin(std.ByteBuffer* container, std.ByteBuffer.const_iterator* iterator)
	{
		int value = *(int*)((nint)container + 24);
		*(int*)((nint)iterator + 4) = value;
		*(int*)iterator = *(int*)container;
		return iterator;
	}
	/// <summary>
	/// Tag-checked inequality for byte-buffer iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsByteBufferIterator(std.ByteBuffer.const_iterator* left, std.ByteBuffer.const_iterator* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span of pointers to start-end pairs.
	/// </summary>
	internal unsafe static std.StartEndBound* StartEndSpanHead(std.StartEndSpan* span, std.StartEndBound* bound)
	{
		BFPP.StartEndPair** ptr = (BFPP.StartEndPair**)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the start-end span.
	/// </summary>
	internal unsafe static std.StartEndBound* StartEndSpanTail(std.StartEndSpan* span, std.StartEndBound* bound)
	{
		BFPP.StartEndPair** obj = (BFPP.StartEndPair**)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Tag-checked inequality for start-end cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedRun(std.StartEndCursor* left, std.StartEndCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span of sought category token records.
	/// </summary>
	internal unsafe static std.CategoryTokenBound* CategoryTokenSpanHead(std.CategoryTokenSpan* span, std.CategoryTokenBound* bound)
	{
		BFPP.SoughtCategoryTokenStruct* ptr = (BFPP.SoughtCategoryTokenStruct*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the sought-token span.
	/// </summary>
	internal unsafe static std.CategoryTokenBound* CategoryTokenSpanTail(std.CategoryTokenSpan* span, std.CategoryTokenBound* bound)
	{
		BFPP.SoughtCategoryTokenStruct* obj = (BFPP.SoughtCategoryTokenStruct*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Tag-checked inequality for search state cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedTrail(std.SearchState* left, std.SearchState* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a token-map buffer. The result is written into a no-solution cursor, whose
	/// tag-and-position layout matches the other bounds.
	/// </summary>
	internal unsafe static std.NoSolutionCursor* TokenMapSpanHead(std.TokenMapBuffer* span, std.NoSolutionCursor* bound)
	{
		BFPP.NoSolutionTokenMapStruct* ptr = (BFPP.NoSolutionTokenMapStruct*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the token-map buffer, using the same cursor type as the head.
	/// </summary>
	internal unsafe static std.NoSolutionCursor* TokenMapSpanTail(std.TokenMapBuffer* span, std.NoSolutionCursor* bound)
	{
		BFPP.NoSolutionTokenMapStruct* obj = (BFPP.NoSolutionTokenMapStruct*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Tag-checked inequality between two no-solution cursors, such as the head and tail bounds
	/// built just above.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTokenMapBound(std.NoSolutionCursor* left, std.NoSolutionCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a token buffer whose elements are token-map records.
	/// </summary>
	internal unsafe static std.TokenMapCursor* TokenMapStructSpanHead(std.TokenBuffer* span, std.TokenMapCursor* bound)
	{
		BFPP.TokenMapStruct* ptr = (BFPP.TokenMapStruct*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the token buffer.
	/// </summary>
	internal unsafe static std.TokenMapCursor* TokenMapStructSpanTail(std.TokenBuffer* span, std.TokenMapCursor* bound)
	{
		BFPP.TokenMapStruct* obj = (BFPP.TokenMapStruct*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Tag-checked inequality for token-map cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTokenMapStructBound(std.TokenMapCursor* left, std.TokenMapCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Same unchecked begin construction for a byte stream: word 0 becomes the tag and offset 24
	/// becomes the position.
	/// </summary>
	internal unsafe static std.ByteStream.const_iterator* ByteStreamBegin(std.ByteStream* container, std.ByteStream.const_iterator* iterator)
	{
		int value = *(int*)((nint)container + 24);
		*(int*)((nint)iterator + 4) = value;
		*(int*)iterator = *(int*)container;
		return iterator;
	}
	/// <summary>
	/// Tag-checked inequality for byte-stream iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsByteStreamIterator(std.ByteStream.const_iterator* left, std.ByteStream.const_iterator* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Same unchecked begin construction for a hash map's value list.
	/// </summary>
	internal unsafe static std.HashMap.const_iterator* ValueListBegin(std.HashMap* container, std.HashMap.const_iterator* iterator)
	{
		int value = *(int*)((nint)container + 24);
		*(int*)((nint)iterator + 4) = value;
		*(int*)iterator = *(int*)container;
		return iterator;
	}
	/// <summary>
	/// Tag-checked inequality for value-list iterators of the hash map.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsValueListIterator(std.HashMap.const_iterator* left, std.HashMap.const_iterator* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span of condition records.
	/// </summary>
	internal unsafe static std.ConditionBound* ConditionSpanHead(std.ConditionSpan* span, std.ConditionBound* bound)
	{
		BFPP.Condition* ptr = (BFPP.Condition*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the condition span.
	/// </summary>
	internal unsafe static std.ConditionBound* ConditionSpanTail(std.ConditionSpan* span, std.ConditionBound* bound)
	{
		BFPP.Condition* obj = (BFPP.Condition*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Tag-checked inequality for condition cursors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsTaggedCondition(std.ConditionCursor* left, std.ConditionCursor* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Passes a hash-container constant iterator to cea and returns the same pointer, so the call
	/// can be used inside an expression.
	/// </summary>
	internal unsafe static std.HashContainer.const_iterator* NormalizeNodeListIterator(std.HashContainer.const_iterator* iterator)
	{
		// Any change cea makes is applied to the iterator in place; this method adds no other
		// work.
		cea(iterator);
		return iterator;
	}
	/// <summary>
	/// Tag-checked inequality for constant iterators over the hash container.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsNodeListConstIterator(std.HashContainer.const_iterator* left, std.HashContainer.const_iterator* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(uint*)((nint)left + 4) != *(uint*)((nint)right + 4);
	}
	/// <summary>
	/// Head bound for a span of category values, written into a category iterator base.
	/// </summary>
	internal unsafe static std.CategoryIteratorBase* CategoryValueSpanHead(std.CategoryValueSpan* span, std.CategoryIteratorBase* bound)
	{
		BFPP.CategoryValue* ptr = (BFPP.CategoryValue*)(*(int*)((nint)span + 12));
		*(uint*)bound = 0u;
		if (!((nuint)(nint)ptr <= (uint)(*(int*)((nint)span + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)ptr;
		return bound;
	}
	/// <summary>
	/// Tail bound for the category value span.
	/// </summary>
	internal unsafe static std.CategoryIteratorBase* CategoryValueSpanTail(std.CategoryValueSpan* span, std.CategoryIteratorBase* bound)
	{
		BFPP.CategoryValue* obj = (BFPP.CategoryValue*)(*(int*)((nint)span + 16));
		*(uint*)bound = 0u;
		if (!((uint)(*(int*)((nint)span + 12)) <= (nuint)(nint)obj))
		{
			_invalid_parameter_noinfo();
		}
		*(uint*)bound = *(uint*)span;
		*(uint*)((nint)bound + 4) = (uint)(nint)obj;
		return bound;
	}
	/// <summary>
	/// Strict ordering for category iterators, under the same equal, non-zero tag rule as the other
	/// comparisons.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessTaggedRange(std.CategoryIterator* left, std.CategoryIterator* right)
	{
		uint result = *(uint*)left;
		int num = (result != 0u && result == *(uint*)right) ? 1 : 0;
		if (num == 0)
		{
			_invalid_parameter_noinfo();
		}
		// The comparison is unsigned, so positions are ordered by raw address value.
		return *(uint*)((nint)left + 4) < *(uint*)((nint)right + 4);
	}
}
