using System;
using Autodesk.Revit;
using Autodesk.Revit.Proxy;
using Autodesk.Revit.Proxy.C4R;

namespace Autodesk.Revit.C4R
{
    #region Class BimHub

    /// <summary>
    /// Managed wrapper around a native BimHub proxy
    /// </summary>
    public class BimHub : IDisposable
    {
        #region Internal Methods

        // Constructor to be called by native2managed proxy mechanism
        internal BimHub(object proxy) : base()
        {
            // The "as" cast yields null when the object is not a BimHubProxy, so a wrong type is
            // not caught here and only fails later at first use of m_proxy.
            m_proxy = proxy as BimHubProxy;
        }

        internal BimHubProxy getProxy()
        {
            return m_proxy;
        }

        internal BimHubProxy getProxyAsBimHubProxy()
        {
            return m_proxy;
        }
        #endregion // Internal Methods

        #region Public Methods

        /// <summary>
        /// Creates a BimHub object.
        /// </summary>
        /// <param name="jsonApiData">The jsonApiData input argument</param>
        /// <param name="name">The name input argument</param>
        /// <param name="id">The id input argument</param>
        public BimHub(System.String jsonApiData, System.String name, System.String id)
        {
            
            // The factory builds the native object; this wrapper owns it and releases it in
            // Dispose.
            m_proxy = RevitServerCOMAPIProxyFactory.CreateBimHubProxyBy3Strs(jsonApiData, name, id);
        }
        #endregion // Public Methods

        #region Public Properties

        /// <summary>
        /// Indicates whether the underlying native object is still valid.
        /// </summary>
        public bool IsValidObject
        {
            get
            {
                // Throws NullReferenceException when the internal constructor got an object of
                // another type, or null.
                return m_proxy.IsValidObject;
            }
        }
        #endregion // Public Properties

        #region IDisposable Members

        /// <summary>
        /// Destructor.
        /// </summary>
        ~BimHub()
        {
            // Passes false, so the finalizer never disposes the proxy; only an explicit Dispose
            // releases it.
            ReleaseUnmanagedResources(false);
        }

        /// <summary>
        /// Releases all managed and unmanaged resources held by this object.
        /// </summary>
        public void Dispose()
        {
            ReleaseUnmanagedResources(true);
            // The proxy is already released, so the finalizer run is suppressed to avoid a second
            // release pass.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing">Pass in <b>true</b> to indicate that this object is being explicitly disposed, otherwise pass in <b>false</b>.</param>
        protected virtual void ReleaseUnmanagedResources(bool disposing)
        {
            // The proxy is a managed object and is touched only on explicit disposal, since it may
            // already be finalized when the finalizer runs.
            if (disposing)
            {
                // dispose managed resources
                if (m_proxy != null)
                    m_proxy.Dispose();
            }
        }
        #endregion

        #region Internal fields
        /// <summary>
        /// Internal so derived responses and the managed wrapper can reach the native proxy
        /// directly.
        /// </summary>
        internal BimHubProxy m_proxy;
        #endregion // Internal fields
    }

    #endregion // Class BimHub

    #region Class BimResponse

    /// <summary>
    /// Managed wrapper around a native BimResponse proxy
    /// </summary>
    public class BimResponse : IDisposable
    {
        #region Internal Methods

        // Constructor to be called by native2managed proxy mechanism
        internal BimResponse(object proxy) : base()
        {
            // Yields null for any other type; derived responses such as GetBimHubsResponse rely on
            // the proxy being a subtype stored here.
            m_proxy = proxy as BimResponseProxy;
        }

        internal BimResponseProxy getProxy()
        {
            return m_proxy;
        }

        internal BimResponseProxy getProxyAsBimResponseProxy()
        {
            return m_proxy;
        }
        #endregion // Internal Methods

        #region Public Methods

