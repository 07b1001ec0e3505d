// Stands in for the repository library's database layer (namespace ASRepository): the database
// numbers, the factory, the database object (attach/detach of database files, connections, the
// engine check) and the per-database table cache. The databases are in-memory System.Data stores.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;

namespace ASRepository
{
  public enum eDatabase
  {
    POINTER_DATABASE,
    CONNECTION_DATABASE,
    PREFERENCE_DATABASE,
    PROPERTY_DATABASE,
    TEMPLATE_DATABASE,
    MATERIAL_DESIGN_DATABASE,
    DOMAIN_DATABASE,
    QUALITY_DATABASE,
    JOINT_DESIGNER_DATABASE
  }

  /// <summary>A database file named by its path.</summary>
  public class DbFile
  {
    public DbFile(string path) { Path = System.IO.Path.GetFullPath(path); }

    public string Path { get; }
  }

  public interface IDatabase
  {
    DbConnection CreateConnection(eDatabase database);
    int AttachDatabase(DbFile file);
    int AttachDatabase(eDatabase database);
    int DetachDatabase(DbFile file, bool force);
    int DetachDatabase(eDatabase database, bool force);
    bool CheckDbEngine(bool doAutoRepair);
  }

  public static class DatabaseFactory
  {
    static readonly Database s_database = new Database();

    public static IDatabase CreateDatabase() { return s_database; }
  }

  /// <summary>The store of one database: its tables, kept as DataTables.</summary>
  public sealed class DataStore
  {
    public DataStore(string name) { Tables = new DataSet(name); }

    public DataSet Tables { get; }

    public bool Attached { get; internal set; }
  }

  internal sealed class Database : IDatabase
  {
    readonly Dictionary<eDatabase, DataStore> _stores = new Dictionary<eDatabase, DataStore>();
    readonly HashSet<string> _files = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    internal DataStore Store(eDatabase database)
    {
      lock (_stores)
      {
        if (!_stores.TryGetValue(database, out DataStore store))
        {
          store = new DataStore(database.ToString());
          _stores.Add(database, store);
        }
        return store;
      }
    }

    public DbConnection CreateConnection(eDatabase database) { return new DataStoreConnection(Store(database)); }

    /// <summary>1 when the file exists and was not attached yet.</summary>
    public int AttachDatabase(DbFile file)
    {
      if (!File.Exists(file.Path)) throw new FileNotFoundException("Database file not found.", file.Path);
      lock (_files) return _files.Add(file.Path) ? 1 : 0;
    }

    public int AttachDatabase(eDatabase database)
    {
      DataStore store = Store(database);
      if (store.Attached) return 0;
      store.Attached = true;
      return 1;
    }

    /// <summary>1 when the file was attached.</summary>
    public int DetachDatabase(DbFile file, bool force)
    {
      lock (_files) return _files.Remove(file.Path) ? 1 : 0;
    }

    public int DetachDatabase(eDatabase database, bool force)
    {
      DataStore store = Store(database);
      if (!store.Attached) return 0;
      store.Attached = false;
      return 1;
    }

    /// <summary>The in-memory engine is always there.</summary>
    public bool CheckDbEngine(bool doAutoRepair) { return true; }
  }

  /// <summary>The cached tables of the databases.</summary>
  public static class DatabaseAccess
  {
    /// <summary>Empties the cached table of that name, or every table when the name is empty.</summary>
    public static void resetCache(eDatabase database, string tableName)
    {
      DataSet tables = ((Database)DatabaseFactory.CreateDatabase()).Store(database).Tables;
      foreach (DataTable table in tables.Tables)
      {
        if (string.IsNullOrEmpty(tableName) || string.Equals(table.TableName, tableName, StringComparison.OrdinalIgnoreCase))
        {
          table.Clear();
        }
      }
    }
  }
}
