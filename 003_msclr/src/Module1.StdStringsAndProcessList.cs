internal partial class Module1
{
    /// <summary>
    /// Sets the size at offset 16 to 0 and the capacity at offset 20 to 7, then writes a zero char
    /// at the start of the object. Capacity 7 is below the threshold of 8 that GetBufferPtr and
    /// IsLongString test, so afterwards the string reads as empty and its characters are inline.
    /// </summary>
    internal static unsafe void ResetSmallString(std.IntSlot* self)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 7;
        *(short*)self = 0;
    }

    /// <summary>
    /// Picks where this wide string keeps its characters from the capacity at offset 20. Below 8,
    /// the characters are inline at the start of the object. At 8 or more, the first 4 bytes hold a
    /// pointer to a separate buffer. For example, capacity 7 returns self, and capacity 15 returns
    /// the stored pointer.
    /// </summary>
    internal static unsafe char* GetBufferPtr(std.qp* self)
    {
        char* result = (char*)self;
        int isLong;
        if (8u > (uint)(*(int*)((nint)self + 20)))
        {
            isLong = 0;
        }
        else
        {
            isLong = 1;
        }
        if ((byte)isLong != 0)
        {
            // Only 32 bits are read as the buffer address, so this layout holds 32-bit pointers.
            result = (char*)(*(int*)self);
        }
        return result;
    }
    internal static unsafe char* CopyChars(char* _First1, char* _First2, uint _Count)
    {
        // _Count is in chars. Shifting left by 1 turns it into bytes, since each char is 2 bytes.
        // memmove keeps the copy correct even when the two ranges overlap.
        memmove(_First1, _First2, _Count << 1);
        return _First1;
    }
    internal static unsafe uint GetMaxCharCount(std.QrKey* allocator)
    {
        // A fixed limit; the allocator argument is not read.
        return 2147483647u;
    }
    internal static unsafe std.QrKey* AsAllocatorRef(std.up* self)
    {
        return (std.QrKey*)self;
    }
    internal static unsafe std.QrKey* AsRawAllocator(std.IntSlot* self)
    {
        return (std.QrKey*)self;
    }
    internal static unsafe uint* MaxPointer(uint* _Left, uint* _Right)
    {
        uint* result;
        // The pointed-to values are compared as unsigned, and the pointer to the larger one is
        // returned. On a tie, _Left wins.
        if ((uint)(*(int*)_Left) >= (uint)(*(int*)_Right))
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }
    internal static unsafe uint* MinPointer(uint* _Left, uint* _Right)
    {
        uint* result;
        // Returns the pointer to the smaller unsigned value. On a tie the test is true, so _Left
        // is returned here too.
        if ((uint)(*(int*)_Right) >= (uint)(*(int*)_Left))
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }
    internal static int GetMaxInt()
    {
        return int.MaxValue;
    }
    internal static unsafe uint GetMaxSize(std.IntSlot* self)
    {
        // A fixed limit, one less than int.MaxValue; the object is not read.
        return 2147483646u;
    }
    internal static unsafe std.QrKey* AsHeapBase(std.up* self)
    {
        return (std.QrKey*)self;
    }
    internal static unsafe std.QrKey* AsHeapStorage(std.IntSlot* self)
    {
        return (std.QrKey*)self;
    }
    /// <summary>
    /// Returns a 32-byte aligned block and keeps the raw block's address in the 4 bytes just before
    /// it. The extra 35 bytes are 31 of alignment slack plus room for that 4-byte slot. Rounding
    /// raw+35 down to a multiple of 32 always lands at least 4 bytes past raw. For example, raw
    /// 0x1004 plus 35 is 0x1027, which masks to 0x1020, and raw is stored at 0x101C.
    /// </summary>
    internal static unsafe void* AllocateAligned(uint _Bytes)
    {
        uint allocSize = _Bytes + 35u;
        // If adding 35 wraps past the 32-bit range, the sum comes out no larger than _Bytes, and
        // dpr is called.
        if (allocSize <= _Bytes)
        {
            dpr();
        }
        uint rawBlock = (uint)@new(allocSize);
        void* result;
        if (rawBlock != 0u)
        {
            // The mask clears the low 5 bits, rounding down to a multiple of 32.
            result = (void*)(rawBlock + 35u & 4294967264u);
            *(int*)((nint)result - 4) = (int)rawBlock;
            return result;
        }
        // Reached only when @new returned 0. The null return after it is used only if this call
        // comes back.
        _invalid_parameter_noinfo_noreturn();
        return null;
    }
    internal static unsafe void* AllocateRaw(uint _Bytes)
    {
        return @new(_Bytes);
    }
    internal static unsafe void* AllocateBytes(uint _Bytes)
    {
        if (_Bytes >= 4096u)
        {
            return AllocateAligned(_Bytes);
        }
        if (_Bytes != 0u)
        {
            return @new(_Bytes);
        }
        return null;
    }
    internal static uint CharsToBytes(uint _Count)
    {
        // Above 2147483647, doubling would wrap in 32 bits (2147483648 * 2 becomes 0), so dpr is
        // called first.
        if (_Count > 2147483647u)
        {
            dpr();
        }
        return _Count << 1;
    }
    /// <summary>
    /// Same size split as AllocateBytes, applied to _Count * 2 bytes. The allocator argument is not
    /// read. Zero chars gives null, and 2048 chars or more gives 4096+ bytes and an aligned block.
    /// </summary>
    internal static unsafe char* AllocateChars(std.QrKey* self, uint _Count)
    {
        if (_Count > 2147483647u)
        {
            dpr();
        }
        uint byteCount = _Count * 2u;
        void* result;
        if (byteCount >= 4096u)
        {
            result = AllocateAligned(byteCount);
        }
        else if (byteCount != 0u)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (char*)result;
    }
    internal static unsafe void AssignChar(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }
    internal static unsafe void* ToVoidPointer(char** _It)
    {
        return _It;
    }
    internal static unsafe char** PassThroughPtr(char** _Val)
    {
        return _Val;
    }
    internal static unsafe char** ForwardPtr(char** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void AssignPtr(char** _Obj, char** value)
    {
        *(int*)_Obj = *(int*)value;
    }
    internal static unsafe void ReleaseProxy(std._Fake_proxy_ptr_impl* self)
    {
    }
    /// <summary>
    /// Same capacity test as GetBufferPtr: capacity 8 or more means the characters live in a
    /// separate buffer.
    /// </summary>
    internal static unsafe bool IsLongString(std.qp* self)
    {
        int isLong;
        if (8u > (uint)(*(int*)((nint)self + 20)))
        {
            isLong = 0;
        }
        else
        {
            isLong = 1;
        }
        return (byte)isLong != 0;
    }
    internal static unsafe char* Unwrap(char* _Ptr)
    {
        return _Ptr;
    }
    /// <summary>
    /// Same resolution as GetBufferPtr: inline characters below capacity 8, otherwise the pointer
    /// stored at offset 0.
    /// </summary>
    internal static unsafe char* GetStringPointer(std.qp* self)
    {
        char* result = (char*)self;
        int isLong;
        if (8u > (uint)(*(int*)((nint)self + 20)))
        {
            isLong = 0;
        }
        else
        {
            isLong = 1;
        }
        if ((byte)isLong != 0)
        {
            result = (char*)(*(int*)self);
        }
        return result;
    }
    /// <summary>
    /// Same capacity-8 rule as GetBufferPtr, applied to this layout.
    /// </summary>
    internal static unsafe char* GetSmallStringPtr(std.IntSlot* self)
    {
        char* result = (char*)self;
        int isLong;
        if (8u > (uint)(*(int*)((nint)self + 20)))
        {
            isLong = 0;
        }
        else
        {
            isLong = 1;
        }
        if ((byte)isLong != 0)
        {
            result = (char*)(*(int*)self);
        }
        return result;
    }
    internal static unsafe uint GetStringSize(std.IntSlot* self)
    {
        // The size in chars at offset 16, not in bytes.
        return (uint)(*(int*)((nint)self + 16));
    }
    internal static unsafe std.ByteAllocator* ForwardMk(std.ByteAllocator* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ByteAllocator* ForwardMkRef(std.ByteAllocator* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.qs* ForwardQs(std.qs* _Val)
    {
        return _Val;
    }
    internal static unsafe std.qs* ForwardQsRef(std.qs* _Val)
    {
        return _Val;
    }
    internal static unsafe void* PlacementAllocate(uint _Size, void* _Where)
    {
        // No memory is allocated; _Where is handed back and _Size is ignored.
        return _Where;
    }
    internal static unsafe void* ToVoidSbytePtr(sbyte** _It)
    {
        return _It;
    }
    internal static unsafe sbyte** PassThroughSbytePtr(sbyte** _Val)
    {
        return _Val;
    }
    internal static unsafe sbyte** ForwardSbytePtr(sbyte** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void AssignSbytePtr(sbyte** _Obj, sbyte** value)
    {
        *(int*)_Obj = *(int*)value;
    }
    internal static unsafe void MoveContainerBase(std._Container_base0* self, std._Container_base0* other)
    {
    }
    internal static unsafe void MoveBaseString(std.TripleRecord* self, std.TripleRecord* _Right)
    {
    }
    /// <summary>
    /// Narrow-string version of GetBufferPtr. Because each element is one byte, the inline area
    /// holds up to 15 chars plus a terminator. So the threshold is 16, not 8.
    /// </summary>
    internal static unsafe sbyte* GetNarrowStringPtr(std.qs* self)
    {
        sbyte* result = (sbyte*)self;
        int isLong;
        if (16u > (uint)(*(int*)((nint)self + 20)))
        {
            isLong = 0;
        }
        else
        {
            isLong = 1;
        }
        if ((byte)isLong != 0)
        {
            result = (sbyte*)(*(int*)self);
        }
        return result;
    }
    /// <summary>
    /// Resolves the narrow data pointer with the capacity-16 rule, then adds _Off bytes. _Off is
    /// not checked against the size at offset 16, so the caller must keep it within the string.
    /// </summary>
    internal static unsafe sbyte* OffsetNarrowPtr(std.TripleRecord* self, uint _Off)
    {
        sbyte* result = (sbyte*)self;
        int isLong;
        if (16u > (uint)(*(int*)((nint)self + 20)))
        {
            isLong = 0;
        }
        else
        {
            isLong = 1;
        }
        if ((byte)isLong != 0)
        {
            result = (sbyte*)(*(int*)self);
        }
        return (sbyte*)((nint)result + (int)_Off);
    }
    internal static unsafe void ResetContainerBase(std._Container_base0* self)
    {
    }
    internal static unsafe std.ByteAllocator* AsMkFromUq(std.uq* self)
    {
        return (std.ByteAllocator*)self;
    }
    internal static unsafe std.ByteAllocator* AsMkFromIc(std.TripleRecord* self)
    {
        return (std.ByteAllocator*)self;
    }
    internal static unsafe void DestroySbytePtr(sbyte** _Obj)
    {
    }
    internal static unsafe std.ByteAllocator* ForwardMkIdentity(std.ByteAllocator* self)
    {
        return self;
    }
    internal static unsafe std.qs._Bxty* ZeroBxty(std.qs._Bxty* self)
    {
        *(int*)self = 0;
        return self;
    }
    internal static unsafe void DestroyBxty(std.qs._Bxty* self)
    {
    }
    internal static unsafe void DestroyNarrowString(std.qs* self)
    {
    }
    internal static unsafe void DestroyUq(std.uq* self)
    {
    }
    internal static unsafe void InitContainerAllocator(std._Container_base0* self, std._Fake_allocator* allocator)
    {
    }
    internal static unsafe void AssignSbyte(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }
    /// <summary>
    /// Narrow counterpart of ResetSmallString: size 0, capacity 15 (the largest inline capacity
    /// under the 16 threshold) and a zero first byte.
    /// </summary>
    internal static unsafe void ResetNarrowString(std.TripleRecord* self)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 15;
        *(sbyte*)self = 0;
    }
    internal static unsafe bool IsLongNarrowString(std.qs* self)
    {
        int isLong;
        if (16u > (uint)(*(int*)((nint)self + 20)))
        {
            isLong = 0;
        }
        else
        {
            isLong = 1;
        }
        return (byte)isLong != 0;
    }
    internal static unsafe sbyte* ForwardSbytePointer(sbyte* _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe sbyte* GetNarrowStringData(std.qs* self)
    {
        sbyte* result = (sbyte*)self;
        int isLong;
        if (16u > (uint)(*(int*)((nint)self + 20)))
        {
            // Capacity below 16 means the characters sit inline at the start of the object.
            isLong = 0;
        }
        else
        {
            isLong = 1;
        }
        if ((byte)isLong != 0)
        {
            result = (sbyte*)(*(int*)self);
        }
        return result;
    }
    internal static unsafe sbyte* GetNarrowBuffer(std.TripleRecord* self)
    {
        sbyte* result = (sbyte*)self;
        int isLong;
        if (16u > (uint)(*(int*)((nint)self + 20)))
        {
            // Same capacity-16 rule, applied to this narrow layout.
            isLong = 0;
        }
        else
        {
            isLong = 1;
        }
        if ((byte)isLong != 0)
        {
            result = (sbyte*)(*(int*)self);
        }
        return result;
    }
    internal static unsafe uint GetNarrowSize(std.TripleRecord* self)
    {
        // The byte count at offset 16, which for a narrow string is also the char count.
        return (uint)(*(int*)((nint)self + 16));
    }
    /// <summary>
    /// Stores the count at offset 0 and a buffer of count 4-byte slots at offset 4, then zeroes
    /// every slot. For example, size 3 asks exl for 12 bytes and clears slots 0, 1 and 2.
    /// </summary>
    internal static unsafe CBSTRArray* InitBstrArray(CBSTRArray* self, int size)
    {
        *(int*)self = size;
        int byteCount;
        // 1073741823 is the largest count whose times-4 still fits in an int. A larger or negative
        // size sets byteCount to -1, which becomes 4294967295 when passed to exl.
        if ((uint)size <= 1073741823u)
        {
            byteCount = size << 2;
        }
        else
        {
            byteCount = -1;
        }
        void* buffer = exl((uint)byteCount);
        *(int*)((nint)self + 4) = (int)buffer;
        int i = 0;
        // The count is read back from the object. A negative size fails 0 < count, so no slot is
        // written.
        int count = *(int*)self;
        if (0 < count)
        {
            do
            {
                *(int*)(i * 4 + (nint)buffer) = 0;
                i++;
            }
            while (i < count);
        }
        return self;
    }
    internal static unsafe void DestroyBstrArray(CBSTRArray* self)
    {
        drz(self);
    }
    internal static unsafe char** GetBstrAt(CBSTRArray* self, int index)
    {
        // Slot address is the buffer base plus index * 4, with no range check. The index must lie
        // in 0 to count - 1.
        return (char**)(index * 4 + *(int*)((nint)self + 4));
    }
    internal static unsafe char** GetBstrBuffer(CBSTRArray* self)
    {
        return (char**)(*(int*)((nint)self + 4));
    }
    /// <summary>
    /// Keeps only a pointer to sProcess, not a copy, so that string must stay alive while the
    /// predicate is used.
    /// </summary>
    internal static unsafe ProcessController.FindProcessPredicate* InitFindProcessPredicate(ProcessController.FindProcessPredicate* self, std.IntSlot* sProcess)
    {
        *(int*)self = (int)sProcess;
        return self;
    }
    internal static unsafe bool MatchProcess(ProcessController.FindProcessPredicate* self, Process* process)
    {
        std.IntSlot* name = (std.IntSlot*)(*(int*)self);
        // A process matches when its wide string at offset 24 equals the stored name, char for
        // char, via EqualsStrings.
        return EqualsStrings((std.IntSlot*)((nint)process + 24), name);
    }
    /// <summary>
    /// Stores the three pointers at offsets 0, 4 and 8. None of the objects are copied.
    /// </summary>
    internal static unsafe ProcessController.FindProcessUsidPredicate* InitFindProcessUsidPredicate(ProcessController.FindProcessUsidPredicate* self, std.IntSlot* sProcess, std.IntSlot* sUsid, std.pj* blockUsids)
    {
        *(int*)self = (int)sProcess;
        *(int*)((nint)self + 4) = (int)sUsid;
        *(int*)((nint)self + 8) = (int)blockUsids;
        return self;
    }
    internal static unsafe void TerminateProcessById(ProcessController* self, uint processID)
    {
        // If OpenProcess fails and returns null, nothing else happens.
        void* processHandle = OpenProcess(2097151u, 0, processID);
        if (processHandle != null)
        {
            // Termination happens only when dsi returns true for this handle.
            if (dsi(self, processHandle, 0))
            {
                TerminateProcess(processHandle, 0u);
            }
            // The handle is closed whether or not the process was terminated.
            CloseHandle(processHandle);
        }
    }
    internal static unsafe bool EqualsAco(std.aco* self, std.aco* _Right)
    {
        // Two positions are equal when they hold the same node pointer.
        return *(int*)self == *(int*)_Right;
    }
    internal static unsafe bool EqualsEi(std.ei* self, std.ei* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }
    internal static unsafe std.ei* CopyPjToEi(std.pj* self, std.ei* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    internal static unsafe void AssignPjValue(std.pj* self, std.IntSlot* _Val)
    {
        // Passes the value at offset 0 of self, along with _Val, to dtl.
        dtl(self, *(int*)self, _Val);
    }
    internal static unsafe bool IsOlEmpty(std.ol* self)
    {
        // Empty means the count at offset 4 is zero.
        return *(int*)((nint)self + 4) == 0;
    }
    internal static unsafe std.acm* CopyOlToAcm(std.ol* self, std.acm* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    internal static unsafe void AssignOlValue(std.ol* self, Process* _Val)
    {
        dto(self, *(int*)self, _Val);
    }
    internal static unsafe std.ei* InitEi(std.ei* self, std.PtCursor* node, std.pu* list)
    {
        *(int*)self = (int)node;
        return self;
    }
    internal static unsafe std.acm* InitAcm(std.acm* self, std.RkCursor* node, std.tt* list)
    {
        *(int*)self = (int)node;
        return self;
    }
    internal static unsafe std.aco* InitAco(std.aco* self, std.RkCursor* node, std.tt* list)
    {
        *(int*)self = (int)node;
        return self;
    }
    internal static unsafe std.acn* InitAcn(std.acn* self, std.RkCursor* _Pnode, std.tt* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    internal static unsafe std.hk* InitHk(std.hk* self, std.PtCursor* _Pnode, std.pu* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    internal static unsafe void DestroyTt(std.tt* self)
    {
    }
    internal static unsafe bool EqualsIe(std.IntSlot* _Left, std.IntSlot* _Right)
    {
        // Same test as EqualsStrings: equal length and identical code units.
        return EqualsStrings(_Left, _Right);
    }
    internal static unsafe std.hk* AssignHkFromEi(std.hk* self, std.ei* _It)
    {
        *(int*)self = *(int*)_It;
        return self;
    }
    internal static unsafe std.hk* CopyHkFromEi(std.hk* self, std.ei* _It)
    {
        *(int*)self = *(int*)_It;
        return self;
    }
    internal static unsafe std.acp* AssignAcpFromAcm(std.acp* self, std.acm* _It)
    {
        *(int*)self = *(int*)_It;
        return self;
    }
    internal static unsafe std.acp* CopyAcpFromAcm(std.acp* self, std.acm* _It)
    {
        *(int*)self = *(int*)_It;
        return self;
    }
    internal static unsafe std.pu* ForwardPu(std.pu* _Val)
    {
        return _Val;
    }
    internal static unsafe std.tt* ForwardTt(std.tt* _Val)
    {
        return _Val;
    }
    internal static unsafe Process* ForwardProcess(Process* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Process* GetAcpProcess(std.acp* self)
    {
        // The element sits 8 bytes into the node the position points at.
        return (Process*)(*(int*)self + 8);
    }
    internal static unsafe std.acp* CopyAcmToAcp(std.acm* self, std.acp* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    internal static unsafe bool NotEqualsAcn(std.acn* self, std.acn* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }
    internal static unsafe std.hk* CopyEiToHk(std.ei* self, std.hk* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    internal static unsafe uint GetPjMaxSize(std.pj* self)
    {
        // Fixed limits that do not read the object.
        return 134217727u;
    }
    internal static unsafe uint GetOlMaxSize(std.ol* self)
    {
        return 76695844u;
    }
    /// <summary>
    /// Resolves each side's character pointer with the capacity-8 rule. The strings are equal only
    /// if both sizes at offset 16 match and CompareChars finds no difference over that length.
    /// </summary>
    internal static unsafe bool EqualsStrings(std.IntSlot* self, std.IntSlot* _Right)
    {
        char* rightChars = (char*)_Right;
        int isRightLong;
        if (8u > (uint)(*(int*)((nint)_Right + 20)))
        {
            isRightLong = 0;
        }
        else
        {
            isRightLong = 1;
        }
        if ((byte)isRightLong != 0)
        {
            rightChars = (char*)(*(int*)_Right);
        }
        char* leftChars = (char*)self;
        int isLeftLong;
        if (8u > (uint)(*(int*)((nint)self + 20)))
        {
            isLeftLong = 0;
        }
        else
        {
            isLeftLong = 1;
        }
        if ((byte)isLeftLong != 0)
        {
            leftChars = (char*)(*(int*)self);
        }
        uint length = (uint)(*(int*)((nint)self + 16));
        int equal;
        // The size test comes first, so "ab" against "abc" (2 against 3) returns false without
        // comparing any chars. Two empty strings compare zero chars and count as equal.
        if ((int)length == *(int*)((nint)_Right + 16) && CompareChars(leftChars, rightChars, length) == 0)
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        return (byte)equal != 0;
    }
    internal static unsafe std.acp* InitAcp(std.acp* self, std.RkCursor* node, std.tt* list)
    {
        *(int*)self = (int)node;
        return self;
    }
    internal static unsafe void FreeAcrBuffer(std.acr* self)
    {
        // The buffer at offset 4 is released with a size of 56 bytes. A null buffer is skipped.
        uint buffer = (uint)(*(int*)((nint)self + 4));
        if (buffer != 0u)
        {
            uint size = 56u;
            delete(buffer, size);
        }
    }
    internal static unsafe void FreeTxBuffer(std.tx* self)
    {
        // Same as FreeAcrBuffer, but the block is released as 32 bytes.
        uint buffer = (uint)(*(int*)((nint)self + 4));
        if (buffer != 0u)
        {
            uint size = 32u;
            delete(buffer, size);
        }
    }
    internal static unsafe bool EqualsAcnValue(std.acn* self, std.acn* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }
    /// <summary>
    /// The element is 8 bytes into the node.
    /// </summary>
    internal static unsafe Process* GetAcnProcess(std.acn* self)
    {
        return (Process*)(*(int*)self + 8);
    }
    internal static unsafe std.qn* AsQnFromPj(std.pj* self)
    {
        return (std.qn*)self;
    }
    internal static unsafe uint GetQnMaxSize(std.qn* allocator)
    {
        return 134217727u;
    }
    internal static unsafe std.rj* AsRjFromOl(std.ol* self)
    {
        return (std.rj*)self;
    }
    internal static unsafe uint GetRjMaxSize(std.rj* allocator)
    {
        return 76695844u;
    }
    internal static unsafe std.qn* AsQnFromRl(std.rl* self)
    {
        return (std.qn*)self;
    }
    internal static unsafe std.rj* AsRjFromRx(std.rx* self)
    {
        return (std.rj*)self;
    }
    internal static unsafe void ClearRangeEi(std.ei* _First, std.ei* _Last)
    {
    }
    internal static unsafe void ClearRangeAcm(std.acm* _First, std.acm* _Last)
    {
    }
    internal static unsafe Process* ForwardProcessArg(Process* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void AssignRkPtr(std.RkCursor** _Obj, std.RkCursor** value)
    {
        *(int*)_Obj = *(int*)value;
    }
    internal static unsafe void AssignPtPtr(std.PtCursor** _Obj, std.PtCursor** value)
    {
        *(int*)_Obj = *(int*)value;
    }
    internal static unsafe bool EqualsCharRange(char* _Left, uint _Left_size, char* _Right, uint _Right_size)
    {
        // Explicit-length form of the EqualsStrings test: sizes must match before any chars are
        // compared.
        int equal;
        if (_Left_size == _Right_size && CompareChars(_Left, _Right, _Left_size) == 0)
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        return (byte)equal != 0;
    }
    /// <summary>
    /// Clears the buffer field, then fills it with the result of ckb, called with the allocator
    /// value at offset 0 and a count of 1.
    /// </summary>
    internal static unsafe void InitAcrBuffer(std.acr* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 4) = ckb(*(int*)self, 1u);
    }
    /// <summary>
    /// Stores the allocator at offset 0 and leaves the buffer field null. InitAcrBuffer reads that
    /// allocator later.
    /// </summary>
    internal static unsafe std.acr* InitAcrWithAlloc(std.acr* self, std.rj* _Al_)
    {
        *(int*)self = (int)_Al_;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Like InitAcrBuffer, but asks ckd for the single element.
    /// </summary>
    internal static unsafe void InitTxBuffer(std.tx* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 4) = ckd(*(int*)self, 1u);
    }
    internal static unsafe std.tx* InitTxWithAlloc(std.tx* self, std.qn* _Al_)
    {
        *(int*)self = (int)_Al_;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    internal static unsafe bool NotEqualsHk(std.hk* self, std.hk* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }
    internal static unsafe std.IntSlot* GetHkProcess(std.hk* self)
    {
        // The node holds a wide string 8 bytes in.
        return (std.IntSlot*)(*(int*)self + 8);
    }
    /// <summary>
    /// Compares _Count code units as unsigned 16-bit values. It returns 1 or -1 at the first
    /// difference and 0 if all match. For example, 'a' (97) against 'b' (98) gives -1. A count of 0
    /// always gives 0.
    /// </summary>
    internal static unsafe int CompareChars(char* _First1, char* _First2, uint _Count)
    {
        for (; 0u < _Count; _Count--)
        {
            if (*_First1 != *_First2)
            {
                return *_First1 >= *_First2 ? 1 : -1;
            }
            _First1++;
            _First2++;
        }
        return 0;
    }
    internal static unsafe bool EqualsHk(std.hk* self, std.hk* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }
    internal static unsafe std.hk* ForwardHk(std.hk* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.acp* ForwardAcp(std.acp* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void CopyProcessAt(std.rj* allocator, Process* _Ptr, Process* value)
    {
        // The allocator is not read; _Ptr and value go to bqb.
        bqb(_Ptr, value);
    }
    internal static unsafe std.RkCursor** ForwardRkPtr(std.RkCursor** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.PtCursor** ForwardPtPtr(std.PtCursor** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void* ProcessToVoidPtr(Process* _It)
    {
        return _It;
    }
    /// <summary>
    /// Same result as CompareChars: -1 is flipped to 1 when the first differing unit in _S1 is the
    /// larger.
    /// </summary>
    internal static unsafe int CompareWideChars(char* _S1, char* _S2, uint _N)
    {
        while (0u < _N)
        {
            if (*_S1 != *_S2)
            {
                int order = -1;
                if (*_S1 >= *_S2)
                {
                    order = -order;
                }
                return order;
            }
            _S1++;
            _S2++;
            _N--;
        }
        return 0;
    }
    internal static unsafe std._Container_base0* GetNullContainerBase(std._Iterator_base0* self)
    {
        // Always null, whatever self holds.
        return null;
    }
    internal static unsafe char* ForwardChars(char* str)
    {
        return str;
    }
    internal static unsafe char* ForwardCharPtr(char* str)
    {
        return str;
    }
    internal static unsafe void InitRuntime()
    {
        dlw();
    }
    /// <summary>
    /// Checks run in order. A zero _SourceSize returns 0 before either pointer is looked at, so
    /// null pointers are accepted when nothing is copied.
    /// </summary>
    internal static unsafe int CopyMemorySafe(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
    {
        if (_SourceSize == 0u)
        {
            return 0;
        }
        // A null destination or source sets errno to 22, calls the invalid-parameter handler and
        // returns 22.
        if (_Destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // A destination smaller than the source sets errno to 34 and returns 34 without copying.
        // Equal sizes are allowed.
        if (_DestinationSize < _SourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }
    /// <summary>
    /// Returns -2147024809 when cchDest is zero or larger than cchMax, otherwise 0. pszDest is not
    /// read.
    /// </summary>
    internal static unsafe int ValidateBufferSize(char* pszDest, uint cchDest, uint cchMax)
    {
        int hr = 0;
        if (cchDest == 0u || cchDest > cchMax)
        {
            hr = -2147024809;
        }
        return hr;
    }
    /// <summary>
    /// Formats into at most cchDest - 1 chars, keeping the last slot for a terminator. cchDest must
    /// be at least 1, otherwise maxChars wraps to 4294967295. For example, with cchDest 10, "hello"
    /// gives length 5, while a 12-char result makes _vsnwprintf return a negative value. That case
    /// sets buffer[9] to 0, length 9 and hr to -2147024774.
    /// </summary>
    internal static unsafe int FormatStringSafe(char* pszDest, uint cchDest, uint* pcchNewDestLength, char* pszFormat, sbyte* argList)
    {
        int hr = 0;
        uint maxChars = cchDest - 1u;
        int written = _vsnwprintf(pszDest, maxChars, pszFormat, argList);
        uint length;
        if (written >= 0 && (uint)written <= maxChars)
        {
            // When exactly maxChars chars are written, _vsnwprintf adds no terminator, so one is
            // written at index maxChars.
            if (written == (int)maxChars)
            {
                *(short*)((int)(maxChars * 2u) + (nint)pszDest) = 0;
                length = maxChars;
            }
            else
            {
                length = (uint)written;
            }
        }
        else
        {
            *(short*)((int)(maxChars * 2u) + (nint)pszDest) = 0;
            length = maxChars;
            hr = -2147024774;
        }
        // The length out-parameter is optional and is written only when a pointer is given.
        if (pcchNewDestLength != null)
        {
            *(int*)pcchNewDestLength = (int)length;
        }
        return hr;
    }
    internal static unsafe ATL.HeaderTail* AsAtlException(NativeRuntime.Exception* self)
    {
        return (ATL.HeaderTail*)self;
    }
    /// <summary>
    /// Computes the encoded length of nSrcLen bytes. Bit 1 of dwFlags clear adds nSrcLen mod 3 to
    /// the 4/3 estimate. The last partial line is padded to a multiple of 4. Bit 2 clear adds 2
    /// chars per line break, one break per 76 chars plus one. For example, 10 bytes with flags 0
    /// gives 13, then 14, then 16, then 18.
    /// </summary>
    internal static int GetBase64EncodedLength(int nSrcLen, uint dwFlags)
    {
        // The product is taken in 64 bits, so a large nSrcLen can be checked before it overflows
        // an int. Results above int.MaxValue call dno.
        long scaled = nSrcLen * 4L;
        if (scaled > 2147483647L)
        {
            dno(-2147467259);
        }
        int length = (int)(scaled / 3L);
        if ((dwFlags & 1u) == 0u)
        {
           // nSrcLen - nSrcLen / 3 * 3 is nSrcLen mod 3. For 10 that is 1.
           length = nSrcLen - nSrcLen / 3 * 3 + length;
        }
        int lineCount = length / 76;
        int crlfCount = lineCount + 1;
        // lastLine is the count of chars past the last full 76-char line. When the length is an
        // exact multiple of 76, no padding is added.
        int lastLine = length - lineCount * 76;
        if (lastLine != 0)
        {
            int remainder = lastLine % 4;
            if (remainder != 0)
            {
                length = 4 - remainder + length;
            }
        }
        if ((dwFlags & 2u) == 0u)
        {
            length = crlfCount * 2 + length;
        }
        return length;
    }
    internal static unsafe void ReleaseDecompressError(NativeRuntime.ExceptionDeCompress* self)
    {
        dly((ATL.HeaderTailBuffer*)self);
    }
    internal static unsafe SoapOSF.SaveDailyStatSafe* ForwardSaveDailyStat(SoapOSF.SaveDailyStatSafe* self)
    {
        return self;
    }
    internal static unsafe void DestroySaveDailyStat(SoapOSF.SaveDailyStatSafe* self)
    {
    }
    internal static unsafe int GetLogTermFirstField(CLogTerm* self)
    {
        // Returns the int at offset 16.
        return *(int*)((nint)self + 16);
    }
    internal static unsafe int GetLogTermSecondField(CLogTerm* self)
    {
        // Returns the int at offset 20.
        return *(int*)((nint)self + 20);
    }
    /// <summary>
    /// Copies the 8-byte double at offset 24 into result, then sets the int that follows the double
    /// to 0.
    /// </summary>
    internal static unsafe ATL.COleDateTime* GetLogTermDate(CLogTerm* self, ATL.COleDateTime* result)
    {
        *(double*)result = *(double*)((nint)self + 24);
        *(int*)((nint)result + 8) = 0;
        return result;
    }
    internal static unsafe bool IsLogUrlFlagSet(CLogUrl* self)
    {
        int flag;
        // Any non-zero byte at offset 20 counts as set.
        if (*(sbyte*)((nint)self + 20) == 0)
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        return (byte)flag != 0;
    }
    /// <summary>
    /// Like GetLogTermDate, but the double is read from offset 32.
    /// </summary>
    internal static unsafe ATL.COleDateTime* GetLogUrlDate(CLogUrl* self, ATL.COleDateTime* result)
    {
        *(double*)result = *(double*)((nint)self + 32);
        *(int*)((nint)result + 8) = 0;
        return result;
    }
    internal static unsafe bool IsLogUrlSecondFlagSet(CLogUrl* self)
    {
        int flag;
        // Any non-zero byte at offset 40 counts as set.
        if (*(sbyte*)((nint)self + 40) == 0)
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        return (byte)flag != 0;
    }
    internal static unsafe int GetLogUrlCode(CLogUrl* self)
    {
        return *(int*)((nint)self + 44);
    }
    internal static unsafe CFilteringLib.SchemeUrl GetLogUrlScheme(CLogUrl* self)
    {
        // The int at offset 48 is cast to the enum with no range check.
        return (CFilteringLib.SchemeUrl)(*(int*)((nint)self + 48));
    }
    /// <summary>
    /// Stores the id at offset 0 and clears the byte at offset 4.
    /// </summary>
    internal static unsafe statinfo.ConnectionToOSF.OsfEntry* InitCat(statinfo.ConnectionToOSF.OsfEntry* self, int _id)
    {
        *(int*)self = _id;
        *(sbyte*)((nint)self + 4) = 0;
        return self;
    }
    internal static unsafe bool EqualsCat(statinfo.ConnectionToOSF.OsfEntry* self, statinfo.ConnectionToOSF.OsfEntry* cat)
    {
        // Equality looks only at the id; the byte at offset 4 is ignored.
        return *(int*)self == *(int*)cat;
    }
    internal static unsafe ATL.COleDateTime* AsStat3Date(statinfo.ConnectionToOSF.Stat3* self)
    {
        // The date sits at offset 0 of Stat3, so the object pointer is also the date pointer.
        return (ATL.COleDateTime*)self;
    }
    internal static unsafe float GetStat3Value(statinfo.ConnectionToOSF.Stat3* self)
    {
        return *(float*)((nint)self + 12);
    }
    internal static unsafe bool IsStat3Flagged(statinfo.ConnectionToOSF.Stat3* self)
    {
        // Any non-zero byte at offset 88 counts as flagged.
        return *(sbyte*)((nint)self + 88) != 0;
    }
    internal static unsafe std.kj* GetStat3Buffer(statinfo.ConnectionToOSF.Stat3* self)
    {
        // Returns the address of the embedded data at offset 92, not a value read from it.
        return (std.kj*)((nint)self + 92);
    }
    internal static unsafe statinfo.ConnectionToOSF.StatTerm* InitStatTerm(statinfo.ConnectionToOSF.StatTerm* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Zeroes both fields first, then sets offset 0 to what cpm returns for this object.
    /// </summary>
    internal static unsafe statinfo.ConnectionToOSF.StatHourTerm* InitStatHourTerm(statinfo.ConnectionToOSF.StatHourTerm* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = cpm((std.TreeAllocator*)self);
        return self;
    }
    /// <summary>
    /// Stores the two pointers as given, without copying the strings, so both strings must outlive
    /// the object.
    /// </summary>
    internal static unsafe Domain.Seacher* InitSeacher(Domain.Seacher* self, char* domain, char* path)
    {
        *(int*)self = (int)domain;
        *(int*)((nint)self + 4) = (int)path;
        return self;
    }
    /// <summary>
    /// Copies both pointers, so the new object and seacher share the same strings.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Domain.Seacher* CopySeacher(Domain.Seacher* self, Domain.Seacher* seacher)
    {
        *(int*)self = *(int*)seacher;
        *(int*)((nint)self + 4) = *(int*)((nint)seacher + 4);
        return self;
    }
    internal static unsafe void ReleaseAdfStorage(std.adf* self)
    {
        edt((std.aec*)self, (std.aeq*)self);
    }
    internal static unsafe void ReleaseAdgStorage(std.adg* self)
    {
        edq((std.aea*)self, (std.aep*)self);
    }
    internal static unsafe bool NotEqualsAdi(std.adi* self, std.adi* _Right)
    {
        // Positions differ when their node pointers differ.
        return *(int*)self != *(int*)_Right;
    }
    internal static unsafe std.adi* ResetAdi(std.adi* self)
    {
        // self goes to eba, and self is returned so calls can be chained.
        eba((std.aek*)self);
        return self;
    }
    internal static unsafe std.TreeValue* GetAdiElement(std.adi* self)
    {
        // The element is 16 bytes into the node.
        return (std.TreeValue*)(*(int*)self + 16);
    }
    internal static unsafe bool NotEqualsAdj(std.adj* self, std.adj* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }
    internal static unsafe std.adj* ResetAdj(std.adj* self)
    {
        // self goes to ebe, and self is returned for chaining.
        ebe((std.ael*)self);
        return self;
    }
    internal static unsafe std.adk* GetAdjElement(std.adj* self)
    {
        return (std.adk*)(*(int*)self + 16);
    }
    internal static unsafe bool NotEqualsAdl(std.adl* self, std.adl* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }
    internal static unsafe std.adl* ResetAdl(std.adl* self)
    {
        // self goes to ebi, and self is returned for chaining.
        ebi((std.aem*)self);
        return self;
    }
    internal static unsafe std.adm* GetAdlElement(std.adl* self)
    {
        return (std.adm*)(*(int*)self + 16);
    }
    internal static unsafe bool NotEqualsAdn(std.adn* self, std.adn* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }
    internal static unsafe std.adn* ResetAdn(std.adn* self)
    {
        // self goes to ebm, and self is returned for chaining.
        ebm((std.aen*)self);
        return self;
    }
    internal static unsafe std.ado* GetAdnElement(std.adn* self)
    {
        return (std.ado*)(*(int*)self + 16);
    }
    internal static unsafe bool NotEqualsAdp(std.adp* self, std.adp* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }
    internal static unsafe statinfo.ConnectionToOSF.Stat3* GetAdpStat3(std.adp* self)
    {
        // The Stat3 element is 8 bytes into the node.
        return (statinfo.ConnectionToOSF.Stat3*)(*(int*)self + 8);
    }
    internal static unsafe std.adj* CopyAdrToAdj(std.adr* self, std.adj* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    /// <summary>
    /// Each element is 32 bytes from the base pointer at offset 0, so _Pos 3 is 96 bytes in. _Pos
    /// is not range-checked.
    /// </summary>
    internal static unsafe CLogTerm* GetLogTermAt(std.kf* self, uint _Pos)
    {
        return (CLogTerm*)((int)(_Pos * 32u) + *(int*)self);
    }
}