        /// <summary>
        /// Creates a BimResponse with the given response code.
        /// </summary>
        /// <param name="responseCode">The responseCode input argument</param>
        public BimResponse(BimResponseCode responseCode)
        {
            
            // The code is passed straight to the native side; values outside BimResponseCode are
            // not checked here.
            m_proxy = RevitServerCOMAPIProxyFactory.CreateBimResponseProxyByBimResponseCode(responseCode);
        }
        #endregion // Public Methods

        #region Public Properties

        /// <summary>
        /// Indicates whether the underlying native object is still valid.
        /// </summary>
        public bool IsValidObject
        {
            get
            {
                return m_proxy.IsValidObject;
            }
        }
        #endregion // Public Properties

        #region IDisposable Members

        /// <summary>
        /// Destructor.
        /// </summary>
        ~BimResponse()
        {
            // Finalization never releases the proxy; callers must dispose to free it promptly.
            ReleaseUnmanagedResources(false);
        }

        /// <summary>
        /// Releases all managed and unmanaged resources held by this object.
        /// </summary>
        public void Dispose()
        {
            ReleaseUnmanagedResources(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing">Pass in <b>true</b> to indicate that this object is being explicitly disposed, otherwise pass in <b>false</b>.</param>
        protected virtual void ReleaseUnmanagedResources(bool disposing)
        {
            // Null check covers wrappers whose proxy cast failed.
            if (disposing)
            {
                // dispose managed resources
                if (m_proxy != null)
                    m_proxy.Dispose();
            }
        }
        #endregion

        #region Internal fields
        internal BimResponseProxy m_proxy;
        #endregion // Internal fields
    }

    #endregion // Class BimResponse

    #region Class GetBimHubsResponse

    /// <summary>
    /// Response holding the hubs returned by a GetHubs call
    /// </summary>
    public partial class GetBimHubsResponse : BimResponse
    {
        #region Internal Methods

        /// <summary>
        /// Returns null when the stored proxy is a plain BimResponseProxy rather than the hubs
        /// subtype.
        /// </summary>
        internal GetBimHubsResponseProxy getProxyAsGetBimHubsResponseProxy()
        {
            return m_proxy as GetBimHubsResponseProxy;
        }
        #endregion // Internal Methods
    }

    #endregion // Class GetBimHubsResponse

    #region Class RevitRpcReadAllPermissionsUpdatesResponse

    /// <summary>
    /// Managed wrapper around a native RevitRpcReadAllPermissionsUpdatesResponse proxy
    /// </summary>
    public class RevitRpcReadAllPermissionsUpdatesResponse : IDisposable
    {
        #region Internal Methods

        // Constructor to be called by native2managed proxy mechanism
        internal RevitRpcReadAllPermissionsUpdatesResponse(object proxy) : base()
        {
            // A mismatched proxy type leaves m_proxy null without an error.
            m_proxy = proxy as RevitRpcReadAllPermissionsUpdatesResponseProxy;
        }

        internal RevitRpcReadAllPermissionsUpdatesResponseProxy getProxy()
        {
            return m_proxy;
        }

        internal RevitRpcReadAllPermissionsUpdatesResponseProxy getProxyAsRevitRpcReadAllPermissionsUpdatesResponseProxy()
        {
            return m_proxy;
        }
        #endregion // Internal Methods

        #region Public Methods

        /// <summary>
        /// construct a RevitRpcReadAllPermissionsUpdatesResponse from the supplied parameters.
        /// </summary>
        /// <param name="permisionsIdentityGuid">The permisionsIdentityGuid input argument</param>
        /// <param name="transactionId">The transactionId input argument</param>
        /// <param name="updates">The updates input argument</param>
        /// <param name="statusResponse">The statusResponse input argument</param>
        public RevitRpcReadAllPermissionsUpdatesResponse(System.Guid permisionsIdentityGuid, System.Int32 transactionId, System.String updates, RevitRpcStatusResponse statusResponse)
        {
            
            // The status response is handed to the native factory; it is still disposed separately
            // by its own wrapper.
            m_proxy = RevitServerCOMAPIProxyFactory.CreateRevitRpcReadAllPermissionsUpdatesResponseProxyByGuidAndInt32AndStrAndRevitRpcStatusResponse(permisionsIdentityGuid, transactionId, updates, statusResponse);
        }
        #endregion // Public Methods

        #region Public Properties

        /// <summary>
        /// Indicates whether the underlying native object is still valid.
        /// </summary>
        public bool IsValidObject
        {
            get
            {
                return m_proxy.IsValidObject;
            }
        }
        #endregion // Public Properties

        #region IDisposable Members

        /// <summary>
        /// Destructor.
        /// </summary>
        ~RevitRpcReadAllPermissionsUpdatesResponse()
        {
            // Same rule as the other wrappers: the finalizer leaves the proxy alone.
            ReleaseUnmanagedResources(false);
        }

        /// <summary>
        /// Releases all managed and unmanaged resources held by this object.
        /// </summary>
        public void Dispose()
        {
            ReleaseUnmanagedResources(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing">Pass in <b>true</b> to indicate that this object is being explicitly disposed, otherwise pass in <b>false</b>.</param>
        protected virtual void ReleaseUnmanagedResources(bool disposing)
        {
            if (disposing)
            {
                // dispose managed resources
                if (m_proxy != null)
                    m_proxy.Dispose();
            }
        }
        #endregion

        #region Internal fields
        internal RevitRpcReadAllPermissionsUpdatesResponseProxy m_proxy;
        #endregion // Internal fields
    }

    #endregion // Class RevitRpcReadAllPermissionsUpdatesResponse

    #region Class RevitRpcStatusResponse

    /// <summary>
    /// Managed wrapper around a native RevitRpcStatusResponse proxy
    /// </summary>
    public class RevitRpcStatusResponse : IDisposable
    {
        #region Internal Methods

        // Constructor to be called by native2managed proxy mechanism
        internal RevitRpcStatusResponse(object proxy) : base()
        {
            // A mismatched proxy type leaves m_proxy null without an error.
            m_proxy = proxy as RevitRpcStatusResponseProxy;
        }

        internal RevitRpcStatusResponseProxy getProxy()
        {
            return m_proxy;
        }

        internal RevitRpcStatusResponseProxy getProxyAsRevitRpcStatusResponseProxy()
        {
            return m_proxy;
        }
        #endregion // Internal Methods

        #region Public Methods

        /// <summary>
        /// construct a RevitRpCStatus from the supplied parameters.
        /// </summary>
        /// <param name="statusCode">The statusCode input argument</param>
        /// <param name="statusMessage">The statusMessage input argument</param>
        /// <param name="wcfFault">The wcfFault input argument</param>
        public RevitRpcStatusResponse(System.Int32 statusCode, System.String statusMessage, System.String wcfFault)
        {
            
            // Status code, message and fault text are stored natively as given, with no validation
            // here.
            m_proxy = RevitServerCOMAPIProxyFactory.CreateRevitRpcStatusResponseProxyByInt32AndStrAndStr(statusCode, statusMessage, wcfFault);
        }
        #endregion // Public Methods

        #region Public Properties

        /// <summary>
        /// Indicates whether the underlying native object is still valid.
        /// </summary>
        public bool IsValidObject
        {
            get
            {
                return m_proxy.IsValidObject;
            }
        }
        #endregion // Public Properties

        #region IDisposable Members

        /// <summary>
        /// Destructor.
        /// </summary>
        ~RevitRpcStatusResponse()
        {
            // Finalizer path does not release the proxy.
            ReleaseUnmanagedResources(false);
        }

        /// <summary>
        /// Releases all managed and unmanaged resources held by this object.
        /// </summary>
        public void Dispose()
        {
            ReleaseUnmanagedResources(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing">Pass in <b>true</b> to indicate that this object is being explicitly disposed, otherwise pass in <b>false</b>.</param>
        protected virtual void ReleaseUnmanagedResources(bool disposing)
        {
            if (disposing)
            {
                // dispose managed resources
                if (m_proxy != null)
                    m_proxy.Dispose();
            }
        }
        #endregion

        #region Internal fields
        internal RevitRpcStatusResponseProxy m_proxy;
        #endregion // Internal fields
    }

    #endregion // Class RevitRpcStatusResponse

    #region Interface ISkyscraperClient

    /// <summary>
    /// Client interface for feature flags, analytics, hubs and permissions updates
    /// </summary>
    public interface ISkyscraperClient
    {
        /// <summary>
        /// Is enabled
        /// </summary>
        /// <param name="featureName">The featureName input argument</param>
        /// <param name="namespaceName">The namespaceName input argument</param>
        /// <param name="userId">The userId input argument</param>
        /// <param name="defaultValue">The defaultValue input argument</param>
        /// <returns>True if the feature is enabled</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool IsEnabled(System.String featureName, System.String namespaceName, System.String userId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool defaultValue);

        /// <summary>
        /// Log Analytics
        /// </summary>
        /// <param name="analyticsProperties">The analyticsProperties input argument</param>
        void LogAnalyticsRequest(System.Collections.Generic.IDictionary<System.String, System.String> analyticsProperties);

        /// <summary>
        /// Get hubs.
        /// </summary>
        /// <returns>The returned value</returns>
        GetBimHubsResponse GetHubs();

        /// <summary>
        /// Reads all permissions updates for a particular model.
        /// </summary>
        /// <param name="clientModelGuid">The clientModelGuid input argument</param>
        /// <param name="latestEpisodeGUid">The latestEpisodeGUid input argument</param>
        /// <param name="majorVersion">The majorVersion input argument</param>
        /// <param name="minorVersion">The minorVersion input argument</param>
        /// <param name="localTransId">The localTransId input argument</param>
        /// <param name="userName">The userName input argument</param>
        /// <param name="noWaitOnContention">The noWaitOnContention input argument</param>
        /// <param name="projectId">The projectId input argument</param>
        /// <param name="modelId">The modelId input argument</param>
        /// <returns>The returned value</returns>
        RevitRpcReadAllPermissionsUpdatesResponse ReadAllPermissionsUpdates(System.Guid clientModelGuid, System.Guid latestEpisodeGUid, System.Int32 majorVersion, System.Int32 minorVersion, System.Int32 localTransId, System.String userName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool noWaitOnContention, System.Guid projectId, System.Guid modelId);
    }

    /// <summary>
    /// Facet constants of the Skyscraper client
    /// </summary>
    public enum SkyscraperFacetConstants
    {
        /// <summary>
        /// Values are fixed integers shared with native code; renumbering or inserting entries
        /// changes what native callers receive.
        /// </summary>
        modelSize = 0,
        modelGuid = 1,
        projectGuid = 2,
        elementCount = 3,
        collaboratorCount = 4,
        modelDelta = 5,
        timeDuration = 6,
        apiCategory = 7,
        apiLevel = 8,
        apiMethod = 9,
        apiScope = 10,
        consumerSource = 11,
        contextCall = 12,
        contextIdentity = 13,
        contextJob = 14,
        contextSession = 15,
        contextTenant = 16,
        contextUser = 17,
        duration = 18,
        facetsIncluded = 19,
        originServer = 20,
        sourceService = 21,
        startTime = 22,
        status = 23,
        version = 24,
        correlationId = 25,
        skybase = 26,
        skybaseVersion = 27,
        skyclientVersion = 28,
        skyclient = 29,
        swcNormal = 30,
        swcCompact = 31,
        modelOpen = 32,
        elementBorrow = 33,
        reloadLatest = 34,
        initiateCollaboration = 35,
        notApplicable = 36,
        projectTarget = 37,
        modelIsSingleUser = 38,
        concurrentSwc = 39,
        region = 40
    }

    /// <summary>
    /// Response codes of a BimResponse
    /// </summary>
    public enum BimResponseCode
    {
        /// <summary>
        /// Values match HTTP status codes so they can be passed on without conversion.
        /// </summary>
        OK = 200,
        BadRequest = 400,
        Unauthorized = 401,
        Forbidden = 403
    }

    #endregion // Interface ISkyscraperClient

    #region (internal) Class ISkyscraperClientProxy

    /// <summary>
    /// Auto-generated class wrapping external native object
    /// </summary>
    internal partial class ISkyscraperClientProxy : ISkyscraperClient, IDisposable
    {
        // Constructor to be called by native2managed proxy mechanism
        internal ISkyscraperClientProxy(object pNativeWrapper) : base()
        {
            // Wraps a native implementation of the client so managed code can call it through
            // ISkyscraperClient.
            m_proxy = pNativeWrapper as ISkyscraperClientNativeWrapper;
        }

        internal ISkyscraperClientNativeWrapper getProxy()
        {
            return m_proxy;
        }

        internal ISkyscraperClientNativeWrapper getProxyAsISkyscraperClientBase()
        {
            return m_proxy;
        }

        #region IDisposable Members

        /// <summary>
        /// Destructor.
        /// </summary>
        ~ISkyscraperClientProxy()
        {
            // Finalizer path leaves the native wrapper untouched.
            ReleaseUnmanagedResources(false);
        }

        /// <summary>
        /// Releases all managed and unmanaged resources held by this object. Clients should not call this member directly, 
        /// but should use the C# using block instead, which guarantees correct calling of this member.
        /// </summary>
        public void Dispose()
        {   
            ReleaseUnmanagedResources(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing">Pass in <b>true</b> to indicate that this object is being explicitly disposed, otherwise pass in <b>false</b>.</param>
        protected virtual void ReleaseUnmanagedResources(bool disposing)
        {
            if (disposing)
            {
                // dispose managed resources
                if (m_proxy != null)
                    m_proxy.Dispose();
            }
        }
        #endregion

        #region Internal fields
        /// <summary>
        /// Private, unlike the response wrappers, so only this class reaches the native wrapper.
        /// </summary>
        private ISkyscraperClientNativeWrapper m_proxy;
        #endregion // Internal fields
    }

    #endregion // Class ISkyscraperClientProxy

    #region (internal) Class ISkyscraperClientManagedWrapper

    /// <summary>
    /// Auto-generated class derived from external base class
    /// </summary>
    internal class ISkyscraperClientManagedWrapper : ISkyscraperClientBase
    {

        #region Public methods

        /// <summary>
        /// Is enabled
        /// </summary>
        /// <param name="featureName">The featureName input argument</param>
        /// <param name="namespaceName">The namespaceName input argument</param>
        /// <param name="userId">The userId input argument</param>
        /// <param name="defaultValue">The defaultValue input argument</param>
        /// <returns>True if the feature is enabled</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool IsEnabled(System.String featureName, System.String namespaceName, System.String userId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool defaultValue)
        {
            
          // Direction is native to managed: native callers reach the managed implementation
          // through this class.
          return m_managedInstance.IsEnabled(featureName, namespaceName, userId, defaultValue);
        }

        /// <summary>
        /// Log Analytics
        /// </summary>
        /// <param name="analyticsProperties">The analyticsProperties input argument</param>
        public virtual void LogAnalyticsRequest(System.Collections.Generic.IDictionary<System.String, System.String> analyticsProperties)
        {
            
            var __analyticsProperties = (System.Collections.Generic.IDictionary<System.String,System.String>) null;
            _api_publictype_tag_idictionary _analyticsProperties = default(_api_publictype_tag_idictionary);
            // Converts the dictionary into the form the managed implementation receives before the
            // call.
            AutodeskRevitNativeCallsCOMAPIMarshalling.cast(analyticsProperties, ref __analyticsProperties,_analyticsProperties);
            m_managedInstance.LogAnalyticsRequest(__analyticsProperties);
        }

        /// <summary>
        /// Get hubs.
        /// </summary>
        /// <returns>The returned value</returns>
        public virtual GetBimHubsResponseProxy GetHubs()
        {
            
            GetBimHubsResponseProxy returnVar;
            GetBimHubsResponse returnVarTmp = m_managedInstance.GetHubs();
            // A null managed result becomes a null native proxy rather than an exception.
            if(null == returnVarTmp)
                returnVar = null;
            else
                returnVar = returnVarTmp.m_proxy as GetBimHubsResponseProxy;
        // Yields null as well when the managed response holds a proxy of the base response type
        // only.
        return returnVar;
        }

        /// <summary>
        /// Reads all permissions updates for a particular model.
        /// </summary>
        /// <param name="clientModelGuid">The clientModelGuid input argument</param>
        /// <param name="latestEpisodeGUid">The latestEpisodeGUid input argument</param>
        /// <param name="majorVersion">The majorVersion input argument</param>
        /// <param name="minorVersion">The minorVersion input argument</param>
        /// <param name="localTransId">The localTransId input argument</param>
        /// <param name="userName">The userName input argument</param>
        /// <param name="noWaitOnContention">The noWaitOnContention input argument</param>
        /// <param name="projectId">The projectId input argument</param>
        /// <param name="modelId">The modelId input argument</param>
        /// <returns>The returned value</returns>
        public virtual RevitRpcReadAllPermissionsUpdatesResponseProxy ReadAllPermissionsUpdates(System.Guid clientModelGuid, System.Guid latestEpisodeGUid, System.Int32 majorVersion, System.Int32 minorVersion, System.Int32 localTransId, System.String userName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool noWaitOnContention, System.Guid projectId, System.Guid modelId)
        {
            
// The GUIDs are copied into locals before the call; the other arguments pass straight through.
System.Guid _clientModelGuid = clientModelGuid;
System.Guid _latestEpisodeGUid = latestEpisodeGUid;
System.Guid _projectId = projectId;
System.Guid _modelId = modelId;
          RevitRpcReadAllPermissionsUpdatesResponse returnVarTmp = m_managedInstance.ReadAllPermissionsUpdates(_clientModelGuid, _latestEpisodeGUid, majorVersion, minorVersion, localTransId, userName, noWaitOnContention, _projectId, _modelId);
            // Only the proxy crosses to native code; the managed wrapper returned here is not
            // disposed by this method.
            return (returnVarTmp == null) ? null : returnVarTmp.m_proxy;
        }
        #endregion // Public methods

        // Constructor that initializes base class with default values.
        internal ISkyscraperClientManagedWrapper(ISkyscraperClient managedInstance) : base()
        {
            // Holds the managed implementation that every call is forwarded to.
            m_managedInstance = managedInstance;
        }

        internal ISkyscraperClient getManagedISkyscraperClient()
        {
            return m_managedInstance;
        }
        
        #region Protected fields
        protected ISkyscraperClient m_managedInstance;
        #endregion // Protected fields
    }

    #endregion // Class ISkyscraperClientManagedWrapper

    #region (internal) Class ISkyscraperClientInterfaceWrapperCreator

    internal class ISkyscraperClientInterfaceWrapperCreator : InterfaceManagedWrapperCreator
    {
        /// <summary>
        /// Constructing the singleton registers it for ISkyscraperClient in
        /// MapOfManagedWrapperCreators; calling this again registers a new instance.
        /// </summary>
        public static void create()
        {
            s_managedWrapperCreator = new ISkyscraperClientInterfaceWrapperCreator();
        }

        public virtual ProxyInterfaceBase createManagedWrapper(object interfaceObject)
        {
            ISkyscraperClient mobj = interfaceObject as ISkyscraperClient;
            // Objects that do not implement ISkyscraperClient get no wrapper and yield null.
            return (mobj == null) ? null : new ISkyscraperClientManagedWrapper(mobj);
        }

        private ISkyscraperClientInterfaceWrapperCreator() : base()
        {
            // Registration happens in the constructor, so every instance is added to the map.
            MapOfManagedWrapperCreators.add(typeof(ISkyscraperClient), this);
        }

        private static ISkyscraperClientInterfaceWrapperCreator s_managedWrapperCreator;
    }

    #endregion // Class ISkyscraperClientInterfaceWrapperCreator
}
