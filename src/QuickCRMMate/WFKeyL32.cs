/*
 * Declares stdcall imports from a native library loaded from a fixed absolute path on the first
 * call. A missing file makes the call throw DllNotFoundException. Each method binds to the export
 * of the same name, and InitWFKey's integer result is returned without checks.
 */
using System;

using System.Runtime.InteropServices;

namespace WBenInput2
{
    public class WFKeyL32
    {
        [DllImport("C:\\Program Files\\PenFEPPro\\WFKeyL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int InitWFKey();

        [DllImport("C:\\Program Files\\PenFEPPro\\WFKeyL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void ShowWFKey();

        [DllImport("C:\\Program Files\\PenFEPPro\\WFKeyL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void OpenWFKey(IntPtr hWnd, UInt32 fChgPos);

        [DllImport("C:\\Program Files\\PenFEPPro\\WFKeyL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void HideWFKey(IntPtr hWnd, UInt32 fChgPos);
        [DllImport("C:\\Program Files\\PenFEPPro\\WFKeyL32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void TermWFKey();
    }
}
