using System;
using System.Collections.Generic;
using System.DirectoryServices.ActiveDirectory;
using System.Globalization;
using System.IO;
using System.Linq;


using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;

namespace KeynoteDBServer
{
   /// <summary>
   /// A IGetLocalPathForOpenCallback Implementation to use by Built-In server.
   /// </summary>
   public class DefaultServerGetRvtLinkPathForOpen : IGetLocalPathForOpenCallback
   {
      public string GetLocalPathForOpen(ExternalResourceReference desiredReference)
      {
         // The built-in server keeps resources in place, so the path to open is the in-session
         // path itself and no local copy is made.
         return desiredReference.InSessionPath;
      }
   }

   /// <summary>
   /// A Built-in server to load keynote file.
   /// </summary>
   public class KeynoteDBServer : IExternalResourceServer
   {
      /// <summary>
      /// The active Autodesk Revit application.
      /// </summary>
      private ControlledApplication m_revitApp;

      
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="application"></param>
      public KeynoteDBServer(ControlledApplication application)
      {
         m_revitApp = application;
      }

      /// <summary>
      /// Indicates whether this server could load a specific key-based resource type.
      /// </summary>
      /// <param name="resourceType">The resource type identifier.</param>
      /// <returns>True if the resource of the specified type is supported by this IExternalResourceServer, False otherwise.</returns>
      public bool IsKeyBasedResourceType(ExternalResourceType resourceType)
      {
         if (resourceType == ExternalResourceTypes.BuiltInExternalResourceTypes.KeynoteTable)
            return true;
         if (resourceType == ExternalResourceTypes.BuiltInExternalResourceTypes.AssemblyCodeTable)
            return true;
         return false;
      }

      /// <summary>
      /// Indicates whether this server could load a specific file-based resource type.
      /// </summary>
      /// <param name="resourceType">The resource type identifier.</param>
      /// <returns>True if the resource of the specified type is supported by this IExternalResourceServer, False otherwise.</returns>
      public bool IsFileBasedResourceType(ExternalResourceType resourceType)
      {
         if (resourceType == ExternalResourceTypes.BuiltInExternalResourceTypes.RevitLink)
            return true;
         if (resourceType == ExternalResourceTypes.BuiltInExternalResourceTypes.CADLink)
            return true;
         if (resourceType == ExternalResourceTypes.BuiltInExternalResourceTypes.DecalImage)
            return true;
         if (resourceType == ExternalResourceTypes.BuiltInExternalResourceTypes.DWFMarkup)
            return true;
         if (resourceType == ExternalResourceTypes.BuiltInExternalResourceTypes.IFCLink)
            return true;
         if (resourceType == ExternalResourceTypes.BuiltInExternalResourceTypes.PointCloud)
            return true;
         if (resourceType == ExternalResourceTypes.BuiltInExternalResourceTypes.Image)
            return true;

         return false;
      }

      /// <summary>
      /// Indicates whether this server could load a specific resource type.
      /// </summary>
      /// <param name="resourceType">The resource type identifier.</param>
      /// <returns>True if the resource of the specified type is supported by this IExternalResourceServer, False otherwise.</returns>
      public bool SupportsExternalResourceType(ExternalResourceType resourceType)
      {
         return IsKeyBasedResourceType(resourceType) || IsFileBasedResourceType(resourceType);
      }

      /// <summary>
      /// Gets the current version of the file in the local storage.
      /// </summary>
      /// <param name="resourceReference">The resource reference of the file to be checked.</param>
      /// <returns>Returns a string indicates the current version of the resource.</returns>
      /// <remarks>Description: In our reference implementation, the file modified time is used as the version. </remarks>
      private string GetCurrentVersion(ExternalResourceReference resourceReference)
      {
         // A reference that carries GUID, Version and Name keys is treated as an MEP fabrication
         // configuration, which has no local file to stamp; the empty version matches the Current
         // status that GetResourceVersionStatus returns for it.
         if (isMEPFabricationConfigurationResource(resourceReference))
            return "";
         
         string path = resourceReference.InSessionPath;
         
         try
         {
            FileInfo fileInfo = new FileInfo(path);
            // UTC avoids a version change caused only by a time zone or daylight saving shift. A
            // missing file does not throw here; FileInfo reports a fixed placeholder time, so the
            // catch only covers invalid path strings and access errors.
            DateTime lastWriteTime = fileInfo.LastWriteTimeUtc;
            // The fixed culture keeps the version string identical across machines and user
            // locales, so a version saved in one session compares equal in another when the file
            // has not changed.
            CultureInfo us_culture = new CultureInfo("en-us");
            string writeTime = lastWriteTime.ToString(us_culture);
            return writeTime;
         }
         catch (Exception)
         {
            // Any failure to read the time yields an empty version rather than an exception, so a
            // load still completes.
            return "";
         }
      }

