using System;
using System.Runtime.InteropServices;

namespace KassenNotifier
{
    //http://pinvoke.net/default.aspx/user32.SetWindowLong
    public static class User32
    {
        public const long
            TOOLWINDOW = 128,
            NOACTIVATE = 134217728;
        public const int
            GWL_STYLE = -16,
            GWL_EXSTYLE = -20,
            WS_EX_CONTEXTHELP = 1024,
            WS_MAXIMIZEBOX = 65536,
            WS_MINIMIZEBOX = 131072,
            WS_SYSMENU = 524288,
            WM_SYSKEYDOWN = 260,
            WM_SYSCOMMAND = 274,
            SC_CONTEXTHELP = 61824,
            VK_F4 = 115;

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hwnd, int index);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hwnd, int index, int value);
    }
}
