using System;
using System.ServiceModel;

namespace ATFRevitWCFInterface
{
   /// <summary>
   /// Each broker holds one required session with the host, and the host reports progress and
   /// errors back through the IRceHostToBroker callback on that same session.
   /// </summary>
   [ServiceContract( 
      SessionMode = SessionMode.Required,
      CallbackContract = typeof (IRceHostToBroker))]
   public interface IRceConnector
    {
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void SetBrokerProcessId(int pid);

        /// <summary>
        /// Request the host or client timeout in force.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        TimeSpan GetHostTimeout();

        /// <summary>
        /// Get concatenation of RCE Host + Current Revit versions.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        string GetHostVersion();

        /// <summary>
        /// Returns Revit Version info.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        TranslationInfo GetRevitVersions();

        /// <summary>
        /// Sets progress reporting style.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        ProgressStyle SetProgress(ProgressStyle progressStyle);

        /// <summary>
        /// Opens Revit file saved in current Revit version
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void OpenRevitFile(string fileName);

        /// <summary>
        /// Creates new 3D view in the currently open Revit file
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void Create3DView(string fileName, string viewName);

        /// <summary>
        /// Saves Revit file under a new name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void SaveRevitFile(string fileName, string savedFileName);

        /// <summary>
        /// Returns all 3D views in the document
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        IdWithName[] Available3DViews(string revitFileName);
        
        /// <summary>
        /// Disable elements on specified categories.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void SetExcludedCategories(string revitFileName, int[] excludedCategories, string viewId);

        /// <summary>
        /// Writes a JPG image of the view identified by viewId in the given Revit file to jpgName.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void CreateImage(string revitFileName, string jpgName,string viewId);

        /// <summary>
        /// Translates 3D view to JALRANIX format.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        bool Translate(string revitFileName, string outputFileName, string viewId);

        /// <summary>
        /// Like Translate, but also passes the names of a snapshot stream file and a serialized
        /// service settings file, so the output can be built on earlier state.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        bool IncrementalTranslate(string revitFileName, string outputFileName, string viewId, string snapshotStreamFileName, string serializedServiceSettingsFileName);


        /// <summary>
        /// Closes Revit file.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void CloseRevitFile(string fileName);

        /// <summary>
        /// Translates JALRANIX format to rvt.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void CreateRvtFile(string revitFileName, string atfzFileName, string templateFileName, bool useMetricUnits,
            DirectShapeCreationMode directShapeCreationMode, Guid markerGuid);

        /// <summary>
        ///     Translates JALRANIX format to rvt.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void UpdateRvtFile(string revitFileName, string atfzFileName,
            DirectShapeCreationMode directShapeCreationMode, Guid markerGuid);

        /// <summary>
        /// Creates Revit family.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void CreateRfaFile(string outputFileName, string dwgFileName, string optionsFileName, bool metricUnits);

        /// <summary>
        /// Returns Revit version for specified file.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        TranslationInfo ExtractTranslationInfo(string revitFileName);
        
        /// <summary>
        /// Extracts shared/project coordinates.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void GetCoordinates(string revitFileName, string xmlFileName);

        /// <summary>
        /// Request host to Shoutdown.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        void Shutdown();

        /// <summary>
        /// Returns size, version, language, view and element counts for a Revit file.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        RevitDocumentStatistics CaptureInfo(string fileName);

        /// <summary>
        /// Returns the element count and the categories found in one 3D view, which is where the
        /// ids passed to SetExcludedCategories can come from.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        Revit3DViewStatistics CaptureViewInfo(string revitFileName, string viewId);

   

        /// <summary>
        /// Problems reading links come back in RevitFileStatistics.ErrorMessage rather than as a
        /// fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RceProcessingFault))]
        RevitFileStatistics CaptureProjectFileInfo(string revitFileName);
    }

    /// <summary>
    /// Callback contract for the host; both operations are one-way, so the host never waits for the
    /// broker to handle a report.
    /// </summary>
    [ServiceContract]
    public interface IRceHostToBroker
    {
        /// <summary>
        /// Sent one-way: the host gets no acknowledgement that the report arrived or was processed.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ReportProgress(string message, ProgressStyle progressStyle);

        [OperationContract(IsOneWay = true)]
        void ReportError(string message, ProgressStyle progressStyle);
    }

    /// <summary>
    /// Settings that both processes must derive the same way, or they will not find each other.
    /// </summary>
    public static class WcfCommon
    {
        public static Version Version
        {
            get
            {
                return Utilities.GetVersion();
            }
        }

        public static string Url
        {
            get
            {
                return String.Format("net.pipe://localhost/ATFRevitBroker/{0}/", Version.Major);
            }
        }

        /// <summary>
        /// Twenty-four hours; ValidateTimeSpan also falls back to this when it is given zero
        /// seconds.
        /// </summary>
        public static TimeSpan OperationTimeout = TimeSpan.FromHours(24);
    }
}
