/*
 * Reads where the Windows shell taskbar sits, its screen rectangle, and whether it auto-hides or
 * stays on top, using SHAppBarMessage. Init runs from the constructor and can be called again to
 * refresh the properties. It finds the taskbar window by class name, then sends GetTaskbarPos and
 * GetState with the same APPBARDATA. The enums and structs mirror the native appbar declarations,
 * so their values and field order must match the Win32 layout.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Fence.Controls
{
    /// <summary>
    /// Implements the Windows XP Taskbar as a C#-Object
    /// </summary>
    public sealed class Taskbar
    {
        public Rectangle Bounds { get; private set; }

        public TaskbarPosition Position { get; private set; }

        public Point Location
        {
            get { return Bounds.Location; }
        }

        public Size Size
        {
            get { return Bounds.Size; }
        }

        public bool AlwaysOnTop { get; private set; }


        public bool AutoHide { get; private set; }


        /// <summary>
        /// This is the taskbar's window class. FindWindow with a null title matches any window of
        /// this class.
        /// </summary>
        private const string ClassName = "Shell_TrayWnd";

        public Taskbar()
        {
            Init();
        }

        public void Init()
        {
            IntPtr hWnd = User32.FindWindow(ClassName, null);
            var data = new APPBARDATA();
            data.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
            data.hWnd = hWnd;
            IntPtr result = Shell32.SHAppBarMessage(ABM.GetTaskbarPos, ref data);
            // A zero result means the position query failed. The fallback reports the bottom edge
            // with a 0,0,0,0 rectangle.
            if (result == IntPtr.Zero)
            {
                data.uEdge = ABE.Bottom;
                data.rc.bottom = data.rc.top = data.rc.left = data.rc.right = 0;
            }

            // ABE values 0 to 3 line up with TaskbarPosition Left to Bottom, so a direct cast is
            // enough. Init never yields Unknown.
            Position = (TaskbarPosition)data.uEdge;
            // For example, left 0, top 1040, right 1920, bottom 1080 gives Location (0,1040) and
            // Size 1920x40.
            Bounds = Rectangle.FromLTRB(data.rc.left, data.rc.top, data.rc.right, data.rc.bottom);

            data.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
            result = Shell32.SHAppBarMessage(ABM.GetState, ref data);
            // The result is a bit mask. For example, 3 sets both flags and 1 sets only AutoHide.
            int state = result.ToInt32();
            AlwaysOnTop = (state & ABS.AlwaysOnTop) == ABS.AlwaysOnTop;
            AutoHide = (state & ABS.Autohide) == ABS.Autohide;
        }
    }

    /// <summary>
    /// The screen edge the taskbar sits on (ABE values).
    /// </summary>
    public enum TaskbarPosition
    {
        Unknown = -1,
        Left,
        Top,
        Right,
        Bottom,
    }

    #region Native declarations
    /// <summary>
    /// Appbar messages of SHAppBarMessage.
    /// </summary>
    internal enum ABM : uint
    {
        GetState = 0x00000004,
        GetTaskbarPos = 0x00000005,
    }

    /// <summary>
    /// Screen edges of an appbar.
    /// </summary>
    internal enum ABE : uint
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3
    }

    /// <summary>
    /// Appbar state flags returned by ABM.GetState.
    /// </summary>
    internal static class ABS
    {
        public const int Autohide = 0x0000001;
        public const int AlwaysOnTop = 0x0000002;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// Sequential layout keeps the fields in declared order for marshaling. cbSize tells the shell
    /// which structure size is being passed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct APPBARDATA
    {
        public uint cbSize;
        public IntPtr hWnd;
        public uint uCallbackMessage;
        public ABE uEdge;
        public RECT rc;
        public int lParam;
    }

    internal static class User32
    {
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
    }

    internal static class Shell32
    {
        [DllImport("shell32.dll", SetLastError = true)]
        public static extern IntPtr SHAppBarMessage(ABM dwMessage, [In] ref APPBARDATA pData);
    }
    #endregion
}
