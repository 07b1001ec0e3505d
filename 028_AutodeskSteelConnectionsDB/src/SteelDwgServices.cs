/*
 * Brings up the Advance Steel and RealDWG engines inside the Revit process once, through a lazily
 * initialized singleton, and then loads, saves and closes steel DWG models attached to Revit
 * documents. The first read of Instance runs InitFramework, which unpacks and checks the SQL
 * Server LocalDB content databases under a cross-process mutex, starts the native layers in a
 * fixed order and creates the default database and enabler that later calls rely on. LoadDwg opens
 * or creates a model database, makes it current, stamps a project id and subscribes handlers.
 * Those handlers feed appended, modified, erased and transferred objects into the shared
 * ChangesFromExt store and turn connection update failures into Revit warnings. Static class-type
 * filters, built on first use and cached, decide which objects the handlers record, and Stop
 * disposes the singleton.
 */
using Autodesk.AdvanceSteel.ASRealDWGLoader;
using Autodesk.AdvanceSteel.ASSettings;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Modeler;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Utils;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnections.ASRvtModeler;
using Autodesk.SteelConnectionsDB.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CADAccess = Autodesk.AdvanceSteel.CADAccess;

namespace Autodesk.SteelConnectionsDB
{
    using FilerObject = CADAccess.FilerObject;

    /// <summary>
    /// Implements direct access to the main functions of the ASDWG library.
    /// </summary>
    internal class SteelDwgServices : IDisposable
    {
        #region Constants
        #endregion

        #region Static members
        /// <summary>
        /// Created when the type is initialized, but the constructor only creates the mutex, so no
        /// engine work happens until Instance is first read. Stop sets this to null, after which
        /// Instance returns null and PrepareDatabases would throw a NullReferenceException on the
        /// null reference.
        /// </summary>
        private static SteelDwgServices _has = new SteelDwgServices();
        #endregion

        #region Inner members

        /// <summary>
        /// Named mutex that serializes database preparation; it is created in the constructor,
        /// acquired by LockMutex and released by UnlockMutex around the unpack-and-verify work, and
        /// disposed in Dispose.
        /// </summary>
        Mutex _prepareDatabasesMutex;

        /// <summary>
        /// Set to true at the start of InitFramework, before any step runs, so a failed
        /// initialization is not retried on the next read of Instance.
        /// </summary>
        bool _bInitialized;
        /// <summary>
        /// True only while InitFramework is running; InitFramework asserts it is false on entry so
        /// that a read of Instance made from inside initialization is reported.
        /// </summary>
        private bool _bDuringASInitialization;

        /// <summary>
        /// Realdwg dll entry point.
        /// </summary>
        [DllImport("acdb24.dll", EntryPoint = "?acdbInitializeManagedLayer@@YAJXZ")]
        private static extern int acdbInitializeManagedLayer();

        /// <summary>
        /// Realdwg dll entry point.
        /// </summary>
        [DllImport("acdbmgd.dll", EntryPoint = "Initialize")]
        private static extern int Initialize();

