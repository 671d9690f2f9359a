/*
 * Reads, copies, resets and frees native records by raw byte offsets. It covers page headers,
 * exception strings, SIDs and ACL entries, WinINet connection handles, BSTR-based log records, COM
 * interface holders and vector-like buffers. Pointers sit in 4-byte fields, so every pointer slot
 * is read or written as an int or uint. Record copies take one of two forms: most duplicate their
 * strings with SysAlloc* so each record owns and later frees its own BSTRs, while the Move helpers
 * hand a pointer over and zero the source. Free helpers release non-zero slots; the Reset helpers
 * zero them so the record can be freed again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable disable
internal partial class Module1
{
  internal static unsafe AnalysisBuffer.PageHeader.Encoding ReadPageEncoding(AnalysisBuffer.PageHeader* header)
  {
    // The encoding is the 4-byte value at byte offset 12 of the header.
    return (AnalysisBuffer.PageHeader.Encoding) *((int*) header + 3);
  }

  internal static unsafe AnalysisBuffer.PageHeader.Encoding ReadHttpPageEncoding(AnalysisBuffer.HTTPPage* page)
  {
    // On an HTTP page the encoding is the first 4-byte field, at offset 0.
    return (AnalysisBuffer.PageHeader.Encoding) *(int*) page;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsPageFlagged(AnalysisBuffer.HTTPPage* page)
  {
    // True when either of the two ints at offsets 4 and 8 holds 3.
    return *((int*) page + 1) == 3 || *((int*) page + 2) == 3;
  }

  /// <summary>
  /// The page data starts 24 bytes into the page record.
  /// </summary>
  internal static unsafe IeTripleVector* GetPageBuffer(AnalysisBuffer.HTTPPage* page) => (IeTripleVector*) ((byte*) page + 24L);

  internal static unsafe NativeRuntime.Exception* SetExceptionText(NativeRuntime.Exception* exception, char* text)
  {
    // cfb stores the text in the exception's string field. The pointer comes back so calls can be
    // chained.
    cfb((HeaderTail*) exception, text);
    return exception;
  }

  internal static unsafe void ReleaseException(NativeRuntime.Exception* exception) => dly((HeaderTailBuffer*) exception);

  [SpecialName]
  internal static unsafe NativeRuntime.Exception* CopyExceptionText(NativeRuntime.Exception* exception, NativeRuntime.Exception* source)
  {
    // The stored pointer addresses the characters, and a 16-byte ATL CStringData header sits just
    // before them. dkg takes that header from the source, and the new character pointer is its
    // address plus 16 again.
    ATL.CStringData* cstringDataPtr = dkg(*(int*) source - 16);
    *(int*) exception = (int) cstringDataPtr + 0x10;
    return exception;
  }

  internal static unsafe jj* ResetHandle(jj* handle)
  {
    *(int*) handle = 0;
    return handle;
  }

  internal static unsafe MSXML2.IXMLDOMDocument2* GetXmlDocument(NativeRuntime.DOMDocument* document) => *(MSXML2.IXMLDOMDocument2**) document;

  [SpecialName]
  internal static unsafe NativeRuntime.ExceptionIO* CopyIoException(NativeRuntime.ExceptionIO* exception, NativeRuntime.ExceptionIO* source)
  {
    // Same header handling as CopyExceptionText: the 16-byte string header is read from the
    // source, then stepped past to get the character pointer.
    ATL.CStringData* cstringDataPtr = dkg(*(int*) source - 16);
    *(int*) exception = (int) cstringDataPtr + 0x10;
    return exception;
  }

  [SpecialName]
  internal static unsafe std.jk* AssignStdValue(std.jk* target, std.jk* source) => target;

  [SpecialName]
  internal static unsafe NativeRuntime.Sync.CLockReadWrite.CountThread* CopyReaderCounter(
    NativeRuntime.Sync.CLockReadWrite.CountThread* counter,
    NativeRuntime.Sync.CLockReadWrite.CountThread* reader)
  {
    *(int*) counter = *(int*) reader;
    *((int*) counter + 1) = *((int*) reader + 1);
    // The two 4-byte fields are copied in order; nothing else in the record changes.
    return counter;
  }

  /// <summary>
  /// XOR of the high and low 32-bit halves, e.g. low 5, high 3 gives 6.
  /// </summary>
  internal static unsafe uint HashLuid(_LUID* luid) => 
    (uint) ((int) *((uint*) luid + 1) ^ (int) *(uint*) luid);

  /// <summary>
  /// Returns 1 only when both halves match, otherwise 0.
  /// </summary>
  internal static unsafe int LuidsEqual(_LUID* element1, _LUID* element2) => 
    !((int) *((uint*) element1 + 1) == (int) *((uint*) element2 + 1) && (int) *(uint*) element1 == (int) *(uint*) element2) ? 0 : 1;

  internal static unsafe uint GetSidLastSubAuthority(SidKey* sid)
  {
    // The SID bytes start at offset 4 of a SidKey; the byte at offset 72 marks whether they are
    // set.
    SidKey* sidData = (SidKey*) ((byte*) sid + 4L);
    byte count = *GetSidSubAuthorityCount((void*) sidData);
    // The last sub-authority has index count - 1, e.g. a count of 4 reads index 3. The SID needs
    // at least one sub-authority.
    return (uint) *(int*) GetSidSubAuthority((void*) sidData, (uint) count - 1U);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool SidsEqual(SidKey* element1, SidKey* element2) => SidsMatch(element1, element2);

  internal static unsafe SidKey* CopySidFrom(SidKey* sid, SidKey* rhs)
  {
    // Skips self-assignment, which would otherwise copy a SID onto itself.
    if ((IntPtr) sid != (IntPtr) rhs)
    {
      *((int*) sid + 19) = *((int*) rhs + 19);
      // The three fields at offsets 80, 84 and 88 are copied by cih before the SID bytes.
      cih((HeaderTailBuffer*) ((byte*) sid + 80L), (HeaderTailBuffer*) ((byte*) rhs + 80L));
      cih((HeaderTailBuffer*) ((byte*) sid + 84L), (HeaderTailBuffer*) ((byte*) rhs + 84L));
      cih((HeaderTailBuffer*) ((byte*) sid + 88L), (HeaderTailBuffer*) ((byte*) rhs + 88L));
      // The set flag is copied first. The SID bytes are copied only when the source has one.
      byte isSet = *((byte*) rhs + 72L);
      *((sbyte*) sid + 72L) = (sbyte) isSet;
      if (isSet != (byte) 0)
      {
        SidKey* rhsSid = (SidKey*) ((byte*) rhs + 4L);
        // CopySid gets the exact source length from GetLengthSid, and it writes into the inline
        // storage that runs from offset 4 up to the flag at 72.
        if (CopySid(GetLengthSid((void*) rhsSid), (void*) ((byte*) sid + 4L), (void*) rhsSid) == 0)
        {
          // If the copy fails, the error is read before the flag is cleared, so the target is
          // never left marked as holding a SID. The error then goes to dno.
          int error = dkn();
          *((sbyte*) sid + 72L) = (sbyte) 0;
          dno(error);
        }
      }
    }
    return sid;
  }

  internal static unsafe _SID* GetSidPointer(SidKey* sid) => (_SID*) ((byte*) sid + 4L);

  internal static unsafe uint GetSidLength(SidKey* sid) => GetLengthSid((void*) ((byte*) sid + 4L));

  internal static unsafe uint GetSidSubAuthority2(
    SidKey* sid,
    uint nSubAuthority)
  {
    return (uint) *(int*) GetSidSubAuthority((void*) ((byte*) sid + 4L), nSubAuthority);
  }

  internal static unsafe byte GetSidSubAuthorityCount2(SidKey* sid) => *GetSidSubAuthorityCount((void*) ((byte*) sid + 4L));

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsSidValidAndSet(SidKey* sid)
  {
    // An unset flag returns false without looking at the SID bytes.
    if (*((byte*) sid + 72L) == (byte) 0)
      return false;
    return IsValidSid((void*) ((byte*) sid + 4L)) != 0;
  }

  internal static unsafe _SID* GetSidAddress(SidKey* sid) => (_SID*) ((byte*) sid + 4L);

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool SidsMatch(SidKey* lhs, SidKey* rhs)
  {
    SidKey* lhsSid = (SidKey*) ((byte*) lhs + 4L);
    // False unless both records have their set flag and both SIDs pass IsValidSid. Only then does
    // EqualSid decide.
    if ((IntPtr) lhsSid != IntPtr.Zero)
    {
      SidKey* rhsSid = (SidKey*) ((byte*) rhs + 4L);
      if ((IntPtr) rhsSid != IntPtr.Zero && *((byte*) lhs + 72L) != (byte) 0)
      {
        if (IsValidSid((void*) lhsSid) != 0 && *((byte*) rhs + 72L) != (byte) 0 && IsValidSid((void*) rhsSid) != 0)
          return EqualSid((void*) lhsSid, (void*) rhsSid) != 0;
      }
    }
    return false;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsAclAllocated(ATL.CAcl* acl) => *((byte*) acl + 8L) != (byte) 0;

  internal static unsafe void FreeAclBuffer(ATL.CAcl* acl)
  {
    // The ACL buffer pointer at offset 4 is freed and then zeroed, so a second call passes 0 to
    // free.
    free(*((uint*) acl + 1));
    *((int*) acl + 1) = 0;
  }

  internal static unsafe void ResetAcl(ATL.CAcl* acl)
  {
  }

  internal static unsafe ATL.CAcl.CAce* CopyAce(
    ATL.CAcl.CAce* ace,
    ATL.CAcl.CAce* rhs)
  {
    // Self-assignment is skipped because the target buffer is freed below.
    if ((IntPtr) ace != (IntPtr) rhs)
    {
      // Copies the SID (offset 4), the mask (offset 100) and the type/flag byte (offset 104) from
      // rhs.
      CopySidFrom((SidKey*) ((byte*) ace + 4L), (SidKey*) ((byte*) rhs + 4L));
      *((int*) ace + 25) = *((int*) rhs + 25);
      *((byte*) ace + 104L) = *((byte*) rhs + 104L);
      // The target's own buffer at offset 108 is released and zeroed rather than shared, so the
      // copy never points at rhs's buffer.
      uint buffer = *((uint*) ace + 27);
      if (buffer != 0U)
        free(buffer);
      *((int*) ace + 27) = 0;
    }
    return ace;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsAceEmpty(ATL.CAcl.CAce* ace) => false;

  internal static unsafe uint GetAceMask(ATL.CAcl.CAce* ace) => (uint) *((int*) ace + 25);

  internal static unsafe byte GetAceType(ATL.CAcl.CAce* ace) => *((byte*) ace + 104L);

  internal static unsafe SidKey* GetAceSid(ATL.CAcl.CAce* ace) => (SidKey*) ((byte*) ace + 4L);

  internal static unsafe void ClearSequence(ATL.jn* sequence) => cly((ATL.sb*) sequence);

  internal static unsafe void ClearDacl(ATL.CDacl* dacl)
  {
    // The ACE sequence at offset 16 is cleared from index 0 with count -1 before the ACL buffer at
    // offset 4 is freed and zeroed.
    cso((ATL.sb*) ((byte*) dacl + 16L), 0U, -1);
    free(*((uint*) dacl + 1));
    *((int*) dacl + 1) = 0;
  }

  /// <summary>
  /// Removes one entry at nIndex from the sequence at offset 16.
  /// </summary>
  internal static unsafe void RemoveDaclAce(ATL.CDacl* dacl, uint nIndex) => clx((ATL.sb*) ((byte*) dacl + 16L), nIndex, 1U);

  /// <summary>
  /// The count is the int at offset 20, inside the sequence that starts at offset 16.
  /// </summary>
  internal static unsafe uint GetDaclAceCount(ATL.CDacl* dacl) => (uint) *((int*) dacl + 5);

  /// <summary>
  /// Size is the SID length plus 8 bytes, e.g. a 28-byte SID gives 36.
  /// </summary>
  internal static unsafe uint GetAccessAceSize(ATL.CDacl.CAccessAce* ace) => GetLengthSid((void*) ((byte*) ace + 8L)) + 8U;

  /// <summary>
  /// Returns 1 when the byte at offset 112 is zero, and 0 otherwise.
  /// </summary>
  internal static unsafe byte GetAccessAceDenyFlag(ATL.CDacl.CAccessAce* ace) => (byte) (*((byte*) ace + 112L) == (byte) 0 ? 1 : 0);

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsAccessAceFlagged(ATL.CDacl.CAccessAce* ace) => *((byte*) ace + 112L) != (byte) 0;

  /// <summary>
  /// Tests bit 4 (0x10) of the flag byte at offset 104, e.g. 0x12 gives true and 0x02 gives false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasInheritedFlag(ATL.CDacl.CAccessAce* ace) => (*((byte*) ace + 104L) >> 4 & 1) != (byte) 0;

  internal static unsafe ATL.CDacl.CAccessAce* CopyAccessAce(
    ATL.CDacl.CAccessAce* ace,
    ATL.CDacl.CAccessAce* rhs)
  {
    // The base ACE fields go through CopyAce; this variant adds only the byte at offset 112.
    CopyAce((ATL.CAcl.CAce*) ace, (ATL.CAcl.CAce*) rhs);
    *((byte*) ace + 112L) = *((byte*) rhs + 112L);
    return ace;
  }

  internal static unsafe uint GetAccessObjectAceSize(ATL.CDacl.CAccessObjectAce* ace)
  {
    // Starts from 44 bytes. If the int at offset 116 is zero it drops to 28, and if the int at
    // offset 120 is zero another 16 come off. Example: both zero gives 12, plus a 28-byte SID
    // makes 40.
    uint size = 44;
    if (*((int*) ace + 29) == 0)
      size = 28U;
    if (*((int*) ace + 30) == 0)
      size -= 16U;
    return GetLengthSid((void*) ((byte*) ace + 8L)) + size;
  }

  /// <summary>
  /// Returns 6 when the byte at offset 112 is zero, else 5.
  /// </summary>
  internal static unsafe byte GetAccessObjectAceType(ATL.CDacl.CAccessObjectAce* ace) => (byte) (*((byte*) ace + 112L) == (byte) 0 ? 6 : 5);

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsAccessObjectAceValid(ATL.CDacl.CAccessObjectAce* ace) => true;

  internal static unsafe void DisposeJo(ATL.jo* sequence) => cmf((ATL.sc*) sequence);

  internal static unsafe void ClearSacl(ATL.CSacl* sacl)
  {
    // Same teardown as ClearDacl: clear the sequence at offset 16, then free and zero the buffer
    // pointer at offset 4.
    csr((ATL.sc*) ((byte*) sacl + 16L), 0U, -1);
    free(*((uint*) sacl + 1));
    *((int*) sacl + 1) = 0;
  }

  internal static unsafe void RemoveSaclAce(ATL.CSacl* sacl, uint nIndex) => cme((ATL.sc*) ((byte*) sacl + 16L), nIndex, 1U);

  internal static unsafe uint GetSaclAceCount(ATL.CSacl* sacl) => (uint) *((int*) sacl + 5);

  /// <summary>
  /// Same sizing as GetAccessAceSize: SID length plus 8.
  /// </summary>
  internal static unsafe uint GetAuditAceSize(ATL.CSacl.CAuditAce* ace) => GetLengthSid((void*) ((byte*) ace + 8L)) + 8U;

  internal static unsafe byte GetAuditAceType(ATL.CSacl.CAuditAce* ace) => 2;

  internal static unsafe ATL.CSacl.CAuditAce* CopyAuditAce(
    ATL.CSacl.CAuditAce* ace,
    ATL.CSacl.CAuditAce* rhs)
  {
    // Base ACE copy plus the two bytes at offsets 112 and 113.
    CopyAce((ATL.CAcl.CAce*) ace, (ATL.CAcl.CAce*) rhs);
    *((byte*) ace + 112L) = *((byte*) rhs + 112L);
    *((byte*) ace + 113L) = *((byte*) rhs + 113L);
    return ace;
  }

  internal static unsafe uint GetAuditObjectAceSize(ATL.CSacl.CAuditObjectAce* ace)
  {
    // Same size rule as GetAccessObjectAceSize: 44 bytes, cut to 28 when the int at offset 116 is
    // zero, and 16 less when the int at offset 120 is zero, plus the SID length.
    uint size = 44;
    if (*((int*) ace + 29) == 0)
      size = 28U;
    if (*((int*) ace + 30) == 0)
      size -= 16U;
    return GetLengthSid((void*) ((byte*) ace + 8L)) + size;
  }

  internal static unsafe byte GetAuditObjectAceType(ATL.CSacl.CAuditObjectAce* ace) => 7;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsAuditObjectAceValid(ATL.CSacl.CAuditObjectAce* ace) => true;

  internal static unsafe void CloseConnection(soap_connection.Connection* connection)
  {
    // The handles at offsets 4 and 8 are closed before the handle at offset 0.
    CloseConnectionHandles(connection);
    uint handle = *(uint*) connection;
    // A zero handle means nothing is open. After closing, the slot is zeroed so a repeat call does
    // nothing.
    if (handle == 0U)
      return;
    InternetCloseHandle(handle);
    *(int*) connection = 0;
  }

  internal static unsafe void CloseConnectionHandles(soap_connection.Connection* connection)
  {
    // Each handle is closed only when non-zero and then zeroed, so this can run more than once.
    uint sessionHandle = *((uint*) connection + 1);
    if (sessionHandle != 0U)
    {
      InternetCloseHandle(sessionHandle);
      *((int*) connection + 1) = 0;
    }
    uint requestHandle = *((uint*) connection + 2);
    if (requestHandle == 0U)
      return;
    InternetCloseHandle(requestHandle);
    *((int*) connection + 2) = 0;
  }

  internal static unsafe void ReleaseHttpConnection(NativeRuntime.ExceptionHttpConnection* exception) => dly((HeaderTailBuffer*) exception);

  internal static unsafe jh* ResetJh(jh* handle)
  {
    *(int*) handle = 0;
    return handle;
  }

  internal static unsafe SoapOSF.SaveActivity* GetSaveActivity(SoapOSF.SaveActivity* activity) => activity;

  internal static unsafe void ResetSaveActivity(SoapOSF.SaveActivity* activity)
  {
  }

  /// <summary>
  /// Both BSTR slots are zeroed so that FreeTermInfo will skip them.
  /// </summary>
  internal static unsafe CTermInfo* InitTermInfo(CTermInfo* term)
  {
    *(int*) term = 0;
    *((int*) term + 1) = 0;
    return term;
  }

  [SpecialName]
  internal static unsafe CTermInfo* CopyTermInfo(CTermInfo* term, CTermInfo* info)
  {
    *(int*) term = SysAllocStringByteLen(*(int*) info, SysStringByteLen(*(int*) info));
    *((int*) term + 1) = SysAllocStringByteLen(*((int*) info + 1), SysStringByteLen(*((int*) info + 1)));
    return term;
  }

  /// <summary>
  /// Does exactly what CopyTermInfo does.
  /// </summary>
  internal static unsafe CTermInfo* CloneTermInfo(CTermInfo* term, CTermInfo* info)
  {
    *(int*) term = SysAllocStringByteLen(*(int*) info, SysStringByteLen(*(int*) info));
    *((int*) term + 1) = SysAllocStringByteLen(*((int*) info + 1), SysStringByteLen(*((int*) info + 1)));
    return term;
  }

  internal static unsafe void FreeTermInfo(CTermInfo* term)
  {
    // Non-zero strings are freed, but the slots are not zeroed. Call ResetTermInfo before freeing
    // the same record again.
    uint first = *(uint*) term;
    if (first != 0U)
      SysFreeString(first);
    uint second = *((uint*) term + 1);
    if (second == 0U)
      return;
    SysFreeString(second);
  }

  internal static unsafe void ResetTermInfo(CTermInfo* term)
  {
    *(int*) term = 0;
    *((int*) term + 1) = 0;
  }

  [SpecialName]
  internal static unsafe CCategoryInfo* CopyCategoryInfo(CCategoryInfo* category, CCategoryInfo* info)
  {
    *(int*) category = SysAllocStringByteLen(*(int*) info, SysStringByteLen(*(int*) info));
    *((int*) category + 1) = SysAllocStringByteLen(*((int*) info + 1), SysStringByteLen(*((int*) info + 1)));
    return category;
  }

  [SpecialName]
  internal static unsafe CCategoryInfo2* CopyCategoryInfo2(CCategoryInfo2* category, CCategoryInfo2* info)
  {
    *(int*) category = *(int*) info;
    *((int*) category + 1) = SysAllocStringByteLen(*((int*) info + 1), SysStringByteLen(*((int*) info + 1)));
    return category;
  }

  internal static unsafe CLogTerm* InitLogTerm(CLogTerm* term)
  {
    ResetLogTerm(term);
    return term;
  }

  internal static unsafe void FreeLogTerm(CLogTerm* term)
  {
    // Frees the three BSTR slots at offsets 0, 4 and 8 without zeroing them.
    uint first = *(uint*) term;
    if (first != 0U)
      SysFreeString(first);
    uint second = *((uint*) term + 1);
    if (second != 0U)
      SysFreeString(second);
    uint third = *((uint*) term + 2);
    if (third == 0U)
      return;
    SysFreeString(third);
  }

  /// <summary>
  /// Zeroes the three string slots, the three ints at offsets 12 to 20 and the double at offset 24:
  /// the 32 bytes that GetKfAt steps by.
  /// </summary>
  internal static unsafe void ResetLogTerm(CLogTerm* term)
  {
    *(int*) term = 0;
    *((int*) term + 1) = 0;
    *((int*) term + 2) = 0;
    *((int*) term + 3) = 0;
    *((int*) term + 4) = 0;
    *((int*) term + 5) = 0;
    *((double*) term + 3) = 0.0;
  }

  /// <summary>
  /// Unlike CopyTermInfo, SysAllocString copies only up to the first null character.
  /// </summary>
  [SpecialName]
  internal static unsafe CLogTerm* CopyLogTerm(CLogTerm* term, CLogTerm* obj)
  {
    *(int*) term = SysAllocString(*(uint*) obj);
    *((int*) term + 1) = SysAllocString(*((uint*) obj + 1));
    *((int*) term + 2) = SysAllocString(*((uint*) obj + 2));
    *((int*) term + 3) = *((int*) obj + 3);
    *((int*) term + 4) = *((int*) obj + 4);
    *((int*) term + 5) = *((int*) obj + 5);
    *((double*) term + 3) = *((double*) obj + 3);
    return term;
  }

  internal static unsafe CLogUrl* InitLogUrl(CLogUrl* url)
  {
    ResetLogUrl(url);
    return url;
  }

  internal static unsafe void ReleaseLogUrl(CLogUrl* url)
  {
    FreeLogUrlStrings(url);
    ResetLogUrl(url);
  }

  /// <summary>
  /// Offset 44 holds the category count and offsets 52 to 88 hold ten category slots. The int at
  /// offset 48 starts at 1, not 0.
  /// </summary>
  internal static unsafe void ResetLogUrl(CLogUrl* url)
  {
    *(int*) url = 0;
    *((int*) url + 1) = 0;
    *((int*) url + 2) = 0;
    *((int*) url + 3) = 0;
    *((int*) url + 4) = 0;
    *((sbyte*) url + 20L) = (sbyte) 0;
    *((int*) url + 6) = 0;
    *((double*) url + 4) = 0.0;
    *((sbyte*) url + 40L) = (sbyte) 0;
    *((int*) url + 12) = 1;
    *((int*) url + 11) = 0;
    *((int*) url + 13) = 0;
    *((int*) url + 14) = 0;
    *((int*) url + 15) = 0;
    *((int*) url + 16) = 0;
    *((int*) url + 17) = 0;
    *((int*) url + 18) = 0;
    *((int*) url + 19) = 0;
    *((int*) url + 20) = 0;
    *((int*) url + 21) = 0;
    *((int*) url + 22) = 0;
  }

  /// <summary>
  /// Frees the five BSTRs at offsets 0 to 16 and sets the category count to 0. It does not zero the
  /// string slots; ReleaseLogUrl does that afterwards.
  /// </summary>
  internal static unsafe void FreeLogUrlStrings(CLogUrl* url)
  {
    uint first = *(uint*) url;
    if (first != 0U)
      SysFreeString(first);
    uint second = *((uint*) url + 1);
    if (second != 0U)
      SysFreeString(second);
    uint third = *((uint*) url + 2);
    if (third != 0U)
      SysFreeString(third);
    uint fourth = *((uint*) url + 3);
    if (fourth != 0U)
      SysFreeString(fourth);
    uint fifth = *((uint*) url + 4);
    if (fifth != 0U)
      SysFreeString(fifth);
    *((int*) url + 11) = 0;
  }

  /// <summary>
  /// Duplicates the five strings and copies the scalars. The target's categories are cleared first
  /// and then refilled from obj's slots using obj's count.
  /// </summary>
  [SpecialName]
  internal static unsafe CLogUrl* CopyLogUrl(CLogUrl* url, CLogUrl* obj)
  {
    *(int*) url = SysAllocString(*(uint*) obj);
    *((int*) url + 1) = SysAllocString(*((uint*) obj + 1));
    *((int*) url + 2) = SysAllocString(*((uint*) obj + 2));
    *((int*) url + 3) = SysAllocString(*((uint*) obj + 3));
    *((int*) url + 4) = SysAllocString(*((uint*) obj + 4));
    *((sbyte*) url + 20L) = *((sbyte*) obj + 20L);
    *((int*) url + 6) = *((int*) obj + 6);
    *((double*) url + 4) = *((double*) obj + 4);
    *((sbyte*) url + 40L) = *((sbyte*) obj + 40L);
    *((int*) url + 12) = *((int*) obj + 12);
    *((int*) url + 11) = 0;
    *((int*) url + 13) = 0;
    *((int*) url + 14) = 0;
    *((int*) url + 15) = 0;
    *((int*) url + 16) = 0;
    *((int*) url + 17) = 0;
    *((int*) url + 18) = 0;
    *((int*) url + 19) = 0;
    *((int*) url + 20) = 0;
    *((int*) url + 21) = 0;
    *((int*) url + 22) = 0;
    CopyLogUrlCategories(url, (int*) obj + 13, (uint) *((int*) obj + 11));
    return url;
  }

  /// <summary>
  /// The count is capped at the ten slots, e.g. size 14 copies 10 entries and size 3 copies 3. A
  /// size of 0 just sets the count to 0.
  /// </summary>
  internal static unsafe void CopyLogUrlCategories(CLogUrl* url, int* cat, uint size)
  {
    if (size > 0U)
    {
      uint count;
      if (size <= 10U)
      {
        count = size;
      }
      else
      {
        count = 10U;
      }
      *((int*) url + 11) = (int) count;
      int index = 0;
      if (0 >= (int) count)
        return;
      // Entries go into consecutive slots from offset 52. The loop stops at the stored count, not
      // at the size argument.
      int* target = (int*) ((byte*) url + 52L);
      do
      {
        *target = cat[index];
        ++index;
        ++target;
      }
      while (index < *((int*) url + 11));
    }
    else
      *((int*) url + 11) = 0;
  }

  /// <summary>
  /// Zeroes the count and all ten category slots, but leaves strings and scalars alone.
  /// </summary>
  internal static unsafe void ClearLogUrlCategories(CLogUrl* url)
  {
    *((int*) url + 11) = 0;
    *((int*) url + 13) = 0;
    *((int*) url + 14) = 0;
    *((int*) url + 15) = 0;
    *((int*) url + 16) = 0;
    *((int*) url + 17) = 0;
    *((int*) url + 18) = 0;
    *((int*) url + 19) = 0;
    *((int*) url + 20) = 0;
    *((int*) url + 21) = 0;
    *((int*) url + 22) = 0;
  }

  /// <summary>
  /// Copies three strings and the scalars at offsets 12, 16 and 28. The int at offset 24 is set to
  /// 0 rather than copied.
  /// </summary>
  [SpecialName]
  internal static unsafe CLogUrlShort* CopyLogUrlShort(CLogUrlShort* url, CLogUrlShort* obj)
  {
    *(int*) url = SysAllocString(*(uint*) obj);
    *((int*) url + 1) = SysAllocString(*((uint*) obj + 1));
    *((int*) url + 2) = SysAllocString(*((uint*) obj + 2));
    *((sbyte*) url + 12L) = *((sbyte*) obj + 12L);
    *((double*) url + 2) = *((double*) obj + 2);
    *((sbyte*) url + 28L) = *((sbyte*) obj + 28L);
    *((int*) url + 6) = 0;
    return url;
  }

  /// <summary>
  /// Duplicates the string at offset 0 and copies the double at offset 8 and the ints at 16 and 20.
  /// The 4 bytes at offset 4 are left unchanged.
  /// </summary>
  [SpecialName]
  internal static unsafe CLogTraffic* CopyLogTraffic(CLogTraffic* traffic, CLogTraffic* obj)
  {
    *(int*) traffic = SysAllocString(*(uint*) obj);
    *((double*) traffic + 1) = *((double*) obj + 1);
    *((int*) traffic + 4) = *((int*) obj + 4);
    *((int*) traffic + 5) = *((int*) obj + 5);
    return traffic;
  }

  [SpecialName]
  internal static unsafe statinfo.ConnectionToOSF.StatTerm* CopyStatTerm(statinfo.ConnectionToOSF.StatTerm* term, statinfo.ConnectionToOSF.StatTerm* st)
  {
    *(int*) term = *(int*) st;
    *((int*) term + 1) = *((int*) st + 1);
    return term;
  }

  /// <summary>
  /// cnf clears the tree; the same pointer is passed as both head and allocator.
  /// </summary>
  internal static unsafe void ClearStdJu(std.ju* tree) => cnf((TreeHead*) tree, (TreeAllocator*) tree);

  /// <summary>
  /// True for the values -1, 12 and 18.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsReservedTypeUrl(Domain.TypeURL type) => type == (Domain.TypeURL) (-1) || type == (Domain.TypeURL) 12 || type == (Domain.TypeURL) 18;

  /// <summary>
  /// True for the values 0, 13 and 19.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsSpecialTypeUrl(Domain.TypeURL type) => type == (Domain.TypeURL) 0 || type == (Domain.TypeURL) 13 || type == (Domain.TypeURL) 19;

  internal static unsafe void* ReleasePageHeader(AnalysisBuffer.PageHeader* header, uint flags)
  {
    // The tail at offset 20 is always released. The 24-byte header itself is deleted only when bit
    // 0 of flags is set, e.g. flags 1 frees it and flags 0 does not.
    HeaderTail* tail = (HeaderTail*) ((byte*) header + 20L);
    dly((HeaderTailBuffer*) tail);
    if (((int) flags & 1) != 0)
      delete((void*) header, 24U);
    return (void*) header;
  }

  internal static unsafe RalnoVex.sTermVersion* ResetTermVersion(RalnoVex.sTermVersion* version)
  {
    *(long*) version = 0L;
    return version;
  }

  internal static unsafe jw* ResetJw(jw* pointer)
  {
    *(int*) pointer = 0;
    return pointer;
  }

  internal static unsafe jx* ResetJx(jx* pointer)
  {
    *(int*) pointer = 0;
    return pointer;
  }

  internal static unsafe jy* ResetJy(jy* pointer)
  {
    *(int*) pointer = 0;
    return pointer;
  }

  internal static unsafe jz* ResetJz(jz* pointer)
  {
    *(int*) pointer = 0;
    return pointer;
  }

  internal static unsafe ka* ResetKa(ka* pointer)
  {
    *(int*) pointer = 0;
    return pointer;
  }

  internal static unsafe kb* ResetKb(kb* pointer)
  {
    *(int*) pointer = 0;
    return pointer;
  }

  /// <summary>
  /// Returns the stored interface pointer. If it is zero, _com_issue_error is raised instead.
  /// </summary>
  internal static unsafe CFilteringLib.IManager2* GetKbInterface(kb* pointer)
  {
    uint value = *(uint*) pointer;
    if (new IntPtr((long) value) != IntPtr.Zero)
      return (CFilteringLib.IManager2*) value;
    // The null return is reached only if _com_issue_error returns.
    _com_issue_error(-2147467261);
    return (CFilteringLib.IManager2*) null;
  }

  internal static unsafe void ReleaseKc(kc* buffer)
  {
    // The buffer is released through exp only when the byte at offset 24 is zero.
    if (*((byte*) buffer + 24L) != (byte) 0)
      return;
    exp(*((uint*) buffer + 5));
  }

  /// <summary>
  /// The flag at offset 24 is cleared, so ReleaseKc will free this allocation.
  /// </summary>
  internal static unsafe kc* InitKc(kc* buffer, uint maxSize)
  {
    *((sbyte*) buffer + 24L) = (sbyte) 0;
    *((int*) buffer + 4) = (int) maxSize;
    uint byteCount;
    // Each element takes 4 bytes. Sizes above 0x3FFFFFFF would overflow, so they request
    // uint.MaxValue instead, e.g. 100 gives 400 bytes and 0x40000000 gives uint.MaxValue.
    if (maxSize <= 1073741823U)
      byteCount = maxSize << 2;
    else
      byteCount = uint.MaxValue;
    *((int*) buffer + 5) = exl(byteCount);
    *((int*) buffer + 3) = 0;
    return buffer;
  }

  internal static unsafe CFilteringLib.IFilter2* GetKaInterface(ka* pointer)
  {
    // Like GetKbInterface: the stored pointer, or _com_issue_error when it is zero.
    uint value = *(uint*) pointer;
    if (new IntPtr((long) value) != IntPtr.Zero)
      return (CFilteringLib.IFilter2*) value;
    _com_issue_error(-2147467261);
    return (CFilteringLib.IFilter2*) null;
  }

  /// <summary>
  /// Ownership moves: the source slot is zeroed, so only the target will release the interface.
  /// </summary>
  internal static unsafe ka* MoveKa(ka* pointer, ka* cp)
  {
    *(int*) pointer = *(int*) cp;
    *(int*) cp = 0;
    return pointer;
  }

  /// <summary>
  /// Returns the stored interface pointer, or raises _com_issue_error when it is zero.
  /// </summary>
  internal static unsafe CFilteringLib.IFilter* GetJzInterface(jz* pointer)
  {
    uint value = *(uint*) pointer;
    if (new IntPtr((long) value) != IntPtr.Zero)
      return (CFilteringLib.IFilter*) value;
    _com_issue_error(-2147467261);
    return (CFilteringLib.IFilter*) null;
  }

  /// <summary>
  /// Moves the pointer and zeroes the source, like MoveKa.
  /// </summary>
  internal static unsafe jz* MoveJz(jz* pointer, jz* cp)
  {
    *(int*) pointer = *(int*) cp;
    *(int*) cp = 0;
    return pointer;
  }

  internal static unsafe CLogUrl* GetKdAt(
    std.kd* vector,
    uint _Pos)
  {
    // Element _Pos sits _Pos * 96 bytes after the base pointer, e.g. 2 gives base + 192. _Pos must
    // be below the element count.
    return (CLogUrl*) ((int) _Pos * 96 + *(int*) vector);
  }

  internal static unsafe void ClearKd(std.kd* vector) => cgb(vector);

  internal static unsafe std.kd* InitKdWithCount(
    std.kd* vector,
    uint _Count,
    UrlAllocator* _Al)
  {
    *(int*) vector = 0;
    *((int*) vector + 1) = 0;
    *((int*) vector + 2) = 0;
    cnb(vector, _Count);
    return vector;
  }

  internal static unsafe UrlAllocator* GetKeAllocator(UrlAllocator* allocator) => allocator;

  internal static unsafe CLogTerm* GetKfAt(std.kf* vector, uint _Pos)
  {
    // Element _Pos sits _Pos * 32 bytes after the base pointer, the size of one CLogTerm.
    return (CLogTerm*) ((int) _Pos * 32 + *(int*) vector);
  }

  internal static unsafe void ClearKf(std.kf* vector) => cgc(vector);

  internal static unsafe std.kf* InitKfWithCount(
    std.kf* vector,
    uint _Count,
    TermAllocator* _Al)
  {
    *(int*) vector = 0;
    *((int*) vector + 1) = 0;
    *((int*) vector + 2) = 0;
    cnd(vector, _Count);
    return vector;
  }

  internal static unsafe TermAllocator* GetKgAllocator(TermAllocator* allocator) => allocator;

  internal static unsafe CFilteringLib.ILogs2* GetJyInterface(jy* pointer)
  {
    // Returns the stored interface pointer, or raises _com_issue_error when it is zero.
    uint value = *(uint*) pointer;
    if (new IntPtr((long) value) != IntPtr.Zero)
      return (CFilteringLib.ILogs2*) value;
    _com_issue_error(-2147467261);
    return (CFilteringLib.ILogs2*) null;
  }

  internal static unsafe std.kh* AdvanceKh(std.kh* iterator)
  {
    *(int*) iterator = *(int*) iterator + 8;
    return iterator;
  }

  internal static unsafe PointerSlot* GetKhPointer(std.kh* iterator) => *(PointerSlot**) iterator;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool NotEqualsKi(std.ki* iterator, std.ki* _Right) => *(int*) iterator != *(int*) _Right;

  internal static unsafe CFilteringLib.IUpdateData* GetJxInterface(jx* pointer)
  {
    // Returns the stored interface pointer, or raises _com_issue_error when it is zero.
    uint value = *(uint*) pointer;
    if (new IntPtr((long) value) != IntPtr.Zero)
      return (CFilteringLib.IUpdateData*) value;
    _com_issue_error(-2147467261);
    return (CFilteringLib.IUpdateData*) null;
  }

  internal static unsafe CFilteringLib.IAuthorize* GetJwInterface(jw* pointer)
  {
    // Returns the stored interface pointer, or raises _com_issue_error when it is zero.
    uint value = *(uint*) pointer;
    if (new IntPtr((long) value) != IntPtr.Zero)
      return (CFilteringLib.IAuthorize*) value;
    _com_issue_error(-2147467261);
    return (CFilteringLib.IAuthorize*) null;
  }

  /// <summary>
  /// Clears the tree through cnf, as ClearStdJu does.
  /// </summary>
  internal static unsafe void ClearHn(TreeBase* tree) => cnf((TreeHead*) tree, (TreeAllocator*) tree);

  internal static unsafe void ClearKj(std.kj* vector) => cgn(vector);

  [SpecialName]
  internal static unsafe std.kj* CopyKj(std.kj* vector, std.kj* _Right)
  {
    *(int*) vector = 0;
    *((int*) vector + 1) = 0;
    *((int*) vector + 2) = 0;
    std.kj* lastPtr = (std.kj*) ((byte*) _Right + 4L);
    // The element count is the byte distance between the first two pointers divided by 8, e.g.
    // 0x1000 to 0x1018 gives 3.
    cnh(vector, (uint) (*(int*) lastPtr - *(int*) _Right >> 3), (OsfEntry**) _Right, (OsfEntry**) lastPtr);
    return vector;
  }

  /// <summary>
  /// Count = (second pointer - first pointer) &gt;&gt; 3, since elements are 8 bytes.
  /// </summary>
  internal static unsafe uint GetJsCount(PointerVector* vector) => (uint) (*((int*) vector + 1) - *(int*) vector >> 3);
}
