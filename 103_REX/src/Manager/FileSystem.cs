/*
 * Recursive helpers that copy or delete a whole folder tree on disk. Both walk
 * Directory.GetFileSystemEntries, recurse into subfolders and clear the read-only attribute before
 * overwriting or deleting. Errors on individual files are ignored and the walk goes on.
 */
using Autodesk.REX.Framework;
using REX.Common;
using System;
using System.IO;

namespace REX.Manager
{
  public class FileSystem
  {
    /// <summary>
    /// Kopíruje složku a veškerý její obsah
    /// </summary>
    /// <param name="Src">Zdrojová složka</param>
    /// <param name="Dst">Cílová cesta.</param>
    public static void CopyDirectory(String Src, String Dst)
    {
      // Makes sure Dst ends with a separator so file names can be appended by plain concatenation.
      // For example "C:\out" becomes "C:\out\", and "a.txt" is copied to "C:\out\a.txt". An empty
      // Dst throws at this index.
      if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar)
        Dst += Path.DirectorySeparatorChar;

      if (!Directory.Exists(Dst))
      {
        Directory.CreateDirectory(Dst);
      }

      foreach (String path in Directory.GetFileSystemEntries(Src))
      {
        if (Directory.Exists(path))
        {
          CopyDirectory(path, Dst + Path.GetFileName(path));
        }
        else
        {
          try
          {
            // Read-only is cleared on the source and on any existing target, because File.Copy
            // with overwrite fails on a read-only destination.
            FileAttributes attributes = File.GetAttributes(path);
            if ((attributes & FileAttributes.ReadOnly) != 0)
            {
              File.SetAttributes(path, attributes & ~(FileAttributes.ReadOnly));
            }
            if (File.Exists(Dst + Path.GetFileName(path)))
            {
              attributes = File.GetAttributes(Dst + Path.GetFileName(path));
              if ((attributes & FileAttributes.ReadOnly) != 0)
              {
                File.SetAttributes(Dst + Path.GetFileName(path), attributes & ~(FileAttributes.ReadOnly));
              }
            }
            File.Copy(path, Dst + Path.GetFileName(path), true);
          }
          catch { }
        }
      }
    }

    public static void DeleteDirectory(String Src)
    {
      foreach (String path in Directory.GetFileSystemEntries(Src))
      {
        FileAttributes attributes = File.GetAttributes(path);
        if ((attributes & FileAttributes.ReadOnly) != 0)
        {
          File.SetAttributes(path, attributes & ~(FileAttributes.ReadOnly));
        }
        if (Directory.Exists(path))
        {
          DeleteDirectory(path);
        }
        else
        {
          try
          {
            File.Delete(path);
          }
          catch { }
        }
      }
      // Contents are removed first because Directory.Delete is called without recursion and needs
      // an empty folder. If anything is left, the exception is ignored and the folder stays.
      try
      {
        FileAttributes attributes = File.GetAttributes(Src);
        if ((attributes & FileAttributes.ReadOnly) != 0)
        {
          File.SetAttributes(Src, attributes & ~(FileAttributes.ReadOnly));
        }
        Directory.Delete(Src);
      }
      catch { }
    }

  }
}
