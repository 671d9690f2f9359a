/*
 * Low-level helpers that work on raw native structures through fixed byte offsets. They move
 * synchronization handles between wrappers, read a process's token user, copy BSTR pairs, and run
 * a chained block allocator. They also canonicalize and copy URLs, match domains, query parameters
 * and text case-insensitively for Latin and Cyrillic, and read and write fields of an analysis
 * page header. The calls pair up: AllocatePlex hands out blocks whose data GetPlexData locates and
 * FreePlexChain releases, AssignUrl relies on CopyUrlFields and CheckCopyResult, and a page filled
 * by CopyPageHeader is later passed to ReleasePageBuffer.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Moves the handle in the wrapper's first pointer-sized field from source to target and nulls
	/// it in source, so only target holds it afterwards. It returns target so the call can be
	/// chained.
	/// </summary>
	internal unsafe static ATL.CEvent* TransferEvent(ATL.CEvent* target, ATL.CEvent* source)
	{
		*(void**)target = null;
		void* handle = *(void**)source;
		*(void**)source = null;
		*(void**)target = handle;
		return target;
	}

	/// <summary>
	/// Same handle move as TransferEvent, applied to a mutex wrapper.
	/// </summary>
	internal unsafe static ATL.CMutex* TransferMutex(ATL.CMutex* target, ATL.CMutex* source)
	{
		*(void**)target = null;
		void* handle = *(void**)source;
		*(void**)source = null;
		*(void**)target = handle;
		return target;
	}

	/// <summary>
	/// Same handle move as TransferEvent, applied to a semaphore wrapper.
	/// </summary>
	internal unsafe static ATL.CSemaphore* TransferSemaphore(ATL.CSemaphore* target, ATL.CSemaphore* source)
	{
		*(void**)target = null;
		void* handle = *(void**)source;
		*(void**)source = null;
		*(void**)target = handle;
		return target;
	}

	internal unsafe static _TOKEN_USER* GetCurrentProcessUserToken()
	{
		// Nothing is closed here because GetCurrentProcess returns a pseudo-handle.
		return Module1.GetTokenUser(Module1.GetCurrentProcess());
	}

	internal unsafe static _TOKEN_USER* GetProcessUserToken(uint idProcess)
	{
		// When the process cannot be opened, this returns null without calling GetTokenUser.
		// Otherwise the process handle is closed as soon as GetTokenUser returns.
		void* processHandle = Module1.OpenProcess(2097151U, 1, idProcess);
		_TOKEN_USER* result;
		if (processHandle != null)
		{
			_TOKEN_USER* tokenUser = Module1.GetTokenUser(processHandle);
			Module1.CloseHandle(processHandle);
			result = tokenUser;
		}
		else
			result = null;
		return result;
	}

	/// <summary>
	/// Both BSTR fields, at offsets 0 and 4, are duplicated by byte length, so embedded nulls and
	/// odd byte counts survive. The 4-byte step assumes 4-byte pointers.
	/// </summary>
	internal unsafe static CProcessInfo* CopyProcessInfoStrings(CProcessInfo* target, CProcessInfo* info)
	{
		*(char**)target = Module1.SysAllocStringByteLen((sbyte*)(*(char**)info), Module1.SysStringByteLen(*(char**)info));
		*(char**)((byte*)target + 4) = Module1.SysAllocStringByteLen((sbyte*)(*(char**)((byte*)info + 4)), Module1.SysStringByteLen(*(char**)((byte*)info + 4)));
		return target;
	}

	internal unsafe static void* GetPlexData(ATL.CAtlPlex* plex)
	{
		// The 8 bytes skipped are the block header, whose first field links the chain built by
		// AllocatePlex.
		return (void*)((byte*)plex + 8);
	}

	internal unsafe static ATL.CAtlPlex* AllocatePlex(ATL.CAtlPlex** head, uint nMax, uint cbElement)
	{
		// The product is formed in 64 bits so it cannot wrap. For example, nMax 10 and cbElement
		// 12 give 120 data bytes, and adding the 8-byte header makes a malloc of 128.
		ulong dataSize = (ulong)nMax * (ulong)cbElement;
		if (dataSize <= (ulong)uint.MaxValue)
		{
			uint blockSize = (uint)dataSize;
			uint headroom = uint.MaxValue - blockSize;
			if (headroom >= 8U)
			{
				blockSize += 8U;
				ATL.CAtlPlex* plex = (ATL.CAtlPlex*)Module1.malloc(blockSize);
				ATL.CAtlPlex* result;
				// On failure, head is left unchanged. On success, the new block links to the old
				// head and becomes the head, so the chain runs newest first.
				if (plex == null)
				{
					result = null;
				}
				else
				{
					*(ATL.CAtlPlex**)plex = *head;
					*head = plex;
					result = plex;
				}
				return result;
			}
		}
		// Reached when nMax*cbElement exceeds 32 bits or leaves no room for the 8-byte header.
		return null;
	}

	internal unsafe static void FreePlexChain(ATL.CAtlPlex* plex)
	{
		ATL.CAtlPlex* current = plex;
		if (plex != null)
		{
			ATL.CAtlPlex* next;
			do
			{
				// The link is read before free, because the block's memory cannot be read
				// afterwards.
				next = *(ATL.CAtlPlex**)current;
				Module1.free((void*)current);
				current = next;
			}
			while (next != null);
		}
	}

	internal unsafe static void FreeBstr(ATL.CComTypeInfoHolder.stringdispid* entry)
	{
		// Frees the BSTR held in the entry's first field.
		Module1.SysFreeString(*(char**)entry);
	}

	internal static short HexCharToValue(sbyte chIn)
	{
		byte b = (byte)chIn;
		short result;
		// The offset byte arithmetic tests ranges: '0'-'9' give 0-9, 'A'-'F' and 'a'-'f' give
		// 10-15. For example, 'c' (99) plus 159 wraps to 2, which is at most 5, so the result is
		// 99-87=12.
		if ((byte)(b + 208) <= 9)
		{
			result = (short)(b - 48);
		}
		else
		{
			if ((byte)(b + 191) <= 5)
			{
				result = (short)(b - 55);
			}
			else
			{
				if ((byte)(b + 159) <= 5)
				{
					result = (short)(b - 87);
				}
				else
				{
					// Any character that is not a hex digit yields -1.
					result = -1;
				}
			}
		}
		return result;
	}

	internal unsafe static int CollapseParentSegment(sbyte** ppszOutUrl, sbyte* szPrev, uint dwOutLen, sbyte** ppszInUrl, uint* pdwLen, uint dwFlags, uint dwColonPos)
	{
		// On a null argument, this reports through dno and returns 0 without touching any output.
		if (ppszOutUrl == null || szPrev == null || ppszInUrl == null || pdwLen == null)
		{
			Module1.dno(-2147467259);
			return 0;
		}
		sbyte* outPos = *ppszOutUrl;
		sbyte* inPos = *ppszInUrl;
		uint outLen = dwOutLen;
		int collapsed = 0;
		sbyte b = *szPrev;
		// Collapsing happens only right after a slash or backslash has been written; otherwise all
		// three outputs are written back unchanged.
		if (b == 47 || b == 92)
		{
			sbyte next = *inPos;
			// A doubled separator is dropped by skipping the second one in the input.
			if (next == 47 || next == 92)
			{
				inPos++;
				collapsed = 1;
			}
			else if (next == 46 && (inPos[1] == 47 || inPos[1] == 92 || inPos[1] == 0))
			{
				// The "." segment is dropped: the output keeps the slash already written and the
				// input skips the dot and its following separator (two chars, so on a trailing "."
				// the terminator is also passed).
				inPos += 2;
				collapsed = 1;
			}
			else if (next == 46 && inPos[1] == 46 && (inPos[2] == 47 || inPos[2] == 92 || inPos[2] == 0))
			{
				// The ".." segment drops the segment before it: the output steps back over the
				// slash already written to the earlier slash, and the input skips both dots and
				// their following separator (three chars, as with a trailing ".").
				outPos--;
				inPos += 3;
				// Trace: the output is "/a/b/" (dwOutLen 5) and the input is "../c". The scan
				// backs up from index 4, finds the slash at index 2, sets outPos to index 3 and
				// sets outLen to 3. The result is "/a/" followed by "c".
				uint remaining = dwOutLen - 1U;
				sbyte* scan = outPos;
				if (remaining != 0U)
				{
					bool found = false;
					do
					{
						scan--;
						remaining -= 1U;
						b = *scan;
						if (b == 47 || b == 92)
						{
							found = true;
							break;
						}
					}
					while (remaining != 0U);
					// A backed-up slash counts only if no scheme colon applies or it lies past the
					// colon plus one, so "../" cannot climb into the scheme or authority part.
					if (found && ((dwFlags & 384U) != 128U || dwColonPos == 0U || remaining > dwColonPos + 1U))
					{
						outPos = scan + 1;
						outLen = remaining + 1U;
						collapsed = 1;
					}
				}
				// Unless the backed-up slash was accepted (or dwOutLen is 1, leaving nothing to
				// scan), both positions are put back, so the ".." is copied as written.
				if (outLen != remaining + 1U)
				{
					inPos -= 3;
					outPos++;
				}
				else
				{
					collapsed = 1;
				}
			}
		}
		*ppszOutUrl = outPos;
		*ppszInUrl = inPos;
		*pdwLen = outLen;
		// Returns 1 when a separator or segment was removed, so the caller must continue from the
		// updated positions and length.
		return collapsed;
	}

	internal unsafe static ATL.CUrl* AssignUrl(ATL.CUrl* target, ATL.CUrl* urlThat)
	{
		// Returns target so assignments can be chained.
		Module1.CopyUrlFields(target, urlThat);
		return target;
	}

	internal unsafe static void CopyUrlFields(ATL.CUrl* target, ATL.CUrl* urlThat)
	{
		// There are six wide strings, each copied with its own stored length into a fixed-capacity
		// field. The capacities are 33, 257, 129, 129, 2049 and 2049 characters, matching the gaps
		// between offsets.
		byte* dst = (byte*)target;
		byte* src = (byte*)urlThat;
		uint wszScheme_count = *(uint*)(src + 9300);
		if (!Module1.CheckCopyResult(Module1.wcsncpy_s((char*)dst, 33U, (char*)src, wszScheme_count)))
			return;
		uint wszUser_count = *(uint*)(src + 9304);
		if (!Module1.CheckCopyResult(Module1.wcsncpy_s((char*)(dst + 66), 257U, (char*)(src + 66), wszUser_count)))
			return;
		uint wszPass_count = *(uint*)(src + 9308);
		if (!Module1.CheckCopyResult(Module1.wcsncpy_s((char*)(dst + 580), 129U, (char*)(src + 580), wszPass_count)))
			return;
		uint wszHost_count = *(uint*)(src + 9312);
		if (!Module1.CheckCopyResult(Module1.wcsncpy_s((char*)(dst + 838), 129U, (char*)(src + 838), wszHost_count)))
			return;
		uint wszUrlPath_count = *(uint*)(src + 9316);
		if (!Module1.CheckCopyResult(Module1.wcsncpy_s((char*)(dst + 1096), 2049U, (char*)(src + 1096), wszUrlPath_count)))
			return;
		// If any copy fails, this returns early and the target is left partly updated. The ushort
		// at 9292, the int at 9296 and the six counts are copied only after every string has
		// copied.
		uint wszExtraInfo_count = *(uint*)(src + 9320);
		if (!Module1.CheckCopyResult(Module1.wcsncpy_s((char*)(dst + 5194), 2049U, (char*)(src + 5194), wszExtraInfo_count)))
			return;
		*(ushort*)(dst + 9292) = *(ushort*)(src + 9292);
		*(int*)(dst + 9296) = *(int*)(src + 9296);
		*(int*)(dst + 9300) = *(int*)(src + 9300);
		*(int*)(dst + 9304) = *(int*)(src + 9304);
		*(int*)(dst + 9308) = *(int*)(src + 9308);
		*(int*)(dst + 9312) = *(int*)(src + 9312);
		*(int*)(dst + 9316) = *(int*)(src + 9316);
		*(int*)(dst + 9320) = *(int*)(src + 9320);
	}

	private static bool CheckCopyResult(int error)
	{
		// Returns false only for codes not listed, which stops CopyUrlFields. Codes 12, 22 and 34
		// are reported through dno, but copying still continues.
		switch (error)
		{
		case 0:
		case 80:
			return true;
		case 12:
			Module1.dno(-2147024882);
			Module1.dno(-2147024809);
			return true;
		case 22:
		case 34:
			Module1.dno(-2147024809);
			return true;
		default:
			Module1.dno(-2147467259);
			return false;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EndsWithIgnoreCase(sbyte* domain1, sbyte* domain2)
	{
		// Both lengths come from scanning to the null terminator.
		sbyte* end1 = domain1;
		while (*end1 != 0)
			end1++;
		int length1 = (int)(end1 - domain1);
		sbyte* end2 = domain2;
		while (*end2 != 0)
			end2++;
		int length2 = (int)(end2 - domain2);
		// A negative difference means domain2 is longer and cannot be a suffix. The tail of the
		// same length must start at a label, so "ads.example.com" matches "example.com" but
		// "badexample.com" does not.
		int tailStart = length1 - length2;
		bool result;
		// A domain2 that starts with "." also matches at any offset, so ".example.com" matches
		// "ads.example.com". Equal strings match with tailStart 0.
		if (tailStart >= 0 && (tailStart == 0 || domain1[tailStart - 1] == 46 || *domain2 == 46) && Module1._stricmp(domain1 + tailStart, domain2) == 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool QueryParamEquals(char* text, char* param, char* value)
	{
		// Only the first occurrence of param is examined. If that occurrence is not followed by
		// "=", the result is false even when a later occurrence would match.
		char* pos = Module1.wcsstr(text, param);
		if (pos != null)
		{
			char* paramEnd = param;
			while (*paramEnd != '\0')
				paramEnd++;
			pos += paramEnd - param;
			if (*pos == '=')
			{
				pos++;
				// Example: text "a=1&mode=View&b", param "mode" and value "view". The value span
				// is "View", 4 characters, and value[4] is the terminator, so the result is true.
				char* valueEnd = Module1.wcschr(pos, '&');
				if (valueEnd != null)
				{
					// The whole value must match, so a prefix or an empty text value is no match.
					return Module1._wcsnicmp(value, pos, (uint)(valueEnd - pos)) == 0 && value[valueEnd - pos] == '\0';
				}
				return Module1._wcsicmp(value, pos) == 0;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareCharsIgnoreCase(Filter.WideCompare* e, [MarshalAs(UnmanagedType.U2)] char a, [MarshalAs(UnmanagedType.U2)] char b)
	{
		// A space in b matches a "+" or "-" in a, checked before any case folding.
		if (b == ' ')
		{
			if (a == '+' || a == '-')
			{
				return true;
			}
		}
		// Latin a-z and Cyrillic U+0430-U+044F fold down 32 to their capitals, and U+0451 folds to
		// U+0401. All other characters compare unchanged.
		if ((ushort)(a - 'a') <= 25)
		{
			a = (char)(a - 32);
		}
		else
		{
			if ((ushort)(a - '\u0430') <= 31)
			{
				a = (char)(a - 32);
			}
			else
			{
				char folded;
				if (a != '\u0451')
				{
					folded = a;
				}
				else
				{
					folded = 'Ё';
				}
				a = folded;
			}
		}
		if ((ushort)(b - 'a') <= 25)
		{
			b = (char)(b - 32);
		}
		else
		{
			if ((ushort)(b - '\u0430') <= 31)
			{
				b = (char)(b - 32);
			}
			else
			{
				char folded;
				if (b != '\u0451')
				{
					folded = b;
				}
				else
				{
					folded = 'Ё';
				}
				b = folded;
			}
		}
		return a == b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareBytesIgnoreCase(NativeRuntime.NoCaseLatinAndWinRus* e, sbyte a, sbyte b)
	{
		// Bytes 97-122 and 224-255 shift down 32, and byte 0xB8 maps to 0xA8, which follows the
		// Latin and Windows-1251 Cyrillic lower/upper layout. For example, 0xE0 becomes 0xC0.
		if ((byte)(a + 159) <= 25)
		{
			a = (sbyte)(a - 32);
		}
		else
		{
			if ((byte)(a + 32) <= 31)
			{
				a = (sbyte)(a - 32);
			}
			else
			{
				sbyte folded;
				if (a != -72)
				{
					folded = a;
				}
				else
				{
					folded = -88;
				}
				a = folded;
			}
		}
		if ((byte)(b + 159) <= 25)
		{
			b = (sbyte)(b - 32);
		}
		else
		{
			if ((byte)(b + 32) <= 31)
			{
				b = (sbyte)(b - 32);
			}
			else
			{
				sbyte folded;
				if (b != -72)
				{
					folded = b;
				}
				else
				{
					folded = -88;
				}
				b = folded;
			}
		}
		return a == b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsAsciiDigit(sbyte ch)
	{
		bool result;
		// True only for bytes 48-57, '0' through '9'.
		if ((byte)(ch + 208) <= 9)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MatchesText(sbyte* buffer, sbyte* posEndBuffer, sbyte* text, uint lenText, sbyte** pBegText)
	{
		NativeRuntime.NoCaseLatinAndWinRus noCaseLatinAndWinRus = default(NativeRuntime.NoCaseLatinAndWinRus);
		// The value clc returns is stored in pBegText before testing it. The match counts only
		// when that value is not posEndBuffer.
		sbyte* begText = Module1.clc(buffer, posEndBuffer, text, text + lenText, noCaseLatinAndWinRus);
		*pBegText = begText;
		bool result;
		if (begText == posEndBuffer)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MatchesText(sbyte* buffer, sbyte* posEndBuffer, sbyte* text, uint lenText)
	{
		NativeRuntime.NoCaseLatinAndWinRus noCaseLatinAndWinRus = default(NativeRuntime.NoCaseLatinAndWinRus);
		bool result;
		// Same test as the overload above, without reporting where the match begins.
		if (Module1.clc(buffer, posEndBuffer, text, text + lenText, noCaseLatinAndWinRus) == posEndBuffer)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	internal unsafe static AnalysisBuffer.PageHeader* CopyPageHeader(AnalysisBuffer.PageHeader* page, AnalysisBuffer.PageHeader* header)
	{
		*(byte*)page = *(byte*)header;
		*((byte*)page + 1) = *((byte*)header + 1);
		*((byte*)page + 2) = *((byte*)header + 2);
		*(int*)((byte*)page + 4) = *(int*)((byte*)header + 4);
		*(int*)((byte*)page + 8) = *(int*)((byte*)header + 8);
		*(int*)((byte*)page + 12) = *(int*)((byte*)header + 12);
		*(int*)((byte*)page + 16) = *(int*)((byte*)header + 16);
		ATL.HeaderTail* tail = (ATL.HeaderTail*)((byte*)page + 20);
		// The pointer at offset 20 sits 16 bytes past a CStringData header. That header goes to
		// dkg, and the copy points 16 bytes past the header dkg returns.
		ATL.CStringData* stringData = Module1.dkg((ATL.CStringData*)(*(byte**)((byte*)header + 20) - 16));
		*(byte**)tail = (byte*)stringData + 16;
		return page;
	}

	internal unsafe static void ReleasePageBuffer(AnalysisBuffer.PageHeader* page)
	{
		ATL.HeaderTail* tail = (ATL.HeaderTail*)((byte*)page + 20);
		// Hands the string pointer at offset 20, set by CopyPageHeader, to dly.
		Module1.dly((ATL.HeaderTailBuffer*)tail);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsHeaderFlagSet(AnalysisBuffer.PageHeader* page)
	{
		// Reads byte 0 of the header as a flag.
		return *(byte*)page != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsContentFlagOne(AnalysisBuffer.PageHeader* page)
	{
		bool result;
		// Checks whether the int at offset 16, the field GetContentType returns, equals 1.
		if (*(int*)((byte*)page + 16) == 1)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	internal unsafe static ContentType.Content GetContentType(AnalysisBuffer.PageHeader* page)
	{
		return (ContentType.Content)(*(int*)((byte*)page + 16));
	}

	internal unsafe static uint SetDataLength(AnalysisBuffer.PageHeader* page, sbyte* buffer, uint lenBuf)
	{
		// Stores bsa's result at offset 4, which GetDataLength reads back, and also returns it.
		uint length = Module1.bsa(page, buffer, lenBuf);
		*(int*)((byte*)page + 4) = (int)length;
		return length;
	}

	internal unsafe static uint GetDataLength(AnalysisBuffer.PageHeader* page)
	{
		return (uint)(*(int*)((byte*)page + 4));
	}

	internal unsafe static uint GetDataOffset(AnalysisBuffer.PageHeader* page)
	{
		// Reads the int at offset 8 as an unsigned value.
		return (uint)(*(int*)((byte*)page + 8));
	}
}
