/*
 * Keeps two library folder paths in an XML file under the user's local application data folder.
 * Read loads the file if it exists, or otherwise creates it with default values. Write overwrites
 * that existing file. PersistableObject supplies the XmlSerializer-based Load, Save and Create
 * methods that both use.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RFAToAXMAddon
{
  internal class ConfigurationHelper
  {
    /// <summary>
    /// Gets the path to the xml configuration file
    /// </summary>
    private static string UserLocalConfigFilePath
    {
      get
      {
        string baseConfigPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Autodesk");
        string configPath = Path.Combine(baseConfigPath, "FormItConversion");
        return Path.Combine(configPath, "RFAToAXMAddon.xml");
      }
    }

		public static RecentPaths Read()
    {
      RecentPaths recentPaths = null;
      if (System.IO.File.Exists(UserLocalConfigFilePath))
      {
        // XmlSerializer builds the object from the file's contents alone, so a property missing
        // from the XML stays at its constructor default (null here).
        recentPaths = PersistableObject.Load<RecentPaths>(UserLocalConfigFilePath);
      }
      else
      {
        // Create with initial values and save to disk
        recentPaths = new RecentPaths();
        // On first run the family path starts empty and the content path starts at a fixed folder;
        // both are written to disk at once.
        recentPaths.FamilyLibraryPath = string.Empty;
        recentPaths.ContentLibraryPath = @"C:\FormIt360\Contents";
        recentPaths.Create<RecentPaths>(UserLocalConfigFilePath);
      }
      return recentPaths;
    }

		public static void Write(RecentPaths recentPaths)
    {
      // FileMode.Truncate throws if the file does not exist, so this expects Read to have created
      // it first.
      recentPaths.Save<RecentPaths>(UserLocalConfigFilePath);
    }
  }

  /// <summary>
  /// Class to manage the list of recent file paths the user has selected for export and import
  /// </summary>
  [Serializable()]
  public class RecentPaths : PersistableObject
  {
    public RecentPaths()
    {
    }
    public string FamilyLibraryPath { get; set; }
    public string ContentLibraryPath { get; set; }
  }

		/// <summary>
		/// A class that is able to serialize and deserialize itself
		/// </summary>
		public class PersistableObject
  {
    public static T Load<T>(string fileName) where T : PersistableObject, new()
    {
      var serializer = new XmlSerializer(typeof(T));
      T deserialized = default(T);
      using (FileStream readStream = File.OpenRead(fileName))
      {
        deserialized = serializer.Deserialize(readStream) as T;
      }
      return deserialized;
    }

    public void Save<T>(string fileName) where T : PersistableObject
    {
      // Truncate empties the existing file before writing, so a shorter document leaves no
      // trailing bytes from the old one.
      using (FileStream writeStream = new FileStream(fileName, FileMode.Truncate))
      {
        var serializer = new XmlSerializer(typeof(T));
        serializer.Serialize(writeStream, this);
      }
    }

    public void Create<T>(string fileName) where T : PersistableObject
    {
      string configDirectory = Path.GetDirectoryName(fileName);
      if (!Directory.Exists(configDirectory))
      {
        Directory.CreateDirectory(configDirectory);
      }

      // CreateNew throws if the file already exists; Read calls Create only after File.Exists
      // returned false.
      using (FileStream writeStream = new FileStream(fileName, FileMode.CreateNew))
      {
        var serializer = new XmlSerializer(typeof(T));
        serializer.Serialize(writeStream, this);
      }
    }
  }
}
