/*
 * Ribbon button that carries its own command id, hands execution to a CustomRibbonItemHandler and
 * passes journal playback to ExternalCommandHelper.
 */
using System;
using System.Web;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using UIFramework;
using UIFrameworkServices;

namespace Autodesk.RaaS.RevitAddin
{
    public class CustomRibbonButton : Autodesk.Windows.RibbonButton
    {
        private string _commandId;

        public CustomRibbonButton()
        {
            CommandHandler = new CustomRibbonItemHandler();
        }

        public String CommandId
        {
            get
            {
                return _commandId;
            }

            set
            {
                _commandId = value;
                // Also registered with ControlHelper, so the framework sees the id and not only
                // this getter.
                ControlHelper.SetCommandId(this, value);
            }
        }

        public void onCustomRibbonButtonPlayBack(String journalStr)
        {
            ExternalCommandHelper.onJournalPlayback(journalStr);
        }
    }
}
