/*
 * Copies a managed string into a new BSTR, writes its address through the caller's pointer and
 * frees it on disposal. Because _ip is zeroed after the free, repeated cleanup frees nothing.
 */
namespace msclr.interop
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	class NativeBstrString : context_node_base, IDisposable
	{
		IntPtr _ip;
		
		public unsafe NativeBstrString(char** _to_object, string from)
		{
			IntPtr ip = Marshal.StringToBSTR(from);
			_ip = ip;
			*_to_object = (char*)_ip.ToPointer();
			GC.KeepAlive(this);
		}

		void clean_up_native()
		{
		clean_up();
		}
		void clean_up()
		{
			if (_ip != IntPtr.Zero)
				Marshal.FreeBSTR(_ip);
			_ip = IntPtr.Zero;
			GC.KeepAlive(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Both branches free the BSTR, so cleanup does not depend on the flag.
			if (disposing)
			{
				clean_up();
			}
			else
			{
				clean_up();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	};
}
