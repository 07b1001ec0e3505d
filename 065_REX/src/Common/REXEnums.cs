/*
 * Holds the shared ProcessArchitecture enum: x86, x64 or any other.
 */
namespace REX.Common
{
    public static class REXEnums
    {
        public enum ProcessArchitecture { 
            x86, x64, Other
        }
    }
}
