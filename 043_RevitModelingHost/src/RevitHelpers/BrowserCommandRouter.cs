/*
 * Routes model-browser actions toward Revit. push takes a BrowserCommand and calls its execute
 * right away on the caller's thread; the commands in this program then hand their work to a pooled
 * Revit external event instead of touching the document directly.
 */
namespace RevitModelingHost.RevitHelpers
{
    #region namespaces

    using Autodesk.Revit.DB;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using PnIDModeler.ViewModels;
    using Autodesk.Revit;
    using Autodesk.Revit.DB.Plumbing;
    using Autodesk.Revit.UI;
    using Autodesk.ProcessPower.P360.Data;
    using Autodesk.Revit.DB.Mechanical;
    using System.Windows.Controls;
    using PnIDModeler.Models;
    using RevitModelingHost.Resources;
    using System.Windows.Forms;
    using Autodesk.Revit.DB.Electrical;
    using Newtonsoft.Json;

    #endregion

    /// <summary>
    /// This is just the router for Revit and the model browser. 
    /// </summary>
    internal class BrowserCommandRouter
    {
        private static Stack<BrowserCommand> s_commands = new Stack<BrowserCommand>();

        /// <summary>
        /// The command runs synchronously, before push returns.
        /// </summary>
        public static void push(BrowserCommand command)
        {
            command.execute();
        }

    }
}
