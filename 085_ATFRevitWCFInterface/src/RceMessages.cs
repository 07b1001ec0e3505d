/*
 * Defines the data contracts that cross the IRceConnector service and its IRceHostToBroker
 * callback. Only members marked DataMember or EnumMember take part in serialization. These types
 * cover progress styles, id and name pairs, document, view and linked-file statistics, version
 * information, positioning points, the fault payload, and the direct-shape mode passed to
 * CreateRvtFile and UpdateRvtFile.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace ATFRevitWCFInterface
{
    /// <summary>
    /// The aliases below reuse the values of Quiet, UTF8 and Base64. For example, None, NO_PROGRESS
    /// and Quiet compare equal, so a switch on this enum can hold only one case per value.
    /// </summary>
    [DataContract]
    public enum ProgressStyle
    {
        [EnumMember]
        Quiet,
        [EnumMember]
        UTF8,
        [EnumMember]
        Base64,
        // The spellings the broker uses for the same three styles.
        [EnumMember]
        DEFAULT = UTF8,
        [EnumMember]
        NO_PROGRESS = Quiet,
        [EnumMember]
        BASE64_PROGRESS = Base64,
        [EnumMember]
        None = Quiet,
        [EnumMember]
        Base64Progress = Base64
    }

    [DataContract]
    public class IdWithName
    {
        /// <summary>
        /// Sixty-four-bit numeric id paired with a display name. Available3DViews returns these,
        /// and Revit3DViewStatistics lists categories with them.
        /// </summary>
        [DataMember] public Int64 Id;
        [DataMember] public string Name;
    }


    [DataContract]
    public class RevitDocumentStatistics
    {
        [DataMember] public Int64 FileSize;
        [DataMember] public Int32 MajorVersion;
        [DataMember] public Int32 Language;
        [DataMember] public Int32 ViewsCount;
        [DataMember] public Int64 ElementsCount;
        /// <summary>
        /// Set together with FilesCount, which counts the files in the package when the document is
        /// packed as a zip.
        /// </summary>
        [DataMember] public Boolean IsRvtZip;
        [DataMember] public Int32 FilesCount;
    }

    [DataContract]
    public class Revit3DViewStatistics
    {
        [DataMember] public Int64 ElementsCount;
        [DataMember] public IdWithName[] Categories;
    }

    [DataContract]
    public class RevitFileStatistics
    {
        [DataMember]
        public String ErrorMessage;

        [DataMember] 
        public RevitLinkReference[] LinkReferences;

    }

    [DataContract]
    public class RevitLinkReference
    {
        [DataMember] public Int64 ElementId;
        [DataMember] public String Path;
        [DataMember] public String AbsolutePath;
        [DataMember] public String PathType;
        [DataMember] public String LinkedType;
        [DataMember] public String LinkedFileStatus;
    }

    [DataContract]
    public class TranslationInfo
    {
        /// <summary>
        /// The three Client fields describe the host side and the three Revit fields describe the
        /// Revit side, so a caller can compare them pairwise.
        /// </summary>
        [DataMember]
        public int ClientVersion;
        [DataMember]
        public int ClientAtfVersion;
        [DataMember]
        public int ClientAsmVersion;

        [DataMember]
        public int RevitVersion;
        [DataMember]
        public int RevitAtfVersion;
        [DataMember]
        public int RevitAsmVersion;

        [DataMember]
        public string Snapshot;

        [DataMember]
        public string ModelingSettings;
    }

    [DataContract]
    public sealed class RevitPoint
    {
        [DataMember]
        public double X;

        [DataMember]
        public double Y;

        [DataMember]
        public double Z;
    }

    [DataContract]
    public sealed class RevitPositioningInfo
    {
        [DataMember]
        public RevitPoint ProjectBasePoint;

        [DataMember]
        public RevitPoint SurveyPoint;
    }

    [DataContract]
    public sealed class RceProcessingFault
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// Chooses how many direct shapes CreateRvtFile and UpdateRvtFile build from the input, ranging
    /// from one shape for everything up to one per component.
    /// </summary>
    [DataContract]
    public enum DirectShapeCreationMode
    {
        [EnumMember]
        OneElement,
        [EnumMember]
        TopLevelComponents,
        [EnumMember]
        AllParts,
        [EnumMember]
        OneDirectShapePerAtfFile,
        [EnumMember]
        OneDirectShapePerAtfComponent
    }
}
