namespace Autodesk.Revit.DB
{
  using Autodesk.Revit.DB.ExternalService;
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;
  
  
  /// <summary>A service that allows Revit's API to handle the external data.</summary>
  public interface IExternalDataTypeServer : IExternalServer
  {
    /// <summary>Obtain list of names of parameters that should be displayed in the Properties palette.</summary>
    /// <returns>List of names of parameters that should be displayed in the Properties palette.</returns>
    IList<ExternalDataPropertyInfo> GetTypePropertiesNames();

    /// <summary>Creates a new instance of external data.</summary>
    /// <returns>A new instance of external data.</returns>
    ExternalDataInstance AddData(Document doc);
    
    /// <summary>Called when the external data is removed from Revit.</summary>
    void DataRemoved(Document doc, ExternalDataInstance data);
    
    /// <summary>Called by Revit when the graphics for the data instance must be drawn.</summary>
    /// <param name="doc">Active document.</param>
    /// <param name="view">Active view.</param>
    /// <param name="displayStyle">Active display style in the view.</param>
    /// <param name="data">Instance which must be drawn.</param>
    void Draw(Document doc, View view, DisplayStyle displayStyle, ExternalDataInstance data, ElementId elementlInstanceId);
    
    /// <summary>Gets the bounding box of instance in the current view.</summary>
    /// <param name="doc">Active document</param>
    /// <param name="view">Active view.</param>
    /// <param name="data">Instance for which to get bounding box.</param>
    /// <returns>Bounding box of specified instance.</returns>
    Outline GetOutline(Document doc, View view, ExternalDataInstance data);
    
    /// <summary>Checks the status of the instance data.</summary>
    /// <param name="data">Instance which should be checked.</param>
    /// <returns>Returns the status of instance.</returns>
    ExternalDataInstanceStatus GetStatus(ExternalDataInstance data);
    
    /// <summary>Gets the latest version of data.</summary>
    /// <param name="data">Instance which to check.</param>
    /// <returns>Latest version of data.</returns>
    ExternalDataInstance GetLatestVersion(ExternalDataInstance data);
    
    /// <summary>Requests that the data instance is to be updated to the latest version of external data.</summary>
    /// <param name="doc">Active document</param>
    /// <param name="data">Instance which to update.</param>
    void RequestUpdateToLatestVersion(Document doc, ElementId handleId, ExternalDataInstance data);
    
    /// <summary>Update the instance to the latest version of the external data.</summary>
    /// <param name="doc">Active document</param>
    /// <param name="data">Instance which to update.</param>
    void UpdateToLatestVersion(Document doc, ElementId handleId, ExternalDataInstance data);
    
    /// <summary>Query server whether the client should perform object snap against this instance.</summary>
    /// <param name="doc">Active document.</param>
    /// <param name="view">Active view.</param>
    /// <param name="data">Instance to snap against.</param>
    /// <param name="xCoord">X screen coordinate of the mouse pointer.</param>
    /// <param name="yCoord">Y screen coordinate of the mouse pointer.</param>
    /// <param name="pickEps">Maximum picking distance.</param>
    /// <returns>Keys of objects, which should be snapped against.</returns>
    IList<int> PickPoint(Document doc, View view, ExternalDataInstance data, ElementId elementInstanceId, int xCoord, int yCoord, double pickEps);
    
    /// <summary>Query server whether client should perform rubber band selections in the specified box against this instance.</summary>
    /// <param name="doc">Active document.</param>
    /// <param name="view">Active view.</param>
    /// <param name="data">Instance to perform rubber band selection against.</param>
    /// <param name="xCoordMin">Lower left X screen coordinate of the rubber band box.</param>
    /// <param name="yCoordMin">Lower left Y screen coordinate of the rubber band box.</param>
    /// <param name="xCoordMax">Upper right X screen coordinate of the rubber band box.</param>
    /// <param name="yCoordMax">Upper right Y screen coordinate of the rubber band box.</param>
    /// <returns>Keys of objects, which should be selected.</returns>
    IList<int> PickBox(Document doc, View view, ExternalDataInstance data, ElementId elementInstanceId, int xCoordMin, int yCoordMin, int xCoordMax, int yCoordMax);
    
    /// <summary>Allows the plugin to override color of associated geometry.</summary>
    /// <param name="doc">Current Document</param>
    /// <param name="view">Current View</param>
    /// <param name="data">The ExternalDataInstance to modify.</param>
    /// <param name="elementInstanceId">Element Instance Id</param>
    /// <param name="objectIds">Limit the color override to the objects with these ids.</param>
    /// <param name="color">The RGB color to use for the override.</param>
    /// <returns>True if color override was applied, false if not.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    bool OverrideGraphicsColor(Document doc, View view, ExternalDataInstance data, ElementId elementInstanceId, IList<int> objectIds, Autodesk.Revit.DB.Color color);
    
