/*
 * Helpers for talking to the Forge cloud services and reading their JSON replies.
 * DerivativeManifestsUtils walks a model derivative manifest and collects the URNs of SVF-related
 * files, each with a local file name; Utils.GetSvfUri uses that list to build the manifest URL of
 * one named view. ClientServicesProxy creates API clients through dependency injection or
 * reflection and sets the token from Authenticator on them, and ForgeClientDelegatingHandler adds
 * the same token to raw HTTP requests. ForgeAddresses derives the base URLs from the staging
 * setting or an environment variable. Utils.GetValue reads nested values from DynamicDictionary
 * replies, as BIMItem.GetItems and Utils.GetItems do for folder listings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Configuration;

using Autodesk.Forge;
using Autodesk.Forge.Client;
using Autodesk.Forge.Model;
using Microsoft.Extensions.DependencyInjection;
using Autodesk.CoordinationModelDB.Derivatives;


namespace Autodesk.CoordinationModelDB.ForgeUtils;

/// <summary>
/// Turns a model derivative manifest into a flat list of download entries, each pairing a resource
/// URN with a path relative to the manifest's base URN.
/// </summary>
public class DerivativeManifestsUtils
{
    /// <summary>
    /// For each derivative, collects its resources into a temporary list and, if a common folder
    /// was found, strips the local names down to the part after that folder. Example: common path
    /// "/out/" and local name "/out/3D/model.svf" become "3D/model.svf". If any name lacks the
    /// common path, that derivative's names are kept unstripped. A derivative with no property
    /// database has a null common path, so none of its resources reach the result.
    /// </summary>
    public static List<DerivativeResourceInfo> FindRelevantResources(Manifest manifest)
    {
        List<DerivativeResourceInfo> resources = new List<DerivativeResourceInfo>();

        if (manifest.Derivatives != null)
        {
            string strProjectBaseUrn = manifest.Urn;
            foreach (Derivative derivative in manifest.Derivatives)
            {
                string strDiscoveredCommonPath = null;
                List<DerivativeResourceInfo> tempResources = new List<DerivativeResourceInfo>();

                FindRelevantResourcesInDerivative(derivative, strProjectBaseUrn, tempResources, out strDiscoveredCommonPath);

                if (tempResources.Any() &&
                    !string.IsNullOrEmpty(strDiscoveredCommonPath))
                {
                    bool bHasValidCommonPath = true;

                    int commonPathLen = strDiscoveredCommonPath.Length;
                    List<DerivativeResourceInfo> altTempResources = new List<DerivativeResourceInfo>();

                    foreach (var v in tempResources)
                    {
                        int nameIndex = v.LocalFileName.IndexOf(strDiscoveredCommonPath);
                        if (nameIndex > -1)
                        {
                            // Cuts just past the first occurrence of the common path, so any text
                            // before it is dropped as well.
                            string strTempName = v.LocalFileName.Substring(nameIndex + commonPathLen);
                            altTempResources.Add(new DerivativeResourceInfo() { Urn = v.Urn, LocalFileName = strTempName });
                        }
                        else
                        {
                            bHasValidCommonPath = false;
                            break;
                        }
                    }

                    if (bHasValidCommonPath)
                        resources.AddRange(altTempResources);
                    else
                        resources.AddRange(tempResources);
                }
            }   
        }
        return resources;
    }

    /// <summary>
    /// Only derivatives whose output type contains "svf" are searched. strCommonPath ends up
    /// holding the folder of the last property database found among the children, or null if there
    /// is none.
    /// </summary>
    private static void FindRelevantResourcesInDerivative(
    Derivative der,
    string strProjectBaseUrn,
    List<DerivativeResourceInfo> results,
    out string strCommonPath)
    {
        strCommonPath = null;
        if (der.OutputType.Contains("svf"))
        {
            if (der.Children != null)
            {
                foreach (DerivativeItem item in der.Children)
                {
                    switch (item.Role)
                    {
                        // A property database brings five fixed gzip JSON files from its own
                        // folder. Their URNs and local names reuse the folder prefix of the
                        // database's URN and local path, which gives six entries in all.
                        case DerivativeItem.DerivativeItemRole.kAutodesk_CloudPlatform_PropertyDatabase:
                            if (item is DerivativeResource propDBResource)
                            {
                                string localPath = ExtractLocalPath(propDBResource.Urn, strProjectBaseUrn);
                                if (!string.IsNullOrEmpty(localPath))
                                {
                                    results.Add(new DerivativeResourceInfo() { Urn = propDBResource.Urn, LocalFileName = localPath });
                                    string localCommonPath = strCommonPath = GetFixedDataFilesPath(localPath);
                                    string commonUrnPath = GetFixedDataFilesPrefixUrn(propDBResource.Urn);

                                    results.Add(new DerivativeResourceInfo() { Urn = commonUrnPath + "objects_attrs.json.gz", LocalFileName = localCommonPath + "objects_attrs.json.gz" });
                                    results.Add(new DerivativeResourceInfo() { Urn = commonUrnPath + "objects_vals.json.gz", LocalFileName = localCommonPath + "objects_vals.json.gz" });
                                    results.Add(new DerivativeResourceInfo() { Urn = commonUrnPath + "objects_avs.json.gz", LocalFileName = localCommonPath + "objects_avs.json.gz" });
                                    results.Add(new DerivativeResourceInfo() { Urn = commonUrnPath + "objects_offs.json.gz", LocalFileName = localCommonPath + "objects_offs.json.gz" });
                                    results.Add(new DerivativeResourceInfo() { Urn = commonUrnPath + "objects_ids.json.gz", LocalFileName = localCommonPath + "objects_ids.json.gz" });
                                }
                            }
                            break;

                        // Model data is added as a single entry with its own URN and local path.
                        case DerivativeItem.DerivativeItemRole.kAutodesk_GARDENIA_ModelData:
                            if (item is DerivativeResource gardeniaDataResource)
                            {
                                string localPath = ExtractLocalPath(gardeniaDataResource.Urn, strProjectBaseUrn);
                                if (!string.IsNullOrEmpty(localPath))
                                {
                                    results.Add(new DerivativeResourceInfo() { Urn = gardeniaDataResource.Urn, LocalFileName = localPath });
                                }
                            }
                            break;

                        // Geometry children hold the graphics files, which
                        // FindRelevantResourcesInDerivativeGeometry collects into the same results
                        // list.
                        case DerivativeItem.DerivativeItemRole.k3d:
                            if (item is DerivativeGeometry geometry)
                            {
                                FindRelevantResourcesInDerivativeGeometry(geometry, strProjectBaseUrn, results);
                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns what follows the base URN within urn, or null for a null urn. Example: base
    /// "urn:abc" (7 characters) and urn "urn:abc/out/a.svf" give "/out/a.svf". strProjectBaseUrn
    /// must be non-null whenever urn is.
    /// </summary>
    private static string ExtractLocalPath(string urn, string strProjectBaseUrn)
    {
        string strRet = null;

        if (urn != null)
        {
            // cut off the 'urn:jalranix...' part
            int uststBaseUrn = strProjectBaseUrn.Length;
            int nBaseUrnIndex = urn.IndexOf(strProjectBaseUrn);
            strRet = urn.Substring(nBaseUrnIndex + uststBaseUrn);
        }
        return strRet;
    }

    /// <summary>
    /// Keeps everything up to and including the last '/', so "/out/db/x.sdb" gives "/out/db/". With
    /// no slash the result is "", and the fixed file names are then used bare.
    /// </summary>
    private static string GetFixedDataFilesPath(string strPropDBPath)
    {
        string strRet = "";

        int lastSlash = strPropDBPath.LastIndexOf('/');
        if (lastSlash > -1)
        {
            strRet = strPropDBPath.Substring(0, lastSlash + 1);
        }
        return strRet;
    }

    /// <summary>
    /// Makes the same cut as GetFixedDataFilesPath, applied to the full URN, so the fixed files'
    /// URNs sit beside the database's URN.
    /// </summary>
    private static string GetFixedDataFilesPrefixUrn(string strPropDBPath)
    {
        string strRet = "";

        int lastSlash = strPropDBPath.LastIndexOf('/');
        if (lastSlash > -1)
        {
            strRet = strPropDBPath.Substring(0, lastSlash + 1);
        }
        return strRet;
    }

    /// <summary>
    /// Only children whose role equals "graphics", ignoring case, are added; children with other
    /// roles are skipped.
    /// </summary>
    private static void FindRelevantResourcesInDerivativeGeometry(DerivativeGeometry dg,
        string strProjectBaseUrn,
        List<DerivativeResourceInfo> results)
    {
        if (dg.Children != null)
        {
            foreach (DerivativeGeometryItem item in dg.Children)
            {
                if (string.Compare(item.Role, "graphics", true) == 0) // this one is interesting for us
                {
                    string localPath = ExtractLocalPath(item.Urn, strProjectBaseUrn);
                    if (!string.IsNullOrEmpty(localPath))
                    {
                        results.Add(new DerivativeResourceInfo() { Urn = item.Urn, LocalFileName = localPath });
                    }
                }
            }
        }
    }
}

/// <summary>
/// Class for the GARDENIA model which allows to handle it as a C# object.
/// </summary>
public class BIMItem
{
    public BIMItem()
    {
    }

    public bool IsFolder 
    { 
        get; 
        set; 
    }
    public string Name
    {
        get;
        set;
    }
    public string Id
    {
        get;
        set;
    }

    /// <summary>
    /// Builds one BIMItem per entry of the reply's "data" dictionary; an entry is a folder when its
    /// "type" is "folders". A missing "id" or "attributes"/"displayName" leaves Id or Name null,
    /// and a reply without "data" gives an empty list.
    /// </summary>
    public static List<BIMItem> GetItems(DynamicDictionary ddFoldersResponse)
    {
        List<BIMItem> items = new List<BIMItem>();

        if (Utils.GetValue(ddFoldersResponse, new string[] { "data" }) is DynamicDictionary ddItems)
        {
            foreach (KeyValuePair<string, object> kv in ddItems.Dictionary)
            {
                BIMItem item = new BIMItem();
            
                var strDataType = Utils.GetValue(kv.Value as DynamicDictionary, new string[] { "type" }) as string;
                item.IsFolder = strDataType == "folders";

                item.Id = Utils.GetValue(kv.Value as DynamicDictionary, new string[] { "id" }) as string;
                item.Name = Utils.GetValue(kv.Value as DynamicDictionary, new string[] { "attributes", "displayName" }) as string;

                items.Add(item);
            }
        }
        return items;
    }
}
/// <summary>
/// Class used for dealing with all possible communication utilities with Autodesk.Forge lib.
/// </summary>
public class ClientServicesProxy
{
    // THe singleton instance
    private static ClientServicesProxy _instance;
    private ServiceCollection _services;

    public ServiceProvider Provider { get; private set; }

    /// <summary>
    /// Created on first access and reused afterwards, so the provider built by the constructor is
    /// shared by every GetClient call.
    /// </summary>
    public static ClientServicesProxy Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ClientServicesProxy();
            }
            return _instance;
        }
    }
    // Internal constructor for singleton class
    internal ClientServicesProxy()
    {
        // Only the delegating handler is registered, so GetService returns null for the API types
        // and GetClient falls back to reflection.
        _services = new ServiceCollection();
        _services.AddTransient<ForgeClientDelegatingHandler>();

        Provider = _services.BuildServiceProvider();
    }

    /// <summary>
    /// Returns ForgeApi user dependant object or base class object if user specific type is not found as part of Autodesk.Forge namespace.
    /// </summary>
    /// <typeparam name="T">Generic-Forge API class type</typeparam>
    /// <returns>Forge API base/derived class instance</returns>
    public static T GetClient<T>() where T : class
    {
        Type forgeClientType = typeof(T);
        T forgeClient;

        try
        {
            forgeClient = ClientServicesProxy.Instance.Provider.GetService<T>();
        }
        catch (InvalidOperationException ioe)
        {
            string strMsg = ioe.Message;

            forgeClient = null;
        }
        // When the container gives nothing, a concrete T is built by reflection. For an interface
        // T, reflection finds no constructor, so the known Forge interfaces are mapped to their
        // classes here; an unlisted interface yields null.
        if (forgeClient == null)
        {
            forgeClient = NewForgeApi<T>();

            if (forgeClient == null)
            {
                // check below for derivative types
                if (forgeClientType == typeof(IHubsApi))
                    forgeClient = NewForgeApi<HubsApi>() as T;
                else if (forgeClientType == typeof(IProjectsApi))
                    forgeClient = NewForgeApi<ProjectsApi>() as T;
                else if (forgeClientType == typeof(IDerivativesApi))
                    forgeClient = NewForgeApi<DerivativesApi>() as T;
                else if (forgeClientType == typeof(IFoldersApi))
                    forgeClient = NewForgeApi<FoldersApi>() as T;
                else if (forgeClientType == typeof(IItemsApi))
                    forgeClient = NewForgeApi<ItemsApi>() as T;
                else if (forgeClientType == typeof(IVersionsApi))
                    forgeClient = NewForgeApi<VersionsApi>() as T;
            }
        }
        return forgeClient;
    }
    /// <summary>
    /// Method which allocates a new instance of each <T> type from Fogrge Api object.
    /// e.g. - if <T> = HubsApi than allocating a new object of this type will be returned. 
    /// </summary>
    /// <typeparam name="T">Forge using type</typeparam>
    /// <returns>New Forge Client T type object</returns>
    /// <exception cref="Exception">throws exceptioj on error of constructing new Forge used object</exception>
    private static T NewForgeApi<T>() where T : class
    {
        // Get the parameters of the constructor.
        List<object> parameters = new List<object> { ForgeAddresses.BasePath };

        T forgeClient = null;
        Type type = typeof(T);

        // First tries a constructor that takes only the base path. Otherwise it picks the first
        // constructor whose first parameter is a string and whose other parameters are all
        // optional, filling those with their defaults or Type.Missing. Example: a constructor
        // (string basePath, int timeout = 100) is invoked with BasePath and 100.
        var ctor = type.GetConstructor(new Type[] { typeof(string) });
        if (null == ctor)
        {
            List<object> additionalParameters = new List<object>();

            // We should search a constructor with additional optional parameters. 
            foreach (ConstructorInfo info in type.GetConstructors())
            {
                bool isValidConstructor = true;

                foreach (ParameterInfo parameter in info.GetParameters())
                {
                    // all constructors have the the base path as first parameter.
                    if ((parameter.Position == 0) && (parameter.ParameterType != typeof(string)))
                    {
                        isValidConstructor = false;
                        break;
                    }
                    else if (parameter.Position > 0)
                    {
                        // Optional parameters must have the IsOptional flag.
                        if (parameter.IsOptional == true)
                        {
                            if (parameter.HasDefaultValue == true)
                            {
                                // If the optional parameter as a default value, this one will be taken by the Invoke method.
                                additionalParameters.Add(parameter.DefaultValue);
                            }
                            else
                            {
                                // If the optional parameter doesn't have a default value, we have to provide a "Missing" instance.
                                additionalParameters.Add(Type.Missing);
                            }
                        }
                        else
                        {
                            isValidConstructor = false;
                            break;
                        }
                    }
                }

                if (isValidConstructor == true)
                {
                    // We have found the right constructor.
                    ctor = info;
                    parameters.AddRange(additionalParameters);
                    break;
                }
            }
        }
        try
        {
            // If no constructor fits, null is returned without an exception.
            if (null != ctor)
            {
                forgeClient = ctor.Invoke(parameters.ToArray()) as T;
                // After construction, the client's Configuration.AccessToken is set to a token
                // checked by EnsureValidToken. The type must expose a Configuration property that
                // has an AccessToken property, or the reflection calls below throw.
                if (forgeClient != null)
                {
                    // Let's set its AccessToken now
                    Authenticator.EnsureValidToken();
                    PropertyInfo propertyInfo = type.GetProperty("Configuration");
                    object config = propertyInfo.GetValue(forgeClient);
                    PropertyInfo accessTokenInfo = config.GetType().GetProperty("AccessToken");
                    accessTokenInfo.SetValue(config, Authenticator.GetToken());
                }
            }
        }
        catch (Exception e)
        {
            throw e;
        }
        return forgeClient;
    }
}

/// <summary>
/// Provides conversions between URNs and their Base64 encoded form.
/// </summary>
public static class ExtensionMethods
{
    /// <summary>
    /// Converts the given URN into a base64 encoded string suitable to be passed to the Model Derivative service.
    /// </summary>
    /// <param name="urn">The URN to convert.</param>
    /// <returns>The Base64 encoded string.</returns>
    public static string AsDerivativeServiceUrn(this string urn)
    {
        // Only strings starting with "urn:", in any case, are encoded; anything else is returned
        // unchanged. Base64 output never contains ':', so calling this twice gives the same result
        // as calling it once.
        if (!urn.StartsWith("urn:", StringComparison.OrdinalIgnoreCase))
        {
            return urn;
        }

        var bytes = Encoding.UTF8.GetBytes(urn);

        // This is standard Base64 with '+', '/' and '=' padding; no URL-safe substitution is made
        // here.
        return Convert.ToBase64String(bytes);
    }

    /// <summary>
    /// Converts the given Base64 encoded string into a URN.
    /// </summary>
    /// <param name="urn">The string to convert.</param>
    /// <returns>The urn.</returns>
    public static string AsUrn(this string urn)
    {
        // Strings that already start with "urn:" pass through. Anything else must be valid Base64,
        // or Convert.FromBase64String throws a FormatException.
        if (urn.StartsWith("urn:", StringComparison.OrdinalIgnoreCase))
        {
            return urn;
        }

        var bytes = Convert.FromBase64String(urn);

        return Encoding.UTF8.GetString(bytes);
    }
}

/// <summary>
/// Forge URL definitions
/// </summary>
public class ForgeAddresses
{
    private static string _host;

    public const string AuthorizationUrl = "/authentication/v1/authorize";
    public const string TokenUrl = "/authentication/v1/gettoken";
    public const string RefreshTokenUrl = "/authentication/v1/refreshtoken";

    /// <summary>
    /// Yields only Production or Staging, chosen by the authenticator's staging flag.
    /// </summary>
    public static ForgeEnvironment Environment => 
        Authenticator.Instance.IsUsingStagingServer() == false ? ForgeEnvironment.Production : ForgeEnvironment.Staging;

    public static string Host
    {
        get
        {
            // The host is computed on the first read and cached, so a later change of the staging
            // flag does not change it.
            if (_host == null)
            {
                switch (Environment)
                {
                    case ForgeEnvironment.Staging:
                        _host = "developer-stg.api.autodesk.com";
                        break;
                    case ForgeEnvironment.QA:
                        _host = "developer-stg.api.autodesk.com";
                        break;
                    case ForgeEnvironment.Development:
                        _host = "developer-dev.api.autodesk.com";
                        break;
                    default:
                        _host = "developer.api.autodesk.com";
                        break;
                }
            }
            return _host;
        }
    }

    private static string QaSuffix
        => (Environment == ForgeEnvironment.QA) ? "-dev" : string.Empty;
    /// <summary>
    /// The cloud services' base address: the setting COORDINATION_MODEL_CLOUD_URL (an environment
    /// variable, e.g. a service on 127.0.0.1) when given, else the environment's host.
    /// </summary>
    public static string BasePath => System.Environment.GetEnvironmentVariable("COORDINATION_MODEL_CLOUD_URL") ?? "https://" + Host + "/";
    public static Uri ModelDerivativeBasePath => new Uri(BasePath + "modelderivative/v2/designdata/");
	
}

/// <summary>
/// Message handler registered in ClientServicesProxy. Before each request it checks the token
/// through EnsureValidToken, replaces the Authorization header with a Bearer token and then passes
/// the request on.
/// </summary>
public class ForgeClientDelegatingHandler : DelegatingHandler
{
    protected async override Task<System.Net.Http.HttpResponseMessage> SendAsync(
        System.Net.Http.HttpRequestMessage request,
        System.Threading.CancellationToken cancellationToken)
    {
        Authenticator.EnsureValidToken();
        request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Authenticator.GetToken());
        var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        return response;
    }
}

public class Utils
{
    /// <summary>
    /// Follows path through nested dictionaries and returns the last value reached. A null source
    /// or an empty path returns the source, and a missing key yields null. If a step lands on a
    /// value that is not a dictionary, the remaining keys are skipped and that value is returned.
    /// Example: {"a":{"b":"x"}} with path a, b gives "x".
    /// </summary>
    public static object GetValue(DynamicDictionary ddSource, string[] path)
    {
        if (ddSource == null || path == null || path.Length < 1)
            return ddSource;

        DynamicDictionary ddStep = ddSource;
        int nIndx = 0;

        object objNext = ddStep;
        while (nIndx < path.Length)
        {
            DynamicDictionary dd = objNext as DynamicDictionary;
            {
                if (dd != null)
                    dd.Dictionary.TryGetValue(path[nIndx], out objNext);
            }
            nIndx++;
        }
        return objNext;
    }

    /// <summary>
    /// Serializes with Json.NET, creates or overwrites the file and writes the text as UTF-8. Any
    /// exception is swallowed, so the caller gets no sign of a failure.
    /// </summary>
    public static void SaveToFile<T>(T dd, string strFilePath)
    {
        try
        {
            string strToFile = Newtonsoft.Json.JsonConvert.SerializeObject(dd);

            if (strToFile != null)
            {
                // create file

                Stream file = System.IO.File.Create(strFilePath);
                if (file != null)
                {
                    var byteData = Encoding.UTF8.GetBytes(strToFile);
                    file.Write(byteData, 0, byteData.Length);
                    file.Flush();
                    file.Close();
                }
            }
        }
        catch (Exception)
        {
            // just no output to the file
        }
    }

    public delegate void ProgressUpdate(double dPercentComplete);

    /// <summary>
    /// Gives the same result as BIMItem.GetItems for the same reply: one item per "data" entry,
    /// with folders marked by the type "folders".
    /// </summary>
    public static List<BIMItem> GetItems(DynamicDictionary ddFoldersResponse)
    {
        List<BIMItem> items = new List<BIMItem>();

        if (Utils.GetValue(ddFoldersResponse, new string[] { "data" }) is DynamicDictionary ddItems)
        {
            foreach (KeyValuePair<string, object> kv in ddItems.Dictionary)
            {
                BIMItem item = new BIMItem();

                var strDataType = Utils.GetValue(kv.Value as DynamicDictionary, new string[] { "type" }) as string;
                item.IsFolder = strDataType == "folders";

                item.Id = Utils.GetValue(kv.Value as DynamicDictionary, new string[] { "id" }) as string;
                item.Name = Utils.GetValue(kv.Value as DynamicDictionary, new string[] { "attributes", "displayName" }) as string;

                items.Add(item);
            }
        }
        return items;
    }

    /// <summary>
    /// Reads data.relationships.tip.data.id from the item reply, which is the id of the version the
    /// item's tip points to. Returns null when the reply is null or that path is missing.
    /// </summary>
    public static async Task<string> GetItemLastVersion(string strProjectUrn, string strItemUrn)
    {
        var itemsApi = ClientServicesProxy.GetClient<IItemsApi>();

        string strRet = null;
        ApiResponse<object> item = await itemsApi.GetItemAsyncWithHttpInfo(strProjectUrn, strItemUrn);
         if (item != null)
         {
             strRet = GetValue(item.Data as DynamicDictionary, new string[] { "data", "relationships", "tip", "data", "id" }) as string;
         }

         return strRet;
    }

    /// <summary>
    /// Needs all three arguments non-empty, otherwise returns null. Fetches the manifest for the
    /// Base64 version id, collects its resources and takes the first one whose local name contains
    /// ".svf" and equals strViewName, ignoring case. The view name must therefore match the name
    /// after the common folder is stripped. Example: for the local name "3D/model.svf" the result
    /// is the derivative base path + version id + "/manifest/" + that resource's URN. No match
    /// gives null.
    /// </summary>
    public static async Task<string> GetSvfUri(string strProjectId, string strBase64VersionId, string strViewName)
    {
        string strRet = null;
        if (!string.IsNullOrEmpty(strProjectId) &&
            !string.IsNullOrEmpty(strBase64VersionId) &&
            !string.IsNullOrEmpty(strViewName))
        {
            var derivativesApi = ClientServicesProxy.GetClient<IDerivativesApi>();
            {
                ApiResponse<object> manifest = await derivativesApi.GetManifestAsyncWithHttpInfo(strBase64VersionId, null);
                Manifest manifestObject = new Manifest((dynamic)manifest.Data);

                // Access the resources we need to view the model
                List<DerivativeResourceInfo> resources = DerivativeManifestsUtils.FindRelevantResources(manifestObject);
                if (resources != null && resources.Any())
                {
                    int nNumResources = resources.Count;
                    foreach (DerivativeResourceInfo dri in resources)
                    {
                        if (dri.LocalFileName.IndexOf(".svf") > -1 &&
                            string.Compare(dri.LocalFileName, strViewName, true) == 0)
                        {
                            strRet = ForgeAddresses.ModelDerivativeBasePath?.ToString() +
                                    strBase64VersionId + "/manifest/" + dri.Urn;
                            break;
                        }
                    }
                }
            }
        }
        return strRet;
    }
}
