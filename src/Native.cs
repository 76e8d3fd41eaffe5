/*
 * P/Invoke declarations for user32: registered window messages, posting messages, the message
 * filter that lets lower integrity processes reach a window, and reading and writing extended
 * window styles. SetLastError lets callers read the Win32 error through Marshal.GetLastWin32Error
 * after a failed call.
 */
using System;
using System.Runtime.InteropServices;

namespace WindowGrid
{
    public static class Native
    {
        /// <summary>
        /// The values go straight to ChangeWindowMessageFilterEx, so they must match its Win32
        /// MSGFLT constants.
        /// </summary>
        public enum ChangeWindowMessageFilterExAction : uint
        {
            Reset = 0,
            Allow = 1,
            Disallow = 2
        }

        /// <summary>
        /// The GetWindowLong/SetWindowLong index of the extended style.
        /// </summary>
        public const int GWL_EXSTYLE = -20;

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint RegisterWindowMessage(string lpString);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool ChangeWindowMessageFilterEx(IntPtr hWnd, uint message, ChangeWindowMessageFilterExAction action, IntPtr pChangeFilterStruct);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
