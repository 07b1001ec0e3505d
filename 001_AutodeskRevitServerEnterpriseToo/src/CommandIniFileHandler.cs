using System;
using System.Diagnostics;
using System.IO;
using System.Collections;
using System.Threading;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Utils;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;
using Autodesk.Social.Core.InversionOfControl;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
	/// <summary>
	/// Reads and rewrites the per-machine ini file that maps each executable folder to a stable
	/// user name. Access is serialised by a named mutex.
	/// </summary>
	internal class CommandIniFileHandler
	{
        static private string mIniFileExtension = ".ini";

        private string mAppDataFolder;
        private Mutex mIniFileLock;
        private string mIniFileLockName;
        private ArrayList mIniFileEntries;
        private bool mNewFileNeeded;
        private string mIniFilePath;
        private string mRevitServerToolName;
        private string mUserName;


		public CommandIniFileHandler()
		{
            setPathsAndNames();            
            mIniFileEntries = new ArrayList();
            // The mutex name is derived from the tool name, so every instance of the same
            // executable shares this one lock.
            mIniFileLock = SharedUtils.getMutexWithGivenName(mIniFileLockName);
            mIniFilePath = Path.Combine(mAppDataFolder, Path.ChangeExtension(mRevitServerToolName, mIniFileExtension));
            mNewFileNeeded = false;
            mUserName = null;
		}


        /// <summary>
        /// Get the RevitServerTool user name from the ini file.
        /// If the user name is missing or this instance of RevitServerTool is not
        /// in the ini file (wasn't run by this user before), create a new user name.
        /// </summary>
        /// <returns>user name</returns>
        public string UserName()
        {
            try
            {
                // Parsing, adding an entry and rewriting all happen under the lock, so two
                // processes cannot take the same index.
                mIniFileLock.WaitOne();
                parseIniFile();
                checkForUserName();
                createNewIniFile();
            }
            finally
            {
                // If WaitOne threw before the mutex was acquired, this release would throw too.
                mIniFileLock.ReleaseMutex();
            }

            return mUserName;
        }


        /// <summary>
        /// Check if ini file entries are out of order.
        /// Set new file flag to true if they are.
        /// </summary>
        /// <returns>true, if entries are out of order in ini file</returns>
        private bool entriesOutOfOrder()
        {
            int newestIndex = 0;
            foreach (CommandIniFileEntry entry in mIniFileEntries)
            {
                // Index 0 is the starting value, and every stored index is at least 1. Any
                // decrease means the file needs rewriting in sorted order.
                if (entry.Index < newestIndex)
                {
                    mNewFileNeeded = true;
                    return true;
                }
                else
                {
                    newestIndex = entry.Index;
                }
            }

            return false;
        }


        /// <summary>
        /// Check ini file entries for duplicates.
        /// </summary>
        /// <param name="testEntry"></param>
        /// <returns>true, if there is a duplicate entry in ini file</returns>
        private bool isDuplicateEntry(CommandIniFileEntry testEntry)
        {
            foreach (CommandIniFileEntry entry in mIniFileEntries)
            {
                bool location = testEntry.Location.Equals(entry.Location, StringComparison.CurrentCultureIgnoreCase);
                // A matching index or a matching location, ignoring case, counts as a duplicate.
                // Only the first such line is kept, and the rewrite drops the rest.
                if ((testEntry.Index == entry.Index) || location)
                {
                    mNewFileNeeded = true;
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Get the next available entry index.
        /// </summary>
        /// <returns>next available index</returns>
        private int nextAvailableIndex()
        {
            bool unique = false;
            int nextIndex = 0;
            // Returns the smallest positive index not in use. For example, with indexes 1, 2 and 4
            // it returns 3.
            while (!unique)
            {
                nextIndex++;
                unique = true;
                foreach (CommandIniFileEntry entry in mIniFileEntries)
                {
                    if (nextIndex == entry.Index)
                    {
                        unique = false;
                        break;
                    }
                }
            }
            return nextIndex;
        }


        /// <summary>
        /// Check if user name was parsed from ini file.
        /// If not create a new entry with the next available index (location of this instance).
        /// </summary>
        private void checkForUserName()
        {
            if (string.IsNullOrEmpty(mUserName))
            {
                CommandIniFileEntry newEntry = new CommandIniFileEntry(nextAvailableIndex());
                mUserName = newEntry.UserName;
                // A new entry forces a rewrite, so the user name persists across runs.
                mNewFileNeeded = true;
                mIniFileEntries.Add(newEntry);
            }
        }


        /// <summary>
        /// Create an entry instance and process it.
        /// </summary>
        /// <param name="text"></param>
        private void createEntryFromText(string text)
        {
            CommandIniFileEntry entry = new CommandIniFileEntry(text);

            // Invalid or duplicate lines are not kept, and the file is flagged for rewrite so they
            // are purged.
            if (entry.IsValid && !isDuplicateEntry(entry))
            {
                if (entry.IsCurrentEntry)
                    mUserName = entry.UserName;

                mIniFileEntries.Add(entry);
            }
            else
            {
                mNewFileNeeded = true;
            }

        }


        /// <summary>
        /// If new ini file is needed, create it from stored entries.
        /// </summary>
        private void createNewIniFile()
        {
            if (mNewFileNeeded || entriesOutOfOrder())
            {
                mIniFileEntries.Sort(new CommandIniFileEntryComparer());
                // File.Create truncates the file, so the rewritten file holds only the kept
                // entries, in index order.
                using (FileStream iniFileStream = File.Create(mIniFilePath))
                {
                    using (StreamWriter iniFileWriter = new StreamWriter(iniFileStream))
                    {
                        foreach (CommandIniFileEntry entry in mIniFileEntries)
                        {
                            iniFileWriter.WriteLine(entry.Text);
                        }

                        mNewFileNeeded = false;
                    }
                }
            }
        }


        /// <summary>
        /// Parse ini file entries.
        /// </summary>
        private void parseIniFile()
        {
            if (File.Exists(mIniFilePath))
            {
                string[] iniFileLines = File.ReadAllLines(mIniFilePath);
                foreach (string entry in iniFileLines)
                {
                    createEntryFromText(entry);
                }
            }
        }


        /// <summary>
        /// Set instance's strings of paths and names and create user app data folder.
        /// </summary>
        private void setPathsAndNames()
        {
            string revitServerToolPath = Process.GetCurrentProcess().MainModule.FileName;
            mRevitServerToolName = Path.GetFileNameWithoutExtension(revitServerToolPath);

            mIniFileLockName = string.Format("{0}IniFileLock", mRevitServerToolName);

            mAppDataFolder = getRevitServerAppDataFolder();
            ISharedUtils sharedUtils = CastleClassFactory.Instance.Resolve<ISharedUtils>();
            if (!sharedUtils.createFolder (mAppDataFolder))
            {
                // Construction fails outright if the folder cannot be created, since the ini file
                // lives there.
                throw new Exception(string.Format("Failed to create RevitServerTool application data folder \"{0}\".", mAppDataFolder));
            }
        }


        /// <summary>
        /// Get the dev-tool application data folder name.
        /// </summary>
        /// <returns>folder name</returns>
        private string getRevitServerAppDataFolder()
        {
            // The folder comes from the application config section and throws if that section is
            // missing.
            RevitServerToolSettings appConfig = new RevitServerToolSettings();

            return appConfig.AppDataFolder;
        }
	}
}
