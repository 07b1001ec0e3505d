using System;

namespace AddInJournalClient
{
    internal class WinformJournalTextBox : WinformJournalControl
    {
        private string m_cachedText;

        public override void AddEventHandlers()
        {
            // hook up text changed event and lost focus event
            // recording the final
            AddEventHandler("TextChanged", "OnTextChanged");
            AddEventHandler("LostFocus", "OnLostFocus");
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            try
            {
                // Before the focus is lost, we always cache the latest user input
                if (IsControlFocused())
                {
                    m_cachedText = Get<System.Windows.Forms.TextBox>().Text;
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private void OnLostFocus(object sender, EventArgs e)
        {
            try
            {
                // For password boxes only the length is kept, as asterisks, so the real text is
                // never written to the journal.
                if (m_cachedText != null && Get<System.Windows.Forms.TextBox>().PasswordChar > 0)
                {
                    m_cachedText = new string('*', m_cachedText.Length);
                }
                // Every user input makes "text changed" event. jumble to thousand of events.
                // So we only check the text value when the focus 
                // lost. And only record "LostFocus" event with the final text value
                if (m_cachedText != null)
                {
                    // Cleared after recording so a focus loss without new typing writes nothing.
                    Record("SetText", m_cachedText);
                    m_cachedText = null;
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }



        /// <summary>
        /// Replay target for a "TextChanged" record; behaves the same as SetText.
        /// </summary>
        private void TextChanged(string text)
        {
            Get<System.Windows.Forms.TextBox>().Text = text;
        }

        private void SetText(string text)
        {
            Get<System.Windows.Forms.TextBox>().Text = text;
        }
    }
}
