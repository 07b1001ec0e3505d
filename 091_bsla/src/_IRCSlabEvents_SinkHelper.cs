/*
 * Receives the COM server's event callbacks. The provider passes one instance to Advise per added
 * handler and fills in the cookie plus just one delegate slot. A callback for an event whose slot
 * is null returns without doing anything, so each sink reacts only to the event it was created
 * for.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace bsla
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRCSlabEvents_SinkHelper
        : _IRCSlabEvents
	{
		/// <summary>
		/// Holds the cookie from Advise, which the provider's remove methods pass to Unadvise for
		/// this sink.
		/// </summary>
		public int m_dwCookie;
		public _IRCSlabEvents_GeometryModifiedEventHandler m_GeometryModifiedDelegate;
		public _IRCSlabEvents_LoadsModifiedEventHandler m_LoadsModifiedDelegate;
		public _IRCSlabEvents_ReinforcementModifiedEventHandler m_ReinforcementModifiedDelegate;
		public _IRCSlabEvents_ResultsModifiedEventHandler m_ResultsModifiedDelegate;
		public void GeometryModified()
		{
			if (m_GeometryModifiedDelegate != null)
			{
				m_GeometryModifiedDelegate();
				return;
			}
		}
		public void LoadsModified()
		{
			if (m_LoadsModifiedDelegate != null)
			{
				m_LoadsModifiedDelegate();
				return;
			}
		}
		public void ReinforcementModified()
		{
			if (m_ReinforcementModifiedDelegate != null)
			{
				m_ReinforcementModifiedDelegate();
				return;
			}
		}
		public void ResultsModified()
		{
			if (m_ResultsModifiedDelegate != null)
			{
				m_ResultsModifiedDelegate();
				return;
			}
		}
		/// <summary>
		/// The constructor is internal, so only this assembly creates sinks. The explicit zero and
		/// nulls equal the field defaults.
		/// </summary>
		internal _IRCSlabEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_GeometryModifiedDelegate = null;
			m_LoadsModifiedDelegate = null;
			m_ReinforcementModifiedDelegate = null;
			m_ResultsModifiedDelegate = null;
		}
	}
}
