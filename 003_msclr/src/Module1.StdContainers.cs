/*
 * Low-level helpers for raw-memory containers, written as static methods on Module1 that work
 * through explicit byte offsets. Vector-like structs hold three 4-byte pointers: first at +0, last
 * at +4 and end at +8. Size and growth helpers divide the +8 minus +0 span by the element width,
 * and the allocators send any count whose byte size would pass 32 bits to dpr. The Init*,
 * Advance*, Reset*Head and Destroy*Range methods track a run of elements built in place, so a
 * partly built run can be torn down, and the Release* methods clear an object and free it only
 * when flag bit 0 is set. Most of the remaining methods are identity returns, casts, empty hooks,
 * byte copies and comparisons.
 */
using System;
using System.Runtime.CompilerServices;

internal partial class Module1
{
	/// <summary>
	/// Returns its argument unchanged. The Identity*, Dereference*, *IteratorToVoid and Cast*
	/// helpers below likewise only return, read through or reinterpret a pointer, without touching
	/// the memory it points to.
	/// </summary>
	internal unsafe static statinfo.ConnectionToOSF.OsfEntry** ReturnCatPointerPointer(statinfo.ConnectionToOSF.OsfEntry** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the bytes in [_First,_Last) to _Dest with memmove, so overlapping ranges are handled;
	/// the allocator argument is not used. The returned end is rounded down to whole 8-byte
	/// entries: a 24-byte span returns _Dest + 24, while a stray 4-byte tail would still be moved
	/// but left out of the returned end.
	/// </summary>
	internal unsafe static statinfo.ConnectionToOSF.OsfEntry* CopyCatRange(statinfo.ConnectionToOSF.OsfEntry* _First, statinfo.ConnectionToOSF.OsfEntry* _Last, statinfo.ConnectionToOSF.OsfEntry* _Dest, std.CatAllocator* _Al)
	{
		int byteCount = (int)((byte*)_Last - (byte*)_First);
		Module1.memmove((void*)_Dest, (void*)_First, (uint)byteCount);
		return (statinfo.ConnectionToOSF.OsfEntry*)((byte*)_Dest + (byteCount >> 3) * 8);
	}

	internal unsafe static statinfo.ConnectionToOSF.OsfEntry* DereferenceCatIterator(statinfo.ConnectionToOSF.OsfEntry** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Treats the word at +4 of _Al as the past-the-end pointer, passes that slot and _Obj to fai,
	/// then advances the pointer by one 8-byte slot. It returns the slot just filled, read before
	/// the advance. The end pointer at +8 is not checked, so the caller must already have room for
	/// one more slot.
	/// </summary>
	internal unsafe static std.PointerSlot* PushBackJt(std.PointerVector* _Al, std.PointerSlot* _Obj)
	{
		std.PointerSlot** last = (std.PointerSlot**)((byte*)_Al + 4);
		Module1.fai(*last, _Obj);
		std.PointerSlot* result = *last;
		*last = (std.PointerSlot*)((byte*)result + 8);
		return result;
	}

	internal unsafe static std.NodeAllocator* IdentityQiPointer(std.NodeAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.IntSlot** IdentityIePointerPointer(std.IntSlot** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.IntSlot* DereferenceIeIterator(std.IntSlot** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Byte version of the same memmove copy. With one-byte elements the returned end is exactly
	/// _Dest plus the count, and an empty range moves nothing and returns _Dest.
	/// </summary>
	internal unsafe static sbyte* CopySbyteRange(sbyte* _First, sbyte* _Last, sbyte* _Dest)
	{
		uint byteCount = (uint)(int)(_Last - _First);
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return _Dest + byteCount;
	}

	internal unsafe static sbyte* DereferenceSbyteIterator(sbyte** _Val)
	{
		return *_Val;
	}

	internal unsafe static sbyte* IdentitySbytePointer(sbyte* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.IntAllocator* IdentityMpPointer(std.IntAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CLogUrl* IdentityUrlPointer(CLogUrl* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Frees the entry's strings and then resets it, in that order; the allocator is ignored.
	/// DestroyVaRange and ReleaseUrlObject make the same two calls on each record.
	/// </summary>
	internal unsafe static void DestroyUrlEntry(std.UrlAllocator* allocator, CLogUrl* _Ptr)
	{
		Module1.FreeLogUrlStrings(_Ptr);
		Module1.ResetLogUrl(_Ptr);
	}

	internal unsafe static CLogTerm* IdentityTermPointer(CLogTerm* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void DestroyTermEntry(std.TermAllocator* allocator, CLogTerm* _Ptr)
	{
		Module1.FreeLogTerm(_Ptr);
	}

	internal unsafe static std.PointerSlot* IdentityJtPointer(std.PointerSlot* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.TripleRecord* IdentityIcPointer(std.TripleRecord* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.IntSlot* IdentityIePointer(std.IntSlot* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.RkCursor** IdentityRkPointerPointer(std.RkCursor** _Val)
	{
		return _Val;
	}

	internal unsafe static void* RkIteratorToVoid(std.RkCursor** _It)
	{
		return _It;
	}

	internal unsafe static std.RkCursor** IdentityRkPointerArg(std.RkCursor** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Empty hook: the NoOp* methods take arguments only so their callers can pass them, and do
	/// nothing.
	/// </summary>
	internal unsafe static void NoOpRk(std.RkCursor** _Obj)
	{
	}

	internal unsafe static std.PtCursor** IdentityPtPointerPointer(std.PtCursor** _Val)
	{
		return _Val;
	}

	internal unsafe static void* PtIteratorToVoid(std.PtCursor** _It)
	{
		return _It;
	}

	internal unsafe static std.PtCursor** IdentityPtPointerArg(std.PtCursor** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void NoOpPt(std.PtCursor** _Obj)
	{
	}

	/// <summary>
	/// Copies the node pointer held in source into _Obj as one IntPtr-sized word.
	/// </summary>
	internal unsafe static void AssignSpPointer(std.TreeNode** _Obj, std.TreeNode** source)
	{
		*(IntPtr*)_Obj = *(IntPtr*)source;
	}

	/// <summary>
	/// Byte size for _Count tree nodes of 28 bytes each. 153391689 is the largest count whose
	/// product fits in 32 bits (153391689 * 28 = 4294967292); any larger count goes to dpr before
	/// the multiply.
	/// </summary>
	internal static uint ComputeNodeAllocSize(uint _Count)
	{
		if (_Count > 153391689U)
		{
			Module1.dpr();
		}
		return _Count * 28U;
	}

	internal unsafe static sbyte* IdentityByteCursor(sbyte* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Returns true for any two arguments and never reads either pointer, so every pair compares
	/// equal. AreMkEqual below behaves the same way.
	/// </summary>
	internal unsafe static bool AreQrEqual(std.QrKey* _Lhs, std.QrKey* _Rhs)
	{
		return true;
	}

	internal unsafe static bool AreMkEqual(std.ByteAllocator* _Lhs, std.ByteAllocator* _Rhs)
	{
		return true;
	}

	/// <summary>
	/// The same guard for 96-byte URL records: 44739242 * 96 = 4294967232, the last product below
	/// 2^32.
	/// </summary>
	internal static uint ComputeUrlAllocSize(uint _Count)
	{
		if (_Count > 44739242U)
		{
			Module1.dpr();
		}
		return _Count * 96U;
	}

	/// <summary>
	/// The same guard for 24-byte records: 178956970 * 24 = 4294967280. The Jc/Jb growth helpers,
	/// JcMaxSize, RdMaxSize and AllocateIc all share this ceiling.
	/// </summary>
	internal static uint ComputeIcAllocSize(uint _Count)
	{
		if (_Count > 178956970U)
		{
			Module1.dpr();
		}
		return _Count * 24U;
	}

	/// <summary>
	/// Clears the node's key through btv, then deletes the 108-byte block only when bit 0 of flags
	/// is set; with flags 0 the memory stays with the caller. It returns self either way.
	/// ReleaseUrlObject (96 bytes), ReleaseTermObject (32 bytes) and ReleaseWd (12 bytes) follow
	/// the same pattern.
	/// </summary>
	internal unsafe static void* ReleaseCNode(ATL.SfTable.CNode* self, uint flags)
	{
		Module1.btv((ATL.SidKey*)self);
		if ((flags & 1U) != 0U)
		{
			Module1.delete((void*)self, 108U);
		}
		return (void*)self;
	}

	internal unsafe static void* ReleaseUrlObject(CLogUrl* self, uint flags)
	{
		Module1.FreeLogUrlStrings(self);
		Module1.ResetLogUrl(self);
		if ((flags & 1U) != 0U)
		{
			Module1.delete((void*)self, 96U);
		}
		return (void*)self;
	}

	internal unsafe static void* ReleaseTermObject(CLogTerm* self, uint flags)
	{
		Module1.FreeLogTerm(self);
		if ((flags & 1U) != 0U)
		{
			Module1.delete((void*)self, 32U);
		}
		return (void*)self;
	}

	internal unsafe static void ClearCNode(ATL.SfTable.CNode* self)
	{
		Module1.btv((ATL.SidKey*)self);
	}

	internal unsafe static void ClearCPair(ATL.SfTable.CPair* self)
	{
		Module1.btv((ATL.SidKey*)self);
	}

	/// <summary>
	/// The holder's inner vector starts 4 bytes into the holder, and only that part is passed to
	/// chv.
	/// </summary>
	internal unsafe static void ClearTrHolder(std.UtHolder* self)
	{
		std.TrHolder* alty = (std.TrHolder*)((byte*)self + 4);
		Module1.chv((std.UintVector*)alty);
	}

	/// <summary>
	/// Moves the first pointer (+0) up to the last pointer (+4) and returns it. After this the
	/// tracked run is empty, so a later Destroy*Range on the same struct frees nothing, and the
	/// elements already built stay alive for whoever owns them next.
	/// </summary>
	internal unsafe static uint* ResetUvHead(std.UintList* self)
	{
		uint* first = *(uint**)((byte*)self + 4);
		*(uint**)self = first;
		return first;
	}

	internal unsafe static void NoOpUv(std.UintList* self)
	{
	}

	internal unsafe static std.UintList* InitUv(std.UintList* self, uint* _Dest, std.UintAllocator* _Al_)
	{
		*(uint**)self = _Dest;
		*(uint**)((byte*)self + 4) = _Dest;
		*(std.UintAllocator**)((byte*)self + 8) = _Al_;
		return self;
	}

	internal unsafe static int* ResetUwHead(std.IntList* self)
	{
		int* first = *(int**)((byte*)self + 4);
		*(int**)self = first;
		return first;
	}

	internal unsafe static void NoOpUw(std.IntList* self)
	{
	}

	internal unsafe static std.IntList* InitUw(std.IntList* self, int* _Dest, std.IntAllocator* _Al_)
	{
		*(int**)self = _Dest;
		*(int**)((byte*)self + 4) = _Dest;
		*(std.IntAllocator**)((byte*)self + 8) = _Al_;
		return self;
	}

	internal unsafe static std.IntSlot* ResetUxHead(std.IeList* self)
	{
		std.IntSlot* first = *(std.IntSlot**)((byte*)self + 4);
		*(std.IntSlot**)self = first;
		return first;
	}

	internal unsafe static std.IeList* InitUx(std.IeList* self, std.IntSlot* _Dest, std.NodeAllocator* _Al_)
	{
		*(std.IntSlot**)self = _Dest;
		*(std.IntSlot**)((byte*)self + 4) = _Dest;
		*(std.NodeAllocator**)((byte*)self + 8) = _Al_;
		return self;
	}

	internal unsafe static statinfo.ConnectionToOSF.OsfEntry* ResetUyHead(std.CatList* self)
	{
		statinfo.ConnectionToOSF.OsfEntry* first = *(statinfo.ConnectionToOSF.OsfEntry**)((byte*)self + 4);
		*(statinfo.ConnectionToOSF.OsfEntry**)self = first;
		return first;
	}

	internal unsafe static void NoOpUy(std.CatList* self)
	{
	}

	internal unsafe static std.CatList* InitUy(std.CatList* self, statinfo.ConnectionToOSF.OsfEntry* _Dest, std.CatAllocator* _Al_)
	{
		*(statinfo.ConnectionToOSF.OsfEntry**)self = _Dest;
		*(statinfo.ConnectionToOSF.OsfEntry**)((byte*)self + 4) = _Dest;
		*(std.CatAllocator**)((byte*)self + 8) = _Al_;
		return self;
	}

	internal unsafe static CLogTerm* ResetUzHead(std.TermList* self)
	{
		CLogTerm* first = *(CLogTerm**)((byte*)self + 4);
		*(CLogTerm**)self = first;
		return first;
	}

	/// <summary>
	/// Frees each 32-byte CLogTerm from first up to, but not including, last. When first equals
	/// last, as on a fresh or committed run, the loop body never runs. Neither pointer is updated
	/// afterwards.
	/// </summary>
	internal unsafe static void DestroyUzRange(std.TermList* self)
	{
		CLogTerm* last = *(CLogTerm**)((byte*)self + 4);
		CLogTerm* current = *(CLogTerm**)self;
		if (current != last)
		{
			do
			{
				Module1.FreeLogTerm(current);
				current = (CLogTerm*)((byte*)current + 32);
			}
			while (current != last);
		}
	}

	internal unsafe static std.TermList* InitUz(std.TermList* self, CLogTerm* _Dest, std.TermAllocator* _Al_)
	{
		*(CLogTerm**)self = _Dest;
		*(CLogTerm**)((byte*)self + 4) = _Dest;
		*(std.TermAllocator**)((byte*)self + 8) = _Al_;
		return self;
	}

	internal unsafe static CLogUrl* ResetVaHead(std.UrlList* self)
	{
		CLogUrl* first = *(CLogUrl**)((byte*)self + 4);
		*(CLogUrl**)self = first;
		return first;
	}

	/// <summary>
	/// Same teardown for 96-byte CLogUrl records, running on each element the two calls that
	/// ReleaseUrlObject uses.
	/// </summary>
	internal unsafe static void DestroyVaRange(std.UrlList* self)
	{
		CLogUrl* last = *(CLogUrl**)((byte*)self + 4);
		CLogUrl* current = *(CLogUrl**)self;
		if (current != last)
		{
			do
			{
				Module1.FreeLogUrlStrings(current);
				Module1.ResetLogUrl(current);
				current = (CLogUrl*)((byte*)current + 96);
			}
			while (current != last);
		}
	}

	internal unsafe static std.UrlList* InitVa(std.UrlList* self, CLogUrl* _Dest, std.UrlAllocator* _Al_)
	{
		*(CLogUrl**)self = _Dest;
		*(CLogUrl**)((byte*)self + 4) = _Dest;
		*(std.UrlAllocator**)((byte*)self + 8) = _Al_;
		return self;
	}

	internal unsafe static void ClearVb(std.ListBase* self)
	{
		Module1.czj(self);
	}

	/// <summary>
	/// Reads the last 4-byte word of the 108-byte node (offset 104) as an unsigned value.
	/// ReadSeNodeField16 does the same at offset 16 of the other table's node.
	/// </summary>
	internal unsafe static uint ReadCNodeField104(ATL.SfTable.CNode* self)
	{
		return (uint)(*(int*)((byte*)self + 104));
	}

	internal unsafe static uint ReadSeNodeField16(ATL.SeTable.CNode* self)
	{
		return (uint)(*(int*)((byte*)self + 16));
	}

	/// <summary>
	/// Zeroes the two leading words. ZeroVz does the same for three words, and InitQwPair does it
	/// for two words while ignoring its allocator argument.
	/// </summary>
	internal unsafe static std.TreeHead* ZeroPz(std.TreeHead* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	internal unsafe static std.TreeHead* CastToPz(std.TreeBase* self)
	{
		return (std.TreeHead*)self;
	}

	internal unsafe static void NoOpJs(std.PointerVector* self, std.PointerSlot* first, std.PointerSlot* last)
	{
	}

	/// <summary>
	/// New capacity for a vector of 8-byte slots. Current capacity is the +8 minus +0 span divided
	/// by 8, and growth adds half of it. If adding that half would pass 536870911, the largest
	/// 8-byte count whose byte size fits in 32 bits, the ceiling is returned; otherwise the larger
	/// of 1.5x and _Newsize wins. The test is written as capacity &gt; max - growth so the sum
	/// itself cannot overflow. Example: capacity 10 grows to 15, so _Newsize 12 returns 15 and
	/// _Newsize 20 returns 20.
	/// </summary>
	internal unsafe static uint ComputeJsGrowth(std.PointerVector* self, uint _Newsize)
	{
		uint capacity = (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 8);
		uint growth = capacity >> 1;
		uint result;
		if (capacity > 536870911U - growth)
		{
			result = 536870911U;
		}
		else
		{
			uint grown = growth + capacity;
			uint chosen;
			if (grown >= _Newsize)
			{
				chosen = grown;
			}
			else
			{
				chosen = _Newsize;
			}
			result = chosen;
		}
		return result;
	}

	internal unsafe static uint JsMaxSize(std.PointerVector* self)
	{
		return 536870911U;
	}

	/// <summary>
	/// Sends counts above the 8-byte ceiling to dpr, then picks the allocation path by byte size.
	/// 4096 bytes or more go to AllocateAligned, 1 to 4095 bytes go to new, and zero returns null
	/// without allocating. Example: 600 slots (4800 bytes) take the aligned path, and 10 slots (80
	/// bytes) use new. AllocateIc and AllocateUri repeat this for 24- and 4-byte elements.
	/// </summary>
	internal unsafe static std.PointerSlot* AllocateJt(std.PointerAllocator* self, uint _Count)
	{
		if (_Count > 536870911U)
		{
			Module1.dpr();
		}
		uint byteCount = _Count * 8U;
		void* result;
		if (byteCount >= 4096U)
		{
			result = Module1.AllocateAligned(byteCount);
		}
		else if (byteCount != 0U)
		{
			result = Module1.@new(byteCount);
		}
		else
		{
			result = null;
		}
		return (std.PointerSlot*)result;
	}

	internal unsafe static void NoOpJc(std.IcVector* self, std.TripleRecord* first, std.TripleRecord* last)
	{
	}

	/// <summary>
	/// Same 1.5x growth rule as ComputeJsGrowth, for 24-byte elements with a ceiling of 178956970.
	/// </summary>
	internal unsafe static uint ComputeJcGrowth(std.IcVector* self, uint _Newsize)
	{
		uint capacity = (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 24);
		uint growth = capacity >> 1;
		uint result;
		if (capacity > 178956970U - growth)
		{
			result = 178956970U;
		}
		else
		{
			uint grown = growth + capacity;
			uint chosen;
			if (grown >= _Newsize)
			{
				chosen = grown;
			}
			else
			{
				chosen = _Newsize;
			}
			result = chosen;
		}
		return result;
	}

	internal unsafe static uint JcMaxSize(std.IcVector* self)
	{
		return 178956970U;
	}

	internal unsafe static std.TripleRecord* AllocateIc(std.IcAllocator* self, uint _Count)
	{
		if (_Count > 178956970U)
		{
			Module1.dpr();
		}
		uint byteCount = _Count * 24U;
		void* result;
		if (byteCount >= 4096U)
		{
			result = Module1.AllocateAligned(byteCount);
		}
		else if (byteCount != 0U)
		{
			result = Module1.@new(byteCount);
		}
		else
		{
			result = null;
		}
		return (std.TripleRecord*)result;
	}

	internal unsafe static void NoOpJb(std.IeTripleVector* self, std.IntSlot* first, std.IntSlot* last)
	{
	}

	/// <summary>
	/// Same computation as ComputeJcGrowth, for the other 24-byte vector type.
	/// </summary>
	internal unsafe static uint ComputeJbGrowth(std.IeTripleVector* self, uint _Newsize)
	{
		uint capacity = (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 24);
		uint growth = capacity >> 1;
		uint result;
		if (capacity > 178956970U - growth)
		{
			result = 178956970U;
		}
		else
		{
			uint grown = growth + capacity;
			uint chosen;
			if (grown >= _Newsize)
			{
				chosen = grown;
			}
			else
			{
				chosen = _Newsize;
			}
			result = chosen;
		}
		return result;
	}

	/// <summary>
	/// For a byte vector the span is already a count, and the ceiling is 2147483647 (int.MaxValue)
	/// rather than a 32-bit byte limit. Example: capacity 4 gives growth 2 and returns 6 unless
	/// _Newsize is larger.
	/// </summary>
	internal unsafe static uint ComputeJeGrowth(std.ByteVector* self, uint _Newsize)
	{
		uint capacity = (uint)(*(int*)((byte*)self + 8) - *(int*)self);
		uint growth = capacity >> 1;
		uint result;
		if (capacity > 2147483647U - growth)
		{
			result = 2147483647U;
		}
		else
		{
			uint grown = growth + capacity;
			uint chosen;
			if (grown >= _Newsize)
			{
				chosen = grown;
			}
			else
			{
				chosen = _Newsize;
			}
			result = chosen;
		}
		return result;
	}

	internal unsafe static void AssignFuIterator(std.SbyteCursor* self, sbyte* _It)
	{
		*(sbyte**)self = _It;
	}

	/// <summary>
	/// 4-byte elements, with a ceiling of 1073741823; times 4 that is 4294967292, the last multiple
	/// of 4 below 2^32.
	/// </summary>
	internal unsafe static uint ComputeMqGrowth(std.UintVector* self, uint _Newsize)
	{
		uint capacity = (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 4);
		uint growth = capacity >> 1;
		uint result;
		if (capacity > 1073741823U - growth)
		{
			result = 1073741823U;
		}
		else
		{
			uint grown = growth + capacity;
			uint chosen;
			if (grown >= _Newsize)
			{
				chosen = grown;
			}
			else
			{
				chosen = _Newsize;
			}
			result = chosen;
		}
		return result;
	}

	internal unsafe static uint MqMaxSize(std.UintVector* self)
	{
		return 1073741823U;
	}

	internal unsafe static uint* AllocateUri(std.UintAllocator* self, uint _Count)
	{
		if (_Count > 1073741823U)
		{
			Module1.dpr();
		}
		uint byteCount = _Count * 4U;
		void* result;
		if (byteCount >= 4096U)
		{
			result = Module1.AllocateAligned(byteCount);
		}
		else if (byteCount != 0U)
		{
			result = Module1.@new(byteCount);
		}
		else
		{
			result = null;
		}
		return (uint*)result;
	}

	internal unsafe static std.PointerAllocator* CastToQy(std.PointerVector* self)
	{
		return (std.PointerAllocator*)self;
	}

	/// <summary>
	/// Divides the +8 minus +0 span by 8, the same span that ComputeJsGrowth treats as capacity.
	/// JcSize, JbSize and MqSize do the same with widths 24, 24 and 4.
	/// </summary>
	internal unsafe static uint JsSize(std.PointerVector* self)
	{
		return (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 8);
	}

	internal unsafe static uint QyMaxSize(std.PointerAllocator* allocator)
	{
		return 536870911U;
	}

	internal unsafe static std.IcAllocator* CastToRd(std.IcVector* self)
	{
		return (std.IcAllocator*)self;
	}

	internal unsafe static uint JcSize(std.IcVector* self)
	{
		return (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 24);
	}

	internal unsafe static uint RdMaxSize(std.IcAllocator* allocator)
	{
		return 178956970U;
	}

	internal unsafe static uint JbSize(std.IeTripleVector* self)
	{
		return (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 24);
	}

	internal unsafe static std.UintAllocator* CastToRi(std.UintVector* self)
	{
		return (std.UintAllocator*)self;
	}

	internal unsafe static uint MqSize(std.UintVector* self)
	{
		return (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 4);
	}

	internal unsafe static uint RiMaxSize(std.UintAllocator* allocator)
	{
		return 1073741823U;
	}

	internal unsafe static std.ListHeader* CastToVn(std.ListBase* self)
	{
		return (std.ListHeader*)self;
	}

	internal unsafe static std.PointerAllocator* CastRtToQy(std.RtAllocator* self)
	{
		return (std.PointerAllocator*)self;
	}

	internal unsafe static std.IcAllocator* CastRuToRd(std.RuAllocator* self)
	{
		return (std.IcAllocator*)self;
	}

	internal unsafe static std.UintAllocator* CastRwToRi(std.RwAllocator* self)
	{
		return (std.UintAllocator*)self;
	}

	internal unsafe static std.ListHeader* CastVpToVn(std.VpAllocator* self)
	{
		return (std.ListHeader*)self;
	}

	/// <summary>
	/// Recomputes two thresholds from the bin count at +8. The float at +20 times the bin count is
	/// stored at +24, and the float at +16 times the bin count is stored at +28, each truncated
	/// toward zero. A lower value under 17 is then replaced by 0. Example: 17 bins with 0.75 at +20
	/// and 0.25 at +16 store 12 and 4, and the 4 then becomes 0.
	/// </summary>
	internal unsafe static void UpdateSeBuckets(ATL.SeTable* self)
	{
		float binCount = (float)(*(uint*)((byte*)self + 8));
		uint highThreshold = (uint)(*(float*)((byte*)self + 20) * binCount);
		*(int*)((byte*)self + 24) = (int)highThreshold;
		uint lowThreshold = (uint)(*(float*)((byte*)self + 16) * binCount);
		*(int*)((byte*)self + 28) = (int)lowThreshold;
		int* lowThresholdSlot = (int*)((byte*)self + 28);
		int storedThreshold;
		if (lowThreshold >= 17U)
		{
			storedThreshold = *(int*)((byte*)self + 28);
		}
		else
		{
			storedThreshold = 0;
		}
		*lowThresholdSlot = storedThreshold;
	}

	/// <summary>
	/// Same computation for the other table type, at identical offsets.
	/// </summary>
	internal unsafe static void UpdateSfBuckets(ATL.SfTable* self)
	{
		float binCount = (float)(*(uint*)((byte*)self + 8));
		uint highThreshold = (uint)(*(float*)((byte*)self + 20) * binCount);
		*(int*)((byte*)self + 24) = (int)highThreshold;
		uint lowThreshold = (uint)(*(float*)((byte*)self + 16) * binCount);
		*(int*)((byte*)self + 28) = (int)lowThreshold;
		int* lowThresholdSlot = (int*)((byte*)self + 28);
		int storedThreshold;
		if (lowThreshold >= 17U)
		{
			storedThreshold = *(int*)((byte*)self + 28);
		}
		else
		{
			storedThreshold = 0;
		}
		*lowThresholdSlot = storedThreshold;
	}

	internal unsafe static std.PairBuilder* InitQwPair(std.PairBuilder* self, std._One_then_variadic_args_t tag, std.TreeAllocator* _Val1)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Widens the pointed-to sbyte and tests it against the full sbyte range, so every value
	/// passes; the range argument is never read.
	/// </summary>
	internal unsafe static bool IsSbyteInRange(sbyte** range, sbyte* _Val)
	{
		sbyte value = *_Val;
		return value >= -128 && value <= 127;
	}

	internal unsafe static sbyte** IdentitySbyteHandle(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte** IdentitySbyteHandleCopy(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static std.Predicate IdentityHl(std.Predicate _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Ignores _Pred and compares [_First2,_Last2) byte by byte with the same number of bytes from
	/// _First1. It is true only when every byte matches, and an empty range counts as equal.
	/// </summary>
	internal unsafe static bool IsSbyteRangeEqual(sbyte* _First1, sbyte* _First2, sbyte* _Last2, std.Predicate _Pred)
	{
		return Module1.CompareSbyteRanges(_First2, _Last2, _First1) == 0;
	}

	internal unsafe static int SbyteRangeLength(sbyte* _First, sbyte* _Last)
	{
		return (int)(_Last - _First);
	}

	/// <summary>
	/// The allocator is unused; this moves the bytes with memmove and returns _Dest plus the byte
	/// count.
	/// </summary>
	internal unsafe static sbyte* CopySbyteRangeAlloc(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.ByteAllocator* _Al)
	{
		int byteCount = (int)(_Last - _First);
		Module1.memmove((void*)_Dest, (void*)_First, (uint)byteCount);
		return _Dest + byteCount;
	}

	/// <summary>
	/// _Dest marks the end of the target. The run is moved so that it ends there, starting at _Dest
	/// minus the byte count, and the method returns memmove's result. MoveSbyteRangeBackward2 is
	/// identical.
	/// </summary>
	internal unsafe static sbyte* MoveSbyteRangeBackward(sbyte* _First, sbyte* _Last, sbyte* _Dest)
	{
		uint byteCount = (uint)(int)(_Last - _First);
		return (sbyte*)Module1.memmove((void*)(_Dest - byteCount), (void*)_First, byteCount);
	}

	/// <summary>
	/// Linear search for the first char equal to *_Val. It returns that position, or _Last when
	/// nothing matches. An empty range returns _First, which equals _Last, without reading *_Val.
	/// Example: searching "abca" for 'c' returns _First + 2.
	/// </summary>
	internal unsafe static char* FindCharInRange(char* _First, char* _Last, char* _Val)
	{
		if (_First != _Last)
		{
			ushort wanted = *_Val;
			while (*_First != wanted)
			{
				_First++;
				if (_First == _Last)
				{
					break;
				}
			}
		}
		return _First;
	}

	/// <summary>
	/// Copies the iterator as one 32-bit word, matching the 4-byte pointer spacing of the container
	/// layouts in this file. AssignCharCursor is the same.
	/// </summary>
	internal unsafe static void AssignCharIterator(char** _It, char** _UIt)
	{
		*(int*)_It = *(int*)_UIt;
	}

	internal static Filter.WideCompare IdentityWideCompare(Filter.WideCompare _Val)
	{
		return _Val;
	}

	internal unsafe static void AssignCharCursor(char** _It, char** _UIt)
	{
		*(int*)_It = *(int*)_UIt;
	}

	internal unsafe static char* DereferenceCharIterator(char** _Val)
	{
		return *_Val;
	}

	/// <summary>
	/// Resets the record at the last position (+4) and moves last on by one 96-byte CLogUrl,
	/// extending the run that InitVa began. If a later step fails, DestroyVaRange tears down
	/// everything from first to the new last. AdvanceUzPointer does the same with 32-byte terms.
	/// </summary>
	internal unsafe static void AdvanceVaPointer(std.UrlList* self)
	{
		CLogUrl** last = (CLogUrl**)((byte*)self + 4);
		Module1.ResetLogUrl(*last);
		*last = (CLogUrl*)((byte*)*last + 96);
	}

	internal unsafe static void AdvanceUzPointer(std.TermList* self)
	{
		CLogTerm** last = (CLogTerm**)((byte*)self + 4);
		Module1.ResetLogTerm(*last);
		*last = (CLogTerm*)((byte*)*last + 32);
	}

	internal unsafe static std.QbAllocator* IdentityQb(std.QbAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std._One_then_variadic_args_t* IdentityOneThenVariadic(std._One_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the new node pointer and returns the one it replaced.
	/// </summary>
	internal unsafe static std.TreeNode* ExchangeSpPointer(std.TreeNode** _Val, std.TreeNode** _New_val)
	{
		std.TreeNode* result = *_Val;
		*_Val = *_New_val;
		return result;
	}

	/// <summary>
	/// The stored value begins 16 bytes into the node. It goes to dly before the whole 28-byte node
	/// is deleted (28 is the per-node size ComputeNodeAllocSize uses), so the value is released
	/// while its memory is still valid.
	/// </summary>
	internal unsafe static void FreeSpNode(std.TreeAllocator* _Al, std.TreeNode* _Ptr)
	{
		std.TreeValue* value = (std.TreeValue*)((byte*)_Ptr + 16);
		Module1.dly((ATL.HeaderTailBuffer*)value);
		Module1.delete((void*)_Ptr, 28U);
	}

	internal unsafe static void NoOpSpPointer(std.TreeNode** _Obj)
	{
	}

	internal unsafe static statinfo.ConnectionToOSF.OsfEntry* IdentityCatPointer(statinfo.ConnectionToOSF.OsfEntry* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static statinfo.ConnectionToOSF.OsfEntry* CopyCatRangeNoAlign(statinfo.ConnectionToOSF.OsfEntry* _First, statinfo.ConnectionToOSF.OsfEntry* _Last, statinfo.ConnectionToOSF.OsfEntry* _Dest)
	{
		uint byteCount = (uint)(int)((byte*)_Last - (byte*)_First);
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (statinfo.ConnectionToOSF.OsfEntry*)((byte*)_Dest + byteCount);
	}

	internal unsafe static statinfo.ConnectionToOSF.OsfEntry* DereferenceCatPointer(statinfo.ConnectionToOSF.OsfEntry** _Val)
	{
		return *_Val;
	}

	internal unsafe static void ConstructJtAt(std.PointerAllocator* allocator, std.PointerSlot* _Ptr, std.PointerSlot* source)
	{
		Module1.fai(_Ptr, source);
	}

	internal unsafe static std.PointerSlot* DereferenceJtIterator(std.PointerSlot** _It)
	{
		return *_It;
	}

	internal unsafe static std.TripleRecord* DereferenceIcIterator(std.TripleRecord** _It)
	{
		return *_It;
	}

	internal unsafe static int* IdentityIntPointer(int* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static int* DereferenceIntPointer(int** _Val)
	{
		return *_Val;
	}

	internal unsafe static uint* CopyUintRange(uint* _First, uint* _Last, uint* _Dest, std.UintAllocator* _Al)
	{
		int byteCount = (int)((byte*)_Last - (byte*)_First);
		Module1.memmove((void*)_Dest, (void*)_First, (uint)byteCount);
		return (uint*)((byte*)_Dest + (byteCount >> 2) * 4);
	}

	internal unsafe static uint* DereferenceUintIterator(uint** _It)
	{
		return *_It;
	}

	internal unsafe static uint* IdentityUintPointer(uint* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static uint* DereferenceUintPointer(uint** _Val)
	{
		return *_Val;
	}

	internal unsafe static void AssignUintPointer(uint* _Obj, uint* source)
	{
		*(int*)_Obj = *(int*)source;
	}

	internal unsafe static void AssignUintNode(std.UintAllocator* allocator, uint* _Ptr, uint* source)
	{
		*(int*)_Ptr = *(int*)source;
	}

	internal unsafe static sbyte* IdentitySbyteArg2(sbyte* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void AssignSbyteNode(std.ByteAllocator* allocator, sbyte* _Ptr, sbyte* source)
	{
		*_Ptr = *source;
	}

	internal unsafe static Process* IdentityProcess(Process* _Val)
	{
		return _Val;
	}

	internal unsafe static std.TreeNode** IdentitySpPointerPointer(std.TreeNode** _Val)
	{
		return _Val;
	}

	internal unsafe static void* SpIteratorToVoid(std.TreeNode** _It)
	{
		return _It;
	}

	internal unsafe static std.TreeNode** IdentitySpPointerArg(std.TreeNode** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.QrKey* IdentityQrPointer(std.QrKey* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ByteAllocator* IdentityMkPointer(std.ByteAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.TreeHead* IdentityPzPointer(std.TreeHead* _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpGrpRange(std.us.GroupNode* _First, std.us.GroupNode* _Last, std.ListHeader* _Al)
	{
	}

	/// <summary>
	/// Ignores other and returns self.
	/// </summary>
	[SpecialName]
	internal unsafe static std.UintAllocator* OperatorRiPlus(std.UintAllocator* self, std.UintAllocator* other)
	{
		return self;
	}

	/// <summary>
	/// Only a non-zero first word is passed to chv; a zero word is skipped.
	/// </summary>
	internal unsafe static void FreeVtBuffer(std.VtHeader* self)
	{
		uint buffer = (uint)(*(int*)self);
		if (buffer != 0U)
		{
			Module1.chv(buffer);
		}
	}

	internal unsafe static std.TripleRecord* ResetVuHead(std.VuHeader* self)
	{
		std.TripleRecord* first = *(std.TripleRecord**)((byte*)self + 4);
		*(std.TripleRecord**)self = first;
		return first;
	}

	internal unsafe static std.VuHeader* InitVu(std.VuHeader* self, std.TripleRecord* _Dest, std.IcAllocator* _Al_)
	{
		*(std.TripleRecord**)self = _Dest;
		*(std.TripleRecord**)((byte*)self + 4) = _Dest;
		*(std.IcAllocator**)((byte*)self + 8) = _Al_;
		return self;
	}

	internal unsafe static std.PointerSlot* ResetVvHead(std.VvHeader* self)
	{
		std.PointerSlot* first = *(std.PointerSlot**)((byte*)self + 4);
		*(std.PointerSlot**)self = first;
		return first;
	}

	internal unsafe static std.VvHeader* InitVv(std.VvHeader* self, std.PointerSlot* _Dest, std.PointerAllocator* _Al_)
	{
		*(std.PointerSlot**)self = _Dest;
		*(std.PointerSlot**)((byte*)self + 4) = _Dest;
		*(std.PointerAllocator**)((byte*)self + 8) = _Al_;
		return self;
	}

	internal unsafe static std.VzHeader* ZeroVz(std.VzHeader* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Capacities above 1073741823 go to cze first. AllocateMq then overwrites all three buffer
	/// pointers without reading the old ones, so it suits a vector that holds no buffer yet.
	/// </summary>
	internal unsafe static void ReserveMq(std.UintVector* self, uint _Newcapacity)
	{
		if (_Newcapacity > 1073741823U)
		{
			Module1.cze();
		}
		Module1.AllocateMq(self, _Newcapacity);
	}

	internal unsafe static ATL.SfTable.CPair* ConstructCPairFromKey(ATL.SfTable.CPair* self, ATL.SidKey* key)
	{
		Module1.btt((ATL.SidKey*)self, key);
		return self;
	}

	/// <summary>
	/// Allocates room for _Newcapacity uints, sets first and last to its start so the vector is
	/// empty, and sets end to the start plus 4 * _Newcapacity bytes. Example: capacity 5 puts end
	/// 20 bytes past first.
	/// </summary>
	internal unsafe static void AllocateMq(std.UintVector* self, uint _Newcapacity)
	{
		uint* buffer = Module1.AllocateUri((std.UintAllocator*)self, _Newcapacity);
		*(uint**)self = buffer;
		*(uint**)((byte*)self + 4) = buffer;
		*(uint**)((byte*)self + 8) = (uint*)((byte*)buffer + _Newcapacity * 4U);
	}

	/// <summary>
	/// Three-way compare of the bytes from _First1 to _Last1 against those at _First2, read as
	/// unsigned. It returns -1 or 1 at the first difference, and 0 if all bytes match or the range
	/// is empty. Because the bytes are unsigned, 200 sorts after 100 even though as an sbyte it
	/// would be negative. Example: "ab" against "ac" returns -1 at the second byte.
	/// </summary>
	internal unsafe static int CompareSbyteRanges(sbyte* _First1, sbyte* _Last1, sbyte* _First2)
	{
		long remaining = _Last1 - _First1;
		if (remaining == 0L)
		{
			return 0;
		}
		byte* left = (byte*)_First1;
		byte* right = (byte*)_First2;
		while (true)
		{
			if (*left < *right)
			{
				return -1;
			}
			if (*left > *right)
			{
				return 1;
			}
			if (remaining == 1L)
			{
				return 0;
			}
			remaining -= 1L;
			left++;
			right++;
		}
	}

	/// <summary>
	/// Compares the two sbytes directly as signed values, unlike the unsigned reading in
	/// CompareSbyteRanges.
	/// </summary>
	internal unsafe static bool AreHlEqual(std.Predicate* self, sbyte* _Left, sbyte* _Right)
	{
		return *_Left == *_Right;
	}

	internal unsafe static sbyte* MoveSbyteRangeBackward2(sbyte* _First, sbyte* _Last, sbyte* _Dest)
	{
		uint byteCount = (uint)(int)(_Last - _First);
		return (sbyte*)Module1.memmove((void*)(_Dest - byteCount), (void*)_First, byteCount);
	}

	internal unsafe static char** IdentityCharPointerPointer(char** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Only resets the record, without the string release that DestroyUrlEntry does first.
	/// DestroyTermEntryAt likewise only resets.
	/// </summary>
	internal unsafe static void DestroyUrlEntryAt(std.UrlAllocator* allocator, CLogUrl* _Ptr)
	{
		Module1.ResetLogUrl(_Ptr);
	}

	internal unsafe static void DestroyTermEntryAt(std.TermAllocator* allocator, CLogTerm* _Ptr)
	{
		Module1.ResetLogTerm(_Ptr);
	}

	/// <summary>
	/// copyTag and tagValue are unused. The node comes from dfn, given the allocator view of self,
	/// the first word of self and the value; CreateSpNodeFromWd makes the same call.
	/// </summary>
	internal unsafe static std.TreeNode* CreateSpNode(std.TreeBase* self, std.TreeValue* _Val, std.TreeBase._Copy_tag copyTag, std.CopyTagValue tagValue)
	{
		return Module1.dfn((std.TreeAllocator*)self, *(int*)self, _Val);
	}

	/// <summary>
	/// Tears down a subtree. A node whose byte at +13 is non-zero ends the walk, so passing such a
	/// node frees nothing. Each pass recurses into the link at +8, reads the link at +0 before
	/// freeing the current node, and then continues with that node. Recursion depth follows only
	/// the +8 links; the +0 chain is walked in the loop.
	/// </summary>
	internal unsafe static void DestroySpTree(std.TreeHead* self, std.TreeAllocator* _Al, std.TreeNode* _Rootnode)
	{
		if (*(sbyte*)((byte*)_Rootnode + 13) == 0)
		{
			do
			{
				Module1.DestroySpTree(self, _Al, *(std.TreeNode**)((byte*)_Rootnode + 8));
				std.TreeNode* node = _Rootnode;
				_Rootnode = *(std.TreeNode**)_Rootnode;
				Module1.FreeSpNode(_Al, node);
			}
			while (*(sbyte*)((byte*)_Rootnode + 13) == 0);
		}
	}

	internal unsafe static std.TreeValue* IdentityWd(std.TreeValue* _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyWdEntry(std.TreeAllocator* allocator, std.TreeValue* _Ptr)
	{
		Module1.dly((ATL.HeaderTailBuffer*)_Ptr);
	}

	internal unsafe static statinfo.ConnectionToOSF.OsfEntry* IdentityCatArg(statinfo.ConnectionToOSF.OsfEntry* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void* JtIteratorToVoid(std.PointerSlot* _It)
	{
		return _It;
	}

	/// <summary>
	/// Like PushBackJtSlot, but builds the slot with cpr instead of fai. Both write at the current
	/// last pointer (+4) and advance it 8 bytes without checking capacity.
	/// </summary>
	internal unsafe static void AppendJtCopy(std.VvHeader* self, std.PointerSlot* value)
	{
		std.PointerSlot** last = (std.PointerSlot**)((byte*)self + 4);
		Module1.cpr(*last, value);
		*last = (std.PointerSlot*)((byte*)*last + 8);
	}

	internal unsafe static void PushBackJtSlot(std.VvHeader* self, std.PointerSlot* value)
	{
		std.PointerSlot** last = (std.PointerSlot**)((byte*)self + 4);
		Module1.fai(*last, value);
		*last = (std.PointerSlot*)((byte*)*last + 8);
	}

	internal unsafe static void* IcIteratorToVoid(std.TripleRecord* _It)
	{
		return _It;
	}

	internal unsafe static void* IeIteratorToVoid(std.IntSlot* _It)
	{
		return _It;
	}

	internal unsafe static std.IntSlot* IdentityIe(std.IntSlot* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the run with memmove to start at _Dest and returns _Dest plus the byte count.
	/// </summary>
	internal unsafe static uint* CopyUintRangeBackward(uint* _First, uint* _Last, uint* _Dest)
	{
		uint byteCount = (uint)(int)((byte*)_Last - (byte*)_First);
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (uint*)((byte*)_Dest + byteCount);
	}

	internal unsafe static uint* IdentityUintArg(uint* _Val)
	{
		return _Val;
	}

	internal unsafe static void* UintIteratorToVoid(uint* _It)
	{
		return _It;
	}

	internal unsafe static void* SbyteIteratorToVoid(sbyte* _It)
	{
		return _It;
	}

	internal unsafe static void* ReleaseWd(std.TreeValue* self, uint flags)
	{
		Module1.dly((ATL.HeaderTailBuffer*)self);
		if ((flags & 1U) != 0U)
		{
			Module1.delete((void*)self, 12U);
		}
		return (void*)self;
	}

	internal unsafe static void DestroyWd(std.TreeValue* self)
	{
		Module1.dly((ATL.HeaderTailBuffer*)self);
	}

	internal unsafe static void NoOpPz(std.TreeHead* self, std.TreeNode* _Ptr)
	{
	}

	internal unsafe static std.ListHeader* CastVbToVn(std.ListBase* self)
	{
		return (std.ListHeader*)self;
	}

	internal unsafe static std.ListHeader* CastVpToVnAlt(std.VpAllocator* self)
	{
		return (std.ListHeader*)self;
	}

	/// <summary>
	/// Builds a vector from _Right. First, last and end are zeroed so the new object starts empty;
	/// then dfa receives the element count, (last - first) &gt;&gt; 2, along with _Right's first
	/// and last pointers. Example: a 12-byte span gives a count of 3.
	/// </summary>
	[SpecialName]
	internal unsafe static std.UintVector* CopyConstructMq(std.UintVector* self, std.UintVector* _Right)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		std.UintVector* rightLast = (std.UintVector*)((byte*)_Right + 4);
		Module1.dfa(self, (uint)(*(int*)rightLast - *(int*)_Right >> 2), (uint**)_Right, (uint**)rightLast);
		return self;
	}

	internal unsafe static std.UintAllocator* IdentityRiAlt(std.UintAllocator* self, std.UintAllocator* _Al)
	{
		return self;
	}

	internal unsafe static sbyte* IdentitySbyteArg3(sbyte* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void AssignSbyteNode2(std.ByteAllocator* allocator, sbyte* _Ptr, sbyte* source)
	{
		*_Ptr = *source;
	}

	internal unsafe static void* UrlIteratorToVoid(CLogUrl* _It)
	{
		return _It;
	}

	internal unsafe static void* TermIteratorToVoid(CLogTerm* _It)
	{
		return _It;
	}

	internal unsafe static std.TreeNode* CreateSpNodeFromWd(std.TreeBase* self, std.TreeValue* value)
	{
		return Module1.dfn((std.TreeAllocator*)self, *(int*)self, value);
	}

	internal unsafe static void* CatIteratorToVoid(statinfo.ConnectionToOSF.OsfEntry* _It)
	{
		return _It;
	}

	internal unsafe static std.PointerSlot* IdentityJt(std.PointerSlot* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same as ConstructJtAt, but builds the slot with cpr instead of fai.
	/// </summary>
	internal unsafe static void ConstructJtAt2(std.PointerAllocator* allocator, std.PointerSlot* _Ptr, std.PointerSlot* source)
	{
		Module1.cpr(_Ptr, source);
	}

	internal unsafe static void* IntIteratorToVoid(int* _It)
	{
		return _It;
	}
}
