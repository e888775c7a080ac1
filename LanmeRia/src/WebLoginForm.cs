using System;
using System.Runtime.InteropServices;

namespace LanmeRia
{
    /// <summary>
    /// The web sign-in keeps its cookies in WinINet, as Internet Explorer does. The main program
    /// clears them at start and end, so a sign-in does not carry over between runs.
    /// </summary>
    public static class WebLoginForm
    {
        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;
        private const int INTERNET_OPTION_SUPPRESS_BEHAVIOR = 81;
        private const int INTERNET_SUPPRESS_COOKIE_PERSIST = 3;

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int dwBufferLength);

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, ref int lpBuffer, int dwBufferLength);

        /// <summary>
        /// Drops this process's session cookies and keeps the cookies it gets from being written to
        /// disk. Without WinINet (Mono on Linux) there are no such cookies, and nothing is done.
        /// </summary>
        public static void ClearCookie()
        {
            try
            {
                int suppress = INTERNET_SUPPRESS_COOKIE_PERSIST;
                InternetSetOption(IntPtr.Zero, INTERNET_OPTION_SUPPRESS_BEHAVIOR, ref suppress, sizeof(int));
                InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
            }
            catch (DllNotFoundException)
            {
            }
        }
    }
}
