/*
 * Holds the displayed state of one Navisworks link and keeps its text fields in step with its
 * typed values. Setting FileSizeBytes reformats FileSize, and setting Status rewrites
 * StatusMessage. Ids come from two static counters shared by all instances: a negative one at
 * construction and a non-negative one once InitializeId is called.
 */
using Autodesk.CoordinationModelDB;
using Autodesk.CoordinationModelUI.Properties;

namespace Autodesk.CoordinationModelUI
{
  internal class NavisworksLinkStatus : INavisworksLinkStatus
  {
    /// <summary>
    /// Counts down from -1, so each new instance gets a distinct negative id (-1, -2 and so on).
    /// These stay apart from the ids InitializeId hands out from s_linkId, which start at 0 and
    /// count up.
    /// </summary>
    private static int s_uninitLinkId = -1;
    private static int s_linkId;
    private long m_fileSizeBytes;
    private NavisworksLinkStatusType m_status;

    public NavisworksLinkStatus()
    {
      this.LinkName = "";
      this.SavedPath = "";
      this.SavedPathType = NavisworksLinkPathType.Absolute;
      this.AbsolutePath = "";
      this.m_fileSizeBytes = 0L;
      this.m_status = NavisworksLinkStatusType.NotFound;
      this.StatusMessage = Resources.String_LinkStatusNotFound;
      // The initial text is "0" with no unit; only SetFormattedSize adds the megabytes label.
      this.FileSize = "0";
      this.IsPathTypeEditable = false;
      this.Positioning = NavisworksLinkPositionType.OriginToOriginPositioning;
      this.Id = NavisworksLinkStatus.s_uninitLinkId--;
      this.InstancesCount = 0;
    }

    public string LinkName { get; set; }

    public string SavedPath { get; set; }

    public NavisworksLinkPathType SavedPathType { get; set; }

    public int InstancesCount { get; set; }

    public string AbsolutePath { get; set; }

    public NavisworksLinkPositionType Positioning { get; set; }

    public string FileSize { get; set; }

    public string StatusMessage { get; set; }

    public bool IsPathTypeEditable { get; set; }

    public int Id { get; set; }

    public long FileSizeBytes
    {
      get
      {
        return this.m_fileSizeBytes;
      }
      set
      {
        this.m_fileSizeBytes = value;
        this.SetFormattedSize(value);
      }
    }

    public void SetFormattedSize(long fileSizeBytes)
    {
      // Divides by 1048576 (1024 squared) and keeps at most one decimal, then adds a space and the
      // megabytes label. For example, 1572864 bytes gives "1.5" and 1048576 gives "1". The decimal
      // separator follows the current culture.
      this.FileSize = string.Format("{0:0.#}", (double) fileSizeBytes / 1048576.0) + " " + Resources.String_Megabytes;
    }

    public NavisworksLinkStatusType Status
    {
      get
      {
        return this.m_status;
      }
      set
      {
        this.m_status = value;
        switch (this.m_status)
        {
          case NavisworksLinkStatusType.NotFound:
            this.StatusMessage = Resources.String_LinkStatusNotFound;
            break;
          case NavisworksLinkStatusType.Found:
            this.StatusMessage = Resources.String_LinkStatusFound;
            break;
          case NavisworksLinkStatusType.Unloaded:
            this.StatusMessage = Resources.String_LinkStatusUnloaded;
            break;
          case NavisworksLinkStatusType.Loaded:
            this.StatusMessage = Resources.String_LinkStatusLoaded;
            break;
          case NavisworksLinkStatusType.ErrorOpening:
            this.StatusMessage = Resources.String_LinkStatusErrorOpening;
            break;
          // Status values not listed above still get the not-found message, so StatusMessage is
          // reassigned on every set.
          default:
            this.StatusMessage = Resources.String_LinkStatusNotFound;
            break;
        }
      }
    }

    public void InitializeId()
    {
      this.Id = NavisworksLinkStatus.s_linkId++;
    }
  }
}
