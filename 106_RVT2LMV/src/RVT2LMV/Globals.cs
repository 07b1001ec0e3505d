/*
 * Keeps a static dictionary from string keys to pairs of strings, reachable without creating an
 * instance.
 */
using System.Collections.Generic;

namespace RVT2LMV
{
    internal class Globals
    {
        public Globals()
        {
        }

        public static Dictionary<string, KeyValuePair<string, string>> userSuppliedMat = new Dictionary<string, KeyValuePair<string, string>>();
    }
}
