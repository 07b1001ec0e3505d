// Stands in for the repository library's database updater (namespace ASRepository.Migration). The
// in-memory databases have no older schema to update or patch.
using System.IO;

namespace ASRepository.Migration
{
  public sealed class DatabaseUpdater
  {
    public static DatabaseUpdater Instance { get; } = new DatabaseUpdater();

    public void UpdateAllASDatabases() { }

    public void PatchAllASDatabases() { }

    public void UpdateDatabase(string path)
    {
      if (!File.Exists(path)) throw new FileNotFoundException("Database file not found.", path);
    }
  }
}
