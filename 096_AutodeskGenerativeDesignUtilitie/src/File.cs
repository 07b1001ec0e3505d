using System;
using System.IO;
using System.Security;

namespace Autodesk.GenerativeDesign.Utilities
{
    public static class File
    {
        /// <summary>
        /// The method deletes all the subdirectories and files inside a directory.
        /// </summary>
        /// <param name="directory">The path of top directory.</param>
        /// <param name="exitOnFailure">Whether the method should return or continue when it encounters
        /// an exception while deleting.</param>
        /// <returns>It returns false in two cases - the given directory to delete doesn't exist
        /// or in the case of exception.</returns>
        public static bool DeleteDirectory(string directory, bool exitOnFailure)
        {
            // A missing directory reports false even though nothing is left to delete, so callers
            // cannot tell "absent" from "failed" by the result alone.
            if (!Directory.Exists(directory))
            {
                return false;
            }

            return DeleteDirectoryHelper(directory, exitOnFailure);
        }

        /// <summary>
        /// Depth-first: children are emptied and removed before the directory itself, because
        /// Directory.Delete without recursion fails on a non-empty directory.
        /// </summary>
        private static bool DeleteDirectoryHelper(string directory, bool exitOnFailure)
        {
            var deleteSuccessful = true;

            // First delete subdirectories
            foreach (var subDirectory in Directory.EnumerateDirectories(directory))
            {
                // Once one subdirectory fails, the remaining subdirectories are still attempted
                // when exitOnFailure is false; the result stays false either way.
                deleteSuccessful = DeleteDirectory(subDirectory, exitOnFailure) && deleteSuccessful;
                if (exitOnFailure && !deleteSuccessful)
                {
                    return false;
                }
            }

            // Delete the files inside the given directory
            deleteSuccessful = DeleteAllFilesHelper(directory);
            // Without exitOnFailure the code still goes on to Directory.Delete, which then fails
            // if any file remained, so the false result is kept by the catch below.
            if (exitOnFailure && !deleteSuccessful)
            {
                return false;
            }

            try
            {
                Directory.Delete(directory);
            }
            catch (Exception exception) when (exception is ArgumentException
            || exception is IOException
            || exception is UnauthorizedAccessException
            || exception is NotSupportedException)
            {
                // Catch the exceptions triggered by Directory Delete method
                if (exitOnFailure)
                {
                    return false;
                }

                deleteSuccessful = false;
            }

            return deleteSuccessful;
        }

