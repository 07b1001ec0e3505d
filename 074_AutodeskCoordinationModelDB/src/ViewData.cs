/*
 * Plain data holder for one view of a cloud model: project, item and folder identifiers, model and
 * view names, a URL, version fields and a positioning number.
 */
namespace Autodesk.CoordinationModelDB;

public class ViewData
{
	public string ProjectId { get; set; }
    public string ItemId { get; set; }
    public string FolderChain { get; set; }
    public string ModelName { get; set; }
    public string ViewName { get; set; }
    public string ViewFullUrl { get; set; }
    public string LatestVersion { get; set; }
    public string CurrentVersion { get; set; }
    public string DisplayVersion { get; set; }
    public string VersionUrn { get; set; }
    public int Positioning { get; set; }
}
