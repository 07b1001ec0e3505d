/*
 * Holds one Navisworks link row as a view model: its name, saved path and path type, absolute
 * path, size, status and instance count, mostly in dependency properties so the grid can bind to
 * them. Setting Status also sets the user-visible StatusMessage, and FileSizeBytes or
 * SetFormattedSize produces the megabyte text in FileSize. Each new or copied link starts with a
 * negative Id from a static counter that counts down. InitializeId later gives it a non-negative
 * Id from a second counter that counts up, so the sign shows whether the id has been initialized.
 * A separate comparer treats links as equal when their SavedPath strings match.
 */
using Autodesk.CoordinationModelDB;
using Autodesk.Revit.WPFFramework;
using System.Windows;

namespace Autodesk.CoordinationModelUI
{
    /// <summary>
    /// Represents a row in LinksManagementWindow.
    /// </summary>
    public class NavisworksLink : ViewModel, INavisworksLinkStatus
    {
        /// <summary>
        /// Copies every field of the other link except Id. The copy gets the next negative,
        /// uninitialized Id, so it does not share a row id with the original until InitializeId is
        /// called.
        /// </summary>
        public NavisworksLink(NavisworksLink other)
        {
            LinkName = other.LinkName;
            SavedPath = other.SavedPath;
            SavedPathType = other.SavedPathType;
            AbsolutePath = other.AbsolutePath;
            m_fileSizeBytes = other.m_fileSizeBytes;
            m_status = other.m_status;
            StatusMessage = other.StatusMessage;
            FileSize = other.FileSize;
            IsPathTypeEditable = other.IsPathTypeEditable;

            Id = s_uninitLinkId--;
            Positioning = other.Positioning;
            InstancesCount = other.InstancesCount;
        }

        /// <summary>
        /// Starts an empty row as not loaded, with an absolute path type, a size shown as "0", zero
        /// instances and automatic positioning. Its Id is the next negative value, e.g. -1 for the
        /// first link made and -2 for the next.
        /// </summary>
        public NavisworksLink()
        {
            LinkName = "";
            SavedPath = "";
            SavedPathType = NavisworksLinkPathType.Absolute;
            AbsolutePath = "";
            m_fileSizeBytes = 0;
            m_status = NavisworksLinkStatusType.NotLoaded;
            StatusMessage = Properties.Resources.String_LinkStatusNotFound;
            FileSize = "0";
            IsPathTypeEditable = false;

            Positioning = NavisworksLinkPositionType.AutoFromFile;
            Id = s_uninitLinkId--;
            InstancesCount = 0;
        }

        public string LinkName
        {
            get { return (string)GetValue(LinkNameProperty); }
            set { SetValue(LinkNameProperty, value); }
        }

        public string SavedPath
        {
            get { return (string)GetValue(SavedPathProperty); }
            set { SetValue(SavedPathProperty, value); }
        }

        public NavisworksLinkPathType SavedPathType
        {
            get { return (NavisworksLinkPathType)GetValue(SavedPathTypeProperty); }
            set { SetValue(SavedPathTypeProperty, value); }
        }

        public int InstancesCount
        {
            get { return (int)GetValue(InstancesCountProperty); }
            set { SetValue(InstancesCountProperty, value); }
        }

        /// <summary>
        /// AbsolutePath and Positioning are plain properties, not registered dependency properties
        /// like the others.
        /// </summary>
        public string AbsolutePath { get; set; }

        public NavisworksLinkPositionType Positioning { get; set; }

        /// <summary>
        /// Setting the raw byte count also refreshes the FileSize text. Reading it returns only
        /// what was last set here or copied, since SetFormattedSize alone does not store the bytes.
        /// </summary>
        public long FileSizeBytes
        {
            get { return m_fileSizeBytes; }
            set
            {
                m_fileSizeBytes = value;
                SetFormattedSize(value);
            }
        }

        public void SetFormattedSize(long fileSizeBytes)
        {
            // Divides by 1048576 bytes per megabyte and keeps at most one decimal: 1572864 bytes
            // gives "1.5" and 1048576 gives "1". The megabytes resource text is then appended
            // after a space.
            FileSize = string.Format("{0:0.#}", (fileSizeBytes / 1048576.0)) + " " + Properties.Resources.String_Megabytes;
        }

