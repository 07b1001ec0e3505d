/*
 * Exports a REX steel connection from one host application to another by driving the owning module
 * through its ISteelConnection API. Callers first set a source and a destination context;
 * CreateContext builds each one as a Revit, Robot or SteelDesign wrapper around the given
 * application objects. Export asks the source context which module owns the object and loads that
 * module's API once, caching it by name. It then reads the connection and its elements in the
 * source context and maps the elements through the IElementMapper. Finally it switches the same
 * API to the destination context and recreates the connection there.
 */
using System;
using System.Collections.Generic;

using Autodesk.REX.Framework;
using REX.API.Steel;
using REX.Common.Parameters;
using REX.Common.Revit.Parameters;
using REX.Common.Revit.Storage;

using RobotOM;

using Autodesk.Revit.DB;

namespace REX.Common.Steel.Connections
{
    /// <summary>
    /// Export starts at Ok and replaces it with the first failing step. It returns a non-null
    /// object only together with Ok.
    /// </summary>
    public enum EConnectionExportResult
    {
        Ok,
        ObjectNotRexConnection,
        FailedToLaunchModule,
        FailedToReadConnection,
        FailedToCreateConnection,
        FailedToSetDataToConnection,
        FailedToMapElements
    }

    /// <summary>
    /// Class responsible for connections' filtering and conversion.
    /// </summary>
    public class REXSteelConnectionManager
    {
        private REXContext m_Context;
        /// <summary>
        /// Null until SetSourceContext is called, or when the given type has no wrapper.
        /// IsRexSourceConnection then answers false.
        /// </summary>
        private REXSteelConnectionContext m_SourceContext;
        private REXSteelConnectionContext m_DestContext;

        /// <summary>
        /// Module APIs cached by name, so each module's extension is created at most once per
        /// manager. Failed loads are not cached and are tried again on the next request.
        /// </summary>
        private Dictionary<string, ISteelConnection> m_ExtensionsAPI;

        private IElementMapper m_ElementMapper;

        private IContentConverter m_ContentConverter;

        public REXSteelConnectionManager(REXContext context, IContentConverter contentConverter, IElementMapper elementMapper)
        {
            m_Context = context;
            m_ElementMapper = elementMapper;
            m_ContentConverter = contentConverter;
            m_ExtensionsAPI = new Dictionary<string, ISteelConnection>();
        }

        /// <summary>
        /// Sets source context type.
        /// </summary>
        /// <param name="context">enum: context type</param>
        /// <param name="applications">List aplikacji odpowiednich dla kontekstu. 
        /// Revit - dokument, Robot - aplikacja lub projekt, SteelDesign - aplikacja</param>
        public void SetSourceContext(ESteelConnectionContext context, params object[] applications)
        {
            SetContext(true, context, applications);
        }

        /// <summary>
        /// Sets destination context type.
        /// </summary>
        /// <param name="context">enum: context type</param>
        /// <param name="applications">List aplikacji odpowiednich dla kontekstu. 
        /// Revit - dokument, Robot - aplikacja lub projekt, SteelDesign - aplikacja</param>
        public void SetDestContext(ESteelConnectionContext context, params object[] applications)
        {
            SetContext(false, context, applications);
        }



