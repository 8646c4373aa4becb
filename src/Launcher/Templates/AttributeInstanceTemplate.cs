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
        internal static readonly int int_0 = 2;

        internal delegate IntPtr Candidate(int code, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// CWPRETSTRUCT: the message that a WH_CALLWNDPROCRET hook is handed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct StatusReaderList
        {
            public IntPtr intptr_0;
            public IntPtr intptr_1;
            public IntPtr intptr_2;
            public uint uint_0;
            public IntPtr intptr_3;
        }

        /// <summary>
        /// RECT: left, top, right and bottom.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Pool
        {
            public int int_0;
            public int int_1;
            public int int_2;
            public int int_3;
        }

        /// <summary>
        /// Hook types.
        /// </summary>
        internal enum GenericFontFamilies
        {
            const_12 = 12
        }

        /// <summary>
        /// SetWindowPos flags.
        /// </summary>
        [Flags]
        internal enum MOUSEEVENTF : uint
        {
            flag_0 = 0x4000,
            flag_5 = 0x0010,
            flag_8 = 0x0200,
            flag_12 = 0x0001,
            flag_13 = 0x0004
        }

        /// <summary>
        /// Window messages.
        /// </summary>
        internal enum ScannerAttributeKind
        {
            const_11 = 0x000D,
            const_12 = 0x000E,
            const_14 = 0x0010,
            const_79 = 0x00A1
        }

        /// <summary>
        /// GetWindow commands.
        /// </summary>
        internal enum Annotation
        {
            const_4 = 4
        }

        [DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx")]
        internal static extern bool smethod_1(IntPtr hook);

        [DllImport("user32.dll", EntryPoint = "SetWindowsHookEx")]
        internal static extern IntPtr smethod_2(GenericFontFamilies hookType, Candidate callback, IntPtr module, uint threadId);

        [DllImport("kernel32", EntryPoint = "GetCurrentThreadId")]
        internal static extern int smethod_3();

        [DllImport("user32.dll", EntryPoint = "CallNextHookEx")]
        internal static extern IntPtr smethod_4(IntPtr hook, int code, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        internal static extern bool smethod_5(IntPtr window, IntPtr insertAfter, int x, int y, int width, int height, MOUSEEVENTF flags);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        internal static extern bool smethod_6(IntPtr window, out Pool rect);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        internal static extern int smethod_7(IntPtr window, ScannerAttributeKind message, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        internal static extern int smethod_8(IntPtr window, ScannerAttributeKind message, int wParam, StringBuilder lParam);

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        internal static extern bool smethod_10();

        [DllImport("user32.dll", EntryPoint = "BlockInput")]
        internal static extern bool smethod_18(bool block);

        [DllImport("user32.dll", EntryPoint = "FindWindowEx", CharSet = CharSet.Auto)]
        internal static extern IntPtr smethod_19(IntPtr parent, IntPtr childAfter, string className, string windowTitle);

        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        internal static extern IntPtr smethod_20(string className, string windowTitle);

        [DllImport("user32.dll", EntryPoint = "GetWindow")]
        internal static extern IntPtr smethod_21(IntPtr window, Annotation command);
    }
}
