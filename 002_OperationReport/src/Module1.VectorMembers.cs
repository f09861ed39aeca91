internal unsafe partial class Module1
{
    /// <summary>
    /// Makes the pointer vector at vector hold the same 4-byte elements as _Right and returns
    /// vector. Both vectors are read through raw offsets: the word at 12 is the first element, 16
    /// is one past the last element, and 20 is one past the reserved block. Four paths are
    /// possible: an empty _Right goes to cer; a source no larger than the current size reuses the
    /// existing elements; a source that fits the reserved block uses spare capacity; anything
    /// larger frees the buffer and allocates through AllocateNodePointers.
    /// </summary>
    internal static std.NodePointerVector* CopyAssignNodeVector(std.NodePointerVector* vector, std.NodePointerVector* _Right)
    {
        // Self-assignment returns at once, so ddu is never handed a source range that is also its
        // own destination.
        if ((nint)vector != (nint)_Right)
        {
            int rightCount;
            int rightFirst;
            int rightLast = *(int*)((nint)_Right + 16);
            rightFirst = *(int*)((nint)_Right + 12);
            // The shift binds after the subtraction, so the byte distance is divided by 4, the
            // size of one pointer: 20 bytes between first and last gives 5 elements.
            rightCount = rightLast - rightFirst >> 2;
            // An empty source takes its own path through cer with the destination vector, so
            // nothing is allocated or copied for an empty _Right.
            if (rightCount == 0)
            {
                cer(vector);
            }
            else
            {
                int first = *(int*)((nint)vector + 12);
                // size is the destination's current element count, taken from its own first and
                // last words in the same way.
                int size = *(int*)((nint)vector + 16) - first >> 2;
                // This compares unsigned. When _Right has no more elements than the destination
                // already holds, ddu gets the source range and the destination start. The end word
                // is then rewritten as first + rightCount × 4, and ddu's return value is not used.
                // Example: copying 3 elements into a vector of 5 sets last to first + 12, so the
                // vector counts 3.
                if ((uint)rightCount <= (uint)size)
                {
                    ddu(rightFirst, rightLast, first);
                    *(int*)((nint)vector + 16) = (*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12) >> 2) * 4 + *(int*)((nint)vector + 12);
                }
                else
                {
                    // capacity counts whole slots from first up to the word at 20. A null first
                    // means there is no buffer, and capacity is taken as 0 instead of being
                    // computed from the offsets.
                    int capacity;
                    if (first == 0)
                    {
                        capacity = 0;
                    }
                    else
                    {
                        capacity = *(int*)((nint)vector + 20) - first >> 2;
                    }
                    // When the source fits the reserved block, the copy is split at sourceFirst +
                    // size × 4. ddu gets the first size source elements and the destination start.
                    // ddv then gets the vector, the rest of the source up to _Right's last, and
                    // the destination's current last, and its return becomes the new last.
                    // Example: size 2, capacity 4 and rightCount 3 split the source after 8 bytes,
                    // so ddu covers 2 elements and ddv the third.
                    if ((uint)rightCount <= (uint)capacity)
                    {
                        int sourceFirst = *(int*)((nint)_Right + 12);
                        BFPP.Node** node = (BFPP.Node**)(size * 4 + sourceFirst);
                        ddu(sourceFirst, node, first);
                        *(int*)((nint)vector + 16) = ddv(vector, node, *(int*)((nint)_Right + 16), *(int*)((nint)vector + 16));
                    }
                    else
                    {
                        // Only a non-null buffer is deleted, and the old block is released before
                        // AllocateNodePointers runs.
                        if (first != 0)
                        {
                            delete((void*)first);
                        }
                        // required is read again from _Right's first and last words, and here it
                        // equals rightCount.
                        uint required = (uint)(*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12) >> 2);
                        // The end word is written only when AllocateNodePointers returns true. ddv
                        // then gets the whole source range with the new first word as destination,
                        // and its return becomes the new last.
                        if (AllocateNodePointers(vector, required))
                        {
                            *(int*)((nint)vector + 16) = ddv(vector, *(int*)((nint)_Right + 12), *(int*)((nint)_Right + 16), *(int*)((nint)vector + 12));
                        }
                    }
                }
            }
        }
        // The destination is returned whichever path ran, including self-assignment, so calls can
        // be chained like an assignment.
        return vector;
    }
    /// <summary>
    /// Fills iterator with the vector's first position and returns it. The iterator is two 32-bit
    /// words: the first takes the vector's word at offset 0, and the second takes the position
    /// pointer.
    /// </summary>
    internal static std.NodePointerIterator* BeginNodeVector(std.NodePointerVector* vector, std.NodePointerIterator* iterator)
    {
        BFPP.Node** node;
        node = (BFPP.Node**)(*(int*)((nint)vector + 12));
        *(int*)iterator = 0;
        // The invalid-parameter handler is called when first lies above last. The iterator's first
        // word has already been cleared at that point, and filling continues if the handler
        // returns.
        if (!((nuint)node <= (uint)(*(int*)((nint)vector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((nint)iterator + 4) = (int)node;
        return iterator;
    }
    /// <summary>
    /// Works like BeginNodeVector, except the position is the vector's last word, one past the
    /// final element. The check again requires first &lt;= last, so on an empty vector both
    /// iterators get the same position.
    /// </summary>
    internal static std.NodePointerIterator* EndNodeVector(std.NodePointerVector* vector, std.NodePointerIterator* iterator)
    {
        BFPP.Node** node;
        node = (BFPP.Node**)(*(int*)((nint)vector + 16));
        *(int*)iterator = 0;
        if (!((uint)(*(int*)((nint)vector + 12)) <= (nuint)node))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((nint)iterator + 4) = (int)node;
        return iterator;
    }
    /// <summary>
    /// Clears both words, which gives an iterator with no container word and a null position;
    /// IsNodeIteratorBefore rejects such an iterator as its left operand.
    /// </summary>
    internal static std.NodePointerIterator* ResetNodeIterator(std.NodePointerIterator* iterator)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = 0;
        return iterator;
    }
    /// <summary>
    /// Returns true when iterator's position lies strictly below _Right's position. The attribute
    /// marshals the result as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsNodeIteratorBefore(std.IteratorPair* iterator, std.IteratorPair* _Right)
    {
        bool result;
        uint container = (uint)(*(int*)iterator);
        int hasContainer;
        // hasContainer is 1 for any nonzero first word and 0 for a cleared iterator.
        if (container == 0u)
        {
            hasContainer = 0;
        }
        else
        {
            hasContainer = 1;
        }
        // Both iterators must carry the same nonzero first word, which the begin and end methods
        // copy from the vector's offset 0. Otherwise the invalid-parameter handler is called, and
        // the position comparison below still runs if the handler returns.
        if ((byte)hasContainer == 0 || (byte)((int)container == *(int*)_Right ? 1 : 0) == 0)
        {
            _invalid_parameter_noinfo();
        }
        // Positions compare as unsigned 32-bit values. An iterator from BeginNodeVector is
        // therefore before one from EndNodeVector on the same non-empty vector, while equal
        // positions give false.
        result = (byte)((uint)(*(int*)((nint)iterator + 4)) < (uint)(*(int*)((nint)_Right + 4)) ? 1 : 0) != 0;
        return result;
    }
    /// <summary>
    /// Note-pointer counterpart of CopyAssignNodeVector, with the same offsets, 4-byte elements and
    /// four paths. cfd handles an empty source, ddw and ddx stand where ddu and ddv do there, and
    /// AllocateNotes replaces AllocateNodePointers.
    /// </summary>
    internal static std.NoteVector* CopyAssignNoteVector(std.NoteVector* vector, std.NoteVector* _Right)
    {
        if ((nint)vector != (nint)_Right)
        {
            int rightCount;
            int rightFirst;
            int rightLast = *(int*)((nint)_Right + 16);
            rightFirst = *(int*)((nint)_Right + 12);
            rightCount = rightLast - rightFirst >> 2;
            if (rightCount == 0)
            {
                cfd(vector);
            }
            else
            {
                int first = *(int*)((nint)vector + 12);
                int size = *(int*)((nint)vector + 16) - first >> 2;
                // As in the node version, the end word is set to first + rightCount × 4 after ddw,
                // so copying 2 elements into a vector of 4 leaves last at first + 8.
                if ((uint)rightCount <= (uint)size)
                {
                    ddw(rightFirst, rightLast, first);
                    *(int*)((nint)vector + 16) = (*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12) >> 2) * 4 + *(int*)((nint)vector + 12);
                }
                else
                {
                    int capacity;
                    if (first == 0)
                    {
                        capacity = 0;
                    }
                    else
                    {
                        capacity = *(int*)((nint)vector + 20) - first >> 2;
                    }
                    // On the spare-capacity path the source is split after size elements. For size
                    // 1 and rightCount 3 the split lies 4 bytes past sourceFirst, so ddw gets one
                    // element and ddx the other two.
                    if ((uint)rightCount <= (uint)capacity)
                    {
                        int sourceFirst = *(int*)((nint)_Right + 12);
                        BFPP.Note** note = (BFPP.Note**)(size * 4 + sourceFirst);
                        ddw(sourceFirst, note, first);
                        *(int*)((nint)vector + 16) = ddx(vector, note, *(int*)((nint)_Right + 16), *(int*)((nint)vector + 16));
                    }
                    else
                    {
                        // The old block is deleted before AllocateNotes runs, and the end word is
                        // written only when that call returns true.
                        if (first != 0)
                        {
                            delete((void*)first);
                        }
                        uint required = (uint)(*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12) >> 2);
                        if (AllocateNotes(vector, required))
                        {
                            *(int*)((nint)vector + 16) = ddx(vector, *(int*)((nint)_Right + 12), *(int*)((nint)_Right + 16), *(int*)((nint)vector + 12));
                        }
                    }
                }
            }
        }
        return vector;
    }
    /// <summary>
    /// Begin position for a note vector, with the same two-word layout and the same first &lt;=
    /// last check as BeginNodeVector.
    /// </summary>
    internal static std.NoteIterator* BeginNoteVector(std.NoteVector* vector, std.NoteIterator* iterator)
    {
        BFPP.Note** note;
        note = (BFPP.Note**)(*(int*)((nint)vector + 12));
        *(int*)iterator = 0;
        if (!((nuint)note <= (uint)(*(int*)((nint)vector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((nint)iterator + 4) = (int)note;
        return iterator;
    }
    /// <summary>
    /// The end position comes from the word at 16. Together with BeginNoteVector it brackets the
    /// elements, and on an empty vector both positions are equal.
    /// </summary>
    internal static std.NoteIterator* EndNoteVector(std.NoteVector* vector, std.NoteIterator* iterator)
    {
        BFPP.Note** note;
        note = (BFPP.Note**)(*(int*)((nint)vector + 16));
        *(int*)iterator = 0;
        if (!((uint)(*(int*)((nint)vector + 12)) <= (nuint)note))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((nint)iterator + 4) = (int)note;
        return iterator;
    }
    /// <summary>
    /// Zeroes both words, in the same way as ResetNodeIterator.
    /// </summary>
    internal static std.NoteIterator* ResetNoteIterator(std.NoteIterator* iterator)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = 0;
        return iterator;
    }
    /// <summary>
    /// Applies the same checks and comparison as IsNodeIteratorBefore to note iterator pairs: both
    /// first words must be equal and nonzero, then the positions compare unsigned.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsNoteIteratorBefore(std.NoteIteratorPair* iterator, std.NoteIteratorPair* _Right)
    {
        bool result;
        uint container = (uint)(*(int*)iterator);
        int hasContainer;
        if (container == 0u)
        {
            hasContainer = 0;
        }
        else
        {
            hasContainer = 1;
        }
        if ((byte)hasContainer == 0 || (byte)((int)container == *(int*)_Right ? 1 : 0) == 0)
        {
            _invalid_parameter_noinfo();
        }
        result = (byte)((uint)(*(int*)((nint)iterator + 4)) < (uint)(*(int*)((nint)_Right + 4)) ? 1 : 0) != 0;
        return result;
    }
    /// <summary>
    /// Deletes the block whose address is stored in holder's first word and leaves that word as it
    /// is. ReleaseBlock01 through ReleaseBlock64 all share this body and differ only in the holder
    /// type. For a std.li handle filled by AllocateCategoryHandle, this is the call that frees the
    /// 4-byte block.
    /// </summary>
    internal static void ReleaseBlock01(std.li* holder)
    {
        delete((void*)(*(int*)holder));
    }
    /// <summary>
    /// For a std.lm handle filled by AllocateSolutionHandle, this frees the 4-byte block written
    /// into its first word.
    /// </summary>
    internal static void ReleaseBlock02(std.lm* holder)
    {
        delete((void*)(*(int*)holder));
    }
    /// <summary>
    /// Frees the block that AllocatePatternPhraseHandle writes into a std.lq handle.
    /// </summary>
    internal static void ReleaseBlock03(std.lq* holder)
    {
        delete((void*)(*(int*)holder));
    }
    /// <summary>
    /// Frees the block that AllocatePatternSolutionHandle writes into a std.lv handle.
    /// </summary>
    internal static void ReleaseBlock04(std.lv* holder)
    {
        delete((void*)(*(int*)holder));
    }
    /// <summary>
    /// Frees the block that AllocateSpellerQueryHandle writes into a std.lz handle.
    /// </summary>
    internal static void ReleaseBlock05(std.lz* holder)
    {
        delete((void*)(*(int*)holder));
    }
    /// <summary>
    /// Frees the block that AllocateWordRunHandle writes into a std.md handle.
    /// </summary>
    internal static void ReleaseBlock06(std.md* holder)
    {
        delete((void*)(*(int*)holder));
    }
    /// <summary>
    /// Frees the block that AllocateExtractionPhraseHandle writes into a std.mh handle.
    /// </summary>
    internal static void ReleaseBlock07(std.mh* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock08(std.AllocatorRef2* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock09(std.CategoryProxy* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock10(std.SolutionRuleProxy* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock11(std.WordTransformProxy* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock12(std.nf* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock13(std.nn* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock14(std.VocabProxy* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock15(std.PhraseTransformProxy* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock16(std.oc* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock17(std.og* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock18(std.ok* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock19(std.op* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock20(std.ov* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock21(std.oz* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock22(std.pd* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock23(std.pi* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock24(std.pm* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock25(std.pq* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock26(std.pu* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock27(std.py* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock28(std.qg* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock29(std.qo* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock30(std.qs* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock31(std.qw* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock32(std.AuxHandle* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock33(std.TokenAuxContainer* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock34(std.rn* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock35(std.rv* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock36(std.DequeAux* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock37(std.CategoryAux* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock38(std.NodePointerAux* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock39(std.NoteAux* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock40(std.sp* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock41(std.sq* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock42(std.sr* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock43(std.ss* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock44(std.st* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock45(std.su* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock46(std.NodeTreeStorage* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock47(std.NodeTreeStorageB* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock48(std.sx* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock49(std.sy* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock50(std.sz* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock51(std.ta* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock52(std.tb* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock53(std.tc* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock54(std.td* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock55(std.te* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock56(std.tf* holder)
    {
        delete((void*)(*(int*)holder));
    }
    internal static void ReleaseBlock57(std.tg* holder)
    {
        delete((void*)(*(int*)holder));
    }
    /// <summary>
    /// Builds a cursor at the first category-likelihood pointer. The storage's word 0 goes into the
    /// cursor's first word and the word at 12 into its position, after the first &lt;= last check.
    /// </summary>
    internal static std.CategoryLikelihoodIterator* BeginOutputCategoryVector(std.CategoryLikelihoodStorage* storage, std.CategoryLikelihoodIterator* cursor)
    {
        BFPP.OutputCategoryLikelihood** outputCategoryLikelihood;
        outputCategoryLikelihood = (BFPP.OutputCategoryLikelihood**)(*(int*)((nint)storage + 12));
        *(int*)cursor = 0;
        if (!((nuint)outputCategoryLikelihood <= (uint)(*(int*)((nint)storage + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)cursor = *(int*)storage;
        *(int*)((nint)cursor + 4) = (int)outputCategoryLikelihood;
        return cursor;
    }
    /// <summary>
    /// Builds a cursor at the word at 16, one past the last pointer. For empty storage its position
    /// equals the begin cursor's.
    /// </summary>
    internal static std.CategoryLikelihoodIterator* EndOutputCategoryVector(std.CategoryLikelihoodStorage* storage, std.CategoryLikelihoodIterator* cursor)
    {
        BFPP.OutputCategoryLikelihood** outputCategoryLikelihood;
        outputCategoryLikelihood = (BFPP.OutputCategoryLikelihood**)(*(int*)((nint)storage + 16));
        *(int*)cursor = 0;
        if (!((uint)(*(int*)((nint)storage + 12)) <= (nuint)outputCategoryLikelihood))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)cursor = *(int*)storage;
        *(int*)((nint)cursor + 4) = (int)outputCategoryLikelihood;
        return cursor;
    }
    /// <summary>
    /// Elements are 4-byte pointers, so the count is (last − first) &gt;&gt; 2. There is no null
    /// check, but storage zeroed by the reserve or free methods has both words 0 and counts 0.
    /// </summary>
    internal static uint CountOutputCategories(std.CategoryLikelihoodStorage* storage)
    {
        return (uint)(*(int*)((nint)storage + 16) - *(int*)((nint)storage + 12) >> 2);
    }
    /// <summary>
    /// Reserves room for _Capacity pointers and leaves the storage empty: first and last both point
    /// at the new block, and the word at 20 points at its end. A zero request returns false with
    /// all three words zeroed; otherwise the method returns true once the block is set up.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ReserveOutputCategories(std.CategoryLikelihoodStorage* storage, uint _Capacity)
    {
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
        // Zeroing happens first, so a zero request still leaves an empty storage that the count
        // method reads as 0 and the free method treats as having no buffer.
        if (_Capacity == 0u)
        {
            return false;
        }
        bool result = true;

        // 1073741823 is the largest count whose byte size fits in 32 bits (1073741823 × 4 =
        // 4294967292). Larger requests go to cgv before the allocation call.
        if (1073741823u < _Capacity)
        {
            cgv();
        }
        // cgy is handed the allocator at offset 8 of the storage and the requested count. The end
        // word becomes start + capacity × 4: for 10 pointers at address A it is A + 40, while last
        // stays at A, so the count reads 0.
        BFPP.OutputCategoryLikelihood** outputCategoryLikelihood = cgy((std.CategoryLikelihoodAllocator*)((nint)storage + 8), _Capacity);
        *(int*)((nint)storage + 12) = (int)outputCategoryLikelihood;
        *(int*)((nint)storage + 16) = (int)outputCategoryLikelihood;
        *(int*)((nint)storage + 20) = (int)((int)_Capacity * 4 + (nint)outputCategoryLikelihood);
        return result;
    }
    /// <summary>
    /// Deletes the pointer block when first is non-null, then zeroes first, last and end. The
    /// elements are plain pointers, so no call runs per element, and because the words are zeroed a
    /// repeated call skips the delete.
    /// </summary>
    internal static void FreeOutputCategoryStorage(std.CategoryLikelihoodStorage* storage)
    {
        uint first = (uint)(*(int*)((nint)storage + 12));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
    }
    /// <summary>
    /// Allocates a 4-byte block, stores handle's own address in it, and writes the block's address
    /// into handle's first word, so handle and block refer to each other. When block is null, proxy
    /// is null and handle's first word becomes 0.
    /// </summary>
    internal static std.li* AllocateCategoryHandle(std.li* handle, std.CategoryLikelihoodAllocator* _Al)
    {
        void* block = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (block != null)
            {
                *(int*)block = (int)handle;
                proxy = (std._Aux_cont*)block;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            // The finally block deletes block only if control leaves the try before constructed is
            // set to true.
            if (!constructed)
            {
                delete(block, block);
            }
        }
        *(int*)handle = (int)proxy;
        return handle;
    }
    internal static void ReleaseBlock58(std.AllocHolderA* holder)
    {
        delete((void*)(*(int*)holder));
    }
    /// <summary>
    /// Assignment between these allocators copies nothing: it returns allocator as it is and never
    /// reads other.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.CategoryLikelihoodAllocator* AssignCategoryAllocator(std.CategoryLikelihoodAllocator* allocator, std.CategoryLikelihoodAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Counts 4-byte solution pointers the same way CountOutputCategories counts category pointers.
    /// </summary>
    internal static uint CountOutputSolutions(std.RangeIu* storage)
    {
        return (uint)(*(int*)((nint)storage + 16) - *(int*)((nint)storage + 12) >> 2);
    }
    /// <summary>
    /// Follows the same steps as ReserveOutputCategories, with chb as the over-limit call and che,
    /// given the allocator at offset 8, doing the allocation. For 3 pointers at A the end word
    /// becomes A + 12.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ReserveOutputSolutions(std.RangeIu* storage, uint _Capacity)
    {
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        bool result = true;

        if (1073741823u < _Capacity)
        {
            chb();
        }
        BFPP.OutputSolution** outputSolution = che((std.SolutionAllocator*)((nint)storage + 8), _Capacity);
        *(int*)((nint)storage + 12) = (int)outputSolution;
        *(int*)((nint)storage + 16) = (int)outputSolution;
        *(int*)((nint)storage + 20) = (int)((int)_Capacity * 4 + (nint)outputSolution);
        return result;
    }
    /// <summary>
    /// Deletes the pointer block if there is one and zeroes first, last and end, without any
    /// per-element call.
    /// </summary>
    internal static void FreeOutputSolutionStorage(std.RangeIu* storage)
    {
        uint first = (uint)(*(int*)((nint)storage + 12));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
    }
    /// <summary>
    /// Creates the same two-way link as AllocateCategoryHandle, here for a std.lm handle;
    /// ReleaseBlock02 deletes the block.
    /// </summary>
    internal static std.lm* AllocateSolutionHandle(std.lm* handle, std.SolutionAllocator* _Al)
    {
        void* block = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (block != null)
            {
                *(int*)block = (int)handle;
                proxy = (std._Aux_cont*)block;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(block, block);
            }
        }
        *(int*)handle = (int)proxy;
        return handle;
    }
    internal static void ReleaseBlock59(std.AllocHolderB* holder)
    {
        delete((void*)(*(int*)holder));
    }
    /// <summary>
    /// Returns allocator unchanged and never reads other.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.SolutionAllocator* AssignSolutionAllocator(std.SolutionAllocator* allocator, std.SolutionAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Begin cursor over 52-byte OutputPatternPhraseLocaleGuessStruct elements, built like the
    /// other begin methods.
    /// </summary>
    internal static std.PhraseGuessCursor* BeginPatternPhraseLocaleGuess(std.PatternPhraseLocaleStorage* storage, std.PhraseGuessCursor* cursor)
    {
        BFPP.OutputPatternPhraseLocaleGuessStruct* outputPatternPhraseLocaleGuessStruct;
        outputPatternPhraseLocaleGuessStruct = (BFPP.OutputPatternPhraseLocaleGuessStruct*)(*(int*)((nint)storage + 12));
        *(int*)cursor = 0;
        if (!((nuint)outputPatternPhraseLocaleGuessStruct <= (uint)(*(int*)((nint)storage + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)cursor = *(int*)storage;
        *(int*)((nint)cursor + 4) = (int)outputPatternPhraseLocaleGuessStruct;
        return cursor;
    }
    /// <summary>
    /// End cursor at the word at 16; it equals the begin cursor when the storage is empty.
    /// </summary>
    internal static std.PhraseGuessCursor* EndPatternPhraseLocaleGuess(std.PatternPhraseLocaleStorage* storage, std.PhraseGuessCursor* cursor)
    {
        BFPP.OutputPatternPhraseLocaleGuessStruct* outputPatternPhraseLocaleGuessStruct;
        outputPatternPhraseLocaleGuessStruct = (BFPP.OutputPatternPhraseLocaleGuessStruct*)(*(int*)((nint)storage + 16));
        *(int*)cursor = 0;
        if (!((uint)(*(int*)((nint)storage + 12)) <= (nuint)outputPatternPhraseLocaleGuessStruct))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)cursor = *(int*)storage;
        *(int*)((nint)cursor + 4) = (int)outputPatternPhraseLocaleGuessStruct;
        return cursor;
    }
    /// <summary>
    /// Elements are 52 bytes, so the byte span is divided by 52: a span of 156 bytes gives 3.
    /// </summary>
    internal static uint CountPatternPhraseLocaleGuesses(std.PatternPhraseLocaleStorage* storage)
    {
        return (uint)((*(int*)((nint)storage + 16) - *(int*)((nint)storage + 12)) / 52);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ReservePatternPhraseLocaleGuesses(std.PatternPhraseLocaleStorage* storage, uint _Capacity)
    {
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        bool result = true;

        // 82595524 × 52 = 4294967248 is the largest such product that fits in 32 bits. Larger
        // counts go to chh before chk is called.
        if (82595524u < _Capacity)
        {
            chh();
        }
        // chk gets the allocator at offset 8. The end word is start + capacity × 52, so 2 elements
        // at A put it at A + 104.
        BFPP.OutputPatternPhraseLocaleGuessStruct* outputPatternPhraseLocaleGuessStruct = chk((std.PatternPhraseLocaleAllocator*)((nint)storage + 8), _Capacity);
        *(int*)((nint)storage + 12) = (int)outputPatternPhraseLocaleGuessStruct;
        *(int*)((nint)storage + 16) = (int)outputPatternPhraseLocaleGuessStruct;
        *(int*)((nint)storage + 20) = (int)((int)_Capacity * 52 + (nint)outputPatternPhraseLocaleGuessStruct);
        return result;
    }
    /// <summary>
    /// Unlike the pointer storages, each element is passed to bca before the block is deleted, and
    /// all three words are zeroed afterwards.
    /// </summary>
    internal static void ReleasePatternPhraseLocaleGuesses(std.PatternPhraseLocaleStorage* storage)
    {
        uint first = (uint)(*(int*)((nint)storage + 12));
        if (first != 0u)
        {
            BFPP.OutputPatternPhraseLocaleGuessStruct* last = (BFPP.OutputPatternPhraseLocaleGuessStruct*)(*(int*)((nint)storage + 16));
            BFPP.OutputPatternPhraseLocaleGuessStruct* current = (BFPP.OutputPatternPhraseLocaleGuessStruct*)first;
            // The guard lets an empty range skip bca. With first = A and last = A + 104, bca runs
            // on A and on A + 52, and the loop stops when current reaches last.
            if ((nint)current != (nint)last)
            {
                do
                {
                    bca(current);
                    current = (BFPP.OutputPatternPhraseLocaleGuessStruct*)((nint)current + 52);
                }
                while ((nint)current != (nint)last);
            }
            // The block is deleted through the word at 12, which still holds first; only after
            // that are the words zeroed.
            delete((void*)(*(int*)((nint)storage + 12)));
        }
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
    }
    /// <summary>
    /// Creates the same link as AllocateCategoryHandle for a std.lq handle; ReleaseBlock03 frees
    /// the block.
    /// </summary>
    internal static std.lq* AllocatePatternPhraseHandle(std.lq* handle, std.PatternPhraseLocaleAllocator* _Al)
    {
        void* block = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (block != null)
            {
                *(int*)block = (int)handle;
                proxy = (std._Aux_cont*)block;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(block, block);
            }
        }
        *(int*)handle = (int)proxy;
        return handle;
    }
    internal static void ReleaseBlock60(std.AllocHolderC* holder)
    {
        delete((void*)(*(int*)holder));
    }
    /// <summary>
    /// Returns allocator unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.PatternPhraseLocaleAllocator* AssignPatternPhraseAllocator(std.PatternPhraseLocaleAllocator* allocator, std.PatternPhraseLocaleAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Begin cursor over 120-byte OutputPatternSolutionStruct elements, with the same check and
    /// two-word fill as the other begin methods.
    /// </summary>
    internal static std.PatternSolutionCursor* BeginPatternSolution(std.PatternSolutionStorage* storage, std.PatternSolutionCursor* cursor)
    {
        BFPP.OutputPatternSolutionStruct* outputPatternSolutionStruct;
        outputPatternSolutionStruct = (BFPP.OutputPatternSolutionStruct*)(*(int*)((nint)storage + 12));
        *(int*)cursor = 0;
        if (!((nuint)outputPatternSolutionStruct <= (uint)(*(int*)((nint)storage + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)cursor = *(int*)storage;
        *(int*)((nint)cursor + 4) = (int)outputPatternSolutionStruct;
        return cursor;
    }
    /// <summary>
    /// End cursor at the word at 16, one element past the last.
    /// </summary>
    internal static std.PatternSolutionCursor* EndPatternSolution(std.PatternSolutionStorage* storage, std.PatternSolutionCursor* cursor)
    {
        BFPP.OutputPatternSolutionStruct* outputPatternSolutionStruct;
        outputPatternSolutionStruct = (BFPP.OutputPatternSolutionStruct*)(*(int*)((nint)storage + 16));
        *(int*)cursor = 0;
        if (!((uint)(*(int*)((nint)storage + 12)) <= (nuint)outputPatternSolutionStruct))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)cursor = *(int*)storage;
        *(int*)((nint)cursor + 4) = (int)outputPatternSolutionStruct;
        return cursor;
    }
    /// <summary>
    /// Divides the byte span by 120, the same element size that ReservePatternSolutions and
    /// ReleasePatternSolutions step by.
    /// </summary>
    internal static uint CountPatternSolutions(std.PatternSolutionStorage* storage)
    {
        return (uint)((*(int*)((nint)storage + 16) - *(int*)((nint)storage + 12)) / 120);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ReservePatternSolutions(std.PatternSolutionStorage* storage, uint _Capacity)
    {
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        bool result = true;

        // 35791394 × 120 = 4294967280 fits in 32 bits, and one more element would not. Larger
        // counts go to chn.
        if (35791394u < _Capacity)
        {
            chn();
        }
        // chq gets the allocator at offset 8, and the end word is set to start + capacity × 120.
        BFPP.OutputPatternSolutionStruct* outputPatternSolutionStruct = chq((std.PatternSolutionAllocator*)((nint)storage + 8), _Capacity);
        *(int*)((nint)storage + 12) = (int)outputPatternSolutionStruct;
        *(int*)((nint)storage + 16) = (int)outputPatternSolutionStruct;
        *(int*)((nint)storage + 20) = (int)((int)_Capacity * 120 + (nint)outputPatternSolutionStruct);
        return result;
    }
    /// <summary>
    /// Runs bbv on each 120-byte element from first up to last, then deletes the block and zeroes
    /// the three words. When there is no block, only the zeroing happens.
    /// </summary>
    internal static void ReleasePatternSolutions(std.PatternSolutionStorage* storage)
    {
        uint first = (uint)(*(int*)((nint)storage + 12));
        if (first != 0u)
        {
            BFPP.OutputPatternSolutionStruct* last = (BFPP.OutputPatternSolutionStruct*)(*(int*)((nint)storage + 16));
            BFPP.OutputPatternSolutionStruct* current = (BFPP.OutputPatternSolutionStruct*)first;
            if ((nint)current != (nint)last)
            {
                do
                {
                    bbv(current);
                    current = (BFPP.OutputPatternSolutionStruct*)((nint)current + 120);
                }
                while ((nint)current != (nint)last);
            }
            delete((void*)(*(int*)((nint)storage + 12)));
        }
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
    }
    /// <summary>
    /// Creates the same link for a std.lv handle; ReleaseBlock04 frees the block.
    /// </summary>
    internal static std.lv* AllocatePatternSolutionHandle(std.lv* handle, std.PatternSolutionAllocator* _Al)
    {
        void* block = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (block != null)
            {
                *(int*)block = (int)handle;
                proxy = (std._Aux_cont*)block;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(block, block);
            }
        }
        *(int*)handle = (int)proxy;
        return handle;
    }
    internal static void ReleaseBlock61(std.AllocHolderD* holder)
    {
        delete((void*)(*(int*)holder));
    }
    /// <summary>
    /// Returns allocator unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.PatternSolutionAllocator* AssignPatternSolutionAllocator(std.PatternSolutionAllocator* allocator, std.PatternSolutionAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Begin cursor over 48-byte OutputSpellerQuery elements.
    /// </summary>
    internal static std.SpellerQueryCursor* BeginSpellerQuery(std.QueryRangeGp* storage, std.SpellerQueryCursor* cursor)
    {
        BFPP.OutputSpellerQuery* outputSpellerQuery;
        outputSpellerQuery = (BFPP.OutputSpellerQuery*)(*(int*)((nint)storage + 12));
        *(int*)cursor = 0;
        if (!((nuint)outputSpellerQuery <= (uint)(*(int*)((nint)storage + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)cursor = *(int*)storage;
        *(int*)((nint)cursor + 4) = (int)outputSpellerQuery;
        return cursor;
    }
    internal static std.SpellerQueryCursor* EndSpellerQuery(std.QueryRangeGp* storage, std.SpellerQueryCursor* cursor)
    {
        BFPP.OutputSpellerQuery* outputSpellerQuery;
        outputSpellerQuery = (BFPP.OutputSpellerQuery*)(*(int*)((nint)storage + 16));
        *(int*)cursor = 0;
        if (!((uint)(*(int*)((nint)storage + 12)) <= (nuint)outputSpellerQuery))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)cursor = *(int*)storage;
        *(int*)((nint)cursor + 4) = (int)outputSpellerQuery;
        return cursor;
    }
    /// <summary>
    /// Divides the byte span by 48, so a span of 96 bytes gives 2.
    /// </summary>
    internal static uint CountSpellerQueries(std.QueryRangeGp* storage)
    {
        return (uint)((*(int*)((nint)storage + 16) - *(int*)((nint)storage + 12)) / 48);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ReserveSpellerQueries(std.QueryRangeGp* storage, uint _Capacity)
    {
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        bool result = true;

        // 89478485 × 48 = 4294967280 is the 32-bit limit for this element size. Larger counts go
        // to cht before chw allocates.
        if (89478485u < _Capacity)
        {
            cht();
        }
        BFPP.OutputSpellerQuery* outputSpellerQuery = chw((std.SpellerQueryAllocator*)((nint)storage + 8), _Capacity);
        *(int*)((nint)storage + 12) = (int)outputSpellerQuery;
        *(int*)((nint)storage + 16) = (int)outputSpellerQuery;
        *(int*)((nint)storage + 20) = (int)((int)_Capacity * 48 + (nint)outputSpellerQuery);
        return result;
    }
    /// <summary>
    /// Passes each 48-byte element to DestroyElement as a std.NodeHandle pointer, from first in
    /// 48-byte steps until last, then deletes the block and zeroes the three words.
    /// </summary>
    internal static void ReleaseSpellerQueries(std.QueryRangeGp* storage)
    {
        uint first = (uint)(*(int*)((nint)storage + 12));
        if (first != 0u)
        {
            BFPP.OutputSpellerQuery* last = (BFPP.OutputSpellerQuery*)(*(int*)((nint)storage + 16));
            BFPP.OutputSpellerQuery* current = (BFPP.OutputSpellerQuery*)first;
            if ((nint)current != (nint)last)
            {
                do
                {
                    DestroyElement((std.NodeHandle*)current);
                    current = (BFPP.OutputSpellerQuery*)((nint)current + 48);
                }
                while ((nint)current != (nint)last);
            }
            delete((void*)(*(int*)((nint)storage + 12)));
        }
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
    }
    /// <summary>
    /// Creates the same link for a std.lz handle; ReleaseBlock05 frees the block.
    /// </summary>
    internal static std.lz* AllocateSpellerQueryHandle(std.lz* handle, std.SpellerQueryAllocator* _Al)
    {
        void* block = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (block != null)
            {
                *(int*)block = (int)handle;
                proxy = (std._Aux_cont*)block;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(block, block);
            }
        }
        *(int*)handle = (int)proxy;
        return handle;
    }
    internal static void ReleaseBlock62(std.AllocHolderE* holder)
    {
        delete((void*)(*(int*)holder));
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.SpellerQueryAllocator* AssignSpellerQueryAllocator(std.SpellerQueryAllocator* allocator, std.SpellerQueryAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Elements are 12 bytes, so a span of 36 bytes gives 3.
    /// </summary>
    internal static uint CountExtractionWordRuns(std.ExtractionWordRunStorage* storage)
    {
        return (uint)((*(int*)((nint)storage + 16) - *(int*)((nint)storage + 12)) / 12);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ReserveExtractionWordRuns(std.ExtractionWordRunStorage* storage, uint _Capacity)
    {
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        bool result = true;

        // 357913941 × 12 = 4294967292 fits in 32 bits. Larger counts go to chz, and cic performs
        // the allocation with the allocator at offset 8.
        if (357913941u < _Capacity)
        {
            chz();
        }
        BFPP.OutputExtractionPatternWordRun* outputExtractionPatternWordRun = cic((std.ExtractionWordRunAllocator*)((nint)storage + 8), _Capacity);
        *(int*)((nint)storage + 12) = (int)outputExtractionPatternWordRun;
        *(int*)((nint)storage + 16) = (int)outputExtractionPatternWordRun;
        *(int*)((nint)storage + 20) = (int)((int)_Capacity * 12 + (nint)outputExtractionPatternWordRun);
        return result;
    }
    /// <summary>
    /// Word runs get no per-element call: the block is deleted if present and the three words are
    /// zeroed.
    /// </summary>
    internal static void FreeExtractionWordRunStorage(std.ExtractionWordRunStorage* storage)
    {
        uint first = (uint)(*(int*)((nint)storage + 12));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
    }
    /// <summary>
    /// Creates the same link for a std.md handle; ReleaseBlock06 frees the block.
    /// </summary>
    internal static std.md* AllocateWordRunHandle(std.md* handle, std.ExtractionWordRunAllocator* _Al)
    {
        void* block = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (block != null)
            {
                *(int*)block = (int)handle;
                proxy = (std._Aux_cont*)block;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(block, block);
            }
        }
        *(int*)handle = (int)proxy;
        return handle;
    }
    internal static void ReleaseBlock63(std.AllocHolderF* holder)
    {
        delete((void*)(*(int*)holder));
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.ExtractionWordRunAllocator* AssignWordRunAllocator(std.ExtractionWordRunAllocator* allocator, std.ExtractionWordRunAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Elements are 60 bytes, so a span of 180 bytes gives 3.
    /// </summary>
    internal static uint CountExtractionPhrases(std.ExtractionPhraseStorage* storage)
    {
        return (uint)((*(int*)((nint)storage + 16) - *(int*)((nint)storage + 12)) / 60);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ReserveExtractionPhrases(std.ExtractionPhraseStorage* storage, uint _Capacity)
    {
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        bool result = true;

        // 71582788 × 60 = 4294967280 is the largest such product within 32 bits. Larger counts go
        // to cif, and cii allocates.
        if (71582788u < _Capacity)
        {
            cif();
        }
        BFPP.OutputExtractionPatternPhrase* outputExtractionPatternPhrase = cii((std.ExtractionPhraseAllocator*)((nint)storage + 8), _Capacity);
        *(int*)((nint)storage + 12) = (int)outputExtractionPatternPhrase;
        *(int*)((nint)storage + 16) = (int)outputExtractionPatternPhrase;
        *(int*)((nint)storage + 20) = (int)((int)_Capacity * 60 + (nint)outputExtractionPatternPhrase);
        return result;
    }
    /// <summary>
    /// Passes each 60-byte element to bbf, from first until last, then deletes the block and zeroes
    /// first, last and end.
    /// </summary>
    internal static void ReleaseExtractionPhrases(std.ExtractionPhraseStorage* storage)
    {
        uint first = (uint)(*(int*)((nint)storage + 12));
        if (first != 0u)
        {
            BFPP.OutputExtractionPatternPhrase* last = (BFPP.OutputExtractionPatternPhrase*)(*(int*)((nint)storage + 16));
            BFPP.OutputExtractionPatternPhrase* current = (BFPP.OutputExtractionPatternPhrase*)first;
            if ((nint)current != (nint)last)
            {
                do
                {
                    bbf(current);
                    current = (BFPP.OutputExtractionPatternPhrase*)((nint)current + 60);
                }
                while ((nint)current != (nint)last);
            }
            delete((void*)(*(int*)((nint)storage + 12)));
        }
        *(int*)((nint)storage + 12) = 0;
        *(int*)((nint)storage + 16) = 0;
        *(int*)((nint)storage + 20) = 0;
    }
    /// <summary>
    /// Creates the same link for a std.mh handle; ReleaseBlock07 frees the block.
    /// </summary>
    internal static std.mh* AllocateExtractionPhraseHandle(std.mh* handle, std.ExtractionPhraseAllocator* _Al)
    {
        void* block = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (block != null)
            {
                *(int*)block = (int)handle;
                proxy = (std._Aux_cont*)block;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(block, block);
            }
        }
        *(int*)handle = (int)proxy;
        return handle;
    }
    internal static void ReleaseBlock64(std.AllocHolderG* holder)
    {
        delete((void*)(*(int*)holder));
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.ExtractionPhraseAllocator* AssignExtractionPhraseAllocator(std.ExtractionPhraseAllocator* allocator, std.ExtractionPhraseAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Returns its argument as it is.
    /// </summary>
    internal static std.PlaceholderStruct* ReturnSelfPointer(std.PlaceholderStruct* value)
    {
        return value;
    }
    /// <summary>
    /// Returns 0 when first is null. Otherwise it returns (word at 20 − first) / 112 using signed
    /// division, so with first A and A + 336 at offset 20 the result is 3.
    /// </summary>
    internal static uint CountNodeSpellerPassParams(std.SpellerPassList* list)
    {
        uint first = (uint)(*(int*)((nint)list + 12));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)list + 20) - (int)first) / 112;
        }
        return (uint)count;
    }
    /// <summary>
    /// Begin range over 112-byte NodeSpellerPassParams elements, using the same first &lt;= last
    /// check and two-word fill as the other begin methods.
    /// </summary>
    internal static std.ElementRange* BeginNodeSpellerPassParams(std.SpellerPassList* list, std.ElementRange* range)
    {
        BFPP.NodeSpellerPassParams* nodeSpellerPassParams;
        nodeSpellerPassParams = (BFPP.NodeSpellerPassParams*)(*(int*)((nint)list + 12));
        *(int*)range = 0;
        if (!((nuint)nodeSpellerPassParams <= (uint)(*(int*)((nint)list + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)range = *(int*)list;
        *(int*)((nint)range + 4) = (int)nodeSpellerPassParams;
        return range;
    }
    /// <summary>
    /// Has the same body as the overload above and differs only in the range type it fills and
    /// returns.
    /// </summary>
    internal static std.ElementRangeView* BeginNodeSpellerPassParams(std.SpellerPassList* list, std.ElementRangeView* range)
    {
        BFPP.NodeSpellerPassParams* nodeSpellerPassParams;
        nodeSpellerPassParams = (BFPP.NodeSpellerPassParams*)(*(int*)((nint)list + 12));
        *(int*)range = 0;
        if (!((nuint)nodeSpellerPassParams <= (uint)(*(int*)((nint)list + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)range = *(int*)list;
        *(int*)((nint)range + 4) = (int)nodeSpellerPassParams;
        return range;
    }
}
