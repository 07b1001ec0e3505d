using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Autodesk.RaaS.RevitAddin
{
    /// <summary>
    /// During the process of file creation, we need to set render resolution from our RenderSetting, so that information can be included in the Json file.
    /// </summary>
    class RetrievedJsonModifier
    {
        /// <summary>
        /// Text replace and there's no guarantee that Render Name is followed by ImageParam with RenderResolutionX, followed by RenderResolutionY in the Json file.
        /// </summary>
        private static string SetRenderResolutionToJsonStringBySerializer(string initialjson, IDictionary<string, ViewNameID> all3DViews, RenderSetting _renderSetting)
        {
            dynamic serializeObject = Autodesk.RaaS.RevitAddin.Utility.JSONHelper.FromJsonToObject(initialjson);

            int origRenderResolutionX = -1;
            int height = 0, width = 0;

            foreach (var scene in serializeObject["Scenes"])
            {
                foreach (var rendering in scene["Renderings"])
                {
                    var imageInfo = rendering["ImageInfo"];
                    // The first rendering's X resolution is read once and passed for every view,
                    // so all views are sized relative to the same original value.
                    if (origRenderResolutionX == -1)
                        origRenderResolutionX = (int)imageInfo["ImageParams"]["RenderResolutionX"];
                    string viewName = imageInfo["Render"]["RenderCameraName"];
                    // Every camera name in the Json must be a known 3D view; an unknown name
                    // aborts the whole rewrite.
                    if (false == all3DViews.ContainsKey(viewName))
                        throw new InvalidOperationException("Unexpected view name is found in Json file.");
                    var vid = all3DViews[viewName].ViewId;
                    // Width and height are overwritten on each call, so no value from the previous
                    // view carries over.
                    _renderSetting.getWidthHeightWithViewID(vid, origRenderResolutionX, ref width, ref height);
                    imageInfo["ImageParams"]["RenderResolutionX"] = width;
                    imageInfo["ImageParams"]["RenderResolutionY"] = height;
                }
            }

            return Autodesk.RaaS.RevitAddin.Utility.JSONHelper.ToJsonFromObject(serializeObject);
        }
        private static string SetRenderResolutionToJsonStringByStringReplace(string initialjson, IDictionary<string, ViewNameID> all3DViews, RenderSetting _renderSetting)
        {
            StringBuilder stringBuilder = new StringBuilder();

            // One way to do this would be to find the value (i.e., 768) of RenderResolutionX
            string StringWithoutHundgredsDigit = "RenderResolutionX\":";
            // It seems that RenderResolutionX may be assigned like 
            // "Render" : {
            //        "DisplayStyle" : "Realistic",
            //        "HideRefPlanes" : false,
            //        "PhotoExpEv" : 11,
            //        "RenderCameraName" : "Combined Level (5)",
            //        "RenderDuration" : 0,
            //        "RenderLightingYawAngle" : 345,
            //        "Resolution" : 0,
            //        "ShadowPlaneHeight" : 0,
            //        "ShowItemsLightingOnly" : false,
            //        "Tonemap" : 0
            //    }
            // Which is kind of hard to parse with 'contains'. Instead, we find the value of '"RenderResolutionX":768'.
            int idx = initialjson.IndexOf("RenderResolutionX") + StringWithoutHundgredsDigit.Length;
            // Assumes RenderResolutionX is not the last member of its object; otherwise there is
            // no comma after the value and the parse takes the wrong text or fails.
            int idx1 = initialjson.IndexOf(',', idx);
            int origRenderResolutionX = int.Parse(initialjson.Substring(idx, idx1 - idx));


            string origRenderResolutionXString = "RenderResolutionX\":" + origRenderResolutionX.ToString();
            // The original Y value is read the same way as the X value.
            int idy = initialjson.IndexOf("RenderResolutionY") + "RenderResolutionY\":".Length;
            int idy1 = initialjson.IndexOfAny(new char[] { ',', '}' }, idy);
            int origRenderResolutionY = int.Parse(initialjson.Substring(idy, idy1 - idy));
            string origRenderResolutionYString = "RenderResolutionY\":" + origRenderResolutionY.ToString();

            int sidx = 0, fidx = 0;
            int height = 0, width = 0;


            // Each segment runs from one camera name up to the next, so replacements are applied
            // to the text before each camera name using that camera's view; the resolution text
            // after the last camera name is copied unchanged.
            while ((fidx = initialjson.IndexOf("RenderCameraName", sidx + 1)) != -1)
            {
                string retstring = initialjson.Substring(sidx, fidx - sidx);
                // Skips the name, the closing quote, the colon and the opening quote, assuming the
                // form "RenderCameraName":"name" with no spaces; with spaces the extracted name
                // would not match any key and an exception is thrown.
                int idx0 = fidx + "RenderCameraName".Length + 3;
                string viewName = initialjson.Substring(idx0, initialjson.IndexOf('"', idx0) - idx0);
                if (false == all3DViews.ContainsKey(viewName))
                    throw new InvalidOperationException("Unexpected view name is found in Json file.");
                var vid = ((ViewNameID)all3DViews[viewName]).ViewId;
                _renderSetting.getWidthHeightWithViewID(vid, origRenderResolutionX, ref width, ref height);

                string newRenderResolutionXString = "RenderResolutionX\":" + width.ToString();
                string newRenderResolutionYString = "RenderResolutionY\":" + height.ToString();
                retstring = retstring.Replace(origRenderResolutionXString, newRenderResolutionXString);
                retstring = retstring.Replace(origRenderResolutionYString, newRenderResolutionYString);

                stringBuilder.Append(retstring);

                // The search restarts at sidx + 1 so the camera name at sidx is not found again.
                sidx = fidx;


            }
            stringBuilder.Append(initialjson.Substring(sidx));

            return stringBuilder.ToString();
        }
        /// <summary>
        /// The serializer is tried first, and if it fails text replace is used to make sure the job is done.
        /// </summary>
        internal static string SetRenderResolutionToJsonString(string initialjson, IDictionary<string, ViewNameID> all3DViews, RenderSetting _renderSetting)
        {
            string ret = String.Empty;
            try
            {
                ret = SetRenderResolutionToJsonStringBySerializer(initialjson, all3DViews, _renderSetting);
            }
            catch (Exception e)
            {
                // The serializer failure is only traced; the text replace then runs on the
                // untouched original Json.
                System.Diagnostics.Trace.WriteLine(e.ToString());

                // Exceptions from the text replace, such as an unknown view name, propagate to the
                // caller.
                ret = SetRenderResolutionToJsonStringByStringReplace(initialjson, all3DViews, _renderSetting);
            }

            return ret;
        }
        internal static string[] GetSelectedViewNamesFromJsonString(string jsonString)
        {
            // look for "Scenes": [
            List<string> returnValue = new List<string>();
            dynamic serializeObject = Autodesk.RaaS.RevitAddin.Utility.JSONHelper.FromJsonToObject(jsonString);


            // Names are returned in Scenes then Renderings order, and duplicates are kept.
            foreach (var scene in serializeObject["Scenes"])
            {
                foreach (var rendering in scene["Renderings"])
                {
                    var imageInfo = rendering["ImageInfo"];
                    string viewName = imageInfo["Render"]["RenderCameraName"];
                    returnValue.Add(viewName);                    
                }
            }            
            return returnValue.ToArray();
        }

        internal static string GetPathFromJsonString(string jsonString, string urlName)
        {
            dynamic serializeObject = Autodesk.RaaS.RevitAddin.Utility.JSONHelper.FromJsonToObject(jsonString);
            // The value stored under urlName is returned as a string; the top-level object must
            // contain that key.
            return  serializeObject[urlName];
        }

    }
}
