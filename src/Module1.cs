/*
 * Probes device numbers 0 through 8 of a native cash-drawer library, opening each drawer that
 * returns a nonzero handle and then releasing that handle. Device 0 is acquired and released once
 * before the loop. A failure message is printed only when no index yields a handle.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;

namespace cashdrawer_pop
{
    internal static class Module1
    {
        [DllImport("MSPOS_USB.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern long GetDrawerHandle(byte DeviceNumber);

        [DllImport("MSPOS_USB.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern int OpenDrawer(long Handle);

        [DllImport("MSPOS_USB.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern int ReleaseDrawerHandle(long Handle);

        [STAThread()]
        public static void Main()
        {
            object handle, result;
            int found = 0;
            handle = GetDrawerHandle(0);
            // The handle is boxed in an object, so the nonzero test goes through late-bound Visual
            // Basic comparison. A result of 0 means no drawer.
            if (Operators.ConditionalCompareObjectNotEqual(handle, 0, false))
                ReleaseDrawerHandle(Conversions.ToLong(handle));
            int index = 0;
            do
            {
                handle = GetDrawerHandle((byte)index);
                if (Operators.ConditionalCompareObjectNotEqual(handle, 0, false))
                {
                    Console.WriteLine("Found handle at index: " + Conversions.ToString(index));
                    result = OpenDrawer(Conversions.ToLong(handle));
                    found = 1;
                    // This overwrites the OpenDrawer return, so the printed result is the release
                    // call's.
                    result = ReleaseDrawerHandle(Conversions.ToLong(handle));
                    Console.WriteLine("Result: " + Conversions.ToString(result));
                }
                index = checked(index + 1);
            }
            while (index <= 8);
            if (found == 0)
                Console.WriteLine("Unable to find cashdrawer! :c");
        }
    }
}
