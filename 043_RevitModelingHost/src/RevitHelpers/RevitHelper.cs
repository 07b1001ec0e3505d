/*
 * Declares two command contracts: a parameterless execute action, and a named worker run with the
 * Revit UIApplication.
 */
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using System.Windows;
using Autodesk.Revit.Exceptions;

namespace RevitModelingHost.RevitHelpers
{
    internal interface BrowserCommand
    {
        void execute();
    }

    public interface IExternalEventWorker
    {
        string GetName();
        void Execute(UIApplication revitApp);
    }
}
