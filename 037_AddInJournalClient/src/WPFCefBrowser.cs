using System;
using System.Windows.Controls;

using AddInJournalClient;

using UIFramework.Utility.Cef;

namespace AddInJournalClient
{
    /// <summary>
    /// The WPFCefBrowser_JournalClient is a WPF browser control client used to
    /// implement custom journalling within Cef webpages.
    /// </summary>
    /// 
    [JournalControl(typeof(Control))]
    class WPFCefBrowser : WPFJournalControl
    {
        /// <summary>
        /// AddEventHandlers will attach events handlers to the control.
        /// </summary>
        public override void AddEventHandlers()
        {
            // The Loaded handler comes first so journaling is attached to the browser before any
            // element events can arrive; the element events below are raised only once that hookup
            // has run.
            AddEventHandler(ChromiumJournalingHelper.GetWpfBrowserLoadedEvent(), "OnLoaded");
            // Each string names the method on this class that handles the event, so renaming a
            // handler means changing its string here too.
            AddEventHandler(ChromiumJournalingHelper.ElementClickEvent, "OnElementClick");
            AddEventHandler(ChromiumJournalingHelper.ElementMouseDownEvent, "OnElementMouseDown");
            AddEventHandler(ChromiumJournalingHelper.ElementMouseUpEvent, "OnElementMouseUp");
            AddEventHandler(ChromiumJournalingHelper.ElementKeyDownEvent, "OnElementKeyDown");
            AddEventHandler(ChromiumJournalingHelper.ElementKeyUpEvent, "OnElementKeyUp");
            AddEventHandler(ChromiumJournalingHelper.ElementKeyPressEvent, "OnElementKeyPress");
            AddEventHandler(ChromiumJournalingHelper.ElementInputEvent, "OnElementInput");
            AddEventHandler(ChromiumJournalingHelper.ElementChangeEvent, "OnElementChange");
            // XHR completions are registered like the element events but are written as async
            // journal entries, not as plain recorded actions.
            AddEventHandler(ChromiumJournalingHelper.XhrFinishEvent, "OnXhrFinish");
        }

        /// <summary>
        /// This is called when the control is loaded, so we can add
        /// journaling to the browser.
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        public void OnLoaded(object sender, EventArgs e)
        {
            // sender is cast with "as", so a sender that is not a Control reaches the helper as
            // null.
            ChromiumJournalingHelper.AddJournalingToBrowser(sender as Control);
        }

