/*
 * Declares the managed side of a native simulation library and some file and unit helpers. The
 * Simulex class holds public limits and Cdecl P/Invoke signatures. ResultsManager builds result
 * paths under one static folder setting and wraps the native project save with a backup of any
 * existing file. LINE is the segment struct passed in arrays, and Util turns floor indices into
 * 16-bit flags and converts between feet and meters. Strings go out as ANSI LPStr, and ref
 * parameters pass addresses the native code writes through. Counts travel beside the arrays they
 * describe.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace SimulexNet
{
/// <summary>
/// All members are static, and each extern is bound to the same native library with Cdecl. A
/// mismatch with a native export in parameter count, order or width corrupts the call at run time
/// and is not caught at compile time.
/// </summary>
public class Simulex
{//#EntityInspectorDemoStart
#region fields
    /// <summary>
    /// These limits are public static and not readonly, so any code can change them at run time,
    /// and every later reader sees the new value.
    /// </summary>
    public static int MAX_GUID_NUM_CHARS = 40;
    public static int MAX_STD_TITLE_CHARS = 40;
    public static int MAX_CHARS_BASIC_TITLE = 20; //max length excluding the trailing null '\0' character
    /// <summary>
    /// 32767 is Int16.MaxValue, which is the largest count that the Int16 results of GetNumFloors,
    /// GetNumStairs and GetNumExits can carry.
    /// </summary>
    public static int MaxFloorNumber = 32767;
    public static int MaxStaircaseNumber = 32767;
    public static int MaxExitNumber = 32767;
    /// <summary>
    /// This is separate from Util.MaxDistMapNumber, which also holds 50, so changing one leaves the
    /// other as it was.
    /// </summary>
    public static int MaxDistMapNumber = 50;
    public static float MaxDoorWidth = 100.0f;
    public static float MinDoorWidth = 0.5f;
    public static float MaxExitWidth = 100.0f;
    public static float MinExitWidth = 0.5f;
    public static int StartStatNumber = 100;
    public static int IncStatNumber = 20;
#endregion //fields

#region methods
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern void FixRandNumSeed(
		UInt16 TurnOnOrOff) ;
		
    /// <summary>
    /// By default a C# bool marshals as a 4-byte Win32 BOOL, where any nonzero value is true, and
    /// not as a 1-byte value.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern  void PrepareMovePlaneBufForFloor(   
        bool doResetBuf,
        bool doAddFloor
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern UInt64 AddFloorFromMovePlaneBuf(       
        int hwnd
        );

    /// <summary>
    /// LINE is a blittable struct of four floats, so the array is pinned and passed as a pointer to
    /// its first element. The native side gets no length with that pointer, so nLines must not
    /// exceed the array's length.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern void AddLinesToMovePlaneBuf(           
				LINE[] LinePointer,
        int nLines,
        float botZ,
        float topZ,
        int optionalFlags
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern void SetMovePlaneBufSpaceDims(
        float leftSpace,    float rightSpace,	float topSpace,	float bottomSpace
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern void PrepareMovePlaneBufForStair(      
        bool DoResetBuf
        );

    /// <summary>
    /// FPOINT3D is passed by value, so both points are copied into the call, while EXIT and LINK
    /// below go by ref.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern void SetMovementPlaneSlope(   
        UInt16 FlagTypeNumMP ,
        FPOINT3D    pt1,
        FPOINT3D    pt2
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern UInt64 AddStairFromMovePlaneBuf(      
        int UI_hWndStair
        );

    /// <summary>
    /// ref passes the address of the caller's EXIT, so anything the native function writes lands in
    /// the caller's variable. IsRebased is a 64-bit integer, not a bool.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern bool AddExit(
        ref EXIT   pNewExit,
        Int64      IsRebased 
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern  bool AddLink(
				ref LINK pNewLink, 
        Int64 IsRebasedXY 
        ) ;

    /// <summary>
    /// ref passes the address of one float. Passing element 0 of a float array therefore gives the
    /// native code a pointer into that array, and nXYVals is sent beside it as the count.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void SetGroupPolyXYPoints(    
        ref float fltXYSeqVals, 
        int nXYVals
        );

    /// <summary>
    /// The movement plane is chosen by the 16-bit FlagTypeNumMP, and Util.FloorTypeNumMP builds
    /// such values from floor indices.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int  AddGroupInMovePlane(         
        UInt16 FlagTypeNumMP ,
        int nPeopleInGroup ,
        int iPopGroupType ,
        int iDistMap ,
        int InitAngleFlag ,
        Int64 IsRebasedXY
        ) ;

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern  bool AddPersonAt(               
        float x,
        float y,
        UInt16 FlagTypeNumMP ,
        int iPopGroupType ,
        int iDistanceMap
        ) ;

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int CalculateAllDistanceMaps();
    
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void SetBuildingMapCalcsDone(   bool calcsDone );

    /// <summary>
    /// This uses the same first-element pattern: ref to element 0 of an int array passes that
    /// array's address, and nValsAllocated goes with it as the count.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int GetFloorMapValues(                
        int iFloor, 
        int iMap, 
        int nValsAllocated, 
        ref int firstValueInBigArray 
        ); 

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]   public static extern void EnableShowMessageBox(
        bool enable
        );

    /// <summary>
    /// CharSet.Ansi with LPStr sends a null-terminated ANSI copy of the name, so characters outside
    /// the current ANSI code page do not survive the conversion.
    /// </summary>
    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern void SetRecordingFlag(
				int recordFlag,
				[MarshalAs(UnmanagedType.LPStr)] string outputFilename
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void  FreeGroupAreaPointArray() ;

    /// <summary>
    /// ResultsManager.SaveProjectInPath calls this and wraps it with a backup and restore of any
    /// existing file at the same path.
    /// </summary>
    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern int SaveProjectInPath(            
        [MarshalAs(UnmanagedType.LPStr)] string chProjectPath
        ) ;

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void  PrepareToSimulate() ;

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int  GetSimulationTimeNow();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int SimulateTimeSteps( int nSteps );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int CheckSimulationTime() ;

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern void StopSimulatingAndSaveResults(
				int saveResults,
				[MarshalAs(UnmanagedType.LPStr)] string chResultsFile
				);

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void CloseProject(   int resetToDefaults );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern bool OpenProject(              
				int hWnd,
				[MarshalAs(UnmanagedType.LPStr)] string pchFileName );

    /// <summary>
    /// The floor index is the return value, and zValueDiff is written back through its address as a
    /// second result.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int  GetFloorFromZValue(
				float zValue,
				ref float zValueDiff );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void DeleteLinksInMovePlane( UInt16 FlagTypeNumMP );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void DeleteExitsInMovePlane( UInt16 FlagTypeNumMP );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern bool DeletePeopleInMovePlane( UInt16 FlagTypeNumMP );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void DeleteAllPeople();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void DeleteMovePlane( UInt16 FlagTypeNumMP );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int  GetDistanceMapCalculated( int iMap );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void SetDistanceMapCalculated(
				int iMap,
				bool CalcsDone );

    /// <summary>
    /// The grid counts and the three origin coordinates are written through their addresses, and
    /// the float result comes back separately as the return value.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern float GetFloorDistanceMapDims(
				int iFloor,
				ref int nXVals,
				ref int nYVals,
				ref float xOrigin,
				ref float yOrigin,
				ref float zOrigin );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern void SetMovePlaneBufTitle(
				[MarshalAs(UnmanagedType.LPStr)] string chTitle );

    /// <summary>
    /// For a string return type, the runtime copies the native char* into a managed string and then
    /// frees that pointer with CoTaskMemFree. The same holds for every string-returning declaration
    /// here.
    /// </summary>
    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern string GetMovePlaneBufTitle();

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern int UseExitByName(
        int iMap,
        [MarshalAs(UnmanagedType.LPStr)] string exitName,
        int iSetOnOff
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern int UseExitByNum(
        int    iMap ,
        int    iExit ,
        int    iSetOnOff
        );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern int UseLinkByName(
				int iMap,
				[MarshalAs(UnmanagedType.LPStr)] string linkName,
				int iSetOnOff );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern  int UseLinkByNum(
        int    iMap ,
        int    iLink ,
        int    iSetOnOff
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern int SetNumDistanceMaps(
        int newNumMaps
        );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern int AddDistanceMapWithName(    
				[MarshalAs(UnmanagedType.LPStr)] string dmapName
				);

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)] [return:MarshalAs(UnmanagedType.LPStr)] public static extern string GetDistanceMapName( int iMap );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern int GetDistanceMapByName(
				[MarshalAs(UnmanagedType.LPStr)] string dmapName );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern void SetDistMapForAllPeople(
				int iMap );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int GetDistMapLastSetForAllPeople();    

    /// <summary>
    /// SetExitData and GetExitData share one shape: an exit index plus an EXIT by ref, with an int
    /// result.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern int    SetExitData(   
        int    iExit,  
        ref EXIT pExit
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern int    GetExitData( 
        int    iExit,  
        ref EXIT   pExit
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern int    CalculateDistanceMap( 
        int    iMap, 
        bool    hasBeenPrepared
        );
    
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern Int64 GetThisMapMaxDist( int iMap );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void SetEgressModeForAllPeople();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void SetEvacModeForAllPeople();

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern int IsUsingExitByName(
        int iMap,
        [MarshalAs(UnmanagedType.LPStr)] string exitName
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern int     IsUsingExitByNum(
        int    iMap ,
        int intId
        );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern int    IsUsingLinkByName(
        int    iMap ,
        [MarshalAs(UnmanagedType.LPStr)] string linkName
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int    IsUsingLinkByNum(
        int    iMap ,
        int intId
        );

    /// <summary>
    /// Six values for person iPerson are written through ref, and the UInt16 return is separate
    /// from them.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern UInt16 GetPersonData(                 
        int iPerson,
        ref int iPersonID,
        ref float  x,
        ref float  y,
        ref float  z,
        ref float  angle,
        ref UInt16 bodyType
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern Int64 GetMapCalcTime(                
        int iMap
        ) ;

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern Int64    GetClockTimeNumNow();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void SetTimeModifiedNow(                
				int nPart
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern Int64 GetTimeModified(                   
        int nPart
        );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern void SetModelGUID(
        [MarshalAs(UnmanagedType.LPStr)] string strGUID
        );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  [return:MarshalAs(UnmanagedType.LPStr)] public static extern string GetModelGUID();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern void SetPeopleDensityCategory(          
				int iDensityCat );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern int  GetPeopleDensityCategory();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern void SetUseGroundSwitch(         
        int useGroundOnOff        
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int  GetUseGroundSwitch();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void SetGroundElevation(           
        double groundElev  // this is in m
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern double  GetGroundElevation();
    //=================================================
    //#EntityInspectorDemoPopGpStart
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern void StartTestRoutesMode();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]   public static extern int  CalcTestRouteVectorsFrom(
        float x,
        float y,
        UInt16 FlagTypeNumMP,
        int iMap,
        int iPopGroup
        );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int  GetNumTestRoutePositions();

    /// <summary>
    /// POSITION comes back by value, so its managed layout must match the native return type for
    /// the copy to be correct.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]   public static extern POSITION GetTestRoutePosition(
        int iPos
        );

    /// <summary>
    /// ref to element 0 of a PERSONVECTOR array passes the array's address, and nPos is sent as its
    /// count.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern float GetAndEndTestRouteVectors(
        ref PERSONVECTOR pVects, 
        int nPos
        ) ;

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern void ResetTestRoutes();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern void EndTestRoutesMode();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern void DeleteTestRoutePositions();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern float GetTestRouteDistance();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern float GetTimeStep();
    //#EntityInspectorDemoPopGpEnd
    //=================================================
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]   public static extern int GetMovePlaneMovementBox(
        UInt16 FlagTypeNumMP ,
        ref float  x1,
        ref float  y1,
        ref float  x2,
        ref float  y2
        ) ;

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]   public static extern int GetMovePlaneBaseSlope(   
        UInt16 FlagTypeNumMP ,
        ref float x1,
        ref float  y1,
        ref float  z1,
        ref float  azimuth,
        ref float  incline
        ) ;

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]   public static extern int GetMovePlaneStatus(         
        UInt16 FlagTypeNumMP 
        ) ;

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]   public static extern string GetMovePlaneTitle( UInt16 FlagTypeNumMP );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int GetNumDistanceMaps();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern Int16 GetNumFloors();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern Int16 GetNumExits();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern Int16 GetNumberOfPeople();
 
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern Int16 GetNumStairs();

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern Int16 GetNumLinks();

    /// <summary>
    /// GetFloor and GetStair return 64-bit values, the same width as AddFloorFromMovePlaneBuf and
    /// AddStairFromMovePlaneBuf return.
    /// </summary>
    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern UInt64 GetFloor( int iFloor );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)] public static extern UInt64 GetStair( int iStair );

    [DllImport("Simulex", CallingConvention = CallingConvention.Cdecl)]  public static extern int GetHazardDataErrorCode();

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern     
        bool    LoadSmokeFile(  
				int hWnd,
        [MarshalAs(UnmanagedType.LPStr)] string smkFileName
        );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern     
        bool ImportDXF2MovePlaneBuf( 
        [MarshalAs(UnmanagedType.LPStr)] string DXFFileName
        );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern string GetFloorTitle( int iFloor );

    [DllImport("Simulex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]  public static extern string GetStairTitle( int iStair );
#endregion
}//#EntityInspectorDemoEnd

/// <summary>
/// Every member of ResultsManager is static, and all its state lives in one folder field shared by
/// every caller. The constructor does nothing.
/// </summary>
public class ResultsManager
{//#EntityInspectorDemoStart
#region fields
    /// <summary>
    /// An empty value means unset, and GetResultsFolder falls back to the default path while it
    /// stays empty. The value must not be null, because GetResultsFolder reads its Length.
    /// </summary>
    static string m_resultsFolder = "";
#endregion

#region methods
    /// <summary>
    /// The folder is stored as given, with no check that it exists. SaveProjectInPath creates it
    /// later if it is missing.
    /// </summary>
    public static void SetResultsFolder( string resultsFolder )
        { m_resultsFolder = resultsFolder;       }
    /// <summary>
    /// The setting is read on every call, so a new folder applies to the next path built. While the
    /// setting is empty, every call runs GetDefaultSimulexPath and its directory creation again.
    /// </summary>
    public static string GetResultsFolder()
    {
        string resultsFolder = 
            ( m_resultsFolder.Length > 0) ? m_resultsFolder : GetDefaultSimulexPath();

		return resultsFolder;
    }
    /// <summary>
    /// A fixed folder is tried first, and the system temp path is used only if that folder still
    /// does not exist after creation.
    /// </summary>
    public static string GetDefaultSimulexPath()
    {
        string resultsFolder;
        resultsFolder = "C:\\Autodesk\\Simulex\\";
        // CreateDirectory returns without error if the folder already exists. It throws on errors
        // such as denied access, and that exception leaves this method.
        Directory.CreateDirectory(resultsFolder);
        if (!Directory.Exists(resultsFolder))
        {
            resultsFolder = Path.GetTempPath() + "\\";
        }
        return resultsFolder;
    }
    /// <summary>
    /// The path is folder + name + optional suffix + "." + ext. For example, docguid "abc", suffix
    /// "run1" and ext "txt" give "abc_run1.txt" inside the results folder. Setting usename to true
    /// picks docname instead.
    /// </summary>
    public static string GetPathNameFor(
        string docguid,
        string docname,
        string ext,
        string suffix = "",
        bool usename = false
        )
    {
		string name = ( usename == true ) ? docname : docguid;
        string folder = ResultsManager.GetResultsFolder();

        // A null or empty suffix adds nothing, so "abc" with ext "txt" gives "abc.txt" with no
        // trailing underscore.
        if( false == String.IsNullOrEmpty(suffix) )
        {
            suffix = "_" + suffix;
        }

        // ext is expected without a leading dot, because passing ".txt" gives "abc..txt", and an
        // empty ext leaves the name ending in a dot.
        string filename = name + suffix + "." + ext;
        return Path.Combine(folder, filename);
    }
    /// <summary>
    /// The native int code is returned unchanged. When no file exists at projectFileName, the
    /// backup steps are skipped entirely.
    /// </summary>
    public static int SaveProjectInPath(string projectFileName)
    {
        // Any existing project file is set aside before the native save and put back if the save
        // writes no new file or throws.
        string backupFileName = null;
        if (File.Exists(projectFileName))
        {
            // GetTempFileName creates a zero-byte file and returns its name, so the Copy below
            // needs overwrite set to true.
            backupFileName = Path.GetTempFileName();
            File.Copy(projectFileName, backupFileName, true);
            // The old file is removed before the native save so that, afterwards, File.Exists
            // shows whether the save wrote a new file.
            File.Delete(projectFileName);
        }

        // The results folder is ensured even when projectFileName lies elsewhere, and
        // GetResultsFolder may already have created the default folder.
        string resultsFolder = GetResultsFolder();
        if (!Directory.Exists(resultsFolder))
        {
            Directory.CreateDirectory(resultsFolder);
        }

        // The native return code is passed back, so callers can tell whether the save succeeded.
        try
        {
            return Simulex.SaveProjectInPath( projectFileName);
        }
        finally
        {
            if (backupFileName != null)
            {
                // A file written by the save is kept, and the backup is copied back only when
                // nothing was written. In both cases the temp copy is deleted next.
                if (!File.Exists(projectFileName))
                {
                    File.Copy(backupFileName, projectFileName);
                }
                File.Delete(backupFileName);
            }
        }
    }
    public ResultsManager()
        {           
        }
#endregion
}//#EntityInspectorDemoEnd

//#EntityInspectorDemoStart
    public struct LINE
    {
        /// <summary>
        /// The segment runs from (x1,y1) to (x2,y2). Structs use sequential layout by default, so
        /// reordering these fields changes what AddLinesToMovePlaneBuf receives.
        /// </summary>
        public float x1;
        public float y1;
        public float x2;
        public float y2;
        public LINE(float x_1, float y_1, float x_2, float y_2)
        {
            this.x1 = x_1;
            this.y1 = y_1;
            this.x2 = x_2;
            this.y2 = y_2;
        }
    } // struct LINE
//#EntityInspectorDemoEnd

public static class Util
    {
#region fields
        /// <summary>
        /// maxChar equals Simulex.MAX_CHARS_BASIC_TITLE at 20, but it is a separate field.
        /// </summary>
        public static int maxChar = 20;
        /// <summary>
        /// 4096 is bit 12 (0x1000), which FloorTypeNumMP ORs into floor indices.
        /// </summary>
        public const ushort FLOORWINDOW = 4096;
        public static int MaxDistMapNumber = 50;
        /// <summary>
        /// The two factors are rounded reciprocals: 3.28084 × 0.3048 ≈ 1.00000003, so a
        /// meters-to-feet-to-meters round trip drifts slightly.
        /// </summary>
        public const float FeetToMeters = 0.3048f;
        public const float MetersToFeet = 3.28084f;
#endregion

#region methods
        /// <summary>
        /// The low 16 bits of iFlr are kept and bit 4096 is set, so floor 3 gives 3 | 4096 = 4099
        /// and floor 0 gives 4096. The result has the UInt16 width of the FlagTypeNumMP parameters.
        /// </summary>
        public static ushort FloorTypeNumMP(int iFlr) { return ((ushort)(((ushort)iFlr) | FLOORWINDOW)); }

        /// <summary>
        /// The double is narrowed to float before the multiply, so 10.0 feet gives 10 × 0.3048 =
        /// 3.048 meters at float precision.
        /// </summary>
        public static float GetValInMeters(double dVal) { return (Convert.ToSingle(dVal) * FeetToMeters); }
        /// <summary>
        /// The value is narrowed the same way, so 1.0 meter gives 3.28084 feet.
        /// </summary>
        public static float GetValInFeet(double dVal) { return (Convert.ToSingle(dVal) * MetersToFeet); }
    }
#endregion
}
