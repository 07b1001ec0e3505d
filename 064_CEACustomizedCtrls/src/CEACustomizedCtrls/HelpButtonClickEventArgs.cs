/*
 * Sealed, immutable event arguments that carry one EnumTabPage, set only by the constructor and
 * exposed read-only through TabPage.
 */
using System;

namespace CEACustomizedCtrls
{

    public sealed class HelpButtonClickEventArgs : EventArgs
    {
        private EnumTabPage m_TabPage;
        public HelpButtonClickEventArgs(EnumTabPage tabPage)
        {
            m_TabPage = tabPage;
        }

        public EnumTabPage TabPage
        {
            get
            {
                return m_TabPage;
            }
        }
    }
}