        /// <summary>
        /// The OnElementClick will be called when an HTML element is clicked,
        /// and we need to record it in the journal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnElementClick(object sender, ChromiumElementEventArgs e)
        {
            // Record failures are written as journal comments, not rethrown, so a bad event never
            // breaks the page's own handler chain.
            try
            {
                // The recorded action name must match the replay method name exactly, because
                // replay looks up ElementClick with these two string arguments.
                Record("ElementClick", e.ElementId, e.EventData);
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a click on a Cef browser web page element.  This method sends a click event
        /// to the js element to perform the click.
        /// </summary>
        /// <param name="elementId">Id of the element to click.</param>
        /// <param name="eventData">The mouse button event data for the event.</param>
        public void ElementClick(string elementId, string eventData)
        {
            // Replay failures are written as journal errors, while record failures become
            // comments, so a failed step shows up as an error in the playback journal.
            try
            {
                // Replay drives the page through the helper on the control this client wraps, not
                // through real mouse input, so focus and pointer position are not reproduced.
                ChromiumJournalingHelper.SendClick(Get<Control>(), elementId, eventData);
            }
            catch ( Exception ex )
            {
                JournalWriter.WriteError(ex.ToString());
            }
        }

        /// <summary>
        /// The OnElementMouseDown will be called when a HTML element is mouse down'd,
        /// and we need to record it in the journal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnElementMouseDown(object sender, ChromiumElementEventArgs e)
        {
            try
            {
                // Recorded as ElementMouseDown so replay calls ElementMouseDown with the same
                // element id and event data.
                Record("ElementMouseDown", e.ElementId, e.EventData);
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a mouse down on a Cef browser web page element.  This method sends a mousedown event
        /// to the js element to perform the mousedown.
        /// </summary>
        /// <param name="elementId">Id of the element to mouse down on.</param>
        /// <param name="eventData">The mouse button event data for the event.</param>
        public void ElementMouseDown(string elementId, string eventData)
        {
            try
            {
                ChromiumJournalingHelper.SendMouseDown(Get<Control>(), elementId, eventData);
            }
            catch ( Exception ex )
            {
                JournalWriter.WriteError(ex.ToString());
            }
        }

        /// <summary>
        /// The OnElementMouseUp will be called when a HTML element is mouse up'ed,
        /// and we need to record it in the journal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnElementMouseUp(object sender, ChromiumElementEventArgs e)
        {
            try
            {
                // Recorded as ElementMouseUp so replay calls ElementMouseUp with the same element
                // id and event data.
                Record("ElementMouseUp", e.ElementId, e.EventData);
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a mouse up on a Cef browser web page element.  This method sends a mouseup event
        /// to the js element to perform the mouseup.
        /// </summary>
        /// <param name="elementId">Id of the element to mouse up.</param>
        /// <param name="eventData">The mouse button event data for the event.</param>
        public void ElementMouseUp(string elementId, string eventData)
        {
            try
            {
                ChromiumJournalingHelper.SendMouseUp(Get<Control>(), elementId, eventData);
            }
            catch ( Exception ex )
            {
                JournalWriter.WriteError(ex.ToString());
            }
        }

        /// <summary>
        /// The OnElementKeyDown will be called when an key is pressed down,
        /// and we need to record it in the journal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnElementKeyDown(object sender, ChromiumElementEventArgs e)
        {
            try
            {
                // Key events keep the raw event data string, so replay receives the key
                // information exactly as it was captured.
                Record("ElementKeyDown", e.ElementId, e.EventData);
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a keydown on a Cef browser web page element.  This method sends a keydown event
        /// to the js element to perform the keydown.
        /// </summary>
        /// <param name="elementId">Id of the element to keydown.</param>
        /// <param name="eventData">The key info for the event.</param>
        public void ElementKeyDown(string elementId, string eventData)
        {
            try
            {
                ChromiumJournalingHelper.SendKeyDown(Get<Control>(), elementId, eventData);
            }
            catch ( Exception ex )
            {
                JournalWriter.WriteError(ex.ToString());
            }
        }

        /// <summary>
        /// The OnElementKeyUp will be called when a key is released,
        /// and we need to record it in the journal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnElementKeyUp(object sender, ChromiumElementEventArgs e)
        {
            try
            {
                Record("ElementKeyUp", e.ElementId, e.EventData);
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a keyup on a Cef browser web page element.  This method sends a keyup event
        /// to the js element to perform the keyup.
        /// </summary>
        /// <param name="elementId">Id of the element to keyup.</param>
        /// <param name="eventData">The key info for the event.</param>
        public void ElementKeyUp(string elementId, string eventData)
        {
            try
            {
                ChromiumJournalingHelper.SendKeyUp(Get<Control>(), elementId, eventData);
            }
            catch ( Exception ex )
            {
                JournalWriter.WriteError(ex.ToString());
            }
        }

        /// <summary>
        /// The OnElementKeyPress will be called when a HTML element is key'ed,
        /// and we need to record it in the journal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnElementKeyPress(object sender, ChromiumElementEventArgs e)
        {
            try
            {
                Record("ElementKeyPress", e.ElementId, e.EventData);
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a key press on a Cef browser web page element.  This method sends a key event
        /// to the js element to perform the key press.
        /// </summary>
        /// <param name="elementId">Id of the element to keypress.</param>
        /// <param name="eventData">The key info for the event.</param>
        public void ElementKeyPress(string elementId, string eventData)
        {
            try
            {
                ChromiumJournalingHelper.SendKeyPress(Get<Control>(), elementId, eventData);
            }
            catch ( Exception ex )
            {
                JournalWriter.WriteError(ex.ToString());
            }
        }

        /// <summary>
        /// The OnElementInput will be called when an HTML element receives input via the UI,
        /// and we need to record it in the journal.   This could be a keyboard event or 
        /// an alternative input  (Say a save macro button)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnElementInput(object sender, ChromiumElementEventArgs e)
        {
            try
            {
                // Input events are recorded even when they come from something other than the
                // keyboard, so replay reproduces the value change itself.
                Record("ElementInput", e.ElementId, e.EventData);
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a input on a Cef browser web page element.  This method sends a input event
        /// to the js element to perform the input.  This method emulates an html input event
        /// which is most relevant for form elements.
        /// </summary>
        /// <param name="elementId">Id of the element to add input to.</param>
        /// <param name="eventData">The input event data for the event.</param>
        public void ElementInput(string elementId, string eventData)
        {
            try
            {
                ChromiumJournalingHelper.SendInput(Get<Control>(), elementId, eventData);
            }
            catch ( Exception ex )
            {
                JournalWriter.WriteError(ex.ToString());
            }
        }

        /// <summary>
        /// The OnElementChange will be called when an HTML form receives a change event,
        /// and we need to record it in the journal.    This method sends the data in the change
        /// form(form, value).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnElementChange(object sender, ChromiumElementEventArgs e)
        {
            try
            {
                // Recorded as ElementChange so replay calls ElementChange with the same element id
                // and event data.
                Record("ElementChange", e.ElementId, e.EventData);
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a change on a Cef browser web page element.  This method sends a change event
        /// to the js element to perform the change.
        /// </summary>
        /// <param name="elementId">Id of the element to change.</param>
        /// <param name="eventData">The change event data for the event.</param>
        public void ElementChange(string elementId, string eventData)
        {
            try
            {
                ChromiumJournalingHelper.SendChange(Get<Control>(), elementId, eventData);
            }
            catch ( Exception ex )
            {
                JournalWriter.WriteError(ex.ToString());
            }
        }

        /// <summary>
        /// The OnXhrFinish will be called when an HTML form receives a XhrFinish event,
        /// and we need to record it in the journal.    This method writes an Async journal
        /// event that we then send the XhrFinish to on replay.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnXhrFinish(object sender, ChromiumXhrEventArgs e)
        {
            // We write an Async entre into the journal that then will
            // notify us when the async data has returned a value.  At record 
            // time we just acknowledge when the async has completed via the event.
            // On playback time this will complete when the async call actually completes.
            string desc = "XhrFinish";
            // e may be null here; the null-conditional keeps the plain "XhrFinish" description,
            // though the replay lambda below still reads e.Id.
            if ( !string.IsNullOrEmpty(e?.Id) )
            {
                // Adding the id, for example "XhrFinish: 42", lets playback match each completion
                // to its own request.
                desc = $"{desc}: {e.Id}";
            }

            // The lambda runs only at playback, when the journal reaches this async entry; it
            // captures e so the same id is sent back.
            JournalWriter.WriteAsyncEvent(desc, () =>
            {
                // When we playback we send the data to the XhrFinish event on the backend
                // this triggers the response to the ajax or socket class.
                ChromiumJournalingHelper.SendPlaybackXhrFinish(Get<Control>(), e.Id);
            });
        }
    }
}
