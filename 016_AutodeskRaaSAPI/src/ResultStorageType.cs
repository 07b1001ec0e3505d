/*
 * Storage kinds that ResultStorage.Type accepts by name in any case; Unknown is its default.
 */
namespace Autodesk.RaaS.API
{
    public enum ResultStorageType
    {
        Nitrogen,
        S3,
        NFS,
        Unknown,
    }
}
