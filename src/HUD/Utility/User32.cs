/*
 * Declares Win32 window-style, message and key constants and imports GetWindowLong and
 * SetWindowLong from user32.dll. Callers read a window's style or extended-style word with
 * GWL_STYLE or GWL_EXSTYLE, change bits, and write the value back. The long constants need
 * narrowing to int first.
 */
using System;
using System.Runtime.InteropServices;

namespace KassenNotifier
{
    //http://pinvoke.net/default.aspx/user32.SetWindowLong
    public static class User32
    {
        public const long
            TOOLWINDOW = 0x80,
            NOACTIVATE = 0x08000000;
        public const int
            GWL_STYLE = -16,
            GWL_EXSTYLE = -20,
            WS_EX_CONTEXTHELP = 0x400,
            WS_MAXIMIZEBOX = 0x10000,
            WS_MINIMIZEBOX = 0x20000,
            WS_SYSMENU = 0x80000,
            WM_SYSKEYDOWN = 0x104,
            WM_SYSCOMMAND = 0x112,
            SC_CONTEXTHELP = 0xF180,
            VK_F4 = 0x73;

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hwnd, int index);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hwnd, int index, int value);
    }
}
