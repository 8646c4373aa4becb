using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Launcher.Templates
{
    /// <summary>
    /// The calls into user32 and kernel32 that the window helpers use.
    /// </summary>
    internal static class AttributeInstanceTemplate
    {
        /// <summary>
        /// HTCAPTION, the hit-test code that lets a press drag the window.
        /// </summary>
        internal static readonly int HTCAPTION = 2;

        internal delegate IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// CWPRETSTRUCT: the message that a WH_CALLWNDPROCRET hook is handed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct CWPRETSTRUCT
        {
            public IntPtr lResult;
            public IntPtr lParam;
            public IntPtr wParam;
            public uint message;
            public IntPtr hwnd;
        }

        /// <summary>
        /// RECT: left, top, right and bottom.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Hook types.
        /// </summary>
        internal enum HookType
        {
            WH_CALLWNDPROCRET = 12
        }

        /// <summary>
        /// SetWindowPos flags.
        /// </summary>
        [Flags]
        internal enum SetWindowPosFlags : uint
        {
            SWP_ASYNCWINDOWPOS = 0x4000,
            SWP_NOACTIVATE = 0x0010,
            SWP_NOOWNERZORDER = 0x0200,
            SWP_NOSIZE = 0x0001,
            SWP_NOZORDER = 0x0004
        }

        /// <summary>
        /// Window messages.
        /// </summary>
        internal enum WindowMessage
        {
            WM_GETTEXT = 0x000D,
            WM_GETTEXTLENGTH = 0x000E,
            WM_CLOSE = 0x0010,
            WM_NCLBUTTONDOWN = 0x00A1
        }

        /// <summary>
        /// GetWindow commands.
        /// </summary>
        internal enum GetWindowCommand
        {
            GW_OWNER = 4
        }

        [DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx")]
        internal static extern bool UnhookWindowsHookEx(IntPtr hook);

        [DllImport("user32.dll", EntryPoint = "SetWindowsHookEx")]
        internal static extern IntPtr SetWindowsHookEx(HookType hookType, HookProc callback, IntPtr module, uint threadId);

        [DllImport("kernel32", EntryPoint = "GetCurrentThreadId")]
        internal static extern int GetCurrentThreadId();

        [DllImport("user32.dll", EntryPoint = "CallNextHookEx")]
        internal static extern IntPtr CallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        internal static extern bool SetWindowPos(IntPtr window, IntPtr insertAfter, int x, int y, int width, int height, SetWindowPosFlags flags);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        internal static extern bool GetWindowRect(IntPtr window, out RECT rect);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        internal static extern int SendMessage(IntPtr window, WindowMessage message, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        internal static extern int SendMessage(IntPtr window, WindowMessage message, int wParam, StringBuilder lParam);

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        internal static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "BlockInput")]
        internal static extern bool BlockInput(bool block);

        [DllImport("user32.dll", EntryPoint = "FindWindowEx", CharSet = CharSet.Auto)]
        internal static extern IntPtr FindWindowEx(IntPtr parent, IntPtr childAfter, string className, string windowTitle);

        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        internal static extern IntPtr FindWindow(string className, string windowTitle);

        [DllImport("user32.dll", EntryPoint = "GetWindow")]
        internal static extern IntPtr GetWindow(IntPtr window, GetWindowCommand command);
    }
}
