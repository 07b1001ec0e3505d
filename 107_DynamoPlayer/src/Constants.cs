/*
 * String constants for the JSON messages that clients and the player server exchange. PlayerServer
 * reads incoming keys through these names, and replies are built from them. Senders and receivers
 * must use the exact same lowercase literals, because lookups in the parsed dictionaries are exact
 * string matches.
 */
using System;

namespace DynamoPlayer
{
    /// <summary>
    /// Keys that are not tied to a single request. ProcessId is the only key in a startup
    /// notification, and DocName is sent back by PlayerHost.SendDocumentName.
    /// </summary>
    public class PlayerGenericKeys
    {
        public const string DocName = "docname";
        public const string ProcessId = "pid";

    }
    /// <summary>
    /// Generic result values. HostIsBusy is the default rejection result in
    /// PlayerServer.CanSchedulePlayerItem, and the REST transport turns it into HTTP status 429.
    /// </summary>
    public class PlayerGenericValues
    {
        public const string UnsavedDoc = "unsaved";
        public const string NoDocument = "nulldoc";
        public const string CloseHostBeforeRun = "closehost";
        public const string ReviewInputsBeforeRun = "reviewinputs";
        public const string HostIsBusy = "busy";
    }
    /// <summary>
    /// Keys read from a request dictionary to fill a PlayerItemDescriptor, and keys written into
    /// replies.
    /// </summary>
    public class PlayerItemKeys
    {
        public const string Id = "id";
        public const string Path = "path";
        public const string FileContents = "filecontents";
        public const string Action = "action";
        public const string Result = "result";
        public const string ResultDetails = "resultdetails";
        public const string BackgroundGeometry = "backgroundgeometry";
        public const string BackgroundImage = "backgroundimage";
        public const string ResultGraph = "resultgraph";
        public const string NodeDetails = "nodedetails";
        public const string ActionNeeded = "actionneeded";
        public const string NodeToExecute = "nodetoexecuteid";
        public const string DependencyPath = "dependencypath";
        public const string IgnoreInputs = "ignoreinputs";
        public const string GetBackgroundPreview = "getbackgroundpreview";
        public const string DbModeOnly = "dbmodeonly";
        public const string ForceReopen = "forcereopen";
        /// <summary>
        /// Upper bound on how many keys a request may carry. A message with 11 or more keys is
        /// never turned into a full request item.
        /// </summary>
        public const int MaxKeysAccepted = 10;
    }
    /// <summary>
    /// Values for the action key in requests, together with the result values sent back for each
    /// action.
    /// </summary>
    public class PlayerItemValues
    {
        public const string Play = "play";
        public const string PlayCompletedOk = "success";
        public const string PlayCompletedWithErrors = "errors";
        public const string BlockedByTrust = "untrusted";
        public const string Edit = "edit";
        public const string EditCompleted = "editcompleted";
        public const string NodeInfo = "nodeinfo";
        public const string NodeInfoCompleted = "nodeinfocompleted";
        public const string ExecuteNode = "executenode";
        public const string NodeExecuted = "nodeexecuted";
        public const string Clean = "clean";
        public const string CleanCompletedOk = "cleanok";
        public const string Save = "save";
        public const string SaveOk = "saveok";
        public const string SaveFailed = "savefailed";
        public const string AddTrustedPath = "addtrustedpath";
        public const string AddTrustedPathOk = "addtrustedpathok";
        public const string AddTrustedPathFailed = "addtrustedpathfailed";
        public const string CheckPathTrusted = "checktrustedpath";
        public const string PathIsTrusted = "pathistrusted";
        public const string PathIsNotTrusted = "pathisnottrusted";
    }
    /// <summary>
    /// Type tags that describe the kind of input or output widget a PlayerItemNode represents.
    /// </summary>
    public class PlayerItemNodeTypeValues
    {
        public const string Unsupported = "unsupported";
        public const string Edit = "edit";
        public const string String = "string";
        public const string Bool = "bool";
        public const string Slider = "slider";
        public const string Selector = "selector";
        public const string Dropdown = "dropdown";
        public const string Length = "length";
        public const string Filename = "filename";
        public const string Directory = "directory";
        public const string Watch = "watch";
        public const string Unit = "unit";
        public const string Image = "image";

    }
}