        public NavisworksLinkStatusType Status
        {
            get { return m_status; }
            set
            {
                m_status = value;
                // Each status has its own message; NotLoaded and any unlisted value are both shown
                // with the not-found text.
                switch (m_status)
                {
                    case NavisworksLinkStatusType.NotLoaded:
                        StatusMessage = Properties.Resources.String_LinkStatusNotFound;
                        break;
                    case NavisworksLinkStatusType.Found:
                        StatusMessage = Properties.Resources.String_LinkStatusFound;
                        break;
                    case NavisworksLinkStatusType.Loaded:
                        StatusMessage = Properties.Resources.String_LinkStatusLoaded;
                        break;
                    case NavisworksLinkStatusType.Unloaded:
                        StatusMessage = Properties.Resources.String_LinkStatusUnloaded;
                        break;
                    case NavisworksLinkStatusType.ErrorOpening:
                        StatusMessage = Properties.Resources.String_LinkStatusErrorOpening;
                        break;
                    default:
                        StatusMessage = Properties.Resources.String_LinkStatusNotFound;
                        break;
                }
            }
        }

        public string StatusMessage
        {
            get { return (string)GetValue(StatusMessageProperty); }
            // StatusMessage can only be changed inside the class, through the constructors and the
            // Status setter.
            private set { SetValue(StatusMessageProperty, value); }
        }

        public string FileSize
        {
            get { return (string)GetValue(SizeProperty); }
            // The text is stored under the dependency property registered with the name Size.
            set { SetValue(SizeProperty, value); }
        }

        public bool IsPathTypeEditable
        {
            get { return (bool)GetValue(IsPathTypeEditableProperty); }
            set { SetValue(IsPathTypeEditableProperty, value); }
        }

        public int Id
        {
            get { return (int)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public override string ToString()
        {
            // Gives ids such as Row_3 for an initialized link or Row_-2 for one that has not been
            // initialized.
            return string.Format("Row_{0}", Id);
        }

        /// <summary>
        /// Static counters are shared by all links: uninitialized ids go -1, -2, ... and
        /// initialized ids go 0, 1, 2, ... for the life of the process.
        /// </summary>
        private static int s_uninitLinkId = -1;
        private static int s_linkId = 0;
        
        public void InitializeId()
        {
            // Calling this again on the same link gives it a new, higher id, so ids are not
            // reused.
            Id = s_linkId++;
        }

        public static readonly DependencyProperty LinkNameProperty = DependencyProperty.Register("LinkName", typeof(string), typeof(NavisworksLink));

        public static readonly DependencyProperty SavedPathProperty = DependencyProperty.Register("SavedPath", typeof(string), typeof(NavisworksLink));

        public static readonly DependencyProperty SavedPathTypeProperty = DependencyProperty.Register("SavedPathType", typeof(NavisworksLinkPathType), typeof(NavisworksLink));

        public static readonly DependencyProperty InstancesCountProperty = DependencyProperty.Register("InstancesCount", typeof(int), typeof(NavisworksLink));

        public static readonly DependencyProperty StatusMessageProperty = DependencyProperty.Register("StatusMessage", typeof(string), typeof(NavisworksLink));

        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(string), typeof(NavisworksLink));

        public static readonly DependencyProperty IsPathTypeEditableProperty = DependencyProperty.Register("IsPathTypeEditable", typeof(bool), typeof(NavisworksLink));

        public static readonly DependencyProperty IdProperty = DependencyProperty.Register("Id", typeof(int), typeof(NavisworksLink));

        long m_fileSizeBytes;
        NavisworksLinkStatusType m_status;
    }

    public class NavisworksLinkSavedPathEqualityComparer : System.Collections.Generic.EqualityComparer<NavisworksLink>
    {
        /// <summary>
        /// Links are equal only when their SavedPath strings match exactly, ordinal and
        /// case-sensitive, whatever their other fields. Paths that resolve to the same file but are
        /// written differently compare unequal.
        /// </summary>
        public override bool Equals(NavisworksLink x, NavisworksLink y)
        {
            if (x.SavedPath == y.SavedPath)
                return true;
            else
                return false;
        }

        public override int GetHashCode(NavisworksLink obj)
        {
            // Hashes only SavedPath, matching Equals so equal links get equal hash codes.
            return obj.SavedPath.GetHashCode();
        }
    }
}
