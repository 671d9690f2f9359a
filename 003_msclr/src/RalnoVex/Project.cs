/*
 * Wraps native objects, reached through raw pointers, in disposable managed classes, and adds
 * static helpers for domain checks. The wrappers read fields at fixed offsets or forward calls to
 * Module1. PageHeaderSafe and ProcessControllerSafe free their memory in Dispose and null the
 * pointer. CheckDomain passes three strings through marshal_context instances to a native
 * comparison, and it sorts domain type codes into fixed sets.
 */
using System;
using System.Runtime.InteropServices;

using msclr.interop;

namespace RalnoVex
{	
	public class ProcessData
	{
	}

	/// <summary>
	/// Owns one native controller pointer and forwards it to Module1 functions. Each call ends with
	/// GC.KeepAlive so the wrapper stays reachable until the native call has returned.
	/// </summary>
	public class ProcessControllerSafe : IDisposable
	{
		unsafe private ProcessController* m_controller;
		/// <summary>
		/// The controller is deleted only when its pointer is non-null; the flag 1 asks the native
		/// side to free the memory too. The pointer is cleared, so a second Dispose frees nothing.
		/// </summary>
		unsafe void clean_up_native() { ProcessController* pTemp = m_controller; if (pTemp != null) { Module1.ProcessController_delete(pTemp, 1); m_controller = null; } GC.KeepAlive(this); }
		public unsafe void Init() { Module1.ProcessController_Init(m_controller); GC.KeepAlive(this); }
		public unsafe void KillUnwantable() { Module1.ProcessController_KillUnwantable(m_controller); GC.KeepAlive(this); }

		/// <summary>
		/// Native memory is released only when disposing is true; a call with false frees nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		if (disposing)
			{
				clean_up_native();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

	}
	
	/// <summary>
	/// Reads a 24-byte native header with this layout: a flag byte at offset 0, then ints at
	/// offsets 4 (LengthHeader), 8 (LengthContent), 12 (GetEncoding) and 16 (content type), and a
	/// buffer object at offset 20.
	/// </summary>
	public class PageHeaderSafe : IDisposable
	{
		unsafe private AnalysisBuffer.PageHeader* m_pPageHeader;
		unsafe void clean_up_native() 
		{
			AnalysisBuffer.PageHeader* pTemp = m_pPageHeader; 
			if (pTemp != null) 
			{ 
				// The embedded buffer at byte 20 is destructed before the 24-byte block is freed,
				// because freeing the block first would leave the destructor working on released
				// memory.
				Module1.HeaderTailBuffer_Destruct((ATL.HeaderTailBuffer*)(ATL.HeaderTail*)((byte*)pTemp + 20));
				Module1.operator_delete((void*)pTemp, 24 );
				m_pPageHeader = null;
			} 
			GC.KeepAlive(this); 
		}

		[return:MarshalAs(UnmanagedType.U1)] public unsafe Boolean IsHTTP() { Boolean ret = (*(byte*)m_pPageHeader != 0);  GC.KeepAlive(this); return ret; }
		/// <summary>
		/// Only content type value 1 counts as HTML; slot [4] is the same int that GetContentType
		/// returns.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] public unsafe Boolean IsHtml() {Boolean ret = ((int*)m_pPageHeader)[4] == 1 ; GC.KeepAlive(this); return ret; }
		public unsafe ContentType.Content GetContentType() { ContentType.Content ret = (ContentType.Content)((int*)m_pPageHeader)[4]; GC.KeepAlive(this); return ret; }
		public unsafe int LengthHeader() { int ret = ((int*)m_pPageHeader)[1]; GC.KeepAlive(this); return ret; }
		public unsafe int LengthContent() { int ret = ((int*)m_pPageHeader)[2]; GC.KeepAlive(this); return ret; }
		public unsafe AnalysisBuffer.PageHeader.Encoding GetEncoding() { AnalysisBuffer.PageHeader.Encoding ret = (AnalysisBuffer.PageHeader.Encoding)((int*)m_pPageHeader)[3]; GC.KeepAlive(this); return ret; }
		