    /// <summary>Gets all parameters for an instance.</summary>
    /// <param name="data">Instance for which to get all parameters.</param>
    /// <returns>All parameters of the instance.</returns>
    IList<ExternalDataPropertyInfo> GetAllParameters(ExternalDataInstance data);
    
    /// <summary>Reset all graphics color override for an instance.</summary>
    /// <param name="doc">Current Document</param>
    /// <param name="view">Current View</param>
    /// <param name="data">The ExternalDataInstance to modify.</param>
    /// <param name="elementInstanceId">Element Instance Id</param>
    /// <param name="objectIds">Reset graphics color override for objects with these ids.</param>
    /// <returns>True if color override was reset, false if not.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    bool ResetGraphicsColorOverride(Document doc, View view, ExternalDataInstance data, ElementId elementInstanceId, IList<int> objectIds);
    
    /// <summary>Updates selection state for an instance.</summary>
    /// <param name="selected">Current selection state.</param>
    /// <param name="doc">Active document.</param>
    /// <param name="data">Instance for which selection state is being updated.</param>
    /// <param name="elementInstanceId">Element Instance Id</param>
    /// <param name="objectIds">Affected objects that should have their selection updated.</param>
    /// <returns>Returns true if successful.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    bool Selected([MarshalAs(UnmanagedType.U1)] bool selected, Document doc, ExternalDataInstance data, ElementId elementInstanceId, IList<int> objectIds);
    
    /// <summary>Updates preselection state for an instance.</summary>
    /// <param name="preselected">Current preselection state.</param>
    /// <param name="doc">Active document.</param>
    /// <param name="view">Current view.</param>
    /// <param name="data">Instance for which to preselection state is being updated.</param>
    /// <param name="elementInstanceId">Element Instance Id</param>
    /// <param name="objectId">Updated object key.</param>
    /// <returns>Returns true if successful.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    bool Preselected([MarshalAs(UnmanagedType.U1)] bool preselected, Document doc, View view, ExternalDataInstance data, ElementId elementInstanceId, int objectId);
    
    /// <summary>Gets names of all properties for a specified object.</summary>
    /// <param name="data">Instance from which to get the object.</param>
    /// <param name="objectKey">Object key for which to obtain parameter names.</param>
    /// <returns>Names of all properties for the object.</returns>
    IList<ExternalDataPropertyInfo> GetObjectParameters(ExternalDataInstance data, int objectKey);
    
    /// <summary>Gets a parameter value of a specified object determined by parameter name.</summary>
    /// <param name="data">Instance from which to get the object.</param>
    /// <param name="objectKey">Object key from which to get a parameter from.</param>
    /// <param name="paramCategory">Parameter category that contains parameter to retrieve.</param>
    /// <param name="paramInternalName">Parameter name to retrieve.</param>
    /// <returns>Property value as string.</returns>
    string GetParameterValue(ExternalDataInstance data, int objectKey, string paramCategory, string paramInternalName);
    
    /// <summary>Gets an external object id of a specified object.</summary>
    /// <param name="data">Instance from which to get the object.</param>
    /// <param name="objectKey">Object key from which to get a parameter from.</param>
    /// <returns>External object id.</returns>
    string GetExternalObjectId(ExternalDataInstance data, int objectKey);
    
    /// <summary>Gets an external object original id of a specified object.</summary>
    /// <param name="data">Instance from which to get the object.</param>
    /// <param name="objectKey">Object key from which to get a parameter from.</param>
    /// <returns>External object original id.</returns>
    string GetExternalObjectOriginalId(ExternalDataInstance data, int objectKey);
    
    /// <summary>Gets an object key for specified external object id.</summary>
    /// <param name="data">Instance from which to get object.</param>
    /// <param name="externalObjectId">External object id of desired object.</param>
    /// <returns>Object key of the object with external object id specified by externalObjectId.</returns>
    int GetObjectKey(ExternalDataInstance data, string externalObjectId);
  }
}
namespace Autodesk.Revit.DB
{
  /// <summary>Status of an external data instance.</summary>
  public enum ExternalDataInstanceStatus
  {
    
    /// <summary>OK.</summary>
    Ok = 0,
    
    /// <summary>Can't access external data.</summary>
    CannotAccessExternalData = 1,
    
    /// <summary>Out of date.</summary>
    OutOfDate = 2,

    /// <summary>Loaded.</summary>
    LOADED = 3,
  }
}
