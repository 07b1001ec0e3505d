/*
 * Records expanding and collapsing of a WPF Expander and replays them by setting IsExpanded. Both
 * events are written only while IsControlFocused(true) holds, so toggles made while that check
 * fails leave no entry.
 */
using System;
using System.Windows.Controls;
using AddInJournalEngine;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace AddInJournalClient
{
    [JournalControl(typeof(Expander))]
    public class WPFJournalExpander : WPFJournalControl
    {
        public override void AddEventHandlers()
        {
            AddEventHandler(Expander.ExpandedEvent, "OnExpanded");
            AddEventHandler(Expander.CollapsedEvent, "OnCollapsed");
        }

        public void OnExpanded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsControlFocused(true))
                {
                    Record("Expand");
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        public void OnCollapsed(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsControlFocused(true))
                {
                    Record("Collapse");
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        public void Expand()
        {
            // Setting IsExpanded raises Expanded or Collapsed just as a user toggle does.
            Get<Expander>().IsExpanded = true;
        }

        public void Collapse()
        {
            // Setting it to false is the collapsed counterpart and raises Collapsed.
            Get<Expander>().IsExpanded = false;
        }
    }
}
