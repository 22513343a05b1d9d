/*
 * Reads and writes fields of native P2P controller, vector, list and adapter-frame structures at
 * fixed byte offsets, and wraps BCMP2P library queries that take the session handle stored in the
 * controller. The pointer-slot helpers call _com_issue_error when an interface pointer must be
 * present but is not. A group of routines builds a growable vector of BCMP2P_PERSISTENT pointers:
 * three 32-bit words hold begin, end and end-of-storage, each element is 4 bytes, and capacity
 * grows by half. The frame helpers start and stop Win32 timers, post messages to the frame's
 * window handle and translate notification codes into flag values and event types.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Zeroes the 32-bit slot so it holds no interface pointer. A nonzero nullValue then goes to
    /// _com_issue_error with a fixed HRESULT. The slot is returned so the call can be chained.
    /// </summary>
    internal static unsafe ComPointerSlot* InitNullComPointer(ComPointerSlot* slot, int nullValue)
    {
        *(int*)slot = 0;
        if (nullValue != 0)
            _com_issue_error(-2147467261);
        return slot;
    }

    /// <summary>
    /// Reads the slot's 32-bit word as an IEnumVARIANT pointer. An empty slot is reported through
    /// _com_issue_error, and the pointer is then returned as read.
    /// </summary>
    internal static unsafe IEnumVARIANT* GetRequiredComPointer(ComPointerSlot* slot)
    {
        IEnumVARIANT* pointer = (IEnumVARIANT*)*(int*)slot;
        if (pointer == null)
            _com_issue_error(-2147467261);
        return pointer;
    }

    /// <summary>
    /// Only compares the slot with zero and has no error path, so callers can test the slot before
    /// calling GetRequiredComPointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasComPointer(ComPointerSlot* slot)
    {
        return *(int*)slot != 0;
    }

    /// <summary>
    /// Zeroes the connection slot and calls _com_issue_error when nonzero nullValue is passed, in
    /// the same way as InitNullComPointer.
    /// </summary>
    internal static unsafe ConnectionPointerSlot* InitNullConnectionPointer(ConnectionPointerSlot* slot, int nullValue)
    {
        *(int*)slot = 0;
        if (nullValue != 0)
            _com_issue_error(-2147467261);
        return slot;
    }

    /// <summary>
    /// Unchecked read that may return null, unlike GetRequiredConnection, which reports an empty
    /// slot.
    /// </summary>
    internal static unsafe NETCONLib.INetConnection* GetConnection(ConnectionPointerSlot* slot)
    {
        return (NETCONLib.INetConnection*)*(int*)slot;
    }

    internal static unsafe NETCONLib.INetConnection* GetRequiredConnection(ConnectionPointerSlot* slot)
    {
        NETCONLib.INetConnection* connection = (NETCONLib.INetConnection*)*(int*)slot;
        if (connection == null)
            _com_issue_error(-2147467261);
        return connection;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasConnection(ConnectionPointerSlot* slot)
    {
        return *(int*)slot != 0;
    }

    /// <summary>
    /// Registers DestroyStaticNotHeld with _atexit_m so it runs during exit processing.
    /// RegisterExitHandlerAlt registers the same routine.
    /// </summary>
    internal static unsafe void RegisterExitHandler()
    {
        _atexit_m(&DestroyStaticNotHeld);
    }

    /// <summary>
    /// The nonzero word at offset 16 of the thread object is taken as the running flag and
    /// normalised to 0 or 1.
    /// </summary>
    internal static unsafe int IsWorkerThreadRunning(WorkerThreadBase* thread)
    {
        return *(int*)((byte*)thread + 16) != 0 ? 1 : 0;
    }

    /// <summary>
    /// Controller offsets used in this file are 28 for the critical section, 52 for the action, 64
    /// for the library handle, 68 for the error code, 72 for the notification code, 108 to 120 for
    /// channel settings and 932 for the window handle. This write does not take the lock.
    /// </summary>
    internal static unsafe void SetErrorCode(P2PController* controller, BCMP2P_STATUS errCode)
    {
        *(int*)((byte*)controller + 68) = (int)errCode;
    }

    /// <summary>
    /// GetNotificationCode and GetDiscoverStatus read back the code stored at offset 72.
    /// </summary>
    internal static unsafe void SetNotificationCode(P2PController* controller, BCMP2P_NOTIFICATION_CODE code)
    {
        *(int*)((byte*)controller + 72) = (int)code;
    }

    internal static unsafe BCMP2P_NOTIFICATION_CODE GetNotificationCode(P2PController* controller)
    {
        return (BCMP2P_NOTIFICATION_CODE)(*(int*)((byte*)controller + 72));
    }

    internal static unsafe HWND__* GetWindowHandle(P2PController* controller)
    {
        return *(HWND__**)((byte*)controller + 932);
    }

    /// <summary>
    /// Reads the action at offset 52 without the critical section that SetP2PActionLocked takes
    /// around its write.
    /// </summary>
    internal static unsafe P2PController.tP2PAction GetP2PAction(P2PController* controller)
    {
        return (P2PController.tP2PAction)(*(int*)((byte*)controller + 52));
    }

    /// <summary>
    /// Groups notification codes into flag values. For example, 0x2301 gives 116, 0x5004 gives 20
    /// and 0x300C gives 176. Any code not listed gives 0, so callers can read zero as "no flags".
    /// </summary>
    internal static uint MapNotificationToFlags(BCMP2P_NOTIFICATION_CODE code)
    {
        switch ((int)code)
        {
            case 0x2101:
            case 0x2102:
            case 0x2103:
            case 0x2202:
            case 0x2203:
            case 0x2207:
            case 0x2209:
                return 108u;
            case 0x2301:
            case 0x2302:
                return 116u;
            case 0x2401:
            case 0x2402:
            case 0x2503:
                return 1u;
            case 0x300C:
                return 176u;
            case 0x5002:
            case 0x5004:
            case 0x5005:
            case 0x5006:
                return 20u;
            default:
                return 0u;
        }
    }

    /// <summary>
    /// The critical section is embedded in the controller at offset 28, so the lock is per
    /// controller. The write at offset 52 happens between Enter and Leave, so it is serialised with
    /// any other code that takes the same section.
    /// </summary>
    internal static unsafe void SetP2PActionLocked(P2PController* controller, P2PController.tP2PAction eAction)
    {
        _RTL_CRITICAL_SECTION* criticalSection = (_RTL_CRITICAL_SECTION*)((byte*)controller + 28);
        EnterCriticalSection(criticalSection);
        *(int*)((byte*)controller + 52) = (int)eAction;
        LeaveCriticalSection(criticalSection);
    }

    /// <summary>
    /// A zero handle at offset 64 means there is no library session. In that case the method
    /// returns 0 without calling into BCMP2P.
    /// </summary>
    internal static unsafe int IsWpsWindowOpen(P2PController* controller)
    {
        uint handle = *(uint*)((byte*)controller + 64);
        if (handle != 0)
            return BCMP2PIsWPSWindowOpen(handle);
        return 0;
    }

    /// <summary>
    /// The flag is passed straight to the library call, with no handle and no write to controller
    /// fields.
    /// </summary>
    internal static unsafe void SetSoftApUseWpsVersion1(P2PController* controller, int bIsUseVersion1)
    {
        BCMP2PSetSoftAPUseWPSVersion1(bIsUseVersion1);
    }

    internal static unsafe void GetDiscoverStatus(P2PController* controller, WLRemoting.P2PDiscoverStatus pOutDiscoverStatus)
    {
        // Both outputs are reset first, so a zero handle reports "not in progress" with status 0.
        pOutDiscoverStatus.bInProgress = 0;
        pOutDiscoverStatus.statusCode = 0u;
        uint handle = *(uint*)((byte*)controller + 64);
        if (handle != 0)
        {
            int discovering = BCMP2PIsDiscovering(handle);
            pOutDiscoverStatus.bInProgress = discovering;
            // While discovery is running, statusCode stays 0. Only after it stops is the stored
            // notification code looked at.
            if (discovering == 0)
            {
                BCMP2P_NOTIFICATION_CODE code = (BCMP2P_NOTIFICATION_CODE)(*(int*)((byte*)controller + 72));
                switch ((int)code)
                {
                    // Only the codes 0x1006, 0x1007 and 0x1008 are copied as the status. For
                    // example, a stored 0x1007 gives statusCode 0x1007, while a stored 0x2101
                    // leaves it at 0.
                    case 0x1006:
                    case 0x1007:
                    case 0x1008:
                        pOutDiscoverStatus.statusCode = (uint)code;
                        break;
                    default:
                        break;
                }
            }
        }
    }

    internal static unsafe int IsInConnectedRole(P2PController* controller)
    {
        uint handle = *(uint*)((byte*)controller + 64);
        if (handle == 0)
            return 0;
        // Returns 1 when the library reports group owner, station or AP role. The || operator
        // stops at the first nonzero answer.
        if (BCMP2PIsGroupOwner(handle) != 0 || BCMP2PIsSTA(handle) != 0 || BCMP2PIsAP(handle) != 0)
            return 1;
        return 0;
    }

    internal static unsafe int IsDhcpOn(P2PController* controller)
    {
        uint handle = *(uint*)((byte*)controller + 64);
        if (handle != 0)
            return BCMP2PIsDHCPOn(handle);
        return 0;
    }

    internal static unsafe int IsSoftApOn(P2PController* controller)
    {
        uint handle = *(uint*)((byte*)controller + 64);
        if (handle != 0)
            return BCMP2PIsSoftAPOn(handle);
        return 0;
    }

    internal static unsafe int IsGroupOwner(P2PController* controller)
    {
        uint handle = *(uint*)((byte*)controller + 64);
        if (handle != 0)
            return BCMP2PIsGroupOwner(handle);
        return 0;
    }

    /// <summary>
    /// Offset 108 records whether a non-empty list was given, for example 0 when numChannels is 0,
    /// and offset 116 is cleared. ApplyChannelList then does the work and its result is returned.
    /// </summary>
    internal static unsafe int SetChannelList(P2PController* controller, int numChannels, BCMP2P_CHANNEL* channels)
    {
        *(int*)((byte*)controller + 108) = numChannels != 0 ? 1 : 0;
        *(int*)((byte*)controller + 116) = 0;
        return ApplyChannelList(controller, numChannels, channels);
    }

    /// <summary>
    /// Only stores the channel at offset 112 and reports success. Nothing is sent to the library
    /// here.
    /// </summary>
    internal static unsafe int SetChannel(P2PController* controller, int channel)
    {
        *(int*)((byte*)controller + 112) = channel;
        return 1;
    }

    /// <summary>
    /// The 16-bit chanspec is widened into the 32-bit field at offset 120.
    /// </summary>
    internal static unsafe int SetChannelSpec(P2PController* controller, ushort channelSpec)
    {
        *(int*)((byte*)controller + 120) = channelSpec;
        return 1;
    }

    internal static unsafe BCMP2P_CHANNEL_CLASS GetChannelClass(P2PController* controller, int channel, ushort channelSpec)
    {
        // The flag is set when bits 0x3800 equal exactly 0x1800. For example, 0x1824 masks to
        // 0x1800 and gives 1, while 0x2024 masks to 0x2000 and gives 0.
        int bandwidthFlag = (channelSpec & 0x3800) == 0x1800 ? 1 : 0;
        return GetChannelClassFor(controller, channel, bandwidthFlag);
    }

    internal static unsafe int GetChannelClassInfo(P2PController* controller, ushort chanspec, WLRemoting.ChannelClassInfo pChannelClassInfo)
    {
        // The control channel comes from chspec_ctlchan, and the two flags are computed separately
        // from the chanspec bits.
        int controlChannel = chspec_ctlchan(chanspec);
        int bandwidthFlag = (chanspec & 0x3800) == 0x1800 ? 1 : 0;
        int sidebandFlag = 0;
        // The sideband flag is only evaluated when the bandwidth flag is set, and it is 1 when
        // bits 0x0700 are all zero. For example, 0x1836 gives bandwidth 1 and sideband 1, while
        // 0x1936 masks to 0x0100 and gives sideband 0.
        if (bandwidthFlag != 0)
            sidebandFlag = (chanspec & 0x0700) == 0 ? 1 : 0;
        return FillChannelClassInfo(controller, controlChannel, bandwidthFlag, sidebandFlag, pChannelClassInfo);
    }

    /// <summary>
    /// Vector layout: offset 0 holds begin, offset 4 holds end (one past the last element) and
    /// offset 8 holds the end of storage. All three zero means an empty vector with no buffer.
    /// </summary>
    internal static unsafe std.PointerVectorData* InitPointerVector(std.PointerVectorData* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// The buffer is freed only when begin is nonzero, and iterators are orphaned before the
    /// delete. All three words are then zeroed, so a second call finds begin zero and frees
    /// nothing.
    /// </summary>
    internal static unsafe void ClearPointerVector(std.PointerVectorData* vector)
    {
        if (*(int*)vector != 0)
        {
            OrphanAllIterators((std._Container_base0*)vector);
            delete(*(void**)vector);
        }
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
    }

    /// <summary>
    /// Copies the begin pointer into the iterator. GetVectorEnd does the same with the end pointer,
    /// so iterating from one to the other visits every element.
    /// </summary>
    internal static unsafe std.PointerVectorIterator* GetVectorBegin(std.PointerVectorData* vector, std.PointerVectorIterator* iterator)
    {
        *(int*)iterator = *(int*)vector;
        return iterator;
    }

    internal static unsafe std.PointerVectorIterator* GetVectorEnd(std.PointerVectorData* vector, std.PointerVectorIterator* iterator)
    {
        *(int*)iterator = *(int*)((byte*)vector + 4);
        return iterator;
    }

    /// <summary>
    /// The byte distance is divided by 4 because each element is a 32-bit pointer. For example,
    /// begin 0x1000 and end 0x100C give 3.
    /// </summary>
    internal static unsafe uint GetVectorSize(std.PointerVectorData* vector)
    {
        return (uint)(*(int*)((byte*)vector + 4) - *(int*)vector >> 2);
    }

    internal static unsafe void AppendPointer(std.PointerVectorData* vector, BCMP2P_PERSISTENT** _Val)
    {
        uint last = *(uint*)((byte*)vector + 4);
        // Checks whether _Val points into this vector's own storage, using the same half-open test
        // as IsPointerInVector.
        if ((uint)_Val < last && *(uint*)vector <= (uint)_Val)
        {
            // The element's index is saved before reserving because ReservePointerVector may move
            // the buffer. The source is then re-read as begin plus index. For example, begin
            // 0x2000 and _Val 0x2008 give index 2.
            uint index = (uint)((int)_Val - *(int*)vector >> 2);
            // Storage is reserved only when end has reached the end of storage, that is, when the
            // vector is full.
            if (last == *(uint*)((byte*)vector + 8))
                ReservePointerVector(vector, 1u);
            ConstructPointerAt((std.PointerVectorAllocator*)((byte*)vector + 12),
                *(BCMP2P_PERSISTENT***)((byte*)vector + 4),
                *(BCMP2P_PERSISTENT***)vector + index);
            *(int*)((byte*)vector + 4) = *(int*)((byte*)vector + 4) + 4;
        }
        else
        {
            // For a value outside the vector, _Val itself stays valid across the reserve. In both
            // branches the pointer is written at end, and end then advances by 4 bytes.
            if (last == *(uint*)((byte*)vector + 8))
                ReservePointerVector(vector, 1u);
            ConstructPointerCopy((std.PointerVectorAllocator*)((byte*)vector + 12),
                *(BCMP2P_PERSISTENT***)((byte*)vector + 4),
                _Val);
            *(int*)((byte*)vector + 4) = *(int*)((byte*)vector + 4) + 4;
        }
    }

    internal static unsafe __POSITION* AddPeerInfo(PeerInfoList* list, BCMP2P_PEER_INFO* newElement)
    {
        // Appends the peer-info pointer at the tail of the underlying CPtrList and returns the new
        // node's position.
        return AddPtrListTail((CPtrList*)list, (void*)newElement);
    }

    internal static unsafe BCMP2P_PERSISTENT** GetIteratorValue(std.PointerVectorIterator* iterator)
    {
        return *(BCMP2P_PERSISTENT***)iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.PointerVectorConstIterator* iterator, std.PointerVectorConstIterator* _Right)
    {
        // Compares the raw element addresses held by the two iterators.
        return !(*(int*)iterator == *(int*)_Right);
    }

    internal static unsafe void ReleaseRange(std.PointerVectorData* vector, BCMP2P_PERSISTENT** _First, BCMP2P_PERSISTENT** _Last)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPointerInVector(std.PointerVectorData* vector, BCMP2P_PERSISTENT** _Ptr)
    {
        // The range is half-open: a pointer equal to end counts as outside, and a pointer equal to
        // begin counts as inside.
        return (uint)_Ptr < *(uint*)((byte*)vector + 4) && *(uint*)vector <= (uint)_Ptr;
    }

    /// <summary>
    /// Does the same work as ClearPointerVector: it orphans iterators and frees the buffer when
    /// begin is nonzero, then zeroes all three words.
    /// </summary>
    internal static unsafe void ResetPointerVector(std.PointerVectorData* vector)
    {
        if (*(int*)vector != 0)
        {
            OrphanAllIterators((std._Container_base0*)vector);
            delete(*(void**)vector);
        }
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
    }

    internal static unsafe void OnRangeCopied(std.PointerVectorData* vector, BCMP2P_PERSISTENT** first, BCMP2P_PERSISTENT** last)
    {
    }

    internal static unsafe std.PointerVectorProxy* InitPointerVectorProxy(std.PointerVectorProxy* proxy, std.PointerVectorAllocator* _Al)
    {
        *(int*)proxy = 0;
        *(int*)((byte*)proxy + 4) = 0;
        *(int*)((byte*)proxy + 8) = 0;
        return proxy;
    }

    internal static unsafe void DestroyPointerVectorProxy(std.PointerVectorProxy* proxy)
    {
    }

    internal static unsafe std.PointerVectorAllocator* GetAllocator(std.PointerVectorAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe std.PointerVectorAllocator* AssignAllocator(std.PointerVectorAllocator* allocator, std.PointerVectorAllocator* other)
    {
        return allocator;
    }

    internal static unsafe std.PointerVectorIterator* InitIteratorAt(std.PointerVectorIterator* iterator, BCMP2P_PERSISTENT** _Parg, std._Container_base0* _Pvector)
    {
        *(BCMP2P_PERSISTENT***)iterator = _Parg;
        return iterator;
    }

    /// <summary>
    /// Adding 4 bytes moves the iterator by one pointer element. AdvanceConstIterator does the same
    /// for const iterators.
    /// </summary>
    internal static unsafe std.PointerVectorIterator* AdvanceIterator(std.PointerVectorIterator* iterator)
    {
        *(int*)iterator = *(int*)iterator + 4;
        return iterator;
    }

    internal static unsafe BCMP2P_PERSISTENT** GetConstIteratorValue(std.PointerVectorConstIterator* iterator)
    {
        return *(BCMP2P_PERSISTENT***)iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorEquals(std.PointerVectorConstIterator* iterator, std.PointerVectorConstIterator* _Right)
    {
        return *(int*)iterator == *(int*)_Right;
    }

    internal static unsafe uint GetVectorCapacity(std.PointerVectorData* vector)
    {
        // Capacity is the byte span from begin to end of storage divided by 4. For example, 0x1000
        // to 0x1020 gives 8.
        return (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 2);
    }

    internal static unsafe uint GetMaxVectorSize(std.PointerVectorData* vector)
    {
        // 1073741823 is 0x3FFFFFFF, the largest element count whose byte size, count times 4,
        // still fits in 32 bits.
        return 1073741823u;
    }

    internal static unsafe uint GrowCapacity(std.PointerVectorData* vector, uint _Count)
    {
        uint oldCapacity = (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 2);
        uint half = oldCapacity >> 1;
        // The new capacity is the old one plus half of it. If that sum would pass the maximum, the
        // candidate becomes 0 and the request decides. For example, capacity 10 becomes 15.
        uint newCapacity = 1073741823u - half < oldCapacity ? 0u : half + oldCapacity;
        // The result is never below the requested count. For example, old capacity 0 with a
        // request of 1 gives 1, and capacity 10 with a request of 20 gives 20.
        if (newCapacity < _Count)
            newCapacity = _Count;
        return newCapacity;
    }

    internal static unsafe void DeallocatePointers(std.PointerVectorAllocator* allocator, BCMP2P_PERSISTENT** _Ptr, uint count)
    {
        // Frees the whole block with delete.
        delete(_Ptr);
    }

    internal static unsafe std.PointerVectorConstIterator* InitConstIterator(std.PointerVectorConstIterator* iterator, BCMP2P_PERSISTENT** _Parg, std._Container_base0* _Pvector)
    {
        *(BCMP2P_PERSISTENT***)iterator = _Parg;
        return iterator;
    }

    internal static unsafe std.PointerVectorConstIterator* AdvanceConstIterator(std.PointerVectorConstIterator* iterator)
    {
        *(int*)iterator = *(int*)iterator + 4;
        return iterator;
    }

    internal static unsafe void CopyConstIterator(std.PointerVectorConstIterator* iterator, std.PointerVectorConstIterator* other)
    {
    }

    internal static unsafe BCMP2P_PERSISTENT** AllocatePointers(std.PointerVectorAllocator* allocator, uint _Count)
    {
        // Forwards the element count to AllocatePointerBuffer with a null hint.
        return AllocatePointerBuffer(_Count, null);
    }

    internal static unsafe uint GetAllocatorMaxSize(std.PointerVectorAllocator* allocator)
    {
        return 1073741823u;
    }

    internal static unsafe BCMP2P_PERSISTENT** UnwrapPointer(BCMP2P_PERSISTENT** _Val)
    {
        return _Val;
    }

    internal static unsafe void ConstructPointerAt(std.PointerVectorAllocator* _Alval, BCMP2P_PERSISTENT** _Pdest, BCMP2P_PERSISTENT** _Src)
    {
        // Copies one pointer into the destination slot when that slot is non-null. The done flag
        // stays false only if the assignment does not complete, and in that case the finally block
        // calls delete on the destination. ConstructPointerCopy, ConstructPointerValue,
        // ConstructPointerAtValue and ConstructPointerSlot follow the same pattern.
        BCMP2P_PERSISTENT** savedDest = _Pdest;
        bool done = false;
        try
        {
            if (_Pdest != null)
                *_Pdest = *_Src;
            done = true;
        }
        finally
        {
            if (!done)
                delete(savedDest, _Pdest);
        }
    }

    internal static unsafe void ConstructPointerCopy(std.PointerVectorAllocator* _Alval, BCMP2P_PERSISTENT** _Pdest, BCMP2P_PERSISTENT** _Src)
    {
        BCMP2P_PERSISTENT** savedDest = _Pdest;
        bool done = false;
        try
        {
            if (_Pdest != null)
                *_Pdest = *_Src;
            done = true;
        }
        finally
        {
            if (!done)
                delete(savedDest, _Pdest);
        }
    }

    internal static unsafe BCMP2P_PERSISTENT** CopyPointerRange(BCMP2P_PERSISTENT** _First, BCMP2P_PERSISTENT** _Last, BCMP2P_PERSISTENT** _Dest)
    {
        // The byte count is the element count times 4. For example, 3 pointers give 12 bytes.
        // memmove handles overlapping ranges, and the return value points one past the last
        // element written.
        uint byteCount = (uint)((_Last - _First) * 4);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (BCMP2P_PERSISTENT**)((byte*)_Dest + byteCount);
    }

    internal static unsafe void DestroyPointerRange(BCMP2P_PERSISTENT** _First, BCMP2P_PERSISTENT** _Last, std.PointerVectorAllocator* _Al)
    {
    }

    internal static unsafe BCMP2P_PERSISTENT** CopyPointerRangeTo(std.PointerVectorData* vector, BCMP2P_PERSISTENT** _First, BCMP2P_PERSISTENT** _Last, BCMP2P_PERSISTENT** _Ptr)
    {
        uint byteCount = (uint)((_Last - _First) * 4);
        // Uses memmove's return value, the destination, as the base, and adds the byte count to
        // get one past the copy.
        return (BCMP2P_PERSISTENT**)((byte*)memmove((void*)_Ptr, (void*)_First, byteCount) + byteCount);
    }

    internal static unsafe void ConstructPointerValue(std.PointerVectorAllocator* allocator, BCMP2P_PERSISTENT** _Ptr, BCMP2P_PERSISTENT** _Val)
    {
        BCMP2P_PERSISTENT** savedPtr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
                *_Ptr = *_Val;
            done = true;
        }
        finally
        {
            if (!done)
                delete(savedPtr, _Ptr);
        }
    }

    internal static unsafe BCMP2P_PERSISTENT** UnwrapPointerArg(BCMP2P_PERSISTENT** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructPointerAtValue(std.PointerVectorAllocator* allocator, BCMP2P_PERSISTENT** _Ptr, BCMP2P_PERSISTENT** _Val)
    {
        BCMP2P_PERSISTENT** savedPtr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
                *_Ptr = *_Val;
            done = true;
        }
        finally
        {
            if (!done)
                delete(savedPtr, _Ptr);
        }
    }

    internal static unsafe BCMP2P_PERSISTENT** UnwrapPointerArgAlt(BCMP2P_PERSISTENT** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag PointerIteratorCategory(BCMP2P_PERSISTENT** first, BCMP2P_PERSISTENT** second)
    {
        // Returns an empty tag value whose type selects the overload of CopyPointerRange and
        // DestroyPointerRange that takes a tag.
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe BCMP2P_PERSISTENT** CopyPointerRange(BCMP2P_PERSISTENT** _First, BCMP2P_PERSISTENT** _Last, BCMP2P_PERSISTENT** _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        // Same memmove copy as the overload without a tag. It returns the destination plus the
        // copied byte count.
        uint byteCount = (uint)((_Last - _First) * 4);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (BCMP2P_PERSISTENT**)((byte*)_Dest + byteCount);
    }

    internal static unsafe void DestroyPointerRange(BCMP2P_PERSISTENT** _First, BCMP2P_PERSISTENT** _Last, std.PointerVectorAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe BCMP2P_PERSISTENT** CopyPointerRangeAlloc(BCMP2P_PERSISTENT** _First, BCMP2P_PERSISTENT** _Last, BCMP2P_PERSISTENT** _Dest, std.PointerVectorAllocator* _Al)
    {
        uint byteCount = (uint)((_Last - _First) * 4);
        // Same contiguous copy as CopyPointerRangeTo. It returns one past the last element
        // written.
        return (BCMP2P_PERSISTENT**)((byte*)memmove((void*)_Dest, (void*)_First, byteCount) + byteCount);
    }

    internal static unsafe void ConstructPointerSlot(BCMP2P_PERSISTENT** _Ptr, BCMP2P_PERSISTENT** _Val)
    {
        BCMP2P_PERSISTENT** savedPtr = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
                *_Ptr = *_Val;
            done = true;
        }
        finally
        {
            if (!done)
                delete(savedPtr, _Ptr);
        }
    }

    internal static unsafe BCMP2P_PERSISTENT** NullPointer(BCMP2P_PERSISTENT** pointer)
    {
        return null;
    }

    internal static unsafe BCMP2P_PERSISTENT** CopyPointerRangeTagged(BCMP2P_PERSISTENT** _First, BCMP2P_PERSISTENT** _Last, BCMP2P_PERSISTENT** _Dest, std.PointerVectorAllocator* allocator, BCMP2P_PERSISTENT** valueTypeTag, std._Scalar_ptr_iterator_tag tag)
    {
        uint byteCount = (uint)((_Last - _First) * 4);
        // Same memmove copy. The value-type tag and the iterator tag only select this overload.
        return (BCMP2P_PERSISTENT**)((byte*)memmove((void*)_Dest, (void*)_First, byteCount) + byteCount);
    }

    internal static unsafe int GetListCount(CPtrList* list)
    {
        // CPtrList keeps its element count at offset 12 and its head position at offset 4.
        return *(int*)((byte*)list + 12);
    }

    internal static unsafe __POSITION* GetListHeadPosition(CPtrList* list)
    {
        return *(__POSITION**)((byte*)list + 4);
    }

    internal static unsafe void** GetNextListEntry(CPtrList* list, __POSITION** rPosition)
    {
        CPtrList.CNode* node = (CPtrList.CNode*)*rPosition;
        // A null position is rejected through AfxThrowInvalidArgException before the node is read.
        if (node == null)
            AfxThrowInvalidArgException();
        *rPosition = *(__POSITION**)node;
        // The node's first word links to the next node, which becomes the caller's new position.
        // The returned address is the node's data word at offset 8, so callers can read or replace
        // the stored pointer.
        return (void**)((byte*)node + 8);
    }

    internal static unsafe void RegisterExitHandlerAlt()
    {
        _atexit_m(&DestroyStaticNotHeld);
    }

    internal static unsafe WlVAdapter* GetWlAdapter(WlAdapterFrame* frame)
    {
        // The frame keeps the adapter object pointer at offset 140.
        return *(WlVAdapter**)((byte*)frame + 140);
    }

    internal static unsafe CRuntimeClass* GetVirtualWlRuntimeClass()
    {
        // Both the runtime-class and message-map lookups forward to fixed getters and do not read
        // the frame.
        return GetNonWlBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetVirtualWlMessageMap(VirtualWlAdapterFrame* frame)
    {
        return GetVirtualWlMessageEntries();
    }

    internal static unsafe void ClearPeerList(PeerInfoList* list)
    {
        // Only calls RemoveAllListNodes. FreePeerEntries deletes the peer records before it does
        // the same.
        RemoveAllListNodes((CPtrList*)list);
    }

    internal static unsafe void ClearPeerChannelList(PeerChannelList* list)
    {
        RemoveAllListNodes((CPtrList*)list);
    }

    internal static unsafe void FreePeerEntries(VirtualWlAdapterFrame* frame)
    {
        // The peer list object sits at frame offset 204, so its head position is at 208, matching
        // the offset 4 used by GetListHeadPosition.
        __POSITION* position = *(__POSITION**)((byte*)frame + 208);
        while (position != null)
        {
            CPtrList.CNode* node = (CPtrList.CNode*)position;
            // The next link is read before the record is deleted. The walk therefore moves on
            // without touching the freed peer data.
            position = *(__POSITION**)position;
            BCMP2P_PEER_INFO* peerInfo = *(BCMP2P_PEER_INFO**)((byte*)node + 8);
            if (peerInfo != null)
                delete(peerInfo);
        }
        // After every record is deleted, the nodes that still hold the stale pointers are removed
        // in one call.
        RemoveAllListNodes((CPtrList*)((byte*)frame + 204));
    }

    internal static unsafe void StartTimers(VirtualWlAdapterFrame* frame)
    {
        // Each timer is created only while its slot is zero, so repeated calls do not start
        // duplicates. Timers 1 and 2 fire every 1000 ms and timer 3 every 10000 ms, and the window
        // handle comes from frame offset 32.
        if (*(int*)((byte*)frame + 192) == 0)
            *(int*)((byte*)frame + 192) = (int)SetTimer(*(HWND__**)((byte*)frame + 32), 1u, 1000u, null);
        if (*(int*)((byte*)frame + 232) == 0)
            *(int*)((byte*)frame + 232) = (int)SetTimer(*(HWND__**)((byte*)frame + 32), 2u, 1000u, null);
        if (*(int*)((byte*)frame + 244) == 0)
            *(int*)((byte*)frame + 244) = (int)SetTimer(*(HWND__**)((byte*)frame + 32), 3u, 10000u, null);
        // The base-frame initialisation runs after the timers are set up.
        InitNonWlFrame((NonWlAdapterFrame*)frame);
    }

    internal static unsafe void StartScanTimer(VirtualWlAdapterFrame* frame)
    {
        // KillScanTimer leaves offset 248 at zero, so the check below then finds it zero and timer
        // 4 is created anew.
        KillScanTimer(frame);
        if (*(int*)((byte*)frame + 248) == 0)
        {
            // Offset 240 holds minutes, converted to milliseconds. For example, 5 gives 300000 ms.
            uint interval = (uint)(*(int*)((byte*)frame + 240) * 60000);
            *(int*)((byte*)frame + 248) = (int)SetTimer(*(HWND__**)((byte*)frame + 32), 4u, interval, null);
        }
    }

    internal static unsafe void KillScanTimer(VirtualWlAdapterFrame* frame)
    {
        uint timerId = *(uint*)((byte*)frame + 248);
        if (timerId != 0)
        {
            KillTimer(*(HWND__**)((byte*)frame + 32), timerId);
            *(int*)((byte*)frame + 248) = 0;
        }
        *(int*)((byte*)frame + 252) = -1;
    }

    internal static unsafe int IsScanTimerRunning(VirtualWlAdapterFrame* frame)
    {
        return *(int*)((byte*)frame + 248) != 0 ? 1 : 0;
    }

    internal static unsafe int GetDefaultResult(VirtualWlAdapterFrame* frame)
    {
        return 0;
    }

    internal static unsafe void PostRefreshMessage(VirtualWlAdapterFrame* frame)
    {
        // The message is posted, so the call returns without waiting for the window to handle it.
        // The status message posted by PostStatusMessage works the same way.
        PostMessageW(*(HWND__**)((byte*)frame + 32), 0x8414, 0u, 0);
    }

    internal static unsafe int RaiseWfdEvent(VirtualWlAdapterFrame* frame, uint eventType, int eventData)
    {
        // Forwards the event as category 1 with notification code 0. eventData is then released
        // when nonzero, so callers must not use it after this call. The method always returns 1.
        NotifyWfdEvent(frame, (WFD_EVENT_CATEGORY)1, (WFD_EVENT_TYPE)(int)eventType, (BCMP2P_NOTIFICATION_CODE)0, eventData);
        if (eventData != 0)
            delete(eventData);
        return 1;
    }

    internal static WFD_EVENT_TYPE MapNotificationToEventType(BCMP2P_NOTIFICATION_CODE code)
    {
        // Translates notification codes to event types. For example, 0x1007 gives 1 and 0x2101
        // gives 16, and any code not listed gives 26. Some codes, such as 0x2101 and 0x300C, also
        // have a flag value in MapNotificationToFlags.
        switch ((int)code)
        {
            case 0x1001:
            case 0x100B:
                return (WFD_EVENT_TYPE)0;
            case 0x1007:
                return (WFD_EVENT_TYPE)1;
            case 0x1004:
            case 0x1005:
            case 0x5001:
                return (WFD_EVENT_TYPE)2;
            case 0x1008:
                return (WFD_EVENT_TYPE)3;
            case 0x1006:
                return (WFD_EVENT_TYPE)4;
            case 0x2201:
            case 0x3001:
                return (WFD_EVENT_TYPE)5;
            case 0x2205:
            case 0x3003:
            case 0x3005:
                return (WFD_EVENT_TYPE)6;
            case 0x300C:
                return (WFD_EVENT_TYPE)7;
            case 0x3002:
                return (WFD_EVENT_TYPE)8;
            case 0x4009:
                return (WFD_EVENT_TYPE)9;
            case 0x400A:
                return (WFD_EVENT_TYPE)10;
            case 0x400B:
                return (WFD_EVENT_TYPE)11;
            case 0x400C:
                return (WFD_EVENT_TYPE)12;
            case 0x400D:
                return (WFD_EVENT_TYPE)13;
            case 0x2209:
                return (WFD_EVENT_TYPE)14;
            case 0x2207:
                return (WFD_EVENT_TYPE)15;
            case 0x2101:
                return (WFD_EVENT_TYPE)16;
            case 0x2102:
                return (WFD_EVENT_TYPE)17;
            case 0x2103:
                return (WFD_EVENT_TYPE)18;
            case 0x2301:
                return (WFD_EVENT_TYPE)19;
            case 0x2302:
                return (WFD_EVENT_TYPE)20;
            default:
                return (WFD_EVENT_TYPE)26;
        }
    }

    internal static unsafe int IsLinkReady(VirtualWlAdapterFrame* frame)
    {
        // Ready means the virtual adapter is connected, the mode at offset 164 is 0 and the word
        // at offset 172 is nonzero.
        if (IsVirtualAdapterConnected(frame) == 0)
            return 0;
        if (*(int*)((byte*)frame + 164) == 0 && *(int*)((byte*)frame + 172) != 0)
            return 1;
        return 0;
    }

    internal static unsafe void PostStatusMessage(VirtualWlAdapterFrame* frame)
    {
        PostMessageW(*(HWND__**)((byte*)frame + 32), 0x841A, 0u, 0);
    }

    internal static unsafe int GetStatusForEvent(VirtualWlAdapterFrame* frame, uint eventType, int eventData)
    {
        // The controller status is returned only in mode 0 when a controller pointer is stored at
        // offset 152. Otherwise the result is 0.
        if (*(int*)((byte*)frame + 164) == 0)
        {
            P2PController* controller = *(P2PController**)((byte*)frame + 152);
            if (controller != null)
                return GetP2PControllerStatus(controller);
        }
        return 0;
    }

    internal static unsafe int IsPeerDiscoveryOn(VirtualWlAdapterFrame* frame)
    {
        // Returns whether the controller's WPS window is open, and only in mode 0 with a
        // controller present.
        if (*(int*)((byte*)frame + 164) == 0)
        {
            P2PController* controller = *(P2PController**)((byte*)frame + 152);
            if (controller != null)
                return IsWpsWindowOpen(controller);
        }
        return 0;
    }

    internal static unsafe int IsSecondaryState(VirtualWlAdapterFrame* frame)
    {
        // This state requires mode 1 at offset 164 and the value 2 at offset 168. IsPrimaryState
        // checks the same mode with the value 1.
        if (*(int*)((byte*)frame + 164) == 1 && *(int*)((byte*)frame + 168) == 2)
            return 1;
        return 0;
    }

    internal static unsafe int IsPrimaryState(VirtualWlAdapterFrame* frame)
    {
        if (*(int*)((byte*)frame + 164) == 1 && *(int*)((byte*)frame + 168) == 1)
            return 1;
        return 0;
    }
}