      /// <summary>
      /// Determines if the version of the currently referenced data differs from the version available from the server.
      /// </summary>
      /// <param name="err"> The external resource reference information.</param>
      /// <returns>A status indicating the difference between the resource version specified in the input and the version available from the server.</returns>
      public ResourceVersionStatus GetResourceVersionStatus(ExternalResourceReference err)
      {
         // Fabrication configuration references are always reported current, so they are never
         // offered for reload by this server.
         if (isMEPFabricationConfigurationResource(err))
            return ResourceVersionStatus.Current;

         // The existence check comes before the version comparison, so a missing or malformed
         // reference reads Unknown instead of OutOfDate.
         if (!HasResource(err))
            return ResourceVersionStatus.Unknown;

         // Ordinal string comparison of the saved version against the file's current write time;
         // any change to the file's modified time, even without content change, yields OutOfDate.
         if (GetCurrentVersion(err) == err.Version)
            return ResourceVersionStatus.Current;

         return ResourceVersionStatus.OutOfDate;
      }

      /// <summary>
      /// Determines if the input reference points to the same resource as another reference.
      /// </summary>
      /// <param name="referenceInformation1">The reference information for the first reference.</param>
      /// <param name="referenceInformation2">The reference information for the second reference.</param>
      /// <returns>True to indicate that both references point to the same logical resource.</returns>
      public bool AreSameResources(IDictionary<string, string> referenceInformation1, IDictionary<string, string> referenceInformation2)
      {
         bool bSame = true;
         // Equal counts plus every key of the first map found with an equal value in the second
         // means both maps hold exactly the same pairs. Values are compared ordinally and
         // case-sensitively, so two paths differing only in letter case count as different
         // resources.
         if (referenceInformation1.Count != referenceInformation2.Count)
         {
            bSame = false;
         }
         else
         {
            foreach (string key in referenceInformation1.Keys)
            {
               if (!referenceInformation2.ContainsKey(key) || ((referenceInformation1[key]
                   != referenceInformation2[key])))
               {
                  bSame = false;
                  break;
               }
            }
         }
         return bSame;
      }

      /// <summary>
      /// Determines the InSessionPath given a resource reference.
      /// </summary>
      /// <param name="err">The external resource reference information.</param>
      /// <param name="savedPath">The existing path.</param>
      /// <returns>The in-session path.</returns>
      public string GetInSessionPath(ExternalResourceReference err, string savedPath)
      {
         // The BuildIn server does not need any resource copying, since it is a local database.
         // Thus, just return the original path. No need to calculate this during the load request.
         // Each server can calculate what value should be used to load the resource. 
         // For example, a server could search a ProjectServer ID label in a table or 
         // parse a URL or return the same value or even add some markup characters around 
         // the saved path indicating the resource is in a database. 
         // This function is called whenever an ExternalResourceReference object is created. 
         // It supplies the saved path which is how the resource was referenced in Revit.
         return savedPath;
      }

