/*
 * Declares the Win32 MoveFileEx import and the flag bits passed as its dwFlags; the Flags enum
 * combines with bitwise OR, so ReplaceExisting | WriteThrough gives 0x9.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RadioBox
{
    internal class FileMoveHelper
    {
        /// <summary>
        /// Flags defined from http://msdn.microsoft.com/en-us/library/aa365240(VS.85).aspx
        /// </summary>
        [Flags]
        internal enum MoveFileFlags
        {
            None = 0x0,
            ReplaceExisting = 0x1,
            CopyAllowed = 0x2,
            DelayUntilReboot = 0x4,
            WriteThrough = 0x8,
            CreateHardlink = 0x10,
            FailIfNotTrackable = 0x20
        }

        internal static class NativeMethods
        {
            /// <summary>
            /// SetLastError keeps the Win32 error code for Marshal.GetLastWin32Error when the call
            /// returns false.
            /// </summary>
            [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            public static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName,
               MoveFileFlags dwFlags);
        }
    }
}
