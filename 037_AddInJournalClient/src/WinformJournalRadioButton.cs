using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    /// <summary>
    /// The problem of radio button are 
    /// (1) when a radio button is selected, another one is deselected
    ///     in this case, both radio button will throw CheckedChanged event.
    /// (2) even if the radio button is clicked on, it also trigger a CheckedChanged event.
    /// </summary>
    internal class WinformJournalRadioButton : WinformJournalControl
    {
        bool m_isRecorded = false;

        public override void AddEventHandlers()
        {
            // hook up the  handlers
            AddEventHandler("CheckedChanged", "OnCheckedChanged");
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // When a button is unchecked, the checked sibling in the same parent is recorded
                // instead, and both journal objects are marked to skip a second record.
                if (!Get<RadioButton>().Checked)
                {
                    Control.ControlCollection cc = WinformControl.Parent.Controls;
                    for (int i=0;i<cc.Count;++i)
                    {
                      RadioButton cm = cc[i] as RadioButton;
                      // Only AutoCheck siblings that can take focus count, matching buttons a user
                      // could have clicked.
                      if (cm!=null && cm.AutoCheck && cm.Checked && cm.CanFocus)
                      {
                          Record(cm, "Check", true);
                          m_isRecorded = true;
                          WinformJournalRadioButton jm =
                              WinformJournalManager.GetJournalControl(cm) as 
                                WinformJournalRadioButton;
                          if (jm!=null)
                          {
                              jm.m_isRecorded = true;
                          }
                      }
                    }
                }
                // if some control is already recorded, skip this one.
                if (!m_isRecorded && WinformControl.CanFocus)
                {
                    Record("Check", Get<RadioButton>().Checked);
                }
                // must immediately restore its value;
                m_isRecorded = false;
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        public void OnClick(object sender, EventArgs e)
        {
            if (IsControlFocused())
            {
                Record("Click");
            }
        }

        /// <summary>
        /// Replay of "Check"; bool.Parse takes "True"/"False" case-insensitively and throws on
        /// anything else.
        /// </summary>
        private void Check(string check)
        {
            bool isChecked = bool.Parse(check);
            Get<RadioButton>().Checked = isChecked;
        }

        public void Click()
        {
            Get<RadioButton>().PerformClick();
        }

        
    }
}
