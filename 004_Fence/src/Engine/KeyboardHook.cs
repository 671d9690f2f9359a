namespace Fence.Engine {
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	/// <summary>
	/// Handler of a press of the chosen key combination.
	/// </summary>
	public delegate void KeyboardHookEventHandler( KeyboardHookEventArgs e );

	/// <summary>
	/// Global keyboard hook: reports a press of the stealth mode hotkey in any application.
	/// </summary>
	public class KeyboardHook : IDisposable {
		/// <summary>
		/// Hotkey of the stealth mode. LocalDB stores the number, so the values must not change.
		/// </summary>
		public enum KeySetStealthMode {
			CtrlShiftN = 0,
			CtrlS = 1,
			AltShiftS = 2,
			CtrlShiftC = 3
		}

		private const int WH_KEYBOARD_LL = 13;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_SYSKEYDOWN = 0x0104;

		private delegate IntPtr LowLevelKeyboardProc( int nCode, IntPtr wParam, IntPtr lParam );

		[DllImport( "user32.dll", SetLastError = true )]
		private static extern IntPtr SetWindowsHookEx( int idHook, LowLevelKeyboardProc lpfn, IntPtr hMod, uint dwThreadId );

		[DllImport( "user32.dll", SetLastError = true )]
		[return: MarshalAs( UnmanagedType.Bool )]
		private static extern bool UnhookWindowsHookEx( IntPtr hhk );

		[DllImport( "user32.dll" )]
		private static extern IntPtr CallNextHookEx( IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam );

		[DllImport( "user32.dll" )]
		private static extern short GetAsyncKeyState( int vKey );

		[DllImport( "kernel32.dll", CharSet = CharSet.Auto, SetLastError = true )]
		private static extern IntPtr GetModuleHandle( string lpModuleName );

		private KeySetStealthMode mode;
		// The delegate is kept in a field, so that it is not collected while the hook uses it.
		private LowLevelKeyboardProc proc;
		private IntPtr hook = IntPtr.Zero;

		/// <summary>
		/// Raised on the thread that created the hook when the chosen combination is pressed.
		/// </summary>
		public event KeyboardHookEventHandler KeyPressed;

		/// <summary>
		/// Installs the hook for the given combination. The creating thread must run a message loop.
		/// Throws Win32Exception when the hook cannot be installed, also where there is no user32
		/// (Mono outside Windows).
		/// </summary>
		public KeyboardHook( KeySetStealthMode mode ) {
			this.mode = mode;
			proc = HookProc;

			try {
				using( Process process = Process.GetCurrentProcess() )
				using( ProcessModule module = process.MainModule ) {
					hook = SetWindowsHookEx( WH_KEYBOARD_LL, proc, GetModuleHandle( module.ModuleName ), 0 );
				}
			} catch( DllNotFoundException ex ) {
				throw new Win32Exception( ex.Message, ex );
			} catch( EntryPointNotFoundException ex ) {
				throw new Win32Exception( ex.Message, ex );
			}

			if( hook == IntPtr.Zero )
				throw new Win32Exception( Marshal.GetLastWin32Error() );
		}

		private static bool IsKeyDown( Keys key ) {
			return ( GetAsyncKeyState( (int)key ) & 0x8000 ) != 0;
		}

		private bool IsHotkey( Keys key, bool alt, bool shift, bool control ) {
			switch( mode ) {
				case KeySetStealthMode.CtrlShiftN:
					return key == Keys.N && control && shift && !alt;
				case KeySetStealthMode.CtrlS:
					return key == Keys.S && control && !shift && !alt;
				case KeySetStealthMode.AltShiftS:
					return key == Keys.S && alt && shift && !control;
				case KeySetStealthMode.CtrlShiftC:
					return key == Keys.C && control && shift && !alt;
			}
			return false;
		}

		private IntPtr HookProc( int nCode, IntPtr wParam, IntPtr lParam ) {
			if( nCode >= 0 && ( wParam == (IntPtr)WM_KEYDOWN || wParam == (IntPtr)WM_SYSKEYDOWN ) ) {
				// vkCode is the first field of KBDLLHOOKSTRUCT.
				Keys key = (Keys)Marshal.ReadInt32( lParam );
				bool alt = IsKeyDown( Keys.Menu );
				bool shift = IsKeyDown( Keys.ShiftKey );
				bool control = IsKeyDown( Keys.ControlKey );

				if( IsHotkey( key, alt, shift, control ) && KeyPressed != null )
					KeyPressed( new KeyboardHookEventArgs( key, alt, shift, control ) );
			}

			// The keystroke is always passed on to the other hooks and the active window.
			return CallNextHookEx( hook, nCode, wParam, lParam );
		}

		/// <summary>
		/// Removes the hook.
		/// </summary>
		public void Dispose() {
			if( hook != IntPtr.Zero ) {
				UnhookWindowsHookEx( hook );
				hook = IntPtr.Zero;
			}
		}
	}
}
