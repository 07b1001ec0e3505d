/*
 * Describes the state of one Navisworks link: its name, its saved and absolute paths, the path
 * kind, the file size in bytes, load status, positioning mode and instance count.
 */
namespace Autodesk.CoordinationModelDB
{
    public interface INavisworksLinkStatus
    {
        string LinkName { get; set; }
        string SavedPath { get; set; }
        NavisworksLinkPathType SavedPathType { get; set; }
        string AbsolutePath { get; set; }
        long FileSizeBytes { get; set; }
        NavisworksLinkStatusType Status { get; set; }
        NavisworksLinkPositionType Positioning { get; set; }
        int InstancesCount { get; set; }
    }
}