      /// <summary>
      /// It is called by Revit when Open or Reload a Revit file which refers to external external data. You are
      /// expected to increase your server usage count, and resource usage count.
      /// </summary>
      /// <param name="loadRequestId">An ID referencing the load requests being processed.</param>
      /// <param name="resourceType">An index of a server specific external resource type which has been returned to Revit by
      /// IDExternalService (E.g., GetRegisteredExternalResourceTypes).</param>
      /// <param name="resourceReference">The resource reference which includes reference information serialized to bytes.</param>
      /// <param name="loadContext">Defines the context in which load is being processed.</param>
      /// <param name="content">The external resource to return to Revit. The content is a base type of the real
      /// CADLinkLoadContent, DWFMarkupLoadContent, ImageLoadContent, KeyBasedTreeEntriesLoadContent, LinkLoadContent,
      /// and PointCloudLoadContent objects.</param>
      /// <remarks>In Revit API, the built-in database only support 2 type of external resource, the KeynoteTable and Image,
      /// however it could support more in the future version or provide the similar support for other developers.
      /// </remarks>
      public void LoadResource(Guid loadRequestId, ExternalResourceType resourceType, ExternalResourceReference resourceReference, ExternalResourceLoadContext loadContext, ExternalResourceLoadContent content)
      {
         // An empty request ID is only journaled; loading still goes on.
         if (loadRequestId.Equals(Guid.Empty) && (m_revitApp != null) )
         {
            m_revitApp.WriteJournalComment("The current load request is invalid.", true);
         }

         // A null reference or an empty in-session path fails the load before anything is read or
         // journaled.
         if (null == resourceReference)
         {
            content.LoadStatus = ExternalResourceLoadStatus.Failure;
            return;
         }

         string path = resourceReference.InSessionPath;
         
         if (string.IsNullOrEmpty(path))
         {
            content.LoadStatus = ExternalResourceLoadStatus.Failure;
            return;
         }
         
         // From here on m_revitApp is used without a null check, so the constructor must be given
         // a live application.
         if (loadContext.LoadOperationType == LoadOperationType.Explicit)
         {
            m_revitApp.WriteJournalComment("The current load request is an explicit one.", true);
         }
         else
         {
            m_revitApp.WriteJournalComment("The current load request is an automated one.", true);
         }

         if (IsKeyBasedResourceType(resourceType))
         {
            KeyBasedTreeEntriesLoadContent ktec = content as KeyBasedTreeEntriesLoadContent;
            // If the content is not of the expected kind, nothing is set and the load status is
            // left unchanged.
            if (ktec != null)
            {
               // The version is stamped before the entries are read, so it reflects the file time
               // at the start of the load.
               ktec.Version = GetCurrentVersion(resourceReference);
               // Reset clears entries left from an earlier load of the same content, so a reload
               // does not merge old and new keys.
               ktec.Reset();
               bool loadSucceeded;
               // Key-based types are only KeynoteTable and AssemblyCodeTable, so every other
               // key-based type here goes to the classification reader.
               if (resourceType == ExternalResourceTypes.BuiltInExternalResourceTypes.KeynoteTable)
                  loadSucceeded = KeynoteEntries.LoadKeynoteEntriesFromFile(path, ktec);
               else
                  loadSucceeded = ClassificationEntries.LoadClassificationEntriesFromFile(path, ktec);

               if (!loadSucceeded)
               {
                  // Entries are built even on failure, so the content is left in a finished state
                  // with whatever was read before the failure.
                  ktec.BuildEntries();
                  ktec.LoadStatus = ExternalResourceLoadStatus.Failure;
               }
               else
               {
                  ktec.BuildEntries();
                  ktec.LoadStatus = loadSucceeded ? ExternalResourceLoadStatus.Success : ExternalResourceLoadStatus.Failure;
               }
            }
         }
         else if (IsFileBasedResourceType(resourceType))
         {
            LinkLoadContent fbrc = content as LinkLoadContent;
            if (fbrc != null)
            {
               // The link path is the in-session path, which for this server is the saved path
               // unchanged; see GetInSessionPath.
               ModelPath dataPath = ModelPathUtils.ConvertUserVisiblePathToModelPath(path);
               fbrc.SetLinkDataPath(dataPath);
               fbrc.Version = GetCurrentVersion(resourceReference);
               // File-based loads report success without checking that the file exists; a missing
               // file shows up through GetResourceVersionStatus as Unknown instead.
               fbrc.LoadStatus = ExternalResourceLoadStatus.Success;
            }
         }
      }

      /// <summary>
      /// Gets the stable metadata of the server which is used when enumerating active servers
      /// </summary>
      /// <returns>Return the ID of the server</returns>
      public Guid GetServerId()
      {
         // This ID must stay fixed across sessions, since it identifies this server as the one
         // that serves saved references.
         return new Guid("BD4F0F53-394A-4468-B37E-1E7949013382");
      }

      /// <summary>
      /// The type of service provided by this server.  This should always be ExternalResourceService for
      /// external resource servers.
      /// </summary>
      /// <returns>Return the service id</returns>
      public ExternalServiceId GetServiceId()
      {
         return ExternalServices.BuiltInExternalServices.ExternalResourceService;
      }

      /// <summary>
      /// Gets Name of the external server.
      /// </summary>
      /// <returns>Return the name</returns>
      public string GetName()
      {
         return "Revit Default DB Server";
      }

      /// <summary>
      /// Gets vendor ID of the external server.
      /// </summary>
      /// <returns>Return the vengor ID</returns>
      public string GetVendorId()
      {
         return "JALRANIX";
      }

      /// <summary>
      /// Gets description of the external server.
      /// </summary>
      /// <returns>Return the description</returns>
      public string GetDescription()
      {
         return "Revit BuiltIn server for loading local resources.";
      }

