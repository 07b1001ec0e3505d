/*
 * Treats two non-null string arrays of equal length as equal when every element of the first
 * occurs in the second.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnectionsDB
{
  class InputElemComparer : IEqualityComparer<string[]>
  {
    public bool Equals(string[] x, string[] y)
    {
      return x != null && y != null && x.Length == y.Length && !x.Except(y).Any();
    }

    public int GetHashCode(string[] obj)
    {
      return base.GetHashCode();
    }
  }
}
