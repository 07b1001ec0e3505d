/*
 * Collects enumerations and numeric constants shared across the wrapper: object and file types,
 * loading options, change codes, geometric tolerances, π multiples, smoothing cosines, file
 * version numbers and invalid-value markers.
 */
namespace WSMDotNetWrapper
{
    using System;

    public class APIWSMConstants
    {

        /// <summary>
        /// The explicit values 4 and 8 leave 3 and 5 to 7 unnamed.
        /// </summary>
        public enum APIConvexity
        {
            nConvexityUnset,
            nConvexitySmooth,
            nConvexityConcave,
            nConvexityConvex = 4,
            nConvexityMixed = 8
        }

        public enum APIFileType
        {
            nFileTypeBinaryWSM,
            nFileTypeSAT,
            nFileTypeSTL,
            nFileTypeOBJ
        }

        /// <summary>
        /// The values are distinct powers of two, with 0 for none, so options can be combined with
        /// bitwise OR and tested with AND; for example, Merge | RemoveDuplicate = 5.
        /// </summary>
        public enum APILoadingOptions
        {
            nLoadingOptionsNoOptions = 0,
            nLoadingOptionsMerge = 1,
            nLoadingOptionsPlaceOnGround = 2,
            nLoadingOptionsRemoveDuplicate = 4,
            nLoadingOptionsSmoothingByAngle = 8
        }

        /// <summary>
        /// The codes are negative, zero and positive, and −2 has no name.
        /// </summary>
        public enum APIModelChangeCallbackValue
        {
            nModelChangeResetHistory = -3,
            nModelChangeUndo = -1,
            nModelChangeDeltaClosed = 0,
            nModelChangeRedo = 1,
            nModelChangeFromCollaboration = 2,
            nModelChangeCollabMultiDelta = 3
        }

        public enum APIObjectType
        {
            nUnSpecifiedType,
            nBodyType,
            nLumpType,
            nShellType,
            nFaceType,
            nLoopType,
            nCoedgeType,
            nEdgeType,
            nVertexType,
            nMaterialAttributeType,
            nMaterialType,
            nCircleAttributeType,
            nObjectPropertiesAttributeType,
            nTextureType,
            nLevelAttributeType,
            nLevelType,
            nSketchPropertiesType,
            nSplineCurveAttributeType,
            nCylinderSurfaceAttributeType,
            nSphereSurfaceAttributeType,
            nExtrudeSurfaceAttributeType,
            nImageType,
            nSatelliteDataAttributeType,
            nGroupType,
            nInstanceType,
            nLayerAttributeType,
            nLayerType,
            nRevitFamilyInformationType,
            nFaceUVDataAttributeType,
            nEdgeStyleAttributeType,
            nBlendAttributeType,
            nStringAttributeType,
            nMeshType,
            nLineMeshType,
            nPointMeshType,
            /// <summary>
            /// Equals 35, the number of entries before it, because implicit values count up from 0.
            /// The aliases that follow all name existing values explicitly and do not shift it.
            /// </summary>
            nNumObjectTypes,
            /// <summary>
            /// These aliases share values with the primary entries, so converting one to a string
            /// or switching on it cannot tell, for example, Body from APIComponent.
            /// </summary>
            WSMEmptyObject = nUnSpecifiedType, WSMBodyObject = nBodyType, WSMFaceObject = nFaceType, WSMEdgeObject = nEdgeType,
            WSMVertexObject = nVertexType, WSMLevelObject = nLevelType, WSMGroupObject = nGroupType, WSMInstanceObject = nInstanceType,
            WSMMeshObject = nMeshType, WSMLineMeshObject = nLineMeshType, WSMPointMeshObject = nPointMeshType,
            Body = nBodyType, Instance = nInstanceType, APIComponent = nBodyType, APIGroup = nGroupType,
            APIEdge = nEdgeType, APICoEdge = nCoedgeType, APILineMesh = nLineMeshType
        }

        /// <summary>
        /// Each *_TOL2 field is the square of the matching *_TOL field (1e-6² = 1e-12, 1e-10² =
        /// 1e-20, 1e-12² = 1e-24), for comparisons against squared lengths. The vector classes
        /// write these numbers as literals, so changing a field here does not change their
        /// behaviour. The fields are static but not readonly.
        /// </summary>
        public static double APIWSM_DISTANCE_TOL = 1e-06;

        public static double APIWSM_DISTANCE_TOL2 = 1e-12;

        public static double APIWSM_ANGLE_TOL = 1e-10;

        public static double APIWSM_ANGLE_TOL2 = 1e-20;

        public static double APIWSM_MACHINE_TOL = 1e-12;

        public static double APIWSM_MACHINE_TOL2 = 1e-24;

        public static double APIWSM_DISTANCE_BIG = (1E+30);

        public static double APIWSM_PI = 3.1415926535897931;

        /// <summary>
        /// Computed once at type initialization from APIWSM_PI, which is declared above and so
        /// already set; reassigning APIWSM_PI later does not update this field or APIWSM_PI_2.
        /// </summary>
        public static double APIWSM_2PI = (WSMDotNetWrapper.APIWSMConstants.APIWSM_PI * 2);

        public static double APIWSM_PI_2 = (WSMDotNetWrapper.APIWSMConstants.APIWSM_PI * 0.5);

        /// <summary>
        /// √3/2 is the cosine of 30 degrees; the tight value in the next field is the cosine of 0.5
        /// degrees.
        /// </summary>
        public static double APIWSM_SMOOTH_COSINE_ANGLE = 0.86602540378443859;

        public static double APIWSM_TIGHT_SMOOTH_COSINE_ANGLE = 0.99996192306417128;

        public static  UInt64 APIAXM_VERSION_WITH_FORWARD_COMPATIBILITY = 20;

        public static  UInt64 APIAXM_VERSION_WSM_LAYER_DISPLAY = 23;

        public static  UInt64 APIAXM_MAJOR_FILE_VERSION = 32;

        public static  UInt64 APIAXM_FORWARD_COMPATIBILITY_VERSION = 0;

        /// <summary>
        /// UInt64.MaxValue serves as the invalid marker, so 0 remains a usable size.
        /// </summary>
        public static  UInt64 APIINVALID_SIZE = UInt64.MaxValue;

        /// <summary>
        /// Static initializers run in textual order, so this reads APIINVALID_SIZE after it already
        /// holds UInt64.MaxValue; declared above that field, it would get 0.
        /// </summary>
        public static  UInt64 APIINVALID_ID = WSMDotNetWrapper.APIWSMConstants.APIINVALID_SIZE;
    }
}
