/*
 * Native helpers for the adapter frame windows and the server application object that read and
 * write raw memory at fixed byte offsets. One group implements a growable array of AdapterFrame
 * pointers: three 4-byte pointers (first element, one past the last, end of capacity), then an
 * allocator at offset 12, with iterators that are a single 4-byte element address advanced by 4.
 * Other helpers read and write fields of frames, the app object, MFC arrays and the ICS object.
 * They post messages to the window handle stored at offset 32 of a frame and wrap adapter queries
 * in AcquireAdapterLock/ReleaseAdapterLock. The rest handle strings, BSTR and VARIANT copies and
 * COM pointers, raising failing HRESULTs through _com_issue_error.
 */
using System.Runtime.InteropServices;
using ATL;
using NETCONLib;
using WLRemoting;

internal partial class Module1
{
    /// <summary>
    /// Both message parameters are ignored, the frame is refreshed, and 1 is always returned.
    /// </summary>
    internal static unsafe int OnFrameRefreshCommand(CMainFrame* frame, uint wParam, int lParam)
    {
        RefreshFrame(frame);
        return 1;
    }
    /// <summary>
    /// The order is fixed: data is reloaded before the layout is recomputed, and ShowFrameState
    /// runs last with 1 and 0, so what it shows already reflects the new data and layout.
    /// </summary>
    internal static unsafe void RefreshFrame(CMainFrame* frame)
    {
        ReloadFrameData(frame);
        UpdateFrameLayout(frame);
        ShowFrameState(frame, 1, 0);
    }
    /// <summary>
    /// Unlike RefreshFrame, this clears the data instead of reloading it and never calls
    /// ShowFrameState.
    /// </summary>
    internal static unsafe void ResetFrame(CMainFrame* frame)
    {
        ClearFrameData(frame);
        UpdateFrameLayout(frame);
    }
    /// <summary>
    /// Only lParam is passed on; wParam is ignored and the result is always 1.
    /// </summary>
    internal static unsafe int HandleFrameMessage(CMainFrame* frame, uint wParam, int lParam)
    {
        ProcessFrameMessage(frame, lParam);
        return 1;
    }
    /// <summary>
    /// Constructs the string held at the start of the structure in place and returns the same
    /// pointer.
    /// </summary>
    internal static unsafe tagCMOptionsNInfo* InitOptionsInfo(tagCMOptionsNInfo* info)
    {
        ConstructString((NativePointerHolder*)info);
        return info;
    }
    /// <summary>
    /// Destroys the string at the start of the structure; bit 0 of flags also frees the memory.
    /// Flags 1 destroys and frees, flags 0 only destroys and leaves the storage with the caller.
    /// Either way the original pointer is returned.
    /// </summary>
    internal static unsafe void* DestroyOptionsInfo(tagCMOptionsNInfo* info, uint flags)
    {
        DestroyString((NativePointerHolder*)info);
        if ((flags & 1u) != 0u)
        {
            delete(info);
        }
        return (void*)info;
    }
    /// <summary>
    /// Destroys only the string member and never frees the structure.
    /// </summary>
    internal static unsafe void ReleaseOptionsInfo(tagCMOptionsNInfo* info) => DestroyString((NativePointerHolder*)info);
    /// <summary>
    /// The frame is stored as the application's main window before CreateAdapterObjectList runs, so
    /// the list is built with the main window already set.
    /// </summary>
    internal static unsafe void SetMainWindow(CMainFrame* frame)
    {
        ServerAppObject.m_pMainWnd = frame;
        ServerAppObject.CreateAdapterObjectList();
    }
    /// <summary>
    /// True when the strings are equal: the second string's buffer comes from GetStringBuffer, and
    /// CompareStrings reports equality as 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsString(NativePointerHolder* str1, NativePointerHolder* str2)
    {
        var result = CompareStrings(str1, GetStringBuffer((StringBase*)str2));
        return result == 0;
    }
    /// <summary>
    /// Same test as the overload above, but against a raw wide-character pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsString(NativePointerHolder* str1, char* psz2) { var result = CompareStrings(str1, psz2); return result == 0; }
    /// <summary>
    /// Returns true when the strings differ, the opposite of EqualsString: any nonzero
    /// CompareStrings result maps to true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsStringFlag(NativePointerHolder* str1, char* psz2)
    {
        int result = CompareStrings(str1, psz2);
        bool different = result == 0 ? false : true;
        return different;
    }
    /// <summary>
    /// Zeroing the first-element, one-past-last and end-of-capacity pointers at offsets 0, 4 and 8
    /// gives an empty vector with no storage.
    /// </summary>
    internal static unsafe std.AdapterFrameVector* ResetVector(std.AdapterFrameVector* vector)
    {
        *(int*)vector = 0; *(int*)((nint)vector + 4) = 0; *(int*)((nint)vector + 8) = 0;
        return vector;
    }
    /// <summary>
    /// Storage is freed only when the first pointer is set, and iterators are orphaned before the
    /// delete. All three pointers are zeroed afterwards, so a second call finds nothing to free.
    /// </summary>
    internal static unsafe void ReleaseVector(std.AdapterFrameVector* vector)
    {
        if (*(int*)vector != 0)
        {
            OrphanIterators((std._Container_base0*)vector);
            delete(*(int*)vector);
        }
        *(int*)vector = 0; *(int*)((nint)vector + 4) = 0; *(int*)((nint)vector + 8) = 0;
    }
    /// <summary>
    /// Begin copies the first-element pointer into the iterator; end, below, copies the
    /// one-past-last pointer.
    /// </summary>
    internal static unsafe std.AdapterFrameIterator* GetVectorBegin(std.AdapterFrameVector* vector, std.AdapterFrameIterator* iterator) { *(int*)iterator = *(int*)vector; return iterator; }
    internal static unsafe std.AdapterFrameIterator* GetVectorEnd(std.AdapterFrameVector* vector, std.AdapterFrameIterator* iterator) { *(int*)iterator = *(int*)((nint)vector + 4); return iterator; }
    /// <summary>
    /// Size is the byte distance from first to last divided by the 4-byte element size. For
    /// example, first 0x1000 and last 0x1010 give 16 bytes, which shifted right by 2 is 4 elements.
    /// </summary>
    internal static unsafe uint GetVectorSize(std.AdapterFrameVector* vector)
    {
        return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) >> 2);
    }
    /// <summary>
    /// Appends one frame pointer. If _Val points into the vector's own storage, its index is saved
    /// first because ReserveVector may move that storage, and the value is then read from the new
    /// address. For example, _Val at first+8 gives index 2, and after growth the value is copied
    /// from the new first+8.
    /// </summary>
    internal static unsafe void PushBackFrame(std.AdapterFrameVector* vector, AdapterFrame** _Val)
    {
        uint last = (uint)(*(int*)((nint)vector + 4));
        // Inside means first <= _Val < last, the same test as IsInVectorRange.
        bool inside = (nuint)(nint)_Val < last && (uint)(*(int*)vector) <= (nuint)(nint)_Val;
        if (inside)
        {
            uint index = (uint)(int)(((nint)_Val - *(int*)vector) >> 2);
            // Growth happens only when last has reached the end of capacity.
            if ((int)last == *(int*)((nint)vector + 8)) { ReserveVector(vector, 1u); }
            ConstructFrameAt((std.AdapterFrameAllocator*)((nint)vector + 12), (AdapterFrame**)(*(int*)((nint)vector + 4)), (AdapterFrame**)((int)(index * 4u) + *(int*)vector));
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
        else
        {
            // A value outside the storage cannot be moved by ReserveVector, so _Val is copied
            // directly after any growth.
            if ((int)last == *(int*)((nint)vector + 8)) { ReserveVector(vector, 1u); }
            ConstructFrameCopy((std.AdapterFrameAllocator*)((nint)vector + 12), (AdapterFrame**)(*(int*)((nint)vector + 4)), _Val);
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
    }
    /// <summary>
    /// Dereferencing an iterator yields the element address it stores.
    /// </summary>
    internal static unsafe AdapterFrame** GetIteratorFrame(std.AdapterFrameIterator* iterator) => (AdapterFrame**)(*(int*)iterator);
    /// <summary>
    /// Iterators compare by stored address only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualIterators(std.AdapterFrameConstIterator* iterator, std.AdapterFrameConstIterator* _Right) { return *(int*)iterator != *(int*)_Right; }
    /// <summary>
    /// Same as the other EqualsStringFlag overload, but takes the second string as a string object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsStringFlag(NativePointerHolder* str1, NativePointerHolder* str2)
    {
        int result = CompareStrings(str1, GetStringBuffer((StringBase*)str2));
        bool different = result == 0 ? false : true;
        return different;
    }
    /// <summary>
    /// Elements are plain pointers, so this and the other empty range helpers have nothing to
    /// destroy.
    /// </summary>
    internal static unsafe void ReleaseFrameRange(std.AdapterFrameVector* vector, AdapterFrame** _First, AdapterFrame** _Last) { }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInVectorRange(std.AdapterFrameVector* vector, AdapterFrame** _Ptr)
    {
        // The one-past-last address counts as outside the range.
        bool inside = (nuint)(nint)_Ptr < (uint)(*(int*)((nint)vector + 4)) && (uint)(*(int*)vector) <= (nuint)(nint)_Ptr;
        return inside;
    }
    /// <summary>
    /// Follows the same sequence as ReleaseVector: orphan iterators, free the storage if any, then
    /// zero all three pointers.
    /// </summary>
    internal static unsafe void ClearVector(std.AdapterFrameVector* vector)
    {
        if (*(int*)vector != 0)
        {
            OrphanIterators((std._Container_base0*)vector);
            delete(*(int*)vector);
        }
        *(int*)vector = 0; *(int*)((nint)vector + 4) = 0; *(int*)((nint)vector + 8) = 0;
    }
    internal static unsafe void DestroyFrameRange(std.AdapterFrameVector* vector, AdapterFrame** first, AdapterFrame** last) { }
    /// <summary>
    /// Zeroes the three pointers of the vector value; the allocator argument is not read.
    /// </summary>
    internal static unsafe std.AdapterFrameVectorValue* InitAllocatorVector(std.AdapterFrameVectorValue* value, std.AdapterFrameAllocator* _Al) { *(int*)value = 0; *(int*)((nint)value + 4) = 0; *(int*)((nint)value + 8) = 0; return value; }
    internal static unsafe void DisposeAllocator(std.AdapterFrameVectorValue* value) { }
    internal static unsafe std.AdapterFrameAllocator* GetAllocator(std.AdapterFrameAllocator* allocator) { return allocator; }
    /// <summary>
    /// Allocator assignment copies nothing and returns the target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.AdapterFrameAllocator* AssignAllocator(std.AdapterFrameAllocator* allocator, std.AdapterFrameAllocator* other) { return allocator; }
    /// <summary>
    /// The container argument is not stored; the iterator holds only the element address.
    /// </summary>
    internal static unsafe std.AdapterFrameIterator* InitIterator(std.AdapterFrameIterator* iterator, AdapterFrame** _Parg, std._Container_base0* _Pvector) { *(int*)iterator = (int)_Parg; return iterator; }
    /// <summary>
    /// Advancing moves 4 bytes, which is one element.
    /// </summary>
    internal static unsafe std.AdapterFrameIterator* IncrementIterator(std.AdapterFrameIterator* iterator) { *(int*)iterator = *(int*)iterator + 4; return iterator; }
    internal static unsafe AdapterFrame** GetConstIteratorFrame(std.AdapterFrameConstIterator* iterator) => (AdapterFrame**)(*(int*)iterator);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualIterators(std.AdapterFrameConstIterator* iterator, std.AdapterFrameConstIterator* _Right) { return *(int*)iterator == *(int*)_Right; }
    /// <summary>
    /// Capacity is (end of capacity minus first) divided by 4, counted in elements like
    /// GetVectorSize.
    /// </summary>
    internal static unsafe uint GetVectorCapacity(std.AdapterFrameVector* vector) { return (uint)((*(int*)((nint)vector + 8) - *(int*)vector) >> 2); }
    /// <summary>
    /// Fixed upper bound on the element count; CalculateGrowth and GetMaxAllocSize use the same
    /// value.
    /// </summary>
    internal static unsafe uint GetMaxVectorSize(std.AdapterFrameVector* vector) { return 1073741823u; }
    /// <summary>
    /// Grows capacity by half its current value, but never returns less than _Count. Capacity 10
    /// gives half 5 and a result of 15; with _Count 20 the result is 20; with capacity 0 the result
    /// is _Count.
    /// </summary>
    internal static unsafe uint CalculateGrowth(std.AdapterFrameVector* vector, uint _Count)
    {
        uint grown;
        uint capacity = (uint)((*(int*)((nint)vector + 8) - *(int*)vector) >> 2);
        uint half = capacity >> 1;
        // If adding half would pass the fixed maximum, grown becomes 0 and the _Count check alone
        // decides. The test is written as a subtraction so that it cannot overflow itself.
        if (1073741823u - half < capacity)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }
        uint result = grown;
        if (grown < _Count) { result = _Count; }
        return result;
    }
    /// <summary>
    /// The count is unused; the whole block is freed by its pointer.
    /// </summary>
    internal static unsafe void DeallocateFrames(std.AdapterFrameAllocator* allocator, AdapterFrame** _Ptr, uint count)
    {
        delete(_Ptr);
    }
    internal static unsafe std.AdapterFrameConstIterator* InitConstIterator(std.AdapterFrameConstIterator* iterator, AdapterFrame** _Parg, std._Container_base0* _Pvector) { *(int*)iterator = (int)_Parg; return iterator; }
    internal static unsafe std.AdapterFrameConstIterator* IncrementConstIterator(std.AdapterFrameConstIterator* iterator) { *(int*)iterator = *(int*)iterator + 4; return iterator; }
    /// <summary>
    /// Iterators hold nothing beyond their address, so nothing is copied here.
    /// </summary>
    internal static unsafe void CopyConstIterator(std.AdapterFrameConstIterator* iterator, std.AdapterFrameConstIterator* other) { }
    /// <summary>
    /// Allocates room for _Count pointers through AllocateFrameBuffer.
    /// </summary>
    internal static unsafe AdapterFrame** AllocateFrames(std.AdapterFrameAllocator* allocator, uint _Count) { return AllocateFrameBuffer(_Count, null); }
    internal static unsafe uint GetMaxAllocSize(std.AdapterFrameAllocator* allocator) { return 1073741823u; }
    internal static unsafe AdapterFrame** IdentityFramePointer(AdapterFrame** _Val) { return _Val; }
    /// <summary>
    /// Copies the 4-byte pointer from _Src into _Pdest and skips a null destination. The
    /// constructed flag is set only after the store, so the finally block calls delete on the
    /// destination only when the store threw.
    /// </summary>
    internal static unsafe void ConstructFrameAt(std.AdapterFrameAllocator* _Alval, AdapterFrame** _Pdest, AdapterFrame** _Src)
    {
        AdapterFrame** target = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null) { *(int*)_Pdest = *(int*)_Src; }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Pdest);
            }
        }
    }
    /// <summary>
    /// Uses the same copy-into-slot pattern as ConstructFrameAt; ConstructFrameValue,
    /// ConstructFrameFromValue and ConstructFrameSimple repeat it.
    /// </summary>
    internal static unsafe void ConstructFrameCopy(std.AdapterFrameAllocator* _Alval, AdapterFrame** _Pdest, AdapterFrame** _Src)
    {
        AdapterFrame** target = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null) { *(int*)_Pdest = *(int*)_Src; }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, target);
            }
        }
    }
    /// <summary>
    /// Copies whole pointers only: the byte count is the element count times 4. memmove permits
    /// overlapping ranges. The return value is one past the last slot written, so 3 elements copy
    /// 12 bytes and return _Dest+12.
    /// </summary>
    internal static unsafe AdapterFrame** CopyFrames(AdapterFrame** _First, AdapterFrame** _Last, AdapterFrame** _Dest)
    {
        uint byteCount = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (AdapterFrame**)((int)byteCount + (nint)_Dest);
    }
    internal static unsafe void ReleaseFrameSpan(AdapterFrame** _First, AdapterFrame** _Last, std.AdapterFrameAllocator* _Al) { }
    /// <summary>
    /// Shifts [_First, _Last) to _Ptr within the same storage. memmove keeps overlapping moves
    /// correct, and the return value is the address just past the moved block.
    /// </summary>
    internal static unsafe AdapterFrame** MoveFramesInVector(std.AdapterFrameVector* vector, AdapterFrame** _First, AdapterFrame** _Last, AdapterFrame** _Ptr)
    {
        uint byteCount = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        void* moved = memmove((void*)_Ptr, (void*)_First, byteCount);
        return (AdapterFrame**)((nint)moved + (int)byteCount);
    }
    internal static unsafe void ConstructFrameValue(std.AdapterFrameAllocator* allocator, AdapterFrame** _Ptr, AdapterFrame** _Val)
    {
        AdapterFrame** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null) { *(int*)_Ptr = *(int*)_Val; }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, target);
            }
        }
    }
    internal static unsafe AdapterFrame** GetFrameIdentity(AdapterFrame** _Arg) { return _Arg; }
    internal static unsafe void ConstructFrameFromValue(std.AdapterFrameAllocator* allocator, AdapterFrame** _Ptr, AdapterFrame** _Val)
    {
        AdapterFrame** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null) { *(int*)_Ptr = *(int*)_Val; }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, _Ptr);
            }
        }
    }
    internal static unsafe AdapterFrame** UnwrapFramePointer(AdapterFrame** _Arg) { return _Arg; }
    /// <summary>
    /// Returns an empty tag value that selects the tagged, memmove-based CopyFrames overload.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag GetFrameIteratorTag(AdapterFrame** first, AdapterFrame** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }
    /// <summary>
    /// Behaves the same as the untagged CopyFrames above.
    /// </summary>
    internal static unsafe AdapterFrame** CopyFrames(AdapterFrame** _First, AdapterFrame** _Last, AdapterFrame** _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        uint byteCount = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (AdapterFrame**)((int)byteCount + (nint)_Dest);
    }
    internal static unsafe void ReleaseFrameSpan(AdapterFrame** _First, AdapterFrame** _Last, std.AdapterFrameAllocator* _Al, std._Scalar_ptr_iterator_tag tag) { }
    /// <summary>
    /// Same memmove copy as MoveFramesInVector; the allocator argument is unused.
    /// </summary>
    internal static unsafe AdapterFrame** MoveFramesUnchecked(AdapterFrame** _First, AdapterFrame** _Last, AdapterFrame** _Dest, std.AdapterFrameAllocator* _Al)
    {
        uint byteCount = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        void* moved = memmove((void*)_Dest, (void*)_First, byteCount);
        return (AdapterFrame**)((nint)moved + (int)byteCount);
    }
    internal static unsafe void ConstructFrameSimple(AdapterFrame** _Ptr, AdapterFrame** _Val)
    {
        AdapterFrame** target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null) { *(int*)_Ptr = *(int*)_Val; }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, target);
            }
        }
    }
    /// <summary>
    /// Returns null whatever the argument.
    /// </summary>
    internal static unsafe AdapterFrame** NullFramePointer(AdapterFrame** frame) => null;
    /// <summary>
    /// One memmove does the whole copy, and because memmove copes with overlap the move direction
    /// does not matter; hint, tag and allocator are unused.
    /// </summary>
    internal static unsafe AdapterFrame** MoveFramesBackward(AdapterFrame** _First, AdapterFrame** _Last, AdapterFrame** _Dest, std.AdapterFrameAllocator* allocator, AdapterFrame** hint, std._Scalar_ptr_iterator_tag tag)
    {
        uint byteCount = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        void* moved = memmove((void*)_Dest, (void*)_First, byteCount);
        return (AdapterFrame**)((nint)moved + (int)byteCount);
    }
    /// <summary>
    /// The frame and WL classes report the base frame runtime class, while the NonWl and Eth
    /// classes both report the NonWl base class.
    /// </summary>
    internal static unsafe CRuntimeClass* GetFrameRuntimeClass() { return GetBaseFrameRuntimeClass(); }
    internal static unsafe AFX_MSGMAP* GetNonWlMessageMap(NonWlAdapterFrame* frame) { return GetNonWlMessageEntries(); }
    internal static unsafe void InitNonWlFrame(NonWlAdapterFrame* frame) { }
    internal static unsafe void ResetNonWlFrame(NonWlAdapterFrame* frame) { }
    internal static unsafe CRuntimeClass* GetNonWlRuntimeClass() { return GetNonWlBaseRuntimeClass(); }
    internal static unsafe AFX_MSGMAP* GetEthMessageMap(EthAdapterFrame* frame) { return GetEthMessageEntries(); }
    /// <summary>
    /// Always returns 1.
    /// </summary>
    internal static unsafe int IsEthFrameEnabled(EthAdapterFrame* frame) { return 1; }
    internal static unsafe CRuntimeClass* GetEthRuntimeClass() { return GetNonWlBaseRuntimeClass(); }
    internal static unsafe AFX_MSGMAP* GetWwanMessageMap(WWanAdapterFrame* frame) { return GetWwanMessageEntries(); }
    /// <summary>
    /// Reads the status word at offset 224, which UpdateServerTimers fills from the configuration.
    /// </summary>
    internal static unsafe int GetServerStatus(ServerApp* server) => *(int*)((nint)server + 224);
    /// <summary>
    /// Policy data sits behind managed handle slots inside the native frame: the current policy at
    /// offset 124 and the policy name list at offset 132.
    /// </summary>
    internal static unsafe CMCurrentPolicyInfo GetCurrentPolicy(AdapterFrame* frame) => GetHandleTarget((GcHandleSlot*)((nint)frame + 124));
    internal static unsafe string[] GetPolicyNames(AdapterFrame* frame) => GetStringHandleTarget((ContainerListBlock*)((nint)frame + 132));
    /// <summary>
    /// Wireless readings live at fixed frame offsets: signal 196, link quality 200, noise 204 and
    /// connection state 224.
    /// </summary>
    internal static unsafe int GetWlSignalLevel(WlAdapterFrame* frame) => *(int*)((nint)frame + 196);
    internal static unsafe int GetWlLinkQuality(WlAdapterFrame* frame) => *(int*)((nint)frame + 200);
    internal static unsafe int GetWlNoiseLevel(WlAdapterFrame* frame) => *(int*)((nint)frame + 204);
    internal static unsafe int GetWlConnectionState(WlAdapterFrame* frame) => *(int*)((nint)frame + 224);
    /// <summary>
    /// Main frame state is at offset 304 and flags at offset 308.
    /// </summary>
    internal static unsafe int GetMainFrameState(CMainFrame* frame) => *(int*)((nint)frame + 304);
    internal static unsafe int GetMainFrameFlags(CMainFrame* frame) => *(int*)((nint)frame + 308);
    /// <summary>
    /// Copies a blob of UTF-16 bytes into a newly allocated zero-terminated wide string, returning
    /// null when the size or data pointer is zero. For example, 10 bytes give 5 characters, a
    /// 6-character buffer of 12 bytes, and a terminator at byte 10; an odd byte count drops the
    /// last byte.
    /// </summary>
    internal static unsafe char* BlobToWideString(_CRYPTOAPI_BLOB* pDataBlob)
    {
        char* buffer;
        uint byteCount = (uint)(*(int*)pDataBlob);
        if (byteCount != 0u && *(int*)((nint)pDataBlob + 4) != 0)
        {
            int charCount = (int)(byteCount >> 1);
            int bufferLength = charCount + 1;
            uint allocSize;
            // When doubling would pass the signed int range, the size is set to the maximum
            // unsigned value rather than letting the doubled value wrap.
            if ((uint)bufferLength <= 2147483647u)
            {
                allocSize = (uint)(bufferLength << 1);
            }
            else
            {
                allocSize = 4294967295u;
            }
            buffer = (char*)AllocateMemory(allocSize);
            // If allocation returns null, that null is returned unchanged.
            if (buffer != null)
            {
                // The terminator is written explicitly at index charCount after the copy.
                wcsncpy_s(buffer, (uint)bufferLength, (char*)(*(int*)((nint)pDataBlob + 4)), (uint)charCount);
                *(short*)(charCount * 2 + (nint)buffer) = 0;
            }
            return buffer;
        }
        return null;
    }
    /// <summary>
    /// Formats the current local time. The first GetTimeFormatW call passes no buffer and returns
    /// the required length in characters, terminator included; a result of 0 or less returns null.
    /// </summary>
    internal static unsafe char* GetLocalTimeString()
    {
        char* buffer;
        int length = GetTimeFormatW(1024u, 0u, null, null, null, 0);
        if (length <= 0) { return null; }

        int size;
        // Same overflow guard as BlobToWideString, converting characters to bytes.
        if ((uint)length <= 2147483647u)
        {
            size = length << 1;
        }
        else
        {
            size = -1;
        }
        buffer = (char*)AllocateMemory((uint)size);
        // When the second call writes more than 64 characters, a terminator at byte 128 cuts the
        // string to 64 characters. If that call fails, the allocated buffer is still returned.
        if (buffer != null && GetTimeFormatW(1024u, 0u, null, null, buffer, length) > 64)
        {
            *(short*)((nint)buffer + 128) = 0;
        }
        return buffer;
    }
    /// <summary>
    /// Uses the cached string when there is one, and formats a new string only when the cache
    /// returns null.
    /// </summary>
    internal static unsafe char* GetTimeStringOrDefault()
    {
        char* cached = GetCachedTimeString();
        if (cached != null) { return cached; }
        return GetLocalTimeString();
    }

    /// <summary>
    /// Thin wrapper over DispatchMessageW.
    /// </summary>
    internal static unsafe int DispatchMessage(tagMSG* lpMsg)
    {
        return DispatchMessageW(lpMsg);
    }
    /// <summary>
    /// Each test masks one bit of the flag word at offset 172 and returns the masked value, not 0
    /// or 1; for example, TestAppFlag8 returns 8 or 0.
    /// </summary>
    internal static unsafe int TestAppFlag1(CWinApp* app) => *(int*)((nint)app + 172) & 1;
    internal static unsafe int TestAppFlag2(CWinApp* app) => *(int*)((nint)app + 172) & 2;
    internal static unsafe int TestAppFlag4(CWinApp* app) => *(int*)((nint)app + 172) & 4;
    internal static unsafe int TestAppFlag8(CWinApp* app) => *(int*)((nint)app + 172) & 8;
    internal static unsafe int TestAppFlag16(CWinApp* app) => *(int*)((nint)app + 172) & 16;
    internal static unsafe int TestAppFlag32(CWinApp* app) => *(int*)((nint)app + 172) & 32;
    /// <summary>
    /// These return the fixed values 0, null and 5000.
    /// </summary>
    internal static unsafe uint GetAppReservedUInt(CWinApp* app) => 0u;
    internal static unsafe void* GetAppReservedPointer(CWinApp* app) => null;
    internal static unsafe uint GetAppTimeoutMs(CWinApp* app) => 5000u;
    /// <summary>
    /// Reads the message filter pointer from offset 64 of the current thread object returned by
    /// AfxGetThread.
    /// </summary>
    internal static unsafe COleMessageFilter* AfxOleGetMessageFilter()
    {
        return (COleMessageFilter*)(*(int*)((nint)AfxGetThread() + 64));
    }
    /// <summary>
    /// The busy and not-responding switches are stored at offsets 40 and 44 of the filter.
    /// </summary>
    internal static unsafe void SetOleBusyEnabled(COleMessageFilter* filter, int bEnableBusy) { *(int*)((nint)filter + 40) = bEnableBusy; }
    internal static unsafe void SetOleNotRespondingEnabled(COleMessageFilter* filter, int bEnableNotResponding) { *(int*)((nint)filter + 44) = bEnableNotResponding; }

    /// <summary>
    /// These setters write the static counters directly; UpdateServerTimers also overwrites
    /// secondaryCount and tertiaryCount.
    /// </summary>
    internal static void SetItemCount(int iCount) => itemCount = iCount;

    internal static void SetListRequired(int bListRequired) => listRequired = bListRequired;

    internal static void SetSecondaryCount(int iCount) => secondaryCount = iCount;

    internal static void SetTertiaryCount(int iCount) => tertiaryCount = iCount;

    internal static unsafe AFX_MSGMAP* GetServerMessageMap(ServerApp* server) { return GetServerMessageEntries(); }
    internal static unsafe CRuntimeClass* GetServerRuntimeClass() { return GetWinAppRuntimeClass(); }
    /// <summary>
    /// Runs only when HasServerConfig reports a configuration for the handle at offset 212. It then
    /// reloads secondaryCount (passing 250 to ReadConfigCount), tertiaryCount (passing 1000 to
    /// ReadConfigInterval) and the status word at offset 224 that GetServerStatus reads. Without a
    /// configuration, all three keep their earlier values.
    /// </summary>
    internal static unsafe void UpdateServerTimers(ServerApp* server)
    {
        if (HasServerConfig(*(int*)((nint)server + 212)) != 0)
        {
            secondaryCount = (int)ReadConfigCount(*(int*)((nint)server + 212), 250u);
            tertiaryCount = (int)ReadConfigInterval(*(int*)((nint)server + 212), 1000u);
            *(int*)((nint)server + 224) = ReadConfigStatus(*(int*)((nint)server + 212));
        }
    }
    /// <summary>
    /// Copies bytes up to and including the zero terminator. One pointer walks the source, and the
    /// fixed difference _Dest minus _Source addresses the matching destination byte; for "ab",
    /// three bytes are copied. Returns _Dest.
    /// </summary>
    internal static unsafe sbyte* __insecure_strcpy(sbyte* _Dest, sbyte* _Source)
    {
        sbyte* _Pdest = _Source;
        int _Offset = (int)((nint)_Dest - (nint)_Source);
        sbyte _Ch;
        do
        {
            _Ch = *_Pdest;
            *(sbyte*)(_Offset + (nint)_Pdest) = _Ch;
            _Pdest = _Pdest + 1;
        }
        while (_Ch != 0);

        return _Dest;
    }
    internal static uint GetProtocolVersion() { return 3u; }
    /// <summary>
    /// Array size is at offset 8 and the data pointer at offset 4, for both byte and word arrays.
    /// </summary>
    internal static unsafe int GetByteArraySize(CByteArray* array) => *(int*)((nint)array + 8);
    internal static unsafe byte* GetByteArrayData(CByteArray* array) => (byte*)(*(int*)((nint)array + 4));
    internal static unsafe int GetWordArraySize(CWordArray* array) => *(int*)((nint)array + 8);
    /// <summary>
    /// Returns a bounds-checked element address. The index must lie in 0..size-1 and each element
    /// is 2 bytes, so index 3 gives data+6; any other index goes to AfxThrowInvalidArgException.
    /// </summary>
    internal static unsafe ushort* GetWordArrayAt(CWordArray* array, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8))
        {
            return (ushort*)(nIndex * 2 + *(int*)((nint)array + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Appends by setting the element at index count through SetWordArrayAtGrow, which grows the
    /// array. Returns that index, which is the size before the append.
    /// </summary>
    internal static unsafe int AddWordToArray(CWordArray* array, ushort newElement)
    {
        int count = *(int*)((nint)array + 8);
        SetWordArrayAtGrow(array, count, newElement);
        return count;
    }
    /// <summary>
    /// Same bounds check and address calculation as GetWordArrayAt.
    /// </summary>
    internal static unsafe ushort* GetWordArrayElement(CWordArray* array, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8))
        {
            return (ushort*)(nIndex * 2 + *(int*)((nint)array + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Returns 1 when the int at offset 4 is 0, otherwise 0.
    /// </summary>
    internal static unsafe int IsWlNetEmpty(CWlNet* net) { return *(int*)((nint)net + 4) == 0 ? 1 : 0; }

    /// <summary>
    /// The name is a string object at offset 8.
    /// </summary>
    internal static unsafe char* GetWlNetName(CWlNet* net)
    {
        return GetStringBuffer((StringBase*)((nint)net + 8));
    }

    /// <summary>
    /// The 64-bit time value at offset 80 is stored and returned as-is.
    /// </summary>
    internal static unsafe void SetVAdapterTime(WlVAdapter* adapter, ulong time) => *(long*)((nint)adapter + 80) = (long)time;
    internal static unsafe ulong GetVAdapterTime(WlVAdapter* adapter) => (ulong)(*(long*)((nint)adapter + 80));
    /// <summary>
    /// The id is at offset 0. The name is an inline character array at offset 8, so its address is
    /// returned rather than a pointer read from there.
    /// </summary>
    internal static unsafe int GetProfileId(DPTProfile* profile) => *(int*)profile;
    internal static unsafe char* GetProfileName(DPTProfile* profile) => (char*)((nint)profile + 8);
    internal static unsafe CRuntimeClass* GetWlRuntimeClass() { return GetBaseFrameRuntimeClass(); }
    internal static unsafe AFX_MSGMAP* GetWlMessageMap(WlAdapterFrame* frame) { return GetWlMessageEntries(); }
    /// <summary>
    /// Constructs only the string at the start of the structure; the two ints after it are left
    /// untouched.
    /// </summary>
    internal static unsafe WlAdapterFrame.FAST_CONNECT_NETWORK_INFO_DATA* InitFastConnectInfo(WlAdapterFrame.FAST_CONNECT_NETWORK_INFO_DATA* info)
    {
        ConstructString((NativePointerHolder*)info);
        return info;
    }
    internal static unsafe void ReleaseFastConnectInfo(WlAdapterFrame.FAST_CONNECT_NETWORK_INFO_DATA* info) => DestroyString((NativePointerHolder*)info);
    /// <summary>
    /// Destroys the object and also frees it when bit 0 of flags is set, as DestroyOptionsInfo
    /// does.
    /// </summary>
    internal static unsafe void* DeleteAutoImport(AutoImport* import, uint flags)
    {
        DestroyAutoImport(import);
        if ((flags & 1u) != 0u)
        {
            delete(import);
        }
        return (void*)import;
    }
    /// <summary>
    /// Returns 0 when the adapter lock cannot be taken. Otherwise it queries with the value at
    /// offset 144 and releases the lock before returning.
    /// </summary>
    internal static unsafe int TryGetWlValue(WlAdapterFrame* frame)
    {
        int value = 0;
        if (AcquireAdapterLock(0) != 0)
        {
            value = QueryAdapterValue(*(int*)((nint)frame + 144));
            ReleaseAdapterLock();
        }
        return value;
    }
    /// <summary>
    /// Acts only on records whose 16-bit code at offset 6 is 28 or 29. The unsigned subtraction
    /// wraps smaller codes to large values, so 27 fails, 28 and 29 pass, and 30 gives 2 and fails.
    /// The code is posted as lParam to the virtual frame's window, when a virtual frame exists.
    /// </summary>
    internal static unsafe void ForwardLogRecord(WlAdapterFrame* frame, log_record* pLogs)
    {
        if ((uint)(*(ushort*)((nint)pLogs + 6) - 28) <= 1u)
        {
            VirtualWlAdapterFrame* virtualFrame = GetVirtualFrame(frame);
            if (virtualFrame != null)
            {
                PostMessageW(*(int*)((nint)virtualFrame + 32), 33830u, 0u, *(ushort*)((nint)pLogs + 6));
            }
        }
    }
    /// <summary>
    /// Copies the string, then the ints at offsets 4 and 8.
    /// </summary>
    internal static unsafe WlAdapterFrame.FAST_CONNECT_NETWORK_INFO_DATA* AssignFastConnectInfo(WlAdapterFrame.FAST_CONNECT_NETWORK_INFO_DATA* target, WlAdapterFrame.FAST_CONNECT_NETWORK_INFO_DATA* source)
    {
        AssignString((NativePointerHolder*)target, (NativePointerHolder*)source);
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4); *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        return target;
    }
    /// <summary>
    /// Uses the same lock pattern as TryGetWlValue; the update is skipped when the lock is not
    /// acquired.
    /// </summary>
    internal static unsafe void RefreshWlFrame(WlAdapterFrame* frame)
    {
        if (AcquireAdapterLock(0) != 0)
        {
            UpdateWlFrameState(frame);
            ReleaseAdapterLock();
        }
    }
    /// <summary>
    /// These reach the adapter through the value stored at offset 140; GetWlOffsetValue passes that
    /// value plus 8.
    /// </summary>
    internal static unsafe int GetWlOffsetValue(WlAdapterFrame* frame) { return ReadAdapterOffsetValue(*(int*)((nint)frame + 140) + 8); }
    internal static unsafe int GetWlState(WlAdapterFrame* frame) { return GetAdapterState(*(int*)((nint)frame + 140)); }
    internal static unsafe void* DeleteExpImportInfo(tagEXPIMPORT_INFO* info, uint flags)
    {
        DestroyString((NativePointerHolder*)info);
        if ((flags & 1u) != 0u)
        {
            delete(info);
        }
        return (void*)info;
    }
    internal static unsafe void ResetExpImportInfo(tagEXPIMPORT_INFO* info) => DestroyString((NativePointerHolder*)info);
    internal static unsafe tagEXPIMPORT_INFO* InitExpImportInfo(tagEXPIMPORT_INFO* info)
    {
        ConstructString((NativePointerHolder*)info);
        return info;
    }
    /// <summary>
    /// Calls DisconnectWlan on the adapter at offset 140 and returns 1 when that call returns 0.
    /// </summary>
    internal static unsafe int IsWlInactive(WlAdapterFrame* frame) { return DisconnectWlan((WlVAdapter*)(*(int*)((nint)frame + 140))) == 0u ? 1 : 0; }
    /// <summary>
    /// Posts to the frame's window at offset 32 with bEnable as wParam and bLOM as lParam. The
    /// result is PostMessageW's success value, not the outcome of handling the message.
    /// </summary>
    internal static unsafe uint PostWlEnable(WlAdapterFrame* frame, int bEnable, int bLOM)
    {
        return (uint)PostMessageW(*(int*)((nint)frame + 32), 33804u, (uint)bEnable, bLOM);
    }
    /// <summary>
    /// bAuto goes in lParam; the post result is ignored and 1 is returned.
    /// </summary>
    internal static unsafe int PostWlAutoMode(WlAdapterFrame* frame, int bAuto)
    {
        PostMessageW(*(int*)((nint)frame + 32), 33833u, 0u, bAuto);
        return 1;
    }
    internal static unsafe int GetWlSessionId(WlAdapterFrame* frame) { return GetAdapterSessionId(*(int*)((nint)frame + 140)); }
    internal static unsafe AFX_MSGMAP* GetWlanMonitorMessageMap(WlanSvcMonitorWnd* monitor) { return GetWlanMonitorMessageEntries(); }
    /// <summary>
    /// Returns 0, or -1 when the base OnCreate returns -1.
    /// </summary>
    internal static unsafe int OnWlanMonitorCreate(WlanSvcMonitorWnd* monitor, tagCREATESTRUCTW* lpCreateStruct)
    {
        int result = -1;
        if (OnCreateBase((CWnd*)monitor) != -1)
        {
            result = 0;
        }
        return result;
    }
    /// <summary>
    /// Assigning an object to itself is skipped; otherwise the four strings are copied.
    /// </summary>
    internal static unsafe ICSInfo* AssignIcsInfo(ICSInfo* target, ICSInfo* Info)
    {
        if ((nint)target == (nint)Info)
        {
            return target;
        }
        CopyIcsInfoFields(target, Info);
        return target;
    }
    /// <summary>
    /// Copies the four string fields at offsets 4, 8, 12 and 16; offset 0 is not touched.
    /// </summary>
    internal static unsafe void CopyIcsInfoFields(ICSInfo* target, ICSInfo* Info)
    {
        AssignString((NativePointerHolder*)((nint)target + 4), (NativePointerHolder*)((nint)Info + 4));
        AssignString((NativePointerHolder*)((nint)target + 8), (NativePointerHolder*)((nint)Info + 8));
        AssignString((NativePointerHolder*)((nint)target + 12), (NativePointerHolder*)((nint)Info + 12));
        AssignString((NativePointerHolder*)((nint)target + 16), (NativePointerHolder*)((nint)Info + 16));
    }
    /// <summary>
    /// Returns 1 only when all four strings compare equal, and stops at the first difference.
    /// </summary>
    internal static unsafe int IsIcsInfoEqual(ICSInfo* target, ICSInfo* Info)
    {
        if (CompareStrings((NativePointerHolder*)((nint)target + 4), GetStringBuffer((StringBase*)((nint)Info + 4))) != 0)
        {
            return 0;
        }
        if (CompareStrings((NativePointerHolder*)((nint)target + 8), GetStringBuffer((StringBase*)((nint)Info + 8))) != 0)
        {
            return 0;
        }
        if (CompareStrings((NativePointerHolder*)((nint)target + 12), GetStringBuffer((StringBase*)((nint)Info + 12))) != 0)
        {
            return 0;
        }
        if (CompareStrings((NativePointerHolder*)((nint)target + 16), GetStringBuffer((StringBase*)((nint)Info + 16))) != 0)
        {
            return 0;
        }
        return 1;
    }
    /// <summary>
    /// Inverse of IsIcsInfoEqual: returns 1 when any field differs.
    /// </summary>
    internal static unsafe int IsIcsInfoDifferent(ICSInfo* target, ICSInfo* Info)
    {
        int equal = IsIcsInfoEqual(target, Info);
        int result;
        if (equal == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    /// <summary>
    /// The status at offset 24 is written inside the critical section at offset 28.
    /// </summary>
    internal static unsafe void SetIcsStatus(ICS* ics, tagICS_STATUS eAction)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((nint)ics + 28);
        EnterCriticalSection(section);
        *(int*)((nint)ics + 24) = (int)eAction;
        LeaveCriticalSection(section);
    }
    /// <summary>
    /// The flag at offset 72 stays 1 for the whole copy: it is set before BeginIcsUpdate and
    /// cleared before EndIcsUpdate. The info being replaced lives at offset 4 of the ICS object.
    /// </summary>
    internal static unsafe void UpdateIcsInfo(ICS* ics, ICSInfo* Info)
    {
        *(int*)((nint)ics + 72) = 1;
        BeginIcsUpdate(ics);
        AssignIcsInfo((ICSInfo*)((nint)ics + 4), Info);
        *(int*)((nint)ics + 72) = 0;
        EndIcsUpdate(ics);
    }
    /// <summary>
    /// Negative HRESULTs are failures and are raised through _com_issue_error; zero and positive
    /// values pass through.
    /// </summary>
    internal static void CheckError(int hr)
    {
        if (hr < 0) _com_issue_error(hr);
    }
    /// <summary>
    /// Target takes the same data block pointer as source, and the reference count at offset 8 of
    /// that block is incremented. A null block is copied without any counting.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _bstr_t* AssignBstr(_bstr_t* target, _bstr_t* source)
    {
        int data = *(int*)source;
        *(int*)target = data;
        if (data != 0) { InterlockedIncrement((int*)((nint)data + 8)); }
        return target;
    }
    /// <summary>
    /// Increments the count at offset 8 of the data block, but only when a block is set.
    /// </summary>
    internal static unsafe void AddRefBstr(_bstr_t* bstr)
    {
        uint data = (uint)(*(int*)bstr);
        if (data != 0u)
        {
            InterlockedIncrement((int*)((nint)data + 8));
        }
    }
    /// <summary>
    /// Returns the count read after the increment.
    /// </summary>
    internal static unsafe uint AddRefBstrData(_bstr_t.Data_t* data)
    {
        int* refCount = (int*)((nint)data + 8);
        InterlockedIncrement(refCount);
        return (uint)*refCount;
    }
    /// <summary>
    /// The target is initialized as empty before VariantCopy, and a failing copy is raised as a COM
    /// error.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _variant_t* CopyVariant(_variant_t* target, _variant_t* varSrc)
    {
        VariantInit((tagVARIANT*)target);
        int hr = VariantCopy((tagVARIANT*)target, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return target;
    }
    internal static unsafe UnknownComPtr* InitComPointer(UnknownComPtr* pointer, int @null)
    {
        *(int*)pointer = 0;
        if (@null != 0) { _com_issue_error(-2147467261); }
        return pointer;
    }
    internal static unsafe IUnknown* GetComPointer(UnknownComPtr* pointer)
    {
        uint value = (uint)(*(int*)pointer);
        if (value == 0u)
        {
            _com_issue_error(-2147467261);
        }
        return (IUnknown*)value;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsComPointerSet(UnknownComPtr* pointer)
    {
        return *(int*)pointer != 0;
    }
    /// <summary>
    /// The sharing configuration and sharing collection pointers below follow the same pattern of
    /// initialize, checked get and test as the IUnknown wrapper.
    /// </summary>
    internal static unsafe SharingConfigurationComPtr* InitSharingManager(SharingConfigurationComPtr* pointer, int @null)
    {
        *(int*)pointer = 0;
        if (@null != 0) { _com_issue_error(-2147467261); }
        return pointer;
    }
    internal static unsafe INetSharingConfiguration* GetSharingConfiguration(SharingConfigurationComPtr* pointer)
    {
        uint value = (uint)(*(int*)pointer);
        if (value == 0u)
        {
            _com_issue_error(-2147467261);
        }
        return (INetSharingConfiguration*)value;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSharingManagerSet(SharingConfigurationComPtr* pointer)
    {
        return *(int*)pointer != 0;
    }
    internal static unsafe SharingCollectionComPtr* InitSharingCollection(SharingCollectionComPtr* pointer, int @null)
    {
        *(int*)pointer = 0;
        if (@null != 0) { _com_issue_error(-2147467261); }
        return pointer;
    }
    internal static unsafe INetSharingEveryConnectionCollection* GetSharingCollection(SharingCollectionComPtr* pointer)
    {
        uint value = (uint)(*(int*)pointer);
        if (value == 0u)
        {
            _com_issue_error(-2147467261);
        }
        return (INetSharingEveryConnectionCollection*)value;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSharingCollectionSet(SharingCollectionComPtr* pointer)
    {
        return *(int*)pointer != 0;
    }
}
