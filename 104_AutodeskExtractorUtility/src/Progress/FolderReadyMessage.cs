using System;
using Autodesk.ExtractorUtility;

namespace Autodesk.ExtractorUtility.Progress
{
    /// <summary>
    ///  <see cref="FolderReadyMessage"/> is printed as soon as a folder is created, during future revit translation.
    /// </summary>
    public class FolderReadyMessage : IProgressMessage
    {
        public string Path { get; set; }
        public bool SubFoldersReady { get; set; }
        public string GetMessage()
        {
            string subFoldersReady = "false";
            if (SubFoldersReady == true)
            {
                subFoldersReady = "true";
            }
            // subfolders-ready is sent as the quoted string "true" or "false", not a JSON boolean.
            // A null Path gives "". Backslashes are doubled afterwards.
            string msg = "{\"path\": \"" + Path + "\", \"subfolders-ready\": \"" + subFoldersReady + "\"}";
            msg = StringHelper.DoubleSlashes(msg);
            return msg;
        }
        public string GetTitle()
        {
            return "[[new-folder-available]]:";
        }
    }
}