        /// <summary>
        /// Stops at the first file that cannot be deleted and returns false, leaving the rest of
        /// the files in place regardless of exitOnFailure.
        /// </summary>
        private static bool DeleteAllFilesHelper(string directory)
        {
            foreach (var filePath in Directory.EnumerateFiles(directory))
            {
                var fileToDelete = new FileInfo(filePath);
                // Failure to clear attributes is ignored on purpose; the delete below is still
                // tried and reports the real outcome.
                try
                {
                    // Remove the possible readonly attribute of the file
                    fileToDelete.Attributes = FileAttributes.Normal;
                }
                catch (Exception exception)
                when (exception is ArgumentException
                || exception is IOException
                || exception is UnauthorizedAccessException
                || exception is NotSupportedException
                || exception is SecurityException)
                {
                }
                try
                {
                    fileToDelete.Delete();
                }
                catch (Exception exception)
                when (exception is IOException
                || exception is UnauthorizedAccessException
                || exception is SecurityException)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copy an entire directory (i.e. recursively).
        /// </summary>
        /// <param name="exitOnFailure">Whether the method should return or continue when it encounters
        /// an exception while copying.</param>
        public static bool CopyDirectory(string source, string target, bool exitOnFailure)
        {
            // Create the target directory
            if (!Directory.Exists(target))
            {
                Directory.CreateDirectory(target);
            }

            return CopyDirectoryHelper(source, target, exitOnFailure);
        }

        /// <summary>
        /// Files are copied before subdirectories, so a file failure with exitOnFailure set leaves
        /// the target without any of the subfolders.
        /// </summary>
        private static bool CopyDirectoryHelper(string source, string target, bool exitOnFailure)
        {
            bool copySuccessful;
            try
            {
                // Copy the current directory
                copySuccessful = CopyDirectoryFilesHelper(source, target);
                // Non-short-circuit & is used here; both operands are plain bools so the result is
                // the same as &&.
                if (!copySuccessful & exitOnFailure)
                {
                    return false;
                }

                // Recursively copy the subdirectories
                foreach (var subDir in Directory.GetDirectories(source))
                {
                    string name = System.IO.Path.GetFileName(subDir);
                    string targetSubDir = System.IO.Path.Combine(target, name);
                    // As in deletion, every later subdirectory copy is still attempted after a
                    // previous failure when exitOnFailure is false.
                    copySuccessful = CopyDirectory(subDir, targetSubDir, exitOnFailure) && copySuccessful;
                    if (exitOnFailure && !copySuccessful)
                    {
                        return false;
                    }
                }
            }
            catch (Exception exception) when (exception is ArgumentException
            || exception is IOException
            || exception is UnauthorizedAccessException
            || exception is NotSupportedException)
            {
                // Catch the exceptions triggered by GetDirectories method
                if (exitOnFailure)
                {
                    return false;
                }

                copySuccessful = false;
            }

            return copySuccessful;
        }

        // Given source and target directories, it copies every file in the source directory
        // to the target directory
        private static bool CopyDirectoryFilesHelper(string source, string target)
        {
            var copySuccessful = true;

            // Copy errors for single files are recorded and the loop continues, so every copyable
            // file is attempted; existing target files are overwritten.
            foreach (var file in Directory.GetFiles(source))
            {
                string name = System.IO.Path.GetFileName(file);
                string toFile = System.IO.Path.Combine(target, name);
                try
                {
                    System.IO.File.Copy(file, toFile, true);
                }
                catch (Exception exception) when (exception is ArgumentException
                || exception is IOException
                || exception is UnauthorizedAccessException
                || exception is NotSupportedException)
                {
                    copySuccessful = false;
                }
            }

            return copySuccessful;
        }

        /// <summary>
        /// Unlike CopyDirectory, the copy does not overwrite: an existing target file makes
        /// File.Copy throw and the method returns false.
        /// </summary>
        public static bool CopyFile(string sourceFilePath, string targetFilePath)
        {
            var targetDirectory = System.IO.Path.GetDirectoryName(targetFilePath);

            try
            {
                // Create the target directory if doesn't exist
                if (!Directory.Exists(targetDirectory))
                {
                    Directory.CreateDirectory(targetDirectory);
                }

                // Copy the file src at target dir
                System.IO.File.Copy(sourceFilePath, targetFilePath);
            }
            catch
            {
                // Every exception is swallowed here, including a null or rootless target whose
                // directory name cannot be resolved.
                return false;
            }

            return true;
        }

        public static bool DeleteFile(string filePath)
        {
            if (!System.IO.File.Exists(filePath))
            {
                return false;
            }

            // Remove the possible readonly attribute of the file
            var fileToDelete = new FileInfo(filePath);
            // DeleteFile returns false both for a missing file and for a failed delete;
            // attribute-reset errors are ignored as in DeleteAllFilesHelper.
            try
            {
                fileToDelete.Attributes = FileAttributes.Normal;
            }
            catch (Exception exception) when (exception is ArgumentException
            || exception is IOException
            || exception is UnauthorizedAccessException
            || exception is SecurityException
            || exception is NotSupportedException)
            {
            }
            try
            {
                fileToDelete.Delete();
            }
            catch (Exception exception) when (exception is IOException
            || exception is UnauthorizedAccessException
            || exception is SecurityException)
            {
                return false;
            }
            return true;
        }
    }
}
