using System;
using System.Windows.Controls;

namespace AddInJournalClient
{
    /// <summary>
    /// The TextBox_JournalClient is a WPF TextBox control client used to
    /// implement custom journaling for the TextBox controls.
    /// </summary>

    [JournalControl(typeof(TextBox))]
    public class WPFJournalTextBox : WPFJournalControl
    {
        /// <summary>
        /// m_preText holds the text at focus gain or the last recorded text, so focus loss without
        /// an actual change records nothing.
        /// </summary>
        protected string m_preText = "";
        /// <summary>
        /// Null means nothing has been typed since the last record, which suppresses recording on
        /// focus loss.
        /// </summary>
        protected string m_cachedText;

        /// <summary>
        /// AddEventHandlers will attach events handlers to the control.
        /// </summary>
        public override void AddEventHandlers()
        {
            AddEventHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, "OnTextChanged");
            AddEventHandler(System.Windows.UIElement.LostKeyboardFocusEvent, "OnLostFocus");
            AddEventHandler(System.Windows.UIElement.GotKeyboardFocusEvent, "OnGotFocus");
        }

        /// <summary>
        /// The OnGotFocus will be called when a textbox gains the focus,
        /// and we take the control's current text as the baseline.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnGotFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            try
            {
                if (m_cachedText == null)
                {
                    m_preText = Get<TextBox>().Text;
                }
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// The OnTextChanged will be called when a Textbox text changes,
        /// and we need to cache the new text for later journal use.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // Only text changes made while focused are cached, so programmatic updates are not
                // journaled.
                if (IsControlFocused())
                {
                    // Stow the current text away for when we lose the focus so we can journal a change.
                    m_cachedText = Get<TextBox>().Text;
                }
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// The OnLostFocus will be called when a filled in textbox loses the focus,
        /// and we need to add a ChangeText to the journal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnLostFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            try
            {
                // on lost focus we try to record the change text
                if ( m_cachedText != null && !m_cachedText.Equals(m_preText))
                {
                    // One ChangeText entry per editing session holds the final text, not each
                    // keystroke.
                    string cachedText = m_cachedText;                    
                    Record("ChangeText", cachedText );

                    // Update the pre.  
                    m_preText = cachedText;

                    // Clear the cached text.  Cache gets set again
                    // on next property change.
                    m_cachedText = null;
                }
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a change text on a WPF control.
        /// Changes the text of a WPF TextBox by its Text property.
        /// </summary>
        /// <param name="value">The string to set the value to.</param>
        public void ChangeText( string value)
        {
            var b = Get<TextBox>();
            // Setting Text directly raises TextChanged, but the control is not focused during
            // replay, so nothing is cached.
            b.Text = value;
        }


        /// <summary>
        /// Performs a change text on a WPF control.
        /// Changes the text of a WPF TextBox by its Text property.
        /// The empty string version that just calls the other version.
        /// </summary>
        public void ChangeText()
        {
            // Replays a journal line with no argument as an empty string, covering a recorded
            // clear.
            ChangeText(System.String.Empty );
        }
    }
}
