// Stand-in for the host's licensing utilities (Autodesk.Revit.UI.LicensingUtils). The licence check stays
// in force: no product is licensed here, every check refuses.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Autodesk.Revit.UI
{
    public static partial class LicensingUtils
    {
        /// <summary>A stable id for the product name, feature and product key.</summary>
        public static Guid GetProductId(string productName, string featureId, string productKey)
        {
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(productName + "|" + featureId + "|" + productKey)));
        }

        /// <summary>Always false: there is no licence.</summary>
        public static bool CheckLicense(Guid productId) => false;

        public static void ReleaseLicense(Guid productId) { }
    }
}