      /// <summary>
      /// Gets server extensions that are specific to particular types of external resources (e.g., link opening or decal rendering).  
      /// Each method will clear the entire set of information so the user should update any capabilities as a set after
      /// getting the extensions from the server.
      /// </summary>
      /// <param name="extensions">The server specific operations which are type specific.</param>
      public void GetTypeSpecificServerOperations(ExternalResourceServerExtensions extensions)
      {
         // For the built-in server, just use default operations
         RevitLinkOperations rlo = extensions.GetRevitLinkOperations();
         // This replaces the Revit link operations with the pass-through callback above; per the
         // summary, other extension capabilities must be set together here.
         rlo.SetGetLocalPathForOpenCallback(new DefaultServerGetRvtLinkPathForOpen());
      }

      /// <summary>
      /// Gets browser data to setup browser UI for user to browse server resources.
      /// </summary>
      /// <param name="browserData">The browser data.</param>
      public void SetupBrowserData(ExternalResourceBrowserData browserData)
      {
         // Not needed for internal server.
      }

      /// <summary>
      /// Determines if a specified external resource reference is well-formed on the server.
      /// </summary>
      /// <param name="extRef">The external resource reference. </param>
      /// <returns>True if well="formed, False otherwise.</returns>
      public bool IsResourceWellFormed(ExternalResourceReference extRef)
      {
         if (isMEPFabricationConfigurationResource(extRef))
            return true;

         // Simple check to see if the reference information has been set.
         IDictionary<string, string> refInfo = extRef.GetReferenceInformation();
         // Only the presence of both keys is checked, not whether the path is empty or valid;
         // HasResource does those checks.
         if (refInfo.ContainsKey("Path") && (refInfo.ContainsKey("PathType")))
            return true;

         return false;
      }

      /// <summary>
      /// Determines if the resource reference actually points to a valid resource.
      /// </summary>
      /// <param name="extRef">The external resource reference.</param>
      /// <returns>True if the resource has been found, False otherwise.</returns>
      private bool HasResource(ExternalResourceReference extRef)
      {
         // Only need the In-session path to determine if valid, but double check if formed correctly anyway just in case
         // since this function is internal and callers may not have cleared this step.
         if (!IsResourceWellFormed(extRef))
            return false;

         string path = extRef.InSessionPath;
         if (string.IsNullOrEmpty(path))
            return false;

         // A reference is valid only when it is well formed, has a non-empty in-session path and
         // that file exists now.
         return File.Exists(path);
      }

      /// <summary>
      /// Gets local path of icon for server.  Must be less than 30 pixels width and height.
      /// </summary>
      /// <returns>The search path.</returns>
      public string GetIconPath()
      {
         // Use default server icon.
         return string.Empty;
      }

      /// <summary>
      /// Gets a short name for server.
      /// </summary>
      /// <returns>Return the short name</returns>
      public string GetShortName()
      {
         // Return Name.
         return GetName();
      }

      /// <summary>
      /// Gets a link to inform user the external resource uses in this server.
      /// </summary>
      /// <returns>Return the link</returns>
      public virtual string GetInformationLink()
      {
         return @"http://www.autodesk.com";
      }

      /// <summary>
      /// Does the External Resource Reference contain necessary information for the MEP Fabrication Configuration External Resource?
      /// </summary>
      /// <param name="extRef">The external resource reference.</param>
      /// <returns>True if resource is a MEP Fabrication Configuraiton resource.</returns>
      private bool isMEPFabricationConfigurationResource(ExternalResourceReference extRef)
      {
         IDictionary<string, string> refInfo = extRef.GetReferenceInformation();
         if (refInfo.ContainsKey("GUID") && (refInfo.ContainsKey("Version")) && (refInfo.ContainsKey("Name")))
            return true;

         return false;
      }

   }

   public class ServerApp : IExternalDBApplication
   {
      public ExternalDBApplicationResult OnStartup(ControlledApplication application)
      {
         // The server is added only if the resource service is found; startup reports success
         // either way.
         ExternalService keynoteService = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalResourceService);

         IExternalResourceServer keynoteServer = new KeynoteDBServer(application);
         if (keynoteService != null)
            keynoteService.AddServer(keynoteServer);

         return ExternalDBApplicationResult.Succeeded;
      }
      /// <summary>
      /// No cleanup is done; the server stays registered with the service for the rest of the
      /// session.
      /// </summary>
      public ExternalDBApplicationResult OnShutdown(ControlledApplication application)
      {
         return ExternalDBApplicationResult.Succeeded;
      }
   }
}