		protected virtual void Dispose(bool disposing)
		{
		if (disposing)
			{
				clean_up_native();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	public partial class HTTPPageSafe : IDisposable
	{
		unsafe private AnalysisBuffer.PageHeader* m_pPageHeader;
		/// <summary>
		/// GetEncoding reads int 0 of this page rather than the header's slot [3], and isFoundTerms
		/// reads this page's title and text status.
		/// </summary>
		unsafe private AnalysisBuffer.HTTPPage* m_pHTTPPage;

		[return:MarshalAs(UnmanagedType.U1)] public unsafe Boolean IsHTTP() { Boolean ret = (*(byte*)m_pPageHeader != 0);  GC.KeepAlive(this); return ret; }
		[return:MarshalAs(UnmanagedType.U1)] public unsafe Boolean IsHtml() {Boolean ret = ((int*)m_pPageHeader)[4] == 1 ; GC.KeepAlive(this); return ret; }
		public unsafe ContentType.Content GetContentType() { ContentType.Content ret = (ContentType.Content)((int*)m_pPageHeader)[4]; GC.KeepAlive(this); return ret; }
		public unsafe int LengthHeader() { int ret = ((int*)m_pPageHeader)[1]; GC.KeepAlive(this); return ret; }
		public unsafe int LengthContent() { int ret = ((int*)m_pPageHeader)[2]; GC.KeepAlive(this); return ret; }
		public unsafe AnalysisBuffer.PageHeader.Encoding GetEncoding() { AnalysisBuffer.PageHeader.Encoding ret = (AnalysisBuffer.PageHeader.Encoding)((int*)m_pHTTPPage)[0]; GC.KeepAlive(this); return ret; }
		/// <summary>
		/// True when either status equals 3; for example, title 3 with text 0 gives true.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] public unsafe Boolean isFoundTerms() {Boolean ret = m_pHTTPPage->m_TitleStatus == 3 || m_pHTTPPage->m_TextStatus == 3; GC.KeepAlive(this); return ret; }
		
		protected virtual void Dispose(bool disposing)
		{
		if (disposing)
			{
				clean_up_native();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	public class LoadDataFromOSF
	{
	}
	
	public class CheckUrlParams
	{
		public Boolean bConnectionBan;
		public Boolean bMonitoring;
		public Boolean bUrlIsProccess;
		public int typeDomain;
		public uint nCategories;
		public int[]  categories;
	}
	
	public class CheckDomain
	{
		[return:MarshalAs(UnmanagedType.U1)] 
        public static unsafe Boolean CheckParam(string query, string param, string value)
        {
            // Each string gets its own context, and the nested usings dispose them only after
            // QueryParamEquals has returned.
            using(marshal_context CliContext = new marshal_context())
             using(marshal_context CliContext2 = new marshal_context())
              using(marshal_context CliContext3 = new marshal_context())
                return Module1.QueryParamEquals(CliContext3.marshal_as(query), CliContext2.marshal_as(param), CliContext.marshal_as(value));
        }
        /// <summary>
        /// The black and white sets share no value, so a code such as 12 matches at most one list;
        /// a code outside both, such as 5, matches neither.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)] public static Boolean IsBlackList(int typeDomain){return (typeDomain == -1 || typeDomain == 12 || typeDomain == 18);}
       [return:MarshalAs(UnmanagedType.U1)] public static Boolean IsWhiteList(int typeDomain){return (typeDomain == 0 || typeDomain == 13 || typeDomain == 19);}
	}

	public class TLSErrorDomain
	{
		
		public static void ClearErrorDomains(int idLast)
		{
		}
			
		public class DataIPError
		{
			public uint ipaddress;
			public string domain;
		}
	}
}

namespace cliext
{
    internal struct FeatureFlags
    {
        public static bool value = true;
    }

}
