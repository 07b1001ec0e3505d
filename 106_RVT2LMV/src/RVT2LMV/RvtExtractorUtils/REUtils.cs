using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace RVT2LMV.RvtExtractorUtils
{
    public class REUtils
    {
        #region Useful Methods

        public bool IsGuid(string str)
        {
            // An unanchored match, so any string that contains a GUID-shaped part returns true.
            // Letters g-z also match, so passing this check does not guarantee that Guid.Parse
            // will succeed.
            bool result = m_guidReg.Match(str).Success;
            System.GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// An access point to the IExternalServer interface of RME for pressure lost report.
        /// </summary>
        /// <param name="externalServerId">
        /// The id of external service registered by RME. This id might be some revit element's
        /// category or family, or parameter guid. For the latter, RME should be extended to look
        /// up the registry later on.
        /// Currently supports only Duct category and Pipe category.
        /// </param>
        /// <param name="bip"></param>
        /// <returns>Return the IExternalServer interface of RME.</returns>
        public IExternalServer GetExternalServer(string externalServerId, BuiltInParameter bip)
        {
            ExternalServiceId externalServiceId = null;

            IExternalServer extService = null;

            // Only the duct and pipe fitting loss-method parameters map to a service; any other
            // bip returns null.
            if (bip == BuiltInParameter.RBS_DUCT_FITTING_LOSS_METHOD_SERVER_PARAM)
            {
                externalServiceId = Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.DuctFittingAndAccessoryPressureDropService;
            }
            else if (bip == Autodesk.Revit.DB.BuiltInParameter.RBS_PIPE_FITTING_LOSS_METHOD_SERVER_PARAM)
            {
                externalServiceId = Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.PipeFittingAndAccessoryPressureDropService;
            }

            if (externalServiceId != null)
            {
                Autodesk.Revit.DB.ExternalService.ExternalService service = Autodesk.Revit.DB.ExternalService.ExternalServiceRegistry.GetService(externalServiceId);
                if (service != null)
                {
                    // Guid.Parse throws on a malformed id. This happens only after a service has
                    // been found, so an unknown bip never parses the id.
                    Guid uniqueId = System.Guid.Parse(externalServerId);
                    extService = service.GetServer(uniqueId);
                }
            }
            System.GC.KeepAlive(this);
            return extService;
        }

        /// <summary>
        /// A wrapper of calling Element.LookupParameter(string paramName).
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public Parameter LookupParameter(Element elem, string paramName)
        {
            var result = elem.LookupParameter(paramName);
            System.GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// A wrapper to get the type parameter of an element.
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public Parameter GetFamilyParameter(Element elem)
        {
            var result = elem.get_Parameter(BuiltInParameter.ELEM_FAMILY_PARAM);
            System.GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Routine to get List of RevitLinkInstance objects in document
        /// including RevitLinkInstances ***inside***  other links.
        /// </summary>
        /// <param name="hostDoc"></param>
        /// <returns></returns>
        public List<RevitLinkInstance> GetLinkInstances(Autodesk.Revit.DB.Document hostDoc)
        {
            List<RevitLinkInstance> result = new List<RevitLinkInstance>();
            var linkInstances = new FilteredElementCollector(hostDoc)
                .WherePasses(new ElementClassFilter(typeof(RevitLinkInstance)))
                .GetElementIterator();

            // Only loaded links are included, since unloaded ones return a null document. A nested
            // link is added right after its parent, so order is depth-first.
            while (linkInstances.MoveNext())
            {
                RevitLinkInstance inst = linkInstances.Current as RevitLinkInstance;
                if (inst != null)
                {
                    Document template = inst.GetLinkDocument();
                    if (template != null)
                    {
                        // add the RevitLinkInstance
                        result.Add(inst);

                        // recurse into links inside this link
                        result.AddRange(GetLinkInstances(template));
                    }
                }
            }
            System.GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Routine to get List of Linked RevitDocument objects in document.
        /// </summary>
        /// <param name="hostDoc"></param>
        /// <returns></returns>
        public List<Autodesk.Revit.DB.Document> GetLinkedDocuments(Autodesk.Revit.DB.Document hostDoc)
        {
            List<RevitLinkInstance> linkInstances = GetLinkInstances(hostDoc);
            // Make a unique list of RevitLinkedDocuments
            List<Autodesk.Revit.DB.Document> linkDocs = new List<Autodesk.Revit.DB.Document>();
            foreach (RevitLinkInstance inst in linkInstances)
            {
                Autodesk.Revit.DB.Document linkDoc = inst.GetLinkDocument();
                // The same document can be reached through several instances or nesting levels;
                // Contains keeps only the first, in order of appearance.
                if (!linkDocs.Contains(linkDoc))
                    linkDocs.Add(linkDoc);
            }
            System.GC.KeepAlive(this);
            return linkDocs;
        }

        /// <summary>
        /// Get the sub-views from the sheet
        /// </summary>
        /// <param name="sheet"></param>
        /// <returns></returns>
        public ViewSet GetSubViews(Autodesk.Revit.DB.Document doc, ViewSheet sheet)
        {
            ISet<ElementId> placedViewIds = sheet.GetAllPlacedViews();

            ViewSet viewSet = new ViewSet();
            foreach (var vpid in placedViewIds)
            {
                var ele = doc.GetElement(vpid);
                // Placed ids that resolve to nothing, or to something other than a View, are
                // skipped.
                if (ele != null && ele is Autodesk.Revit.DB.View)
                    viewSet.Insert((Autodesk.Revit.DB.View)ele);
            }
            System.GC.KeepAlive(this);
            return viewSet;
        }

        /// <summary>
        /// The MB unit of a file
        /// </summary>
        /// <param name="filePath">the file path</param>
        /// <returns>the size of the file in MB</returns>
        public static double FileSizeInMBUnit(string filePath)
        {
            long byteUnit = 0;
            var fi = new FileInfo(filePath);
            byteUnit = fi.Length;
            // Divides by 1024², so 3,145,728 bytes gives 3.0. A missing file throws from Length.
            return (byteUnit / System.Math.Pow(1024, 2));
        }

        /// <summary>
        /// A convenience method to get the right ExternalServiceId from the BuildInParameter object.
        /// </summary>
        /// <param name="bip">the BuiltInParameter.</param>
        /// <returns>ExternalServiceId.</returns>
        public static ExternalServiceId getExternalServceIdForBuiltInPamater(BuiltInParameter bip)
        {
            if (bip == BuiltInParameter.RBS_DUCT_FITTING_LOSS_METHOD_SERVER_PARAM)
            {
                return Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.DuctFittingAndAccessoryPressureDropService;
            }
            else if (bip == Autodesk.Revit.DB.BuiltInParameter.RBS_PIPE_FITTING_LOSS_METHOD_SERVER_PARAM)
            {
                return Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.PipeFittingAndAccessoryPressureDropService;
            }
            return null;
        }

        /// <summary>
        /// A convenience method to get the the Parameters listed in ParameterPalette of the given Element object.
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static IList<Parameter> GetPropertyPaletteParameters(Element elem, IParamDefManager m_paramDefManager)
        {
            // A null element gives null, not an empty list, so GetNonPropertyPaletteParameters
            // would fail on its loop.
            if (elem == null)
            {
                return null;
            }

            // Get the Element's Parameters in a manner sorted to match PropertyPalette look and feel.
            List<Parameter> paramList = new List<Parameter>(elem.GetOrderedParameters());

            // Loop through once and discard parameters we don't want to output.
            IList<Parameter> noPaletteParams = new List<Parameter>();
            foreach (Parameter p in paramList)
            {
                // Only parameters with an InternalDefinition that is Visible are kept; shared or
                // external parameters are dropped here.
                var defProxy = m_paramDefManager.GetParamDef(p) as InternalDefinitionProxy;
                if (defProxy != null && defProxy.Visible)
                {
                    noPaletteParams.Add(p);
                }
            }
            return noPaletteParams;
        }

        // use this method to get the Parameters that are not for PropertyPalette
        public static IList<Parameter> GetNonPropertyPaletteParameters(Element elem, IParamDefManager m_paramDefManager)
        {
            IList<Parameter> palletteParameters = GetPropertyPaletteParameters(elem, m_paramDefManager);
            List<Parameter> result = new List<Parameter>();
            // Elements are matched by parameter Id with a nested loop, so the cost is quadratic in
            // the parameter count.
            foreach (var param in new List<Parameter>(elem.Parameters.Cast<Parameter>()))
            {
                bool hasParam = false;
                foreach (var palParam in palletteParameters)
                {
                    if (palParam.Id == param.Id)
                    {
                        hasParam = true;
                        break;
                    }
                }

                if (!hasParam)
                {
                    result.Add(param);
                }
            }
            return result;
        }
        #endregion

        #region Singleton pattern And Constructor

        private static REUtils s_inst = null;
        Regex m_guidReg;

        /// <summary>
        /// Lazy creation without a lock; concurrent first calls could create two instances.
        /// </summary>
        public static REUtils Instance()
        {
            if (s_inst == null)
            {
                s_inst = new REUtils();
            }

            return s_inst;
        }

        private REUtils()
        {
            // Lengths 8-4-4-4-12 follow the usual GUID text layout, without braces.
            string guidreg = @"[0-9a-zA-Z]{8}-[0-9a-zA-Z]{4}-[0-9a-zA-Z]{4}-[0-9a-zA-Z]{4}-[0-9a-zA-Z]{12}";
            m_guidReg = new Regex(guidreg);
        }

        #endregion Singleton pattern And Constructor
    }
}