        public ISteelConnection GetAPI(string module)
        {
            if (m_ExtensionsAPI.ContainsKey(module))
            {
                return m_ExtensionsAPI[module];
            }
            else
            {
                var env = new REXEnvironment(REXConst.ENG_DedicatedVersionName);

                // Builds a new context filled from the manager's context through REXContext.Set
                // and names the module as its extension.
                REXContext xContext = new REXContext();
                REXContext fromContext = m_Context;
                REXContext.Set(ref xContext, ref fromContext, false);
                xContext.Extension.Name = module;
                // The run context uses the same "APIInterface" string that the Run command below
                // carries.
                REXController.SetRunContext(ref xContext, "APIInterface");
                REXApplicationInstance ap = REXAccessibility.LoadStandardExtension(module);

                // If loading or creating the extension fails, or the command does not return an
                // ISteelConnection, nothing is cached and null is returned.
                if (ap != null && ap.Extension.Create(ref xContext))
                {
                    if (xContext != null)
                    {
                        REXCommand rCmd = new REXCommand(REXCommandType.Run, "APIInterface");
                        object a = (ap.Extension).Command(ref rCmd);
                        ISteelConnection api = null;
                        if ((api = a as ISteelConnection) != null)
                        {
                            m_ExtensionsAPI.Add(module, api);

                            // A newly loaded API gets the manager's content converter. Later
                            // lookups return the cached API without setting it again.
                            api.SetContentConverter(m_ContentConverter);

                            return api;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Metoda eksportuje wezel pomiedzy deklarowanymi kontekstami.
        /// </summary>
        public object Export(object connection, out EConnectionExportResult result)
        {
            //default export result
            result = EConnectionExportResult.Ok;


            //1. Get the information about connection.
            string module;
            // Fails with ObjectNotRexConnection when no source context is set or the source
            // context does not recognize the object.
            if (IsRexSourceConnection(connection, out module))
            {
                //2. Launch corresponding module's extension
                ISteelConnection extension = GetAPI(module);
                if (extension != null)
                {
                    // One API object serves both sides: it reads here in the source context and is
                    // switched to the destination context at step 5.
                    extension.SetContext(m_SourceContext.ContextType);
                    // Passed with false for the connection object itself, and with true below for
                    // the mapped elements.
                    extension.SetSelection(new object[] { connection }, false);
                    if (extension.ReadConnectionFromSelection() == true)
                    {
                        //3. Read the contributing elements and the source data.
                        object[] connectionElements = extension.GetConnectionElements();
                        // Source data is taken before the context switch, because switching can
                        // recreate the extension's data, as ConnectionExtension.SetContext does
                        // with defaults.
                        object sourceData = extension.GetConnectionData();


                        //4. Convert contributing elements
                        object[] convertedElements = m_ElementMapper.MapElements(m_SourceContext.ContextType, m_DestContext.ContextType, connectionElements);
                        // An empty mapped array counts as a failure, the same as null.
                        if (convertedElements == null || convertedElements.Length == 0)
                        {
                            result = EConnectionExportResult.FailedToMapElements;
                            return null;
                        }

                        //5. Set the destination context type and pass the source data.
                        extension.SetContext(m_DestContext.ContextType);
                        extension.SetSelection(convertedElements, true);

                        // Connection data is applied only after the destination connection has
                        // been created on the mapped elements.
                        if (extension.CreateConnectionOnSelection() == true)
                        {
                            //6. Finally pass the data and return the result.
                            extension.SetConnectionData(sourceData);

                            object joint = extension.Execute();
                            // A null result from Execute is reported as
                            // FailedToSetDataToConnection, and that null is returned.
                            if (joint == null)
                            {
                                result = EConnectionExportResult.FailedToSetDataToConnection;
                            }
                            return joint;
                        }
                        else
                        {
                            result = EConnectionExportResult.FailedToCreateConnection;
                        }
                    }
                    else
                    {
                        result = EConnectionExportResult.FailedToReadConnection;
                    }
                }
                else
                {
                    result = EConnectionExportResult.FailedToLaunchModule;
                }
            }
            else
            {
                result = EConnectionExportResult.ObjectNotRexConnection;
            }
            return null;
        }

        /// <summary>
        /// Gives the owning module's name through module, or an empty string and false when no
        /// source context is set.
        /// </summary>
        public bool IsRexSourceConnection(object element, out string module)
        {
            if (m_SourceContext != null)
            {
                return m_SourceContext.IsRexConnection(element, out module);
            }
            module = "";
            return false;
        }

        public bool IsRexDestConnection(object element, out string module)
        {
            if (m_DestContext != null)
            {
                return m_DestContext.IsRexConnection(element, out module);
            }
            module = "";
            return false;
        }

        /// <summary>
        /// An unsupported context type stores null, which clears any context set earlier for that
        /// side.
        /// </summary>
        private void SetContext(bool source, ESteelConnectionContext context, params object[] applications)
        {
            REXSteelConnectionContext newContext = CreateContext(context, new List<object>(applications));
            if (source)
            {
                m_SourceContext = newContext;
            }
            else
            {
                m_DestContext = newContext;
            }
        }

        /// <summary>
        /// Returns null for Unknown or any other unlisted type.
        /// </summary>
        private REXSteelConnectionContext CreateContext(ESteelConnectionContext context, List<object> applications)
        {
            switch (context)
            {
                case ESteelConnectionContext.SteelDesign:
                    return new REXSteelConnectionContext_ASD(applications);
                case ESteelConnectionContext.Revit:
                    return new REXSteelConnectionContext_Revit(applications);
                case ESteelConnectionContext.Robot:
                    return new REXSteelConnectionContext_Robot(applications);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Pairs a context type with its application objects. The default IsRexConnection
        /// recognizes nothing, and the SteelDesign wrapper inherits that.
        /// </summary>
        private abstract class REXSteelConnectionContext
        {
            /// <summary>
            /// Context type of the REX steel connection manager.
            /// </summary>
            private ESteelConnectionContext m_ContextType;

            /// <summary>
            /// List of all available applications open in the given context.
            /// </summary>
            private List<object> m_Applications;

            public ESteelConnectionContext ContextType
            {
                get { return m_ContextType; }
                set { m_ContextType = value; }
            }

            public List<object> Applications
            {
                get { return m_Applications; }
                set { m_Applications = value; }
            }

            public REXSteelConnectionContext(ESteelConnectionContext contextType, List<object> applications)
            {
                m_Applications = applications;
                m_ContextType = contextType;
            }

            public virtual bool IsRexConnection(object element, out string module)
            {
                module = "";
                return false;
            }
        }

        private class REXSteelConnectionContext_Revit : REXSteelConnectionContext
        {
            /// <summary>
            /// Compared with the element's category so that only structural connection family
            /// instances are accepted.
            /// </summary>
            private const int StructuralConnectionCategoryId = -2009030;

            private REX.Common.Revit.Parameters.REXBaseParameters m_BaseParameters;
            private REX.Common.Revit.Storage.REXStorage m_Storage;

            /// <summary>
            /// Null when the first application object is not a Revit Document, in which case the
            /// constructor's Setup calls throw.
            /// </summary>
            private Autodesk.Revit.DB.Document RevitDoc
            {
                get { return (base.Applications[0] as Autodesk.Revit.DB.Document); }
            }

            public REXSteelConnectionContext_Revit(List<object> applications)
                : base(ESteelConnectionContext.Revit, applications)
            {
                m_BaseParameters = new REX.Common.Revit.Parameters.REXBaseParameters();
                // Both helpers are set up from the document's application, with GetName as their
                // name callback.
                m_BaseParameters.Setup(RevitDoc.Application, GetName);

                m_Storage = new REX.Common.Revit.Storage.REXStorage();
                m_Storage.Setup(RevitDoc.Application, GetName);
            }

            public string GetName(REXExtensionNameContext nameContext)
            {
                return "";
            }

            public override bool IsRexConnection(object element, out string module)
            {
                //konieczna jest konwersja na element...
                Element revitElement = GetElement(element);

                if (revitElement != null)
                {
                    //1) First check if this is the FamilyInstance
                    FamilyInstance fi = revitElement as FamilyInstance;
                    // Both checks must pass: the element is a family instance and it is in the
                    // structural connection category.
                    if (fi != null && fi.Category.Id.IntegerValue == StructuralConnectionCategoryId)
                    {
                        //2) Then check the REX parameters
                        //extension id from parameters....
                        List<Element> v1 = new List<Element>();
                        // The module is the first extension id stored on the element. Further ids
                        // are ignored, and no ids means the element is not a REX connection.
                        List<string> ids = m_Storage.GetExtensionsIdFromElement(revitElement, ref v1);

                        if (ids.Count > 0)
                        {
                            module = ids[0];
                            return true;
                        }
                    }
                }

                module = "";
                return false;
            }

            private Element GetElement(object element)
            {
                // Accepts a Revit Element or a boxed int element id. Any other value makes the
                // unboxing cast throw.
                Element revitElement = element as Element;
                if (revitElement != null)
                {
                    return revitElement;
                }
                else
                {
                    //uwaga rozwiązanie chwilowe, nie uwzględniające linków itd.
                    ElementId id = new ElementId((int)element);
                    revitElement = RevitDoc.GetElement(id);
                    return revitElement;
                }
            }
        }

        /// <summary>
        /// Class representing the REX steel connection context of Robot.
        /// </summary>
        private class REXSteelConnectionContext_Robot : REXSteelConnectionContext
        {
            public RobotApplication RobotApp
            {
                // Null when the first application object is not a RobotApplication, in which case
                // looking up a connection by number throws.
                get { return base.Applications[0] as RobotApplication; }
            }

            public REXSteelConnectionContext_Robot(List<object> applications)
                : base(ESteelConnectionContext.Robot, applications)
            {
            }

            private IRJointConnection GetElement(object element)
            {
                IRJointConnection jointConnection = element as IRJointConnection;
                if (jointConnection != null)
                {
                    return jointConnection;
                }
                else
                {
                    // Input that is not a joint connection is taken as an int connection number
                    // and fetched from the open Robot project.
                    jointConnection = RobotApp.Project.Connections.Get((int)element);
                    return jointConnection;
                }
            }

            public override bool IsRexConnection(object element, out string module)
            {
                //konieczna jest konwersja na element...
                IRJointConnection jointConnection = GetElement(element);

                if (jointConnection != null)
                {
                    // Only the two listed knee types map to DSteelConnB2CEP. Other knee joints
                    // fall through to the column base checks.
                    RJointKnee con = jointConnection as RJointKnee;
                    if (con != null)
                    {
                        //Current Robot implementation bases on the (1) Joint Knee type.
                        if (con.KneeType == IRJointKneeType.I_JKT_I_BOTH_FLANGES_WELDED
                            || con.KneeType == IRJointKneeType.I_JKT_I_MAX_FLANGES_BOLTED)
                        {
                            module = REX.Common.Steel.Connections.REXConnectionModules.DSteelConnB2CEP;
                            return true;
                        }
                    }

                    // Pinned and fixed column bases both map to the same DSteelConnColumnB module.
                    if (jointConnection is RJointPinnedColumnBase)
                    {
                        module = REX.Common.Steel.Connections.REXConnectionModules.DSteelConnColumnB;
                        return true;
                    }

                    if (jointConnection is RJointFixedColumnBase)
                    {
                        module = REX.Common.Steel.Connections.REXConnectionModules.DSteelConnColumnB;
                        return true;
                    }
                }

                module = "";
                return false;
            }
        }

        /// <summary>
        /// Class representing the REX steel connection context of Steel Design.
        /// </summary>
        private class REXSteelConnectionContext_ASD : REXSteelConnectionContext
        {
            /// <summary>
            /// Adds nothing to the base, so SteelDesign objects are never recognized, and Export
            /// reports ObjectNotRexConnection for that source.
            /// </summary>
            public REXSteelConnectionContext_ASD(List<object> applications)
                : base(ESteelConnectionContext.SteelDesign, applications)
            { }
        }
    }

    /// <summary>
    /// Module names reported by the Robot context, which Export then passes to GetAPI to load the
    /// extension.
    /// </summary>
    public class REXConnectionModules
    {
        public const string DSteelConnB2CEP = "DSteelConnB2CEP";
        public const string DSteelConnColumnB = "DSteelConnColumnB";
    }
}
