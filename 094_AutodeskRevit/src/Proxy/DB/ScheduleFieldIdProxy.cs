/*
 * Immutable wrapper around an integer schedule field id with value equality. Equals, ==, != and
 * GetHashCode use only the integer, and ToString prints it.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Autodesk.Revit.Proxy.DB
{
  internal class ScheduleFieldIdProxy
  {
    private int m_Id;
    public ScheduleFieldIdProxy(int id)
    {
      m_Id = id;
    }
    /// <summary>
    /// Copy constructor; the source must not be null.
    /// </summary>
    internal ScheduleFieldIdProxy(ScheduleFieldIdProxy id)
    {
      m_Id = id.m_Id;
    }
    public int IntegerValue
    {
      get
      {
        return m_Id;
      }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object obj)
    {
      if (null == obj)
      {
        return false;
      }
      ScheduleFieldIdProxy other = obj as ScheduleFieldIdProxy;
      if (null == other)
      {
        return false;
      }
      return (m_Id == other.m_Id);
    }
    public override int GetHashCode()
    {
      return m_Id;
    }
    public override string ToString()
    {
      return string.Format("{0}", (ValueType)m_Id);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator ==(ScheduleFieldIdProxy first, ScheduleFieldIdProxy second)
    {
      // Null checks go through object so they do not re-enter this operator. new
      // ScheduleFieldIdProxy(3) == new ScheduleFieldIdProxy(3) is true even though the two are
      // distinct objects.
      if (null == (object)first)
      {
        return null == (object)second;
      }
      else if (null == (object)second)
      {
        return false;
      }
      return ((int)((first.m_Id == second.m_Id) ? 1 : 0)) != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !=(ScheduleFieldIdProxy first, ScheduleFieldIdProxy second)
    {
      return ((int)((first == second) ? 0 : 1)) != 0;
    }
    /// <summary>
    /// Returns a new -1 instance on each call, so compare with == or Equals rather than by
    /// reference.
    /// </summary>
    public static ScheduleFieldIdProxy InvalidScheduleFieldId
    {
      get
      {
        return new ScheduleFieldIdProxy(-1);
      }
    }
  } // internal class ScheduleFieldIdProxy
}
