/*
 * Copies a managed string into unmanaged memory with StringToHGlobalUni, hands its address back
 * through the caller's pointer, and releases it with FreeHGlobal on disposal.
 */
namespace msclr.interop
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	class NativeUnicodeString : context_node_base, IDisposable
	{
		IntPtr _ip;
		
		public unsafe NativeUnicodeString(char** _to_object, string _from_object)
		{
			IntPtr ip = Marshal.StringToHGlobalUni(_from_object);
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
			if(_ip != IntPtr.Zero)
				Marshal.FreeHGlobal(_ip);
			// Zeroing _ip makes any later cleanup a no-op instead of a second FreeHGlobal on the
			// same block.
			_ip = IntPtr.Zero;
			GC.KeepAlive(this);
		}

		protected virtual void Dispose(bool disposing)
		{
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
