/*
 * Caches per-view render resolutions keyed by ElementId and turns them into output sizes bounded
 * by a requested image size. Lookups use the cache first and fall back to
 * RevitAPIHelper.getViewImage. Only successful results are stored, so a view that fails is queried
 * again on the next call. getOrCheckImagesizeForSelection prefills the cache for a batch of views,
 * and the sized overload scales through FormatWHWithBound.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.RaaS.RevitAddin
{ 
    internal class RenderSetting
    {
        internal List<ViewNameID> ViewsList { get; set; }

        /// <summary>
        /// Returns false when neither the cache nor getViewImage yields a size for the view.
        /// </summary>
        internal bool getWidthHeightWithViewID(ElementId id, ref int width, ref int height)
        {
            if (_Id2ViewDict.ContainsKey(id)) 
            {
                RenderResolution value = _Id2ViewDict[id];
                width = value.RenderResolutionX;
                height = value.RenderResolutionY;
                return true;
            }
            if (RevitAPIHelper.getViewImage(id, ref width, ref height))
            { 
                // save the results
                RenderResolution newRenderResolution = new RenderResolution(id, width, height);
                _Id2ViewDict.Add(id, newRenderResolution);
                return true;
            }
            return false;
        }

        internal void getWidthHeightWithViewID(ElementId id, int imageSize, ref int width, ref int height)
        {
            int img_width = 0;
            int img_height = 0;
            bool result = getWidthHeightWithViewID(id, ref img_width, ref img_height);
            // A failed lookup is still passed on for scaling, with width 0.
            if (!result) {
                img_width = 0;
            }
            FormatWHWithBound(img_width, img_height, imageSize, ref width, ref height);
        }
        internal void getOrCheckImagesizeForSelection(ref List<ElementId> viewIds) {
            foreach (ElementId id in viewIds) {
                if (!_Id2ViewDict.ContainsKey(id)) {
                    int width = 0;
                    int height = 0;
                    if (RevitAPIHelper.getViewImage(id, ref width, ref height)) {
                        RenderResolution renderResolution = new RenderResolution(id, width, height);
                        _Id2ViewDict.Add(id, renderResolution);
                    }
                }
            }
        }
        /// <summary>
        /// Sets the longer side to max and keeps the aspect ratio, truncating the other side; equal
        /// sides take the portrait branch. Example: w=1600, h=900, max=800 gives a ratio of 0.5625,
        /// so oW=800 and oH=450, which AdjustImageSize may then change.
        /// </summary>
        internal static void FormatWHWithBound(int w, int h, int max, ref int oW, ref int oH)
        {
            // Get bigger side and format the pic-size.
            if (w > h) // Means the orientation is landscape.
            {
                float fLHW = (float)h / (float)w;
                oW = max;
                oH = (int)(oW * fLHW);
            }
            else // Portrait
            {
                float fLWH = (float)w / (float)h;
                oH = max;
                oW = (int)(oH * fLWH);
            }
            // Adjust the image size as RaaS server's requirement
            RevitAPIHelper.AdjustImageSize(ref oW, ref oH);
        }


        /// <summary>
        /// Never cleared, so a view's size stays cached for the life of this object.
        /// </summary>
        private Dictionary<ElementId, RenderResolution> _Id2ViewDict = new Dictionary<ElementId, RenderResolution>();
     }
}
