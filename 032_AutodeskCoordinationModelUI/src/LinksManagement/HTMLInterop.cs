using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.CoordinationModelUI.LinksManagement
{
    /// <summary>
    /// Messages sent by the js side, parsed from the browser side JSON
    /// </summary>
    public class JSInteropObject
    {
        /// <summary>
        /// Marked with JsonProperty so the error text is always serialized for the page.
        /// </summary>
        [JsonProperty]
        public string Error;

        /// <summary>
        /// Autoclose our browser
        /// </summary>
        public bool AutoClose = false;

        /// <summary>
        /// Convert an exception that occurred in our c# into 
        /// an error that can be handled by the js side
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static string NewError(Exception e)
        {
            JSInteropObject errorMsg = new JSInteropObject();
            errorMsg.AutoClose = false;
            errorMsg.Error = e.Message;
            return JsonConvert.SerializeObject(errorMsg);
        }
    }

    /// <summary>
    /// Options sent to the page; the JSON names must match the keys the page script reads.
    /// </summary>
    internal class HostAppOptions
    {
        /// <summary>
        /// A dictionary of the possible positioning options 
        /// </summary>
        [JsonProperty(PropertyName = "positioningoptions")]
        public Dictionary<int, string> PositioningOptions { get; set; }

        /// <summary>
        /// A list of the debug modes
        /// </summary>
        [JsonProperty(PropertyName = "debugmodes")]
        public List<string> DebugModes { get; set; }
    }
}
