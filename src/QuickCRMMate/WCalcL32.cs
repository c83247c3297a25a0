/*
 * Declares stdcall imports from a native library loaded from a fixed absolute path on the first
 * call. If the file is missing there, the call throws DllNotFoundException. Each method binds to
 * the export with the same name, and the integer returned by InitWCalc is passed back unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace WBenInput2
{
    public class WCalcL32
    {
        [DllImport("C:\\Program Files\\PenFEPPro\\WCalcL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int InitWCalc();

        [DllImport("C:\\Program Files\\PenFEPPro\\WCalcL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void ShowWCalc();

        [DllImport("C:\\Program Files\\PenFEPPro\\WCalcL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void OpenWCalc(IntPtr hWnd, UInt32 fChgPos);

        [DllImport("C:\\Program Files\\PenFEPPro\\WCalcL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void HideWCalc(IntPtr hWnd, UInt32 fChgPos);
        [DllImport("C:\\Program Files\\PenFEPPro\\WCalcL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void TermWCalc();
    }
}