        /// <summary>
        /// Win32 API entry point.
        /// </summary>
        [DllImport("Kernel32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "LoadLibrary")]
        private static extern System.IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpFileName);

        /// <summary>
        /// Win32 API entry point.
        /// </summary>
        [DllImport("Kernel32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "GetProcAddress")]
        private static extern System.IntPtr GetProcAddress(System.IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        /// <summary>
        /// RealDWG entry point.
        /// </summary>
        [DllImport("acdb24.dll", EntryPoint = "acdbSetDefaultAcGiContext", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr acdbSetDefaultAcGiContext(System.IntPtr context);
        /// <summary>
        /// Revit library enty point.
        /// </summary>
        [DllImport("ASRealDWGLoaderMgd.dll", EntryPoint = "SetupEnvironmentForRevit")]
        public static extern Int32 SetupEnvironmentForRevit();
        /// <summary>
        /// Module handle returned by LoadLibrary in InitializeRevitModeler.
        /// </summary>
        private System.IntPtr _hDLL;
        /// <summary>
        /// Created in InitFramework around DefaultDb; LoadDwg uses it to switch the current
        /// database to each model and to enable undo on it.
        /// </summary>
        private Autodesk.AdvanceSteel.ASRealDWGLoader.ASRealDWGEnabler _enabler;
        /// <summary>
        /// Change store shared by all loaded models; the database event handlers write into it
        /// keyed by each attachment's ExtModelId.
        /// </summary>
        private ChangesFromExt _extChanges = new ChangesFromExt();

        /// <summary>
        /// Private so the static _has is the only instance; passing false as initiallyOwned means
        /// construction never blocks on the mutex.
        /// </summary>
        private SteelDwgServices()
        {
            // The fixed name makes every process in the same Windows session that constructs this
            // class open the same kernel mutex, which is what lets PrepareAdvanceSteelDatabases
            // keep two starting processes from unpacking at once.
            _prepareDatabasesMutex = new Mutex(false, "Autodesk_Revit_SteelConnections_SHARED_Mutex_PrepareDatabases_{9A8D4C77-3C30-4AE3-B8BB-76293B5BFCE3}");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the sole instance.
        /// </summary>
        public static SteelDwgServices Instance
        {
            get
            {
                // Each read calls InitFramework; after the first it returns at once because
                // _bInitialized is already set. After Stop, _has is null, so the getter skips
                // initialization and returns null.
                if (_has != null)
                    _has.InitFramework();

                return _has;
            }
        }

        /// <summary>
        /// Cleans up resources when the application closes
        /// </summary>
        public static void Stop()
        {
            // Disposing and then nulling makes a second Stop a no-op and makes Instance return
            // null from then on.
            if (_has != null)
            {
                _has.Dispose();
                _has = null;
            }
        }

        /// <summary>
        /// Works on _has directly instead of going through Instance, so InitFramework can call it
        /// mid-initialization without running InitFramework again.
        /// </summary>
        internal static void PrepareDatabases()
        {
            _has.PrepareAdvanceSteelDatabases();
        }

        /// <summary>
        /// Gets or sets the application database
        /// </summary>
        internal Autodesk.AdvanceSteel.CADLink.Database.Database DefaultDb { get; set; }
        /// <summary>
        /// Handlers reach the shared store through this property or the field; both are the same
        /// object for the life of the instance.
        /// </summary>
        internal ChangesFromExt Changes => _extChanges;
        /// <summary>
        /// Null until InitFramework reaches the step that creates it; stays null if environment
        /// setup or default database creation throws before that step.
        /// </summary>
        internal Autodesk.AdvanceSteel.ASRealDWGLoader.ASRealDWGEnabler Enabler => _enabler;

        #endregion

        #region Private methods
        /// <summary>
        /// Runs the engine start-up once per instance. The order is fixed: add-in environment,
        /// database preparation, managed components, the RealDWG host, the native managed layer,
        /// Advance Steel itself, the Revit modeler hook and the update validator. A failure in that
        /// block is reported and skipped, and the ASDWG setup, default database and enabler are
        /// still attempted afterwards. In the primary process failures show a message box; in
        /// others they go to SCAssert.
        /// </summary>
        private void InitFramework()
        {
            // Catches a call into Instance made while this method is still running, which would
            // otherwise see _bInitialized already true and return an object that is only partly
            // initialized.
            SCAssert.Assert(!_bDuringASInitialization, "How did we end up here while initializing the AS Framework");
            if (!_bInitialized)
            {
                // Evaluated once before anything is loaded; only non-primary processes time the
                // start-up and derive a performance factor from it.
                bool isPrimary = Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsPrimaryProcess();
                Stopwatch sw = null;

                if (!isPrimary)
                {
                    sw = Stopwatch.StartNew();
                }

                // Both flags are set before the try, so an exception cannot leave initialization
                // able to run again; both catch blocks swallow their exceptions, so control always
                // reaches the code that clears _bDuringASInitialization.
                _bInitialized = true;
                _bDuringASInitialization = true;

                try
                {
                    HelperMethods.EnsureAddinEnvironmentSet();

                    try
                    {
                        // Unpacks and checks the content databases before any engine code runs
                        // against them; the cross-process mutex is held only inside this call.
                        PrepareDatabases();

                        Autodesk.AdvanceSteel.ASServicesMgd.InitializeManagedComponents();

                        // Started here and stopped in Dispose through StopExtRealDWG whenever
                        // _bInitialized is true.
                        Autodesk.Revit.DB.Steel.ExtRevitDwgHost.StartExtRealDwg();

                        // The current and UI cultures are cloned before the native call and
                        // assigned back right after it, so whatever culture that call leaves on
                        // the thread is discarded and Revit keeps its own formatting.
                        CultureInfo ciCurrCultureOld = Thread.CurrentThread.CurrentCulture.Clone() as CultureInfo;
                        CultureInfo ciCurrUiCultureOld = Thread.CurrentThread.CurrentUICulture.Clone() as CultureInfo;
                        acdbInitializeManagedLayer();
                        Thread.CurrentThread.CurrentCulture = ciCurrCultureOld;
                        Thread.CurrentThread.CurrentUICulture = ciCurrUiCultureOld;

                        // A zero pointer is set as the default graphics context before Advance
                        // Steel is loaded.
                        acdbSetDefaultAcGiContext(System.IntPtr.Zero);
                        Loader.LoadAdvanceSteel(false);

                        // _has is this same object here, because InitFramework is only reached
                        // through _has in the Instance getter.
                        _has.InitializeRevitModeler();

                        ActiveConstructionElement.setConstructionUpdateValidator(new SteelModelUpdateValidator());

                        Autodesk.AdvanceSteel.Utils.Utils.ForceOnFeaturesVisibility();

                        // A debug switch forces the catch path below, so the failure warning can
                        // be exercised without a real load error.
                        if (ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsSimulateSteelInitFailure"))
                        {
                            throw new Exception("Simulate failure to initialize the Steel services to verify that user gets a warning.");
                        }
                    }
                    catch (Exception e)
                    {
                        // The user sees the message box only in the primary process; other
                        // processes report the exception through SCAssert instead.
                        if (Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsPrimaryProcess())
                        {
                            MessageBox.Show(Properties.Resources.RvtExtWarning_ASEngineFailedToLoad, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            SCAssert.Assert(false, e);
                        }
                    }

                    // Initialize ASDWG library per application instance
                    SetupEnvironmentForRevit();

                    // Runs whether or not the inner block succeeded. The enabler is bound to this
                    // default database first and later pointed at each model by LoadDwg through
                    // SetCurrentDatabase.
                    _has.DefaultDb = Autodesk.AdvanceSteel.CADLink.Database.Database.CreateDatabase(true, true);
                    _has._enabler = new ASRealDWGEnabler(_has.DefaultDb, false);
                    ExternalConElement.RegisterExternalResolver(new ExternalElementResolverImpl());
                }
                catch (Exception e)
                {
                    // Catches failures of the ASDWG environment setup, default database creation
                    // or resolver registration, with the same reporting split as the inner catch.
                    if (Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsPrimaryProcess())
                    {
                        MessageBox.Show(Properties.Resources.RvtExtWarning_ASEngineFailedToLoad, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        SCAssert.Assert(false, e);
                    }
                }

                // sw is non-null only in this branch, matching the earlier isPrimary test that
                // started it.
                if (!isPrimary)
                {
                    sw.Stop();
                    // Converts start-up time into a whole-number factor in steps of two seconds:
                    // 4500 ms gives ceil(2.25) = 3, and anything from 1 to 2000 ms gives 1. A
                    // start-up under one millisecond gives 0, which the check below raises to the
                    // minimum of 1.
                    SteelHeart.Instance.MachinePerformanceFactor = Math.Ceiling(sw.ElapsedMilliseconds / 2000.0);
                    if (SteelHeart.Instance.MachinePerformanceFactor < 1.0)
                    {
                        SteelHeart.Instance.MachinePerformanceFactor = 1.0;
                    }
                }

                // Cleared even when initialization failed, because both catch blocks swallow their
                // exceptions and control reaches this line.
                _bDuringASInitialization = false;
            }
        }

        /// <summary>
        /// Waits in 500 ms slices until WaitOne returns true, so the call blocks until the mutex is
        /// acquired. If waiting throws, the inner handler calls ReleaseMutex and reports the
        /// exception through SCAssert, then the loop tries again; anything thrown from that handler
        /// is reported by the outer catch and the method returns.
        /// </summary>
        private void LockMutex()
        {
            try
            {
                bool bWaitHandle = false;
                while (!bWaitHandle)
                {
                    try
                    {
                        // A timeout makes WaitOne return false without throwing, so the loop just
                        // waits another 500 ms.
                        bWaitHandle = _prepareDatabasesMutex.WaitOne(500);
                    }
                    catch (Exception e)
                    {
                        _prepareDatabasesMutex.ReleaseMutex();
                        SCAssert.Assert(false, e);
                    }
                }
            }
            catch (Exception e)
            {
                SCAssert.Assert(false, e);
            }
        }

        /// <summary>
        /// ReleaseMutex throws when the calling thread does not own the mutex, so this must pair
        /// with LockMutex on the same thread; PrepareAdvanceSteelDatabases calls it from a finally
        /// block.
        /// </summary>
        private void UnlockMutex()
        {
            _prepareDatabasesMutex.ReleaseMutex();
        }

        /// <summary>
        /// Returns the first line of the file with trailing spaces removed, or an empty string when
        /// the file does not exist. For an empty file ReadLine returns null, so TrimEnd throws; the
        /// exception is reported through SCAssert and the empty string is still returned.
        /// </summary>
        private string GetBuildNumber(string fullFilePath)
        {
            string strBuildNumber = "";
            try
            {
                if (File.Exists(fullFilePath))
                {
                    using (StreamReader streamReader = new StreamReader(fullFilePath))
                    {
                        strBuildNumber = streamReader.ReadLine().TrimEnd(' ');
                    }
                }
            }
            catch (Exception e)
            {
                SCAssert.Assert(false, e);
            }

            return strBuildNumber;
        }

        /// <summary>
        /// Compares the content build number beside the steel connections folder with the one in
        /// the user data folder. When they differ, it replaces the user databases with those in the
        /// archive and then copies the build number file over, so the unpack runs once per content
        /// build. It then checks the LocalDB instance and, if it is healthy, tests connections and
        /// runs updates and patches; all of that runs under the cross-process mutex.
        /// </summary>
        private void PrepareAdvanceSteelDatabases()
        {
            string DIR_SIGN = Path.DirectorySeparatorChar.ToString();
            char[] dirTrimmerChars = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };

            // Both paths come from machine settings with trailing separators trimmed so that
            // appending DIR_SIGN never doubles them; a value of D:\data\conn\ becomes
            // D:\data\conn.
            string MachineEnvironment_ASDataPath = (string)ASSettingsHandler.Instance.GetValue(ASSettingsUtils.ASSettingsPath_MachineEnvironment, "DataPath", "").ToString().TrimEnd(dirTrimmerChars);
            string MachineEnvironment_SteelConnectionsPath = (string)ASSettingsHandler.Instance.GetValue(ASSettingsUtils.ASSettingsPath_MachineEnvironment, "SteelConnectionsDataPath", "").ToString().TrimEnd(dirTrimmerChars);

            // The last path segment names the archive: for D:\data\conn the archive is
            // D:\data\conn\SteelConnections_conn.zip. If the setting is empty, Split yields no
            // entries and Last throws; when called from InitFramework, its catch reports that.
            string steelConnectionsWhateverFolderName = MachineEnvironment_SteelConnectionsPath.Split(dirTrimmerChars, StringSplitOptions.RemoveEmptyEntries).Last();
            string SteelConnectionsArchive = MachineEnvironment_SteelConnectionsPath + DIR_SIGN + "SteelConnections_" + steelConnectionsWhateverFolderName + ".zip";

            // Parent of the steel connections folder, D:\data in the example above; it holds the
            // reference build number files.
            string steelConnectionsFolderParentAsFullDirectory = Directory.GetParent(MachineEnvironment_SteelConnectionsPath).FullName;

            string CONTENT_FILE_NAME = "AS_ContentBuildNumber.txt";
            // The copy in the parent folder is the reference; the copy in the data folder records
            // which content was last unpacked there.
            string AS_CONTENT_BUILD_NUMBER = steelConnectionsFolderParentAsFullDirectory + DIR_SIGN + CONTENT_FILE_NAME;
            string SC_CONTENT_BUILD_NUMBER = MachineEnvironment_ASDataPath + DIR_SIGN + CONTENT_FILE_NAME;

            string AS_BUILD_NUMBER = "AS_BuildNumber.txt";
            // Build numbers from the same file name in the two folders; each is an empty string
            // when its file is missing.
            string SC_BUILD_NUMBER = GetBuildNumber(steelConnectionsFolderParentAsFullDirectory + DIR_SIGN + AS_BUILD_NUMBER);
            string SC_RVTBUILD_NUMBER = GetBuildNumber(MachineEnvironment_ASDataPath + DIR_SIGN + AS_BUILD_NUMBER);

            // When the reference build file holds 403 and the data folder has its own build file,
            // the content build number is copied into the data folder first. That makes the two
            // content numbers read below equal, so the unpack is skipped.
            if (SC_BUILD_NUMBER.Equals("403", StringComparison.InvariantCultureIgnoreCase) && !String.IsNullOrEmpty(SC_RVTBUILD_NUMBER))
            {
                CopyFile(AS_CONTENT_BUILD_NUMBER, SC_CONTENT_BUILD_NUMBER);
            }

            // Read after the optional copy so the comparison sees its result. Unpacking is needed
            // only when the reference number is non-blank and differs from the data folder's
            // value, ignoring case.
            string AS_RVTCONTENT_BUILD_NUMBER = GetBuildNumber(steelConnectionsFolderParentAsFullDirectory + DIR_SIGN + CONTENT_FILE_NAME);
            string SC_RVTCONTENT_BUILD_NUMBER = GetBuildNumber(MachineEnvironment_ASDataPath + DIR_SIGN + CONTENT_FILE_NAME);

            // Everything from here on runs under the mutex, so two processes starting together do
            // not unpack or reattach the same database files at once; the finally block releases
            // it even if a step throws.
            LockMutex();
            try
            {

            // Make sure that the database instance exists.
            bool instanceIsOk = CheckSQLInstance();

            // Check whether databases are not already extracted into the user location.
            if (!String.IsNullOrWhiteSpace(AS_RVTCONTENT_BUILD_NUMBER) && !AS_RVTCONTENT_BUILD_NUMBER.Equals(SC_RVTCONTENT_BUILD_NUMBER, StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    // Get the data folder build number again in case another process already updated it.
                    SC_RVTCONTENT_BUILD_NUMBER = GetBuildNumber(MachineEnvironment_ASDataPath + DIR_SIGN + CONTENT_FILE_NAME);

                    // Same test as before, repeated with the freshly read value and with the
                    // archive's presence added; a missing archive leaves the user folder
                    // untouched.
                    if (!String.IsNullOrWhiteSpace(AS_RVTCONTENT_BUILD_NUMBER) &&
                        !AS_RVTCONTENT_BUILD_NUMBER.Equals(SC_RVTCONTENT_BUILD_NUMBER, StringComparison.InvariantCultureIgnoreCase) &&
                        File.Exists(SteelConnectionsArchive))
                    {
                        // Clean up the user folder from existing databases.
                        CleanUpExistingDataBases(MachineEnvironment_ASDataPath);

                        // Unpack the databases into the user location.
                        string message = string.Format("Unpack Steel Connections databases to {0}.", MachineEnvironment_ASDataPath);
                        ApplicationUtilities.WriteJournalComment(message, true);
                        // Entries are extracted by their FullName straight into the data folder
                        // with overwrite on; ExtractToFile does not create folders, so an entry
                        // name that contains a subfolder needs that folder to exist.
                        using (var archive = ZipFile.OpenRead(SteelConnectionsArchive))
                        {
                            foreach (var entry in archive.Entries)
                            {
                                // overwrite any existing leftover databases
                                entry.ExtractToFile(MachineEnvironment_ASDataPath + DIR_SIGN + entry.FullName, true);
                            }
                        }

                        // The new content number is recorded only after every entry is extracted,
                        // so an unpack that throws part-way leaves the numbers different and the
                        // next start-up tries again.
                        CopyFile(AS_CONTENT_BUILD_NUMBER, SC_CONTENT_BUILD_NUMBER);
                    }
                }
                catch (Exception e)
                {
                    // Unpack errors are reported but not rethrown; the instance check result still
                    // decides whether the connection tests and updates run.
                    SCAssert.Assert(false, "Database unpacking error", e);
                }
            }

            // Check whether databases are properly mapped in the SQL server local instance.
            if (instanceIsOk)
            {
                // Check whether databases are healthy.
                TestDatabaseConnections();

                // Updates are applied to all databases first and patches second, after the
                // connection test has had its chance to detach broken files.
                ASRepository.Migration.DatabaseUpdater.Instance.UpdateAllASDatabases();
                ASRepository.Migration.DatabaseUpdater.Instance.PatchAllASDatabases();
            }

            }
            finally
            {
                UnlockMutex();
            }
        }

        /// <summary>
        /// For each top-level .ldf log file, deletes it and its matching .mdf data file. If the log
        /// cannot be deleted, the database is detached first, and both files are deleted only when
        /// DetachDatabase returns nonzero; when it returns 0, both stay in place. Deletion failures
        /// are swallowed by DeleteFile, and any other exception is reported through SCAssert.
        /// </summary>
        private void CleanUpExistingDataBases(string strPath)
        {
            try
            {
                string[] files = Directory.GetFiles(strPath, "*.ldf", SearchOption.TopDirectoryOnly);
                ASRepository.IDatabase database = ASRepository.DatabaseFactory.CreateDatabase();

                foreach (string fullFilePath in files)
                {
                    // The data file is derived from the log file name, so db.ldf maps to db.mdf in
                    // the same folder.
                    string dataBaseFilePath = fullFilePath.Replace(".ldf", ".mdf");

                    if (!DeleteFile(fullFilePath))
                    {
                        // Could not delete the file. Probably it is still attached to the database.
                        int iRes = database.DetachDatabase(new ASRepository.DbFile(dataBaseFilePath), false);
                        if (iRes != 0)
                        {
                            DeleteFile(dataBaseFilePath);
                            DeleteFile(fullFilePath);
                        }
                    }
                    else
                    {
                        DeleteFile(dataBaseFilePath);
                    }
                }
            }
            catch (Exception e)
            {
                SCAssert.Assert(false, "Database cleanup error", e);
            }
        }

        /// <summary>
        /// test connection to all databases
        /// </summary>
        internal void TestDatabaseConnections()
        {
            // Just log the test in log file
            string message = string.Format("Testing connection to Steel Connections databases...");
            // The journal line is written before any test, so it appears even when the tests pass.
            ApplicationUtilities.WriteJournalComment(message, true);

            // Collects every failure message so they can be reported together at the end.
            System.Text.StringBuilder error_message = new System.Text.StringBuilder();

            // Becomes false only from an audit diagnosis that returns text or from an exception; a
            // failed connection that is not diagnosed leaves it true, and then nothing is
            // reported.
            bool testsPassed = true;
            try
            {
                // The nine databases checked; each is tested on its own, so a failing one does not
                // stop the rest of the loop.
                var dbs = new List<ASRepository.eDatabase>
                {
                    ASRepository.eDatabase.POINTER_DATABASE,
                    ASRepository.eDatabase.CONNECTION_DATABASE,
                    ASRepository.eDatabase.PREFERENCE_DATABASE,
                    ASRepository.eDatabase.PROPERTY_DATABASE,
                    ASRepository.eDatabase.TEMPLATE_DATABASE,
                    ASRepository.eDatabase.MATERIAL_DESIGN_DATABASE,
                    ASRepository.eDatabase.DOMAIN_DATABASE,
                    ASRepository.eDatabase.QUALITY_DATABASE,
                    ASRepository.eDatabase.JOINT_DESIGNER_DATABASE,
                };

                var database = ASRepository.DatabaseFactory.CreateDatabase();
                foreach (var db in dbs)
                {
                    string strMsg = "";
                    // A result of 0 counts as a failure, with the reason filled into strMsg; any
                    // other value counts as success and skips the repair steps.
                    int result = database.TestConnection(db, ref strMsg);

                    if (result == 0)
                    {
                        error_message.AppendLine("Test connection exception 1 error for " + db.ToString() + " database: " + strMsg);
                        // Here we know that there is a problem with the database. This could be because 1) it is not deployed or 2) it is inconsistent.
                        // In any case, we try to detach it (in case it exists) and reattach it (but only in the case it is actually there)

                        bool attachedOk = false;

                        // The path comes from the repository; the detach and retest are only tried
                        // when that file is on disk.
                        string dbFilePath = database.GetDatabasePath(db);
                        if (File.Exists(dbFilePath))
                        {
                            attachedOk = true;
                            // The DetachDatabase result is not checked; the retest decides, so
                            // attachedOk stays true only when the file exists and the connection
                            // works after the detach.
                            int iRes = database.DetachDatabase(new ASRepository.DbFile(dbFilePath), false);

                            // Despite the fact that we might have detached a zombie database, we keep testing that we can actually connect to it
                            if (database.TestConnection(db, ref strMsg) == 0)
                            {
                                // A second failure after the detach sets attachedOk to false,
                                // which opens the audit branch below.
                                error_message.AppendLine("Test connection exception 2 error for " + db.ToString() + " database: " + strMsg);
                                attachedOk = false;
                            }
                        }
                        else
                        {
                            // A missing file also leaves attachedOk false, so it too reaches the
                            // audit branch when audit is enabled.
                            error_message.AppendLine("Database connection error for " + db.ToString() + " could not find file here: " + dbFilePath);
                        }

                        // As last resource there, we try to audit the database in case it is the only thing we can do.
                        // If the environment variable is set, we log the same message but we do not communicate it to the user.
                        if (!attachedOk && SteelDwgSettingsManager.Instance.EnableAudit)
                        {
                            // logFile receives the connection string for this database and is
                            // passed to Diagnose; a blank value skips the diagnosis.
                            var logFile = ASRepository.DatabaseDiagnose.GetConnectionString(db);
                            if (!string.IsNullOrWhiteSpace(logFile))
                            {
                                var strRes = ASRepository.DatabaseDiagnose.Diagnose(logFile);
                                if (!string.IsNullOrWhiteSpace(strRes))
                                {
                                    error_message.AppendLine("Database connection error for " + db.ToString() + " database: " + strRes);
                                    testsPassed = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends the loop, so databases later in the list are not tested on
                // this run.
                error_message.AppendLine("Database connections diagnose error: " + e.Message);
                testsPassed = false;
            }

            //upon enabling audit, we can go to the detail and dump the SQL logs on disk
            if (!testsPassed && SteelDwgSettingsManager.Instance.EnableAudit)
            {
                // attempt to dump diagnostic information related to the database, if any (enabled with an env variable)
                DumpSQLLogs();

                // Collected messages are only reported when audit is enabled and a test failed; in
                // every other case they are dropped, and DumpSQLLogs runs first so the copied logs
                // are already on disk.
                if (error_message.Length > 0)
                {
                    SCAssert.Assert(false, error_message.ToString());
                }
            }
        }

        /// <summary>
        /// Copies diagnostics into the process's current directory: the LocalDB instance error.log,
        /// DatabaseConnectionErrors.log from the data folder when present, and SQLLocalDB error
        /// entries from the Windows Application event log written to events.log. Each step catches
        /// its own exceptions, so one failing step does not stop the others.
        /// </summary>
        private void DumpSQLLogs()
        {
            string appDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            string SqlLocaldbinstances = @"Microsoft\Microsoft SQL Server Local DB\Instances";
            string SQLLocalDefaultInstance = ASSettingsUtils.DefaultSQLServerLocalDbInstanceName;
            // The instance folder lies under the current user's local application data, so the log
            // read is that of the user's own instance.
            string SQLLocalDefaultInstanceFolder = Path.Combine(appDataFolder, SqlLocaldbinstances, SQLLocalDefaultInstance);
            string SQLLocalDefaultInstanceErrorLog = Path.Combine(SQLLocalDefaultInstanceFolder, "error.log");

            string currFolder = Directory.GetCurrentDirectory();
            var m = String.Format("Copying sql instance error log from \"{0}\" to \"{1}\\error.log\"", SQLLocalDefaultInstanceErrorLog, currFolder);
            ApplicationUtilities.WriteJournalComment("Cyborg: " + m, true);
            try
            {
                // The relative destination resolves against the current directory named in the
                // journal message, and overwrite is on, so a newer copy replaces an earlier one.
                File.Copy(SQLLocalDefaultInstanceErrorLog, "error.log", true);
            }
            catch (Exception)
            { }

            // AS does not log its last published errors, hence we do it on our side from here
            char[] delimiters = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            // Same trimmed DataPath as in PrepareAdvanceSteelDatabases, so Path.Combine joins
            // without a doubled separator.
            string MachineEnvironment_ASDataPath = (string)ASSettingsHandler.Instance.GetValue(ASSettingsUtils.ASSettingsPath_MachineEnvironment, "DataPath", "").ToString().TrimEnd(delimiters);
            string SQLConnectionErrorsLog = Path.Combine(MachineEnvironment_ASDataPath, "DatabaseConnectionErrors.log");

            if (File.Exists(SQLConnectionErrorsLog))
            {
                try
                {
                    ApplicationUtilities.WriteJournalComment("Copy DatabaseConnectionErrors.log", true);
                    File.Copy(SQLConnectionErrorsLog, "DatabaseConnectionErrors.log", true);
                }
                catch (Exception)
                { }
            }

            try
            {
                // https://technet.microsoft.com/en-us/library/ms178160(v=sql.110).aspx
                // We should also dump the event log
                var myLog = new System.Diagnostics.EventLog("Application");
                const string SQLLocalDBEventSource = "SQLLocalDB";

                ApplicationUtilities.WriteJournalComment("Preparing event logs", true);
                // Reads the Application log and keeps only Error entries whose source name
                // contains SQLLocalDB, taking time, source and message of each.
                var evs = (from EventLogEntry x in myLog.Entries where x.Source.Contains(SQLLocalDBEventSource) && x.EntryType == EventLogEntryType.Error select new { x.Source, x.Message, x.TimeGenerated }).ToList();
                if (evs.Count > 0)
                {
                    ApplicationUtilities.WriteJournalComment("Writing event logs", true);
                    // events.log is written only when at least one matching error exists; this
                    // StreamWriter constructor overwrites an existing file.
                    using (TextWriter tw = new StreamWriter("events.log"))
                    {
                        foreach (var record in evs)
                        {
                            tw.WriteLine(record.TimeGenerated.ToString() + "; " + record.Source);
                            tw.WriteLine(record.Message);
                            tw.WriteLine("----------------------------------------------------");
                        }
                        tw.Close();
                    }
                }
            }
            catch (Exception)
            {
                // no luck
            }
        }

        //check SQL local instance health and try to repair it if damaged
        /// <summary>
        /// Check SQL local instance health and try to repair it if it is damaged
        /// </summary>
        /// <returns></returns>
        internal bool CheckSQLInstance()
        {
            string sqlLocalDBInstanceName = ASSettingsUtils.DefaultSQLServerLocalDbInstanceName;
            var strLog = string.Format("Checking SQL instance {0} health...", sqlLocalDBInstanceName);
            ApplicationUtilities.WriteJournalComment(strLog, true);
            // Verifies the instance first and tries a repair only when verification fails or
            // throws; the repair result then becomes the return value. Every exception message is
            // gathered, and when the instance is still unhealthy a warning is put in front of
            // them.
            var sqlLocalDB = new LocalDbInstanceManagerMgd(sqlLocalDBInstanceName);

            StringBuilder errorMessage = new StringBuilder();
            bool localInstanceHealthStatus = false;

            // verify health
            try
            {
                localInstanceHealthStatus = sqlLocalDB.verifyInstanceHealth();
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Failed to verify SQLLocalDb instance:" + e.Message);
            }

            //try to repair instance
            if (!localInstanceHealthStatus)
            {
                strLog = string.Format("SQL instance {0} is missing or is malfunctioning. Try to repair...", sqlLocalDBInstanceName);
                ApplicationUtilities.WriteJournalComment(strLog, true);
                try
                {
                    localInstanceHealthStatus = sqlLocalDB.repairInstance();
                }
                catch (Exception e)
                {
                    errorMessage.AppendLine("Failed to repair SQLLocalDb instance" + e.Message);
                }

                // The journal records the outcome of the repair attempt whether or not it worked.
                strLog = (localInstanceHealthStatus == true) ? "SQL instance was successfully repaired." : "SQL instance could not be repaired.";
                ApplicationUtilities.WriteJournalComment(strLog, true);
            }

            // check if SQL local instance health is ok
            // if it is not, let the users know they have to shutdown revit to solve this
            if (!localInstanceHealthStatus)
            {
                if (SteelDwgSettingsManager.Instance.EnableAudit)
                {
                    // attempt to dump diagnostic information related to the SQL local instance (enabled with an env variable)
                    DumpSQLLogs();
                }
                // Inserting at position 0 puts the user warning ahead of any exception details
                // gathered above.
                errorMessage.Insert(0, "SQLLocalDB instance is malfunctioning.\nExpect crashes when using steel functionalities in Revit.\n Please stop the current Revit session !");
            }

            // Errors are reported even when a repair succeeded, so a verification exception
            // followed by a good repair still reaches SCAssert.
            if (errorMessage.Length > 0)
            {
                SCAssert.Assert(false, errorMessage.ToString());
            }

            // PrepareAdvanceSteelDatabases uses this value to decide whether connection tests,
            // updates and patches run.
            return localInstanceHealthStatus;
        }

        /// <summary>
        /// Returns true only when File.Delete returns without throwing; File.Delete does not throw
        /// for a missing file in an existing folder, so such a path also gives true.
        /// </summary>
        private static bool DeleteFile(string strPath)
        {
            bool bRes = false;
            try
            {
                File.Delete(strPath);
                bRes = true;
            }
            catch (Exception)
            { }
            return bRes;
        }

        /// <summary>
        /// Clears the read-only flag on an existing destination first, because File.Copy with
        /// overwrite fails on a read-only target. Failures, including a missing source, are
        /// reported through SCAssert and not rethrown.
        /// </summary>
        private static void CopyFile(string strSourcePath, string strDestPath)
        {
            try
            {
                if (File.Exists(strDestPath))
                {
                    FileAttributes attributes = File.GetAttributes(strDestPath);
                    // Only the ReadOnly bit is removed; every other attribute of the destination
                    // is kept.
                    attributes = attributes & ~FileAttributes.ReadOnly;
                    File.SetAttributes(strDestPath, attributes);
                }
                File.Copy(strSourcePath, strDestPath, true);
            }
            catch (Exception e)
            {
                SCAssert.Assert(false, "Failed to copy " + strSourcePath, e);
            }
        }

        private void InitializeRevitModeler()
        {
            // Load Revit facet library in OUR process space.
            _hDLL = LoadLibrary("DscUtilFacet_ADESK.dll");
            // Register our own modeler factory   
            if (RevitModeler.ModelerType < 0)
            {
                // The negative check limits registration to once per process; the id returned by
                // the registration is stored, so later calls skip this step.
                RevitModeler.ModelerType = Utilities.RegisterExternalModelerFactory(new RevitModelerFactory());
            }
            // Instruct AS to create GeomData objects via custom factory.
            Utilities.SetModelerType(1);
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Opens the DWG at strFullFilePath, or creates an empty model database when the file does
        /// not exist, makes it the current database and document, and fills att with the document
        /// and open database. It subscribes the change and failure handlers, writes a project id
        /// into the model and enables undo. Returns the project id written, or an empty string when
        /// opening fails before the id is read; exceptions are reported through SCAssert.
        /// </summary>
        internal string LoadDwg(SteelAttDocument att, string strFullFilePath, string strExtModelId)
        {
            string strModelId = "";


            bool bNewDwgRequired = false;

            // CreateDatabase receives this flag, so a missing file yields a new database instead
            // of an open attempt.
            if (!File.Exists(strFullFilePath))
            {
                bNewDwgRequired = true;
            }

            try
            {
                Autodesk.AdvanceSteel.CADLink.Database.Database m_oDb;

                //
                // Load the drawing assumed to exist as an AS document and get a reference to it
                //
                m_oDb = Autodesk.AdvanceSteel.CADLink.Database.Database.CreateDatabase(bNewDwgRequired, true);
                // A new database skips Open; for an existing file the result of Open decides
                // whether the model is used.
                if (bNewDwgRequired || (!bNewDwgRequired && m_oDb.Open(strFullFilePath)))
                {
                    Enabler.SetCurrentDatabase(m_oDb); //sets the global for the current db

                    // The document is taken after SetCurrentDatabase; if there is none, att is
                    // left unchanged and the empty id is returned.
                    Autodesk.AdvanceSteel.DocumentManagement.Document Document = DocumentManager.GetCurrentDocument();

                    if (null != Document)
                    {
                        att.ASDoc = Document;
                        Document.CurrentCADDatabase = m_oDb;
                        att.Db = Document.CurrentDatabase;
                        // These four handlers are attached to this model's open database; each
                        // resolves the attachment from the event's database, so changes are
                        // recorded under the right model id.
                        att.Db.ObjectAppended += new Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase.DatabaseEventHandler(OpDb_ObjectAppended);
                        att.Db.ObjectModified += new Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase.DatabaseEventHandler(OpDb_ObjectModified);
                        att.Db.ObjectErased += new Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase.DatabaseEventHandler(OpDb_ObjectErased);
                        att.Db.ObjectsTransferred += new Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase.ObjectsTransferredEventHandler(Db_ObjectsTransferred);
                        //
                        // Subscribe to queries about failed connections to keep selection consistent
                        //

                        UserAutoConstructionObject.UpdateFailed += new UserAutoConstructionObject.UpdatedEvent(UserAutoConstructionObject_Failed);
                        // These are static events: each LoadDwg adds one subscription of each
                        // handler and each CloseDwg removes one, so loads and closes must stay
                        // paired or a handler runs more than once per event.
                        UserAutoConstructionObject.QueryFailed += new UserAutoConstructionObject.UpdatedEvent(UserAutoConstructionObject_QueryFailed);
                        UserAutoConstructionObject.BeginUpdate += new UserAutoConstructionObject.UpdatedEvent(UserAutoConstructionObject_BeginUpdate);

                        using (Autodesk.AdvanceSteel.DocumentManagement.DocumentAccess modelAccess = new DocumentAccess(Document, false))
                        {
                            // If this document is being processed by the model server and the ExtModelId passed is not the
                            // same as what we already have in that document then overwrite our with the one passedin.
                            ProjectData prjData = ProjectDataManager.GetProjectData();
                            // The id already stored in the model, which is blank for a new
                            // database or a file that never had one.
                            strModelId = prjData.GetProjectId();
                            bool bNeedToSet = false;

                            // id not present in dwg or new document that we create at AS side
                            if (String.IsNullOrWhiteSpace(strModelId) || String.IsNullOrWhiteSpace(strExtModelId))
                            {
                                // Make sure the project id is initialized when id is not yet present in the dwg. Happens when revit file is created before this update
                                if (String.IsNullOrWhiteSpace(strExtModelId))
                                {
                                    // Worked cases: stored blank with external blank gives a new
                                    // GUID; stored blank with external X gives X; stored S with
                                    // external blank gives a new GUID in place of S; stored S with
                                    // external X, where S differs from X, gives X; equal values
                                    // keep S.
                                    strModelId = Guid.NewGuid().ToString();
                                }
                                else
                                {
                                    strModelId = strExtModelId;
                                }

                                bNeedToSet = true;
                            }
                            else if (strModelId != strExtModelId)
                            {
                                // This file seems to be duplicated.
                                strModelId = strExtModelId;
                                bNeedToSet = true;
                            }

                            bNeedToSet = true;
                            if (bNeedToSet)
                            {
                                // Because bNeedToSet is assigned true just above, the id is
                                // written on every load that gets here, including when it already
                                // matches.
                                prjData.SetProjectId(strModelId);
                            }

                            // Commit stores the id change inside the DocumentAccess scope, before
                            // the using block disposes it.
                            modelAccess.Commit();

                        }

                        // Undo is enabled on this model database only after the project id is
                        // committed, and a false result is only asserted. After that, the primary
                        // process alone writes a copy through SafeSaveDwg and disposes the
                        // TemporaryFile at once, so only the side effects of that save remain.
                        bool undoOk = _enabler.EnableUndo(m_oDb);
                        SCAssert.Assert(undoOk, "Failed to activate undo / redo for: " + strFullFilePath);

                        // Save file only in primary process
                        if (Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsPrimaryProcess())
                        {
                            // Any open and save as would delete the elements with ObjId == ObjIdNull(0)
                            using (Utils.TemporaryFile temp = SafeSaveDwg(att))
                            {
                            }
                        }
                    }
                }
                else
                {
                    // Problems encountered while opening dwg from renginer project.
                    SCAssert.Assert(false, "Error opening dwg: " + strFullFilePath);
                }
            }
            catch (Exception e)
            {
                // Exceptions are reported and swallowed; whatever id was found before the
                // exception is still returned.
                SCAssert.Assert(false, e);
            }

            return strModelId;
        }

        /// <summary>
        /// Handles an object being replaced by another: when the old object passes the relevance
        /// filter, its handle is mapped to the new object's handle and unique id in this model's
        /// change set. Nothing is recorded when the database has no attachment or when no change
        /// set exists yet for the model id.
        /// </summary>
        private void Db_ObjectsTransferred(object sender, ObjectsTransferredEventArgs e)
        {
            SteelHeart.Instance.ImAlive();
            var oDb = e.Db;
            var att = SteelModelManager.Instance.GetAttachments(oDb);

            if (att != null)
            {
                //
                // ObjId changed
                //
                FilerObject oForeignObject = e.ObjOld;
                FilerObject oPartObject = e.ObjNew;

                // Relevance is judged on the old object only; the new one is recorded whatever its
                // type.
                if (IsAnyRelevantObject(oForeignObject))
                {
                    string sExtModelId = att.ExtModelId;
                    SteelModelChanges changes = SteelDwgServices.Instance.Changes.GetChanges(sExtModelId);

                    if (changes != null)
                    {
                        changes.ItemTransferred(oForeignObject.Handle, oPartObject.Handle, oPartObject.GetUniqueId());
                    }
                }
            }
        }

        /// <summary>
        /// Save dwg model in new temporary file.
        /// </summary>
        internal static TemporaryFile SafeSaveDwg(SteelAttDocument att)
        {
            // Starts as a TemporaryFile with an empty path, so callers always receive an object to
            // dispose, even when att is incomplete and nothing is saved.
            var res = new TemporaryFile("");

            // Makes the model's document current, takes a Wblock copy of the working database and
            // saves it as a new DWG in the temp folder under a GUID name. The Advance Steel
            // database that is current after the save is closed and destroyed, and the assertion
            // fires when there is none; then the previous document and database are restored.
            if (att != null && null != att.ASDoc && att.Db != null)
            {
                // Prepare temporary file
                var target = Path.GetTempPath();
                target = Path.Combine(target, Guid.NewGuid().ToString() + ".dwg");

                // unregister current active document because most probably we will be attaching forgein dwg on the adjencent thread
                using (var oldDoc = DocumentManager.GetCurrentDocument())
                {
                    // Kept so the previous document's database can be put back after the save.
                    OpenDatabase oldDatabase = null;
                    if (oldDoc != null)
                    {
                        oldDatabase = oldDoc.CurrentDatabase;
                    }

                    // Switches the current document and its database to the model before the
                    // working database is read and copied.
                    DocumentManager.SetCurrentDocument(att.ASDoc);
                    att.ASDoc.CurrentDatabase = att.Db;

                    Autodesk.AutoCAD.DatabaseServices.Database foreignDb
                        = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;
                    using (Autodesk.AutoCAD.DatabaseServices.Database tempDb = foreignDb.Wblock())
                    {
                        //register this db as active across DLLs
                        Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase = tempDb;

                        // Save it to the local temporary file
                        tempDb.SaveAs(target, Autodesk.AutoCAD.DatabaseServices.DwgVersion.Current);

                        // The path is wrapped only after SaveAs returns, so the returned object
                        // points to a finished file.
                        res = new TemporaryFile(target);

                        // Remove dwg from AS memory!
                        Autodesk.AdvanceSteel.CADLink.Database.Database tempAsDb = DocumentManager.GetCurrentDatabase();
                        if (tempAsDb != null)
                        {
                            tempAsDb.CloseInput(true);
                            DocumentManager.DestroyDatabase(tempAsDb);
                        }
                        else
                        {
                            SCAssert.Assert(false, "temp copy database assumption fail");
                        }

                        // The previous document is restored even when it was null; its database is
                        // restored only when there was a document to hold it.
                        DocumentManager.SetCurrentDocument(oldDoc);
                        if (oldDoc != null)
                        {
                            oldDoc.CurrentDatabase = oldDatabase;
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Reverses LoadDwg: removes one subscription of each of the three static failure handlers,
        /// disposes the open database, then closes, destroys and releases its CAD database and
        /// clears the attachment. Every custom connection template database is cleaned up
        /// afterwards. Removal works with new delegates because delegate equality compares target
        /// and method, so a new delegate for the same method of this instance matches the one
        /// added.
        /// </summary>
        internal void CloseDwg(SteelAttDocument att)
        {
            UserAutoConstructionObject.UpdateFailed -= new UserAutoConstructionObject.UpdatedEvent(UserAutoConstructionObject_Failed);
            UserAutoConstructionObject.QueryFailed -= new UserAutoConstructionObject.UpdatedEvent(UserAutoConstructionObject_QueryFailed);
            UserAutoConstructionObject.BeginUpdate -= new UserAutoConstructionObject.UpdatedEvent(UserAutoConstructionObject_BeginUpdate);

            if (att.Db != null)
            {
                // Captured before att.Db is disposed so it can still be closed, destroyed and
                // released in that order.
                var oCADDb = att.Db.CADDatabase;

                att.Db.Dispose();
                //to safeguard the OpenDatabase disposal operation because it closes opened DB even if we try to protect it with Dispose calls
                //we need to reacquire the CadDb to be able to destroy it properly
                oCADDb.CloseInput(true);
                DocumentManager.DestroyDatabase(oCADDb);
                oCADDb.ReleaseDatabase();
                att.Db = null;
                att.ASDoc = null;
            }

            // ToList iterates a snapshot, so the set can change during cleanup; the assertion
            // below expects every guid to have been removed by then.
            foreach (System.Guid guid in att.CustomConnectionTemplateUids.ToList())
            {
                CustomConnectionUtils.cleanupDbAndFile(att, guid);
            }
            SCAssert.Assert(att.CustomConnectionTemplateUids.Count == 0, "There are custom connection template databases not closed!\nPossible memory leak.");
        }
        /// <summary>
        /// Records an erase in the shared change store under the model's external id. Events from
        /// databases without an attachment, objects outside the combined relevance filter and
        /// objects with an empty unique id are ignored.
        /// </summary>
        private void OpDb_ObjectErased(object sender, DatabaseEventArgs e)
        {
            SteelHeart.Instance.ImAlive();
            var oDb = e.Db;
            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(oDb);

            if (att != null)
            {
                FilerObject oPartObject = e.Obj;
                if (IsAnyRelevantObject(oPartObject))
                {
                    Guid guidPartObject = oPartObject.GetUniqueId();
                    if (Guid.Empty != guidPartObject)
                    {
                        _extChanges.AddErasedItem(this, att.ExtModelId, oPartObject.Handle, guidPartObject);
                    }
                }
            }
        }

        /// <summary>
        /// Same filtering as the erase handler, but the object goes into the store as a changed
        /// item.
        /// </summary>
        private void OpDb_ObjectModified(object sender, DatabaseEventArgs e)
        {
            SteelHeart.Instance.ImAlive();
            var oDb = e.Db;
            var att = SteelModelManager.Instance.GetAttachments(oDb);

            if (att != null)
            {
                var oPartObject = e.Obj;
                if (IsAnyRelevantObject(oPartObject))
                {
                    Guid guidPartObject = oPartObject.GetUniqueId();
                    if (Guid.Empty != guidPartObject)
                    {
                        _extChanges.AddChangedItem(this, att.ExtModelId, oPartObject.Handle, guidPartObject);
                    }
                }
            }
        }

        /// <summary>
        /// Same filtering again, recording the object as a new item; an object appended without a
        /// unique id yet is not recorded here.
        /// </summary>
        private void OpDb_ObjectAppended(object sender, DatabaseEventArgs e)
        {
            SteelHeart.Instance.ImAlive();
            var oDb = e.Db;
            var att = SteelModelManager.Instance.GetAttachments(oDb);

            if (att != null)
            {
                FilerObject oPartObject = e.Obj;
                if (IsAnyRelevantObject(oPartObject))
                {
                    Guid guidPartObject = oPartObject.GetUniqueId();
                    if (Guid.Empty != guidPartObject)
                    {
                        _extChanges.AddNewItem(this, att.ExtModelId, oPartObject.Handle, guidPartObject);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the warnings posted for a connection object before it updates. The object's
        /// handle is mapped to an external unique id and then to its main element; an empty main id
        /// means the element stands for itself. In the primary process, warnings are cleared and
        /// flushed on the Revit element when one is mapped and cleared by unique id otherwise;
        /// other processes clear by unique id only.
        /// </summary>
        private void UserAutoConstructionObject_BeginUpdate(OpenDatabase db, Autodesk.AdvanceSteel.CADLink.Database.ObjectId id)
        {
            SteelHeart.Instance.ImAlive();
            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(db.CADDatabase);

            if (att != null)
            {
                Guid extElementId = att.RevitLink.GetExtUniqueId(id.Handle);
                Guid mainElementUid = att.SubelementsInfo.GetMainElement(extElementId);
                // An empty result from GetMainElement falls back to the element's own external id.
                if (Guid.Empty == mainElementUid)
                {
                    mainElementUid = extElementId;
                }

                if (Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsPrimaryProcess())
                {
                    ElementId revitElementId = att.RevitLink.GetRevitId(mainElementUid);
                    if (ElementId.InvalidElementId != revitElementId)
                    {
                        RvtExtWarnings.ClearWarnings(att.RvtDoc, revitElementId);
                        RvtExtWarnings.FlushWarnings(att.RvtDoc, revitElementId);
                    }
                    else
                    { // rvt FS component
                        RvtExtWarnings.ClearWarnings(att.RvtDoc, mainElementUid);
                    }
                }
                else
                {
                    RvtExtWarnings.ClearWarnings(att.RvtDoc, mainElementUid);
                }
            }
        }
        /// <summary>
        /// Posts ConnectionFailedWarning on the same element that BeginUpdate clears, so a warning
        /// from a failed update is removed when the next update of that element starts. The element
        /// is resolved exactly as in BeginUpdate.
        /// </summary>
        private void UserAutoConstructionObject_Failed(OpenDatabase db, Autodesk.AdvanceSteel.CADLink.Database.ObjectId id)
        {
            SteelHeart.Instance.ImAlive();
            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(db.CADDatabase);

            if (att != null)
            {
                Guid extElementId = att.RevitLink.GetExtUniqueId(id.Handle);
                Guid mainElementUid = att.SubelementsInfo.GetMainElement(extElementId);
                if (Guid.Empty == mainElementUid)
                {
                    mainElementUid = extElementId;
                }

                if (Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsPrimaryProcess())
                {
                    ElementId revitElementId = att.RevitLink.GetRevitId(mainElementUid);
                    if (ElementId.InvalidElementId != revitElementId)
                    {
                        RvtExtWarnings.PostWarning(att.RvtDoc, revitElementId, RvtExtWarnings.ConnectionFailedWarning);
                    }
                    else
                    { // rvt FS component
                        RvtExtWarnings.PostWarning(att.RvtDoc, mainElementUid, RvtExtWarnings.ConnectionFailedWarning);
                    }
                }
                else
                {
                    RvtExtWarnings.PostWarning(att.RvtDoc, mainElementUid, RvtExtWarnings.ConnectionFailedWarning);
                }
            }
        }

        /// <summary>
        /// A failed query is handled exactly like a failed update; ImAlive runs twice on this path,
        /// once here and once in the called handler.
        /// </summary>
        private void UserAutoConstructionObject_QueryFailed(OpenDatabase db, Autodesk.AdvanceSteel.CADLink.Database.ObjectId id)
        {
            SteelHeart.Instance.ImAlive();
            UserAutoConstructionObject_Failed(db, id);
        }

        /// <summary>
        /// Checks whether the object is something we deal with.
        /// </summary>
        /// <returns></returns>
        public static bool IsUserRelevantObject(FilerObject fo)
        {
            // True when fo is not null and the Revit filter's result for its type is anything
            // other than Diagnostics.ACCEPT; a null object gives false without touching the
            // filter.
            bool bRes = (null != fo
                && GetFilterForRvtUserRelevantObjects().Filter(fo.Type()) != Diagnostics.ACCEPT);

            return bRes;
        }

        /// <summary>
        /// Checks whether the object is something we deal with even in the unexpected circumenstances.
        /// </summary>
        /// <returns></returns>
        public static bool IsAnyRelevantObject(CADAccess.FilerObject fo)
        {
            // Same test against the combined filter, which also covers the worksharing dependency
            // types; all four database event handlers in this class use this check.
            bool bRes = (null != fo
                && GetFilterForAllRelevantObjectsInAllCases().Filter(fo.Type()) != Diagnostics.ACCEPT);

            return bRes;
        }

        /// <summary>
        /// Cache for the Revit filter; it is built on first use by
        /// GetFilterForRvtUserRelevantObjects and then reused.
        /// </summary>
        private static ClassTypeFilter _sFilter = null;
        /// <summary>
        /// Builds a fresh filter on each call, so the Revit filter and the combined filter derived
        /// from it can be extended separately without sharing state.
        /// </summary>
        private static ClassTypeFilter GetBaseFilterForUserRelevantObjects()
        {
            var oFilter = new ClassTypeFilter();
            // "Primary" objects
            oFilter.AppendAcceptedBaseClass(CADAccess.FilerObject.eObjectType.Con);
            oFilter.AppendAcceptedBaseClass(CADAccess.FilerObject.eObjectType.Param);
            oFilter.AppendAcceptedBaseClass(CADAccess.FilerObject.eObjectType.StandWallElement);
            // "Unconditional" exceptions (most such entities are actually derived from
            // the primary types or internal so they won't actually end up being processed)
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.BaseOpenObject);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.BaseObject);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.EntityObject);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.DependencyLeader);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.BeamStart);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.BeamEnd);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.StdBeamSystem);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.StandWallElementSystem);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.BeamAttachment);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.PointListElement);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.Box);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.PositionPlane);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.Curve);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.RotatedBox);
            oFilter.AppendRejectedBaseClass(CADAccess.FilerObject.eObjectType.AXISystem);
            return oFilter;
        }

        /// <summary>
        /// Checks the user-relevant objects considering the Revit use-case.
        /// </summary>
        /// <returns></returns>
        public static ClassTypeFilter GetFilterForRvtUserRelevantObjects()
        {
            // Built once, as the base filter plus three more rejected classes. The returned object
            // is shared, so a caller that adds classes to it changes the filter for every later
            // use.
            if (_sFilter == null)
            {
                _sFilter = GetBaseFilterForUserRelevantObjects();
                _sFilter.AppendRejectedBaseClass(Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType.BoundaryClip); // 15
                _sFilter.AppendRejectedBaseClass(Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType.BaseOpenObjectData); //376
                _sFilter.AppendRejectedBaseClass(Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType.ConnectionContentBase); // 1205
            }
            return _sFilter;
        }

        /// <summary>
        /// Enhance the given filter with additonal check for worksharing dependencies.
        /// </summary>
        /// <param name="filter"></param>
        public static void EnhanceFilterForAdditionalWorksharingDependencies(ClassTypeFilter filter)
        {
            // Adds accepted base classes to the given filter in place; a null filter is ignored.
            // ConnectionContentBase is accepted here while the Revit filter rejects it.
            if (filter != null)
            {
                filter.AppendAcceptedBaseClass(CADAccess.FilerObject.eObjectType.Point);
                filter.AppendAcceptedBaseClass(CADAccess.FilerObject.eObjectType.BoundaryClip);
                filter.AppendAcceptedBaseClass(CADAccess.FilerObject.eObjectType.Profile);
                filter.AppendAcceptedBaseClass(CADAccess.FilerObject.eObjectType.PositionLine);
                filter.AppendAcceptedBaseClass(CADAccess.FilerObject.eObjectType.StdPlate);
                filter.AppendAcceptedBaseClass(Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType.ConnectionContentBase); // 1205

            }
        }

        private static ClassTypeFilter _sFilterAdditional = null;

        /// <summary>
        /// Checks the user-relevant objects in the conditions that require additional elements to be processed.
        /// </summary>
        /// <returns></returns>
        public static ClassTypeFilter GetFilterForAdditionalWorksharingDependencies()
        {
            // Holds only the six accepted classes added by the enhancement, with no rejections of
            // its own.
            if (_sFilterAdditional == null)
            {
                _sFilterAdditional = new ClassTypeFilter();
                EnhanceFilterForAdditionalWorksharingDependencies(_sFilterAdditional);
            }
            return _sFilterAdditional;
        }

        private static ClassTypeFilter _sFilterComplete = null;

        /// <summary>
        /// Checks the user-relevant objects in the conditions that require elements from both filters (the Revit-based filter and the generic one.
        /// </summary>
        /// <returns></returns>
        public static ClassTypeFilter GetFilterForAllRelevantObjectsInAllCases()
        {
            // Base filter with the worksharing acceptances added; unlike the Revit filter, it does
            // not reject BoundaryClip, BaseOpenObjectData or ConnectionContentBase.
            if (_sFilterComplete == null)
            {
                _sFilterComplete = GetBaseFilterForUserRelevantObjects();
                EnhanceFilterForAdditionalWorksharingDependencies(_sFilterComplete);
            }

            return _sFilterComplete;
        }

        #endregion

        #region IDisposable Support
        private bool _disposedValue = false; // To detect redundant calls

        /// <summary>
        /// With disposing true, disposes the mutex and closes, destroys and releases DefaultDb in
        /// that order, nulling both so that a repeated call skips them. The RealDWG host is stopped
        /// on both the explicit and the finalizer path, but only when InitFramework has started;
        /// _disposedValue makes any later call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    if (_prepareDatabasesMutex != null)
                    {
                        _prepareDatabasesMutex.Dispose();
                        _prepareDatabasesMutex = null;
                    }

                    if (null != DefaultDb)
                    {
                        DefaultDb.CloseInput(true);
                        DocumentManager.DestroyDatabase(DefaultDb);
                        DefaultDb.ReleaseDatabase();
                        DefaultDb = null;
                    }
                }

                // Cleanup realdwg and our providers
                if (_bInitialized)
                {
                    // Runs even when initialization failed part-way, because _bInitialized is set
                    // before any start-up step.
                    Autodesk.Revit.DB.Steel.ExtRevitDwgHost.StopExtRealDWG();
                }
            }
            // Set outside the guard, so it is true after the first call however that call ended.
            _disposedValue = true;
        }

        // This code added to correctly implement the disposable pattern.
        ~SteelDwgServices()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }


        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);

            // After an explicit Dispose the finalizer has nothing left to do, so the object is
            // taken off the finalization queue.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
