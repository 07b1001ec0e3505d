/*
 * Read-only descriptor of one extension or shell entry, exposed through IREXExtensionModule. The
 * constructor takes its values from a runnable manager XML item, plus the environment version name
 * and the product context name. The properties return only the values captured at construction.
 */
using Autodesk.REX.Framework;
using REX.Common.Manager;
using System;

namespace REX.Manager
{
  public class REXExtensionModule : IREXExtensionModule
  {
    private string name;
    private string description;
    private string fullDescription;
    private string categoryName;
    private string categoryDescription;
    private string imageLargePath;
    private string imagePath;
    private long imageLarge;
    private long image;
    private string productContextName;
    private string versionName;
    private Version version;
    private string fullPath;
    private bool isExternal;

    /// <summary>
    /// A category named "ROOT" counts as no category and leaves both category fields null, as does
    /// an item without a category.
    /// </summary>
    internal REXExtensionModule(REXManagerXMLItemRunnable item, string versionName, string productContextName)
    {
      name = item.Name;
      description = item.Description;
      fullDescription = item.FullDescription;

      if (item.Category != null && item.Category.Name != "ROOT")
      {
        categoryName = item.Category.Name;
        categoryDescription = item.Category.Description;
      }

      fullPath = item.Path;
      isExternal = item.IsExternal;

      // pokud to nejde jen se do verze necha null
      try
      {
        // A version string that cannot be parsed leaves version null instead of failing
        // construction. For example, "2.1" gives 2.1, while "2" or "abc" gives null.
        version = new Version(item.Version);
      }
      catch
      {
      }

      this.versionName = versionName;
      this.productContextName = productContextName;
    }

    public String Name
    {
      get { return name; }
    }

    public String Description
    {
      get { return description; }
    }

    public string FullDescription
    {
      get { return fullDescription; }
    }

    public string ImageLargePath
    {
      get { return imageLargePath; }
    }

    public string ImagePath
    {
      get { return imagePath; }
    }

    public long ImageLarge
    {
      get { return imageLarge; }
    }

    public long Image
    {
      get { return image; }
    }

    public string VersionName
    {
      get { return versionName; }
    }

    public string ProductContextName
    {
      get { return productContextName; }
    }

    public Version Version
    {
      get { return version; }
    }

    /// <summary>
    /// Launches nothing; it returns eCancel for any argument.
    /// </summary>
    public REXResultType Run(String Context)
    {
      return REXResultType.eCancel;
    }

    public String CategoryDescription
    {
      get { return categoryDescription; }
    }

    public String CategoryName
    {
      get { return categoryName; }
    }

    public String FullPath
    {
      get { return fullPath; }
    }

    public bool IsExternal
    {
      get { return isExternal; }
    }
  }
}
