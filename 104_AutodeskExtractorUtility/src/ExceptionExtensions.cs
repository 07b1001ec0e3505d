/*
 * Fingerprints an exception by its type and stack frames so failures from the same place hash
 * alike; it returns -1 when there are no frames.
 */
using System;
using System.Diagnostics;

namespace Autodesk.ExtractorUtility
{
    public static class ExceptionExtensions
    {
        public static int GetStackTraceHashCode(this Exception ex)
        {
            var st = new StackTrace(ex);
            var frames = st.GetFrames();
            if (frames == null)
                return -1;
            int hashCode = ex.GetType().ToString().GetHashCode();
            foreach (var sf in frames)
            {
                // XOR ignores frame order and cancels frames that appear twice. String hash codes
                // are not guaranteed to match across processes.
                hashCode = hashCode ^ (sf.GetMethod()?.DeclaringType + "." + sf.GetMethod() + ":" + sf.GetILOffset()).GetHashCode();
            }
            return hashCode;
        }
    }
}
