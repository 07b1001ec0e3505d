/*
 * Plain holder pairing a urn string with a local file name string.
 */
namespace Autodesk.CoordinationModelDB.Derivatives
{
    public class DerivativeResourceInfo
    {
        public string Urn { get; set; }
        public string LocalFileName { get; set; }

        public DerivativeResourceInfo () { }
    }
}
