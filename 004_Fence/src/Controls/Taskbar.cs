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


        private const string ClassName = "Shell_TrayWnd";

        public Taskbar()
        {
            Init();
        }

        public void Init()
        {
            IntPtr hWnd = User32.FindWindow(ClassName, null);
            var data = new APPBARDATA();
            // SHAppBarMessage needs cbSize set to the structure size.
            data.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
            data.hWnd = hWnd;
            IntPtr result = Shell32.SHAppBarMessage(ABM.GetTaskbarPos, ref data);
            // A zero result means the query failed. Fall back to a bottom edge with an empty
            // rectangle.
            if (result == IntPtr.Zero)
            {
                data.uEdge = ABE.Bottom;
                data.rc.bottom = data.rc.top = data.rc.left = data.rc.right = 0;
            }

            Position = (TaskbarPosition)data.uEdge;
            Bounds = Rectangle.FromLTRB(data.rc.left, data.rc.top, data.rc.right, data.rc.bottom);

            data.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
            result = Shell32.SHAppBarMessage(ABM.GetState, ref data);
            int state = result.ToInt32();
            // The state is a set of bit flags, and both can be set at once.
            AlwaysOnTop = (state & ABS.AlwaysOnTop) == ABS.AlwaysOnTop;
            AutoHide = (state & ABS.Autohide) == ABS.Autohide;
        }
    }
}
