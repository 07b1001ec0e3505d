/*
 * Defines the JSON shapes exchanged with the changes page: an error wrapper, and element data that
 * lists associated elements and their rule names under lower-case keys.
 */
using System;
using System.Collections.Generic;
using Autodesk.CoordinationModelDB;
using Autodesk.LightboxDB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using LightboxCore.Model;
using Newtonsoft.Json;

namespace Autodesk.LightboxUI
{
    public class JSInteropObject
    {
        [JsonProperty]
        public string Error;
        public bool AutoClose;

        /// <summary>
        /// Returns a JSON string whose Error is the exception message and whose AutoClose is false;
        /// AutoClose has no attribute, so Newtonsoft serialises this public field under its own
        /// name.
        /// </summary>
        public static string NewError(Exception e)
        {
            JSInteropObject err = new JSInteropObject();
            err.AutoClose = false;
            err.Error = e.Message;
            return JsonConvert.SerializeObject(err);
        }
    }

    public class JSAssocElemData
    {
        [JsonProperty("assocelemname")]
        public string AssocElemName { get; set; }
        [JsonProperty("assocelemrules")]
        public List<string> AssocElemRules { get; set; }
    }

    public class JSExternalModelElementData
    {
        [JsonProperty("elemname")]
        public string ElemName { get; set; }
        [JsonProperty("assocelems")]
        public List<JSAssocElemData> AssocElems { get; set; }
    }
}
