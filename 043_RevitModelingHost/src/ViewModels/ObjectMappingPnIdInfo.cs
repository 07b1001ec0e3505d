/*
 * Holds one P&ID object class entry as three settable strings: table id, display name and class
 * image. Either constructor leaves the image non-null, using an empty string in its place.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Plumbing;
using PnIDModeler.ViewModels;
using System.Windows;

namespace RevitModelingHost.ViewModels
{
    public class ObjectMappingPnIdInfo
    {
        #region Public Constructor
        /// <summary>
        /// The id and name are stored exactly as passed and can be null; only a missing or null
        /// image is replaced with an empty string.
        /// </summary>
        public ObjectMappingPnIdInfo(string pnIDTableId, string pnIDDisplayName, string pnIDClassImage = null)
        {
            PnIDTableId = pnIDTableId;
            PnIDDisplayName = pnIDDisplayName;
            PnIDClassImage = pnIDClassImage;
            if (PnIDClassImage == null)
            {
                PnIDClassImage = string.Empty;
            }
        }

        public ObjectMappingPnIdInfo()
        {
            PnIDTableId = string.Empty;
            PnIDDisplayName = string.Empty;
            PnIDClassImage = string.Empty;
        }
        #endregion // Public Constructor
        #region Public Fields
        public string PnIDTableId { get; set; }

        public string PnIDDisplayName { get; set; }

        public string PnIDClassImage { get; set; }

        #endregion // Public Fields
    }
}
