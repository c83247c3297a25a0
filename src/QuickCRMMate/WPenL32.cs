/*
 * Declares stdcall imports from a native library loaded from a fixed absolute path on the first
 * call, throwing DllNotFoundException if it is absent there. Each method binds to the export of
 * the same name. Besides the init, show, open, hide and terminate calls, it declares three calls
 * that take integer flags.
 */
using System;

using System.Runtime.InteropServices;

namespace WBenInput2
{
    public class WPenL32
    {
        [DllImport("C:\\Program Files\\PenFEPPro\\WPenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int InitWPen();

        [DllImport("C:\\Program Files\\PenFEPPro\\WPenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void ShowWPen();

        /// <summary>
        /// This overload and the two-argument HideWPen below both bind to the same export name.
        /// They differ only in the arguments pushed on the call.
        /// </summary>
        [DllImport("C:\\Program Files\\PenFEPPro\\WPenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void HideWPen();
        /// <summary>
        /// No CharSet is given, so the string is marshalled as a null-terminated ANSI string.
        /// dwSize is passed separately as given.
        /// </summary>
        [DllImport("C:\\Program Files\\PenFEPPro\\WPenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void OpenWPen(IntPtr hWnd, String lpStr, UInt32 dwSize, UInt32 fChgPos);

        [DllImport("C:\\Program Files\\PenFEPPro\\WPenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void HideWPen(IntPtr hWnd, UInt32 fChgPos);
        [DllImport("C:\\Program Files\\PenFEPPro\\WPenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void TermWPen();

        [DllImport("C:\\Program Files\\PenFEPPro\\WPenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void CloseOkBtn(int flag);

        [DllImport("C:\\Program Files\\PenFEPPro\\WPenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void SetCharKind(int flag, int flag2);

        [DllImport("C:\\Program Files\\PenFEPPro\\WPenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void SetInsert(int flag);
    }
}
