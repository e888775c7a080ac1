/*
 * Declares the user32 calls that the window wrappers use to read, walk and drive another program's
 * windows, plus the virtual-key codes they send. The string and StringBuilder SendMessage
 * overloads go to the wide entry point, so their text crosses as UTF-16. GetWindowStyle is the one
 * member with logic of its own, built over a private GetWindowLong.
 */
#region Inclusions
using System;
using System.Runtime.InteropServices;
using System.Text;
#endregion

namespace MelvoVik
{
    // user32.dll 호출 모음
    public static class Win32
    {
        /// <summary>
        /// 가상 키 코드
        /// </summary>
        public enum VKey : int
        {
            RETURN = 0x0D,
            ESCAPE = 0x1B,
            KEY_A = 0x41,
            KEY_I = 0x49,
            KEY_N = 0x4E,
            KEY_R = 0x52,
            KEY_Y = 0x59
        }

        /// <summary>
        /// Index that makes GetWindowLong return the window's style bits.
        /// </summary>
        private const int GWL_STYLE = -16;

        /// <summary>
        /// 창 스타일 (GWL_STYLE)
        /// </summary>
        public static uint GetWindowStyle(IntPtr hWnd)
        {
            // GetWindowLong yields a signed int, and the cast keeps the same 32 bits as unsigned,
            // so a style with the top bit set reads as a large positive value instead of a
            // negative one.
            return (uint)GetWindowLong(hWnd, GWL_STYLE);
        }

        [DllImport("user32.dll")]
        public static extern int GetDlgCtrlID(IntPtr hWnd);

        // The int overload is the ANSI entry point: RichEdit20W hands it an ANSI string pointer,
        // which Windows converts for the Unicode control.
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, string lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, StringBuilder lParam);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongW")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "PostMessageW")]
        internal static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "GetClassNameW", CharSet = CharSet.Unicode)]
        internal static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll")]
        internal static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);
    }
}
