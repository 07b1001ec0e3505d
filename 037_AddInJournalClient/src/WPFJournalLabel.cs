using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace AddInJournalClient
{
    /// <summary>
    /// The Label_JournalClient is a WPF label control client used to
    /// implement custom journaling for the label controls.
    /// </summary>

    [JournalControl(typeof(Label))]
    class WPFJournalLabel : WPFJournalControl
    {
        /// <summary>
        /// AddEventHandlers will attach events handlers to the control.
        /// </summary>
        public override void AddEventHandlers()
        {
            AddEventHandler(Control.MouseDoubleClickEvent, "OnDoubleClick");
        }
        
        /// <summary>
        /// The OnDoubleClick will be called when the label is double clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnDoubleClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Record("DoubleClick");
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a doubleclick on a WPF control.  This method raises the mouse double click event
        /// for the label control.
        /// </summary>
        public void DoubleClick()
        {
            var l = Get<Label>();
            // The timestamp 0 and the left button are placeholders; they give handlers a
            // well-formed argument object for the synthetic event.
            var eventData = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left);
            // The routed event must be set before RaiseEvent, or WPF rejects the arguments.
            eventData.RoutedEvent = Control.MouseDoubleClickEvent;
            l.RaiseEvent(eventData);
        }
    }
}
