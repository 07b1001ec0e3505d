/*
 * Records WPF button clicks and replays them. AddEventHandlers routes ButtonBase.ClickEvent to
 * OnClick, which writes a Click entry. Click invokes the button's AutomationButtonBaseClick member
 * through reflection instead of raising the routed event directly.
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using AddInJournalEngine;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Automation.Peers;

namespace AddInJournalClient
{
    [JournalControl(typeof(Button))]
    public class WPFJournalButton : WPFJournalControl 
    {
        public override void AddEventHandlers()
        {
            AddEventHandler(ButtonBase.ClickEvent, "OnClick");
        }

        public void OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Record("Click");
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        public void Click()
        {
            var button = Get<Button>();
            ReflectionUtil.Invoke(button, "AutomationButtonBaseClick");
        }
    }
}
