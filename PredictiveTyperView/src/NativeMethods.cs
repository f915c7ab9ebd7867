/*
 * Declares two edit-control message codes and a SendMessage import for sending them with
 * pointer-sized arguments.
 */
using System;
using System.Runtime.InteropServices;

namespace PredictiveTyper.View
{
    internal static class NativeMethods
    {
        public const int EM_LINEINDEX = 0xBB;
        public const int EM_LINELENGTH = 0xC1;

        [DllImport("user32", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessageInt(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
