/*
 * Declares stdcall imports from a native library loaded from a fixed absolute path on the first
 * call, raising DllNotFoundException if the file is not there. Each method binds to the export of
 * the same name, and InitWTen's integer result is returned unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace WBenInput2
{
    public class WTenL32
    {
        [DllImport("C:\\Program Files\\PenFEPPro\\WtenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int InitWTen();

        [DllImport("C:\\Program Files\\PenFEPPro\\WtenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void ShowWTen();

        [DllImport("C:\\Program Files\\PenFEPPro\\WtenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void OpenWTen(IntPtr hWnd, UInt32 fChgPos);

        [DllImport("C:\\Program Files\\PenFEPPro\\WtenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void HideWTen(IntPtr hWnd, UInt32 fChgPos);
        [DllImport("C:\\Program Files\\PenFEPPro\\WtenL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void TermWTen();
    }
}
