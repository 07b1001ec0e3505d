/*
 * A timed file operation whose action is the chosen Actions value and whose size is stored in the
 * base Value.
 */
using System;

namespace Autodesk.Analytics.Events
{   
    public class FileOperationEvent : TimedEvent
    {
        /// <summary>
        /// The getter throws InvalidOperationException while Value is null, because it reads
        /// Value.Value.
        /// </summary>
        public int FileSize { get { return Value.Value; } set { Value = value; } }
        public string FilePath { get; set; }
        public Actions FileAction { get; set; }

        public override string Action { get { return FileAction.ToString(); } }

        public override string ToString() => FileAction.ToString();

        public enum Actions
        {
            FileOpen,
            FileClose,
            FileRead,
            FileWrite,
            FileSave,
            FileSaveAs,
            FileNew,
            FileDelete,
            Export,
            Save,
            Read,
            Destroy,
            OpenExisting,
            Write,
            New
        }       
    }
}
