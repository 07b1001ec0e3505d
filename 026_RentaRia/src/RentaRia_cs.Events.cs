#pragma warning disable 1591

namespace RentaRia
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    // The control's event source interface: the sink helper and the AxHost multicaster implement
    // it with no members, so it declares none.
    [ComImport, Guid("5EE9C675-7115-4032-9A60-913D1F508232"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DROOLEAXEvents
    {
    }

    [ComEventInterface(typeof(_DROOLEAXEvents), typeof(_DROOLEAXEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _DROOLEAXEvents_Event
    {
    }

    internal sealed partial class _DROOLEAXEvents_EventProvider
    {
        ~_DROOLEAXEvents_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DROOLEAXEvents_SinkHelper helper = (_DROOLEAXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    m_aEventSinkHelpers.Clear();
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
