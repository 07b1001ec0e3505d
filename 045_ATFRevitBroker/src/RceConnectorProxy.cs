/*
 * WCF client for the host service: each method forwards one call to the channel for IRceConnector
 * and returns its result. The constructor passes an InstanceContext wrapping RceHostMessaging, so
 * calls the host makes back through IRceHostToBroker are dispatched to that object. Calls that can
 * run long first ask the host for its timeout and raise the channel's operation timeout to it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using ATFRevitWCFInterface;

namespace ATFRevitBroker
{
    internal sealed class RceConnectorProxy : ClientBase<IRceConnector>, IRceConnector
    {
        public void SetBrokerProcessId(int pid)
        {
            // The forwarding methods add nothing of their own, so exceptions and faults from the
            // channel reach the caller unchanged.
            Channel.SetBrokerProcessId(pid);
        }

        public TimeSpan GetHostTimeout()
        {
            // Returns the host's own time limit, which the proxy adopts as the per-call timeout
            // before opening and translating.
            return Channel.GetHostTimeout();
        }

        public string GetHostVersion()
        {
            return Channel.GetHostVersion();
        }

        public TranslationInfo GetRevitVersions()
        {
            return Channel.GetRevitVersions();
        }

        public ProgressStyle SetProgress(ProgressStyle progressStyle)
        {
            return Channel.SetProgress(progressStyle);
        }

        public void OpenRevitFile(string fileName)
        {
            // The time running Revit can be long, need to spend more time than default
            InnerChannel.OperationTimeout = GetHostTimeout();
            // GetHostTimeout is itself a channel call made under the previous timeout, and the
            // raised value then stays on InnerChannel for every later call on this proxy,
            // including short ones.
            Channel.OpenRevitFile(fileName);
        }

        public void SaveRevitFile(string fileName, string savedFileName)
        {
            Channel.SaveRevitFile(fileName, savedFileName);
        }

        public IdWithName[] Available3DViews(string revitFileName)
        {
            return Channel.Available3DViews(revitFileName);
        }

        public void SetExcludedCategories(string revitFileName, int[] excludedCategories, string viewId)
        {
            Channel.SetExcludedCategories(revitFileName, excludedCategories, viewId);
        }

        public void Create3DView(string revitFileName, string viewName)
        {
            Channel.Create3DView(revitFileName, viewName);
        }

        public void CreateImage(string revitFileName, string jpgName, string viewId)
        {
            Channel.CreateImage(revitFileName, jpgName, viewId);
        }

        public bool Translate(string revitFileName, string outputFileName, string viewId)
        {
            // The time running Revit can be long, need to spend more time than default
            InnerChannel.OperationTimeout = GetHostTimeout();
            // Translate and IncrementalTranslate raise the timeout the same way; methods without
            // this step keep whatever timeout is currently set.
            return Channel.Translate(revitFileName, outputFileName, viewId);
        }

        public bool IncrementalTranslate(string revitFileName, string outputFileName, string viewId, string snapshotStreamFileName, string serializedServiceSettingsFileName)
        {
            // The time running Revit can be long, need to spend more time than default
            InnerChannel.OperationTimeout = GetHostTimeout();
            return Channel.IncrementalTranslate(revitFileName, outputFileName, viewId, snapshotStreamFileName, serializedServiceSettingsFileName);
        }

        public void CloseRevitFile(string fileName)
        {
            Channel.CloseRevitFile(fileName);
        }

        public void CreateRvtFile(string revitFileName, string atfzFileName, string templateFileName, bool useMetricUnits, DirectShapeCreationMode directShapeCreationMode, Guid markerGuid)
        {
            Channel.CreateRvtFile(revitFileName, atfzFileName, templateFileName, useMetricUnits, directShapeCreationMode, markerGuid);
        }

        public void UpdateRvtFile(string revitFileName, string atfzFileName, DirectShapeCreationMode directShapeCreationMode, Guid markerGuid)
        {
            Channel.UpdateRvtFile(revitFileName, atfzFileName, directShapeCreationMode, markerGuid);
        }

        public void CreateRfaFile(string outputFileName, string dwgFileName, string optionsFileName, bool metricUnits)
        {
            Channel.CreateRfaFile(outputFileName, dwgFileName, optionsFileName, metricUnits);
        }

        public TranslationInfo ExtractTranslationInfo(string revitFileName)
        {
            return Channel.ExtractTranslationInfo(revitFileName);
        }

        public RevitDocumentStatistics CaptureInfo(string fileName)
        {
            return Channel.CaptureInfo(fileName);
        }

        public Revit3DViewStatistics CaptureViewInfo(string fileName, string viewId)
        {
            return Channel.CaptureViewInfo(fileName, viewId);
        }

        public RevitFileStatistics CaptureProjectFileInfo(string revitFileName)
        {
            return Channel.CaptureProjectFileInfo(revitFileName);
        }

        public void GetCoordinates(string revitFileName, string xmlFileName)
        {
            Channel.GetCoordinates(revitFileName, xmlFileName);
        }

        public void Shutdown()
        {
            Channel.Shutdown();
        }

        /// <summary>
        /// The endpoint is assembled in code from the IRceConnector contract, the host's
        /// ServiceBinding and WcfCommon.Url, and the RceHostMessaging instance becomes the target
        /// for the host's callbacks.
        /// </summary>
        internal RceConnectorProxy() : base
        (new InstanceContext(new RceHostMessaging()), new ServiceEndpoint(ContractDescription.GetContract(typeof(IRceConnector)), new ATFRevitRCEHost.ServiceBinding(), new EndpointAddress(WcfCommon.Url)))
        {
        }
    }
}
