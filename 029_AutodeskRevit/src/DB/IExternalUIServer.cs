namespace Autodesk.Revit.DB
{
  using Autodesk.Revit.DB.ExternalService;
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  /// <summary>A service that allows Revit's API to interact with the external data dialog window.</summary>
  public interface IExternalUIServer : IExternalServer
  {
    /// <summary>Gets a new instance of a setup dialog.</summary>
    /// <param name="doc">Active document.</param>
    /// <param name="serverId">ID of calling server.</param>
    /// <param name="propertiesNames">Properties that this server knows about.</param>
    /// <returns>New instance of data manager window's window handle.</returns>
    nint GetExternalDataWindow(Document doc, Guid serverId,
        IList<ExternalDataPropertyInfo> propertiesNames);

    /// <summary>Closes the specified data manager window.</summary>
    /// <param name="hWnd">The data manager window which to close.</param>
    void CloseWindow(nint hWnd);
  }
}
