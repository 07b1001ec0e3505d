using System;
using System.IO;
using System.Diagnostics;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
	/// <summary>
	/// One line of the shared ini file, in the form "tool:machine:index=location", where location
	/// is the folder holding the executable.
	/// </summary>
	internal class CommandIniFileEntry
	{
        static private char mEntryDelimiter = '=';
        static private int mNumberOfEntryParts = 2;
        static private int mNameSlot = 0;
        static private int mLocationSlot = 1;

        static private char mNameDelimiter = ':';
        static private int mNumberOfNameParts = 3;
        static private int mToolSlot = 0;
        static private int mMachineSlot = 1;
        static private int mIndexSlot = 2;

        private int mIndex;
        private string mExeFileName;
        private string mExeFolder;
        private string mRevitServerToolName;
        private string mLocation;
        private string mMachine;
        private string mTool;
        private string mUserName;


        /// <summary>
        /// Returns true if entry is for THIS instance of RevitServerTool.
        /// </summary>
        public bool IsCurrentEntry
        {
            // The entry belongs to this instance only when its stored location equals the folder
            // of the running executable, ignoring case.
            get { return mLocation.Equals(mExeFolder, StringComparison.CurrentCultureIgnoreCase); }
        }


        /// <summary>
        /// Returns the entry index.
        /// </summary>
        public int Index
        {
            get { return mIndex; }
        }


        /// <summary>
        /// Returns the entry location.
        /// </summary>
        public string Location
        {
            get { return mLocation; }
        }


        /// <summary>
        /// Retuns the entry text.
        /// </summary>
        public string Text
        {
            get { return string.Format("{0}{1}{2}", mUserName, mEntryDelimiter, mLocation); }
        }


        /// <summary>
        /// Returns the entry user name.
        /// </summary>
        public string UserName
        {
            get { return mUserName; }
        }

        /// <summary>
        /// Returns true if entry is valid, false otherwise.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // A parse failure leaves the index at -1, and TryParse leaves it at 0, so both are
                // rejected here. Valid indexes start at 1.
                if (mIndex <= 0)
                    return false; 

                if (string.IsNullOrEmpty(mTool))
                    return false; 
                // Only entries written by an executable with the same file name (without
                // extension) are kept. Entries for other tool names are dropped when the file is
                // rewritten.
                if (!mTool.Equals (mRevitServerToolName, StringComparison.InvariantCultureIgnoreCase))
                    return false;

                if (string.IsNullOrEmpty(mMachine)) 
                    return false;
                // Entries from another machine are invalid, so a shared settings file never hands
                // out another machine's user name.
                if (!mMachine.Equals(Environment.MachineName, StringComparison.CurrentCultureIgnoreCase))
                    return false;

                if (string.IsNullOrEmpty(mLocation))
                    return false;
                string filePath = Path.Combine(mLocation, mExeFileName);
                // An entry whose executable no longer exists in its folder is discarded, which
                // frees its index for reuse.
                if (!File.Exists(filePath))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Create an instance of this class from the ini file text.
        /// </summary>
        /// <param name="text"></param>
        public CommandIniFileEntry(string text)
        {
            // The exe paths must be set before parsing, because IsValid and IsCurrentEntry compare
            // against them.
            setPathsAndNames();           
            mIndex = -1;
            mMachine = null;
            mLocation = null;
            mTool = null;
            mUserName = null;
            parseText(text);
        }


        /// <summary>
        /// Create an instance of this class using the specified index.
        /// </summary>
        /// <param name="index"></param>
        public CommandIniFileEntry(int index)
        {
            // A new entry always describes the running executable on this machine.
            setPathsAndNames();
            mIndex = index;
            mMachine = Environment.MachineName;
            mLocation = mExeFolder;
            mTool = mRevitServerToolName;
            mUserName = buildUserName();
        }


        /// <summary>
        /// Create user name from this entry's data.
        /// </summary>
        /// <returns>user name</returns>
        private string buildUserName()
        {
            // For example, tool "RevitServerTool", machine "PC1" and index 3 give
            // "RevitServerTool:PC1:3".
            return string.Format("{0}{1}{2}{3}{4}", mTool, mNameDelimiter, mMachine, mNameDelimiter, mIndex);
        }


        /// <summary>
        /// Parse the ini file entry text.
        /// </summary>
        /// <param name="text"></param>
        private void parseText(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // A line with no '=' or with more than one '=' is left unparsed. The fields stay
                // null, so IsValid is false.
                string[] entryParts = text.Trim().Split(new char[] { mEntryDelimiter });
                if (entryParts.Length == mNumberOfEntryParts)
                {
                    string nameText = entryParts[mNameSlot];
                    if (!string.IsNullOrEmpty(nameText))
                    {
                        string[] nameParts = nameText.Split(new char[] { mNameDelimiter });
                        // A name that does not have exactly three parts still keeps its location
                        // below, but the null tool makes the entry invalid.
                        if (nameParts.Length == mNumberOfNameParts)
                        {
                            mTool = nameParts[mToolSlot].Trim();
                            mMachine = nameParts[mMachineSlot].Trim();
                            int index = -1;
                            int.TryParse(nameParts[mIndexSlot].Trim(), out index);
                            mIndex = index;
                        }
                    }

                    mLocation = entryParts[mLocationSlot].Trim();
                }
            }

            // The user name is always rebuilt from the parsed parts, so whitespace around the
            // parts is normalised when the file is rewritten.
            mUserName = buildUserName();
        }


        /// <summary>
        /// Set instance's strings of paths and names
        /// </summary>
        private void setPathsAndNames()
        {
            string exePath = Process.GetCurrentProcess().MainModule.FileName;
            mExeFileName = Path.GetFileName(exePath);
            mExeFolder = Path.GetDirectoryName(exePath);
            mRevitServerToolName = Path.GetFileNameWithoutExtension(exePath);
        }
	}
}
