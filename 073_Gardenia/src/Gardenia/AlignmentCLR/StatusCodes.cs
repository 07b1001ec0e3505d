/*
 * Sorts StatusCode values by their integer value: below 100 is success, 1 through 99 is success
 * with a warning, and 100 or more is failure.
 */
using System.Runtime.InteropServices;

namespace Gardenia.AlignmentCLR
{
    public class StatusCodes
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Warning(StatusCode statusCode)
        {
            var __ret = (int)statusCode > 0 && (int)statusCode < 100;
            return __ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Succeeded(StatusCode statusCode, [In] [Out] ref bool isWarning)
        {
            var __isWarning = (int)statusCode > 0 && (int)statusCode < 100;
            var __ret = (int)statusCode < 100;
            isWarning = __isWarning;
            return __ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Succeeded(StatusCode statusCode)
        {
            var __ret = (int)statusCode < 100;
            return __ret;
        }
    }
}
