/*
 * One render job: scene, camera, resolution, output format, storage, quality settings and progress
 * fields, serialized into a request inside a RenderScene. Construction gives each job a new GUID
 * id and the local creation time. Several properties expose enums as strings, parsing names in any
 * case on set, so serialized output carries names and unknown names throw. Setting
 * RenderSettingName to a known preset overwrites ten quality fields, so set it before adjusting
 * any of those one by one. Unset fields keep the defaults declared at the end of the class.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.RaaS.API
{
    [Serializable]
    public class JobParams
    {
        /// <summary>
        /// Id and CreateTime are filled here, but both have public setters, so a caller or
        /// deserializer can replace them afterwards.
        /// </summary>
        public JobParams()
        {
            // A new Guid string per instance gives each job built in one request its own id.
            mGuid = System.Guid.NewGuid().ToString();
            // DateTime.Now is local time, not UTC.
            mCreateTime = DateTime.Now;
        }

        private string mScene;
        private string mSceneUrl;
        private string mName;
        /// <summary>
        /// Default kernel before any setter runs; CreateJob assigns the same value again by name.
        /// </summary>
        private RenderKernelType mRenderKernel = RenderKernelType.RapidRT_PR;
        private DateTime mCreateTime;
        private int mQueuedTime;
        private float mRenderTime;
        private DateTime mLastModifiedTime;
        /// <summary>
        /// Defaults to false; CreateJob sets it true.
        /// </summary>
        private bool mRenderProgressive;
        private int mRenderResolutionX;
        private int mRenderResolutionY;
        private string mRenderCameraName;
        private string mRenderResultFileName;
        private List<MaterialOverride> mMaterialOverride;
        private List<GeometryAssembly> mAssemblies;
        /// <summary>
        /// JPEG unless RenderImageFormat is assigned.
        /// </summary>
        private RenderOutputFormat mRenderImageFormat = RenderOutputFormat.JPEG;
        private ResultStorage mStorage;
        private Authentication mAuthInfo;
        private WorkType mWorkType;

        public float RenderTime
        {
            get { return mRenderTime; }
            set { mRenderTime = value; }
        }

        public string Message
        {
            get { return mMessage; }
            set { mMessage = value; }
        }
        /// <summary>
        /// Message starts as an empty string rather than null.
        /// </summary>
        private string mMessage = "";

        public string Scene
        {
            get { return mScene; }
            set { mScene = value; }
        }

        public string SceneUrl
        {
            get { return mSceneUrl; }
            set { mSceneUrl = value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// The getter returns the enum name; the setter accepts any case, so "rapidrt_pr" gives
        /// RapidRT_PR, and a numeric string also parses, so "2" gives RapidRT_Native.
        /// </summary>
        public string RenderKernel
        {
            get { return mRenderKernel.ToString(); }
            set { mRenderKernel = (RenderKernelType)Enum.Parse(typeof(RenderKernelType), value, true); }
        }

        /// <summary>
        /// A free string kept apart from mWorkType; Type and TypeString do not read or change it.
        /// </summary>
        private string mRenderingType;
        public string RenderingType
        {
            get { return mRenderingType; }
            set { mRenderingType = value; }
        }

        /// <summary>
        /// Type and TypeString share mWorkType, one as the enum and one as its name; unset, it is
        /// 0, which is Neon.
        /// </summary>
        public WorkType Type
        {
            get { return mWorkType; }
            set { mWorkType = value; }
        }

        public string TypeString
        {
            get { return mWorkType.ToString(); }
            set { mWorkType = (WorkType)Enum.Parse(typeof(WorkType), value, true); }
        }

        public bool IsRenderProgressive
        {
            get { return mRenderProgressive; }
            set { mRenderProgressive = value; }
        }

        public int RenderResolutionX
        {
            get { return mRenderResolutionX; }
            set { mRenderResolutionX = value; }
        }

        public int RenderResolutionY
        {
            get { return mRenderResolutionY; }
            set { mRenderResolutionY = value; }
        }

        public string RenderCameraName
        {
            get { return mRenderCameraName; }
            set { mRenderCameraName = value; }
        }

        /// <summary>
        /// Same pattern as RenderKernel over RenderOutputFormat: "png" is stored as PNG and reads
        /// back as "PNG".
        /// </summary>
        public string RenderImageFormat
        {
            get { return mRenderImageFormat.ToString(); }
            set { mRenderImageFormat = (RenderOutputFormat)Enum.Parse(typeof(RenderOutputFormat), value, true); }
        }

        public float Progress
        {
            get { return mRenderProgress; }
            set { mRenderProgress = value; }
        }
        private float mRenderProgress;

        /// <summary>
        /// New jobs report "Queued" until Status is assigned; it is a free string, not checked
        /// against RenderingStatus.
        /// </summary>
        private string mStatus = "Queued";
        public string Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }

        private string mGuid;
        /// <summary>
        /// Reads and writes the GUID string made in the constructor.
        /// </summary>
        public string Id
        {
            get { return mGuid; }
            set { mGuid = value; }
        }

        /// <summary>
        /// MaterialOverrides and Assemblies start null; callers must create the lists.
        /// </summary>
        public List<MaterialOverride> MaterialOverrides
        {
            get { return mMaterialOverride; }
            set { mMaterialOverride = value; }
        }

        public List<GeometryAssembly> Assemblies
        {
            get { return mAssemblies; }
            set { mAssemblies = value; }
        }

        /// <summary>
        /// Holds the ResultStorage reference assigned, so the job and the caller share one object.
        /// </summary>
        public ResultStorage Storage
        {
            get { return mStorage; }
            set { mStorage = value; }
        }

        /// <summary>
        /// TraceDepth through GlossyRefraction are the fields the RenderSettingName presets
        /// rewrite, except AO_On and AO, which no preset touches.
        /// </summary>
        public int TraceDepth
        {
            get { return mTraceDepth; }
            set { mTraceDepth = value; }
        }

        public int Sample
        {
            get { return mSample; }
            set { mSample = value; }
        }

        public bool Transmission_On
        {
            get { return mTransmissionOn; }
            set { mTransmissionOn = value; }
        }

        public float Transmission
        {
            get { return mTransmission; }
            set { mTransmission = value; }
        }

        public bool AO_On
        {
            get { return mAoOn; }
            set { mAoOn = value; }
        }

        public float AO
        {
            get { return mAo; }
            set { mAo = value; }
        }
        public bool GI_On
        {
            get { return mGiOn; }
            set { mGiOn = value; }
        }

        public float GI
        {
            get { return mGi; }
            set { mGi = value; }
        }

        public bool GlossyReflection_On
        {
            get { return mGlossyReflOn; }
            set { mGlossyReflOn = value; }
        }
        public float GlossyReflection
        {
            get { return mGlossyReflAccuracy; }
            set { mGlossyReflAccuracy = value; }
        }
        public bool GlossyRefraction_On
        {
            get { return mGlossyRefrOn; }
            set { mGlossyRefrOn = value; }
        }

        public float GlossyRefraction
        {
            get { return mGlossyRefrAccuracy; }
            set { mGlossyRefrAccuracy = value; }
        }

        /// <summary>
        /// Stores the name as given, then compares its lowercase form with five preset names; the
        /// first match writes ten fields and returns. Any other name, including the initial
        /// "default", is stored and changes nothing else. A null value is stored and then throws at
        /// ToLower.
        /// </summary>
        public string RenderSettingName
        {
            get { return mRenderSettingName; }
            set
            {
                mRenderSettingName = value;
                // "draft" and "low" write identical values: depth 2, sample 0, every on flag true,
                // all four accuracies 0.1. Compared with a new job, "low" lowers TraceDepth from 3
                // to 2 and turns GI and both glossy flags on.
                if (mRenderSettingName.ToLower() == "draft")
                {
                    TraceDepth = 2;
                    Sample = 0;
                    Transmission_On = true;
                    Transmission = 0.1f;
                    GI_On = true;
                    GI = 0.1f;
                    GlossyReflection_On = true;
                    GlossyReflection = 0.1f;
                    GlossyRefraction_On = true;
                    GlossyRefraction = 0.1f;
                    return;
                }

                if (mRenderSettingName.ToLower() == "low")
                {
                    TraceDepth = 2;
                    Sample = 0;
                    Transmission_On = true;
                    Transmission = 0.1f;
                    GI_On = true;
                    GI = 0.1f;
                    GlossyReflection_On = true;
                    GlossyReflection = 0.1f;
                    GlossyRefraction_On = true;
                    GlossyRefraction = 0.1f;
                    return;
                }

                // "standard" keeps the default depth of 3 but raises Sample to 1 and every
                // accuracy to 0.2.
                if (mRenderSettingName.ToLower() == "standard")
                {
                    TraceDepth = 3;
                    Sample = 1;
                    Transmission_On = true;
                    Transmission = 0.2f;
                    GI_On = true;
                    GI = 0.2f;
                    GlossyReflection_On = true;
                    GlossyReflection = 0.2f;
                    GlossyRefraction_On = true;
                    GlossyRefraction = 0.2f;
                    return;
                }
                // "high": depth 5, sample 2, all four accuracies 0.25.
                if (mRenderSettingName.ToLower() == "high")
                {
                    TraceDepth = 5;
                    Sample = 2;
                    Transmission_On = true;
                    Transmission = 0.25f;
                    GI_On = true;
                    GI = 0.25f;
                    GlossyReflection_On = true;
                    GlossyReflection = 0.25f;
                    GlossyRefraction_On = true;
                    GlossyRefraction = 0.25f;
                    return;
                }
                // "best": depth 6, sample 3; Transmission is 0.33 while GI and both glossy
                // accuracies are 0.3.
                if (mRenderSettingName.ToLower() == "best")
                {
                    TraceDepth = 6;
                    Sample = 3;
                    Transmission_On = true;
                    Transmission = 0.33f;
                    GI_On = true;
                    GI = 0.3f;
                    GlossyReflection_On = true;
                    GlossyReflection = 0.3f;
                    GlossyRefraction_On = true;
                    GlossyRefraction = 0.3f;
                    return;
                }
            }
        }

        /// <summary>
        /// UserId and GroupId start empty, not null; CreateJob puts its gallery argument into
        /// GroupId.
        /// </summary>
        public string UserId
        {
            get { return mUserId; }
            set { mUserId = value; }
        }

        public string GroupId
        {
            get { return mGroupId; }
            set { mGroupId = value; }
        }

        public Authentication AuthInfo
        {
            get { return mAuthInfo; }
            set { mAuthInfo = value; }
        }

        public string ResultFileName
        {
            get { return mRenderResultFileName; }
            set { mRenderResultFileName = value; }
        }

        public DateTime CreateTime
        {
            get { return mCreateTime; }
            set { mCreateTime = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue until assigned, since the constructor sets only CreateTime.
        /// </summary>
        public DateTime LastModifiedTime
        {
            get { return mLastModifiedTime; }
            set { mLastModifiedTime = value; }
        }

        public int QueuedTime
        {
            get { return mQueuedTime; }
            set { mQueuedTime = value; }
        }
        //Default setting
        private string mUserId = "";
        private string mGroupId = "";
        /// <summary>
        /// "default" matches none of the presets, so the values below hold until a preset name is
        /// set.
        /// </summary>
        private string mRenderSettingName = "default";
        private int mTraceDepth = 3;
        private int mSample;
        private bool mTransmissionOn = true;
        private float mTransmission = 0.1f;
        /// <summary>
        /// AO is off and 0, and GI and both glossy flags are off, until changed directly or by a
        /// preset.
        /// </summary>
        private bool mAoOn;
        private float mAo;
        private bool mGiOn;
        private float mGi = 0.1f;
        private bool mGlossyReflOn;
        private float mGlossyReflAccuracy = 0.1f;
        private bool mGlossyRefrOn;
        private float mGlossyRefrAccuracy = 0.1f;
        /// <summary>
        /// Exposure starts at 1 and no preset changes it.
        /// </summary>
        private int mExposure = 1;
        public int Exposure
        {
            get { return mExposure; }
            set { mExposure = value; }
        }
    }
}
