/*
 * Holds the manager's per-session state and resolves the files and folders it reads and writes.
 * Initialize must run first: it stores the context, builds the environment and the parent window,
 * and loads base settings, and later calls are ignored. The path getters combine environment
 * locations with the product name, sub-name and the fixed names in FILENAMES. Several getters also
 * create or migrate folders as a side effect. CheckModulesFilenameVer keeps the user's copy of the
 * modules tree file current with the base copy by comparing versions.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using REX.Common;
using REX.Common.Manager;
using REX.Manager;
using REX.Manager.Resources.Strings;
using REX.Manager.Resources.Other;


namespace REX.Manager
{
    public class Settings
    {
        /// <summary>
        /// Loaded in Initialize from the product's settings path; getBaseSettingsContext looks up
        /// the entry for the current product name and sub-name.
        /// </summary>
        internal REX.Common.REXExtensionBaseSettings BaseSettings;
        private Autodesk.REX.Framework.REXEnvironment Env;
        private HWnd hwndRef;
        private Autodesk.REX.Framework.REXContext contextRef;

        /// <summary>
        /// In these names, "%s" is replaced by the product name, so for a product "P", MODULES
        /// becomes tree_P.xml and HELP becomes AREXPMngr.
        /// </summary>
        private struct FILENAMES
        {
            public static string MANAGER = "manager.xml";
            public static string CONFIG = "arexmngr.xml";
            public static string MODULES = "tree_%s.xml";
            public static string HELP = "AREX%sMngr";
            public static string HELP_EXT = ".chm";
            public static string INSTALLDIR = "install";
            public static string TOOLBAR = "REXToolbar.bmp";
            public static string SERVICE = "REX.Service.exe";
        }

        /// <summary>
        /// Runs once, and only while no context is stored. The environment must exist before the
        /// settings path is read through GetEnv. If the context's control has no parent, it is
        /// attached to the same main window whose handle is kept in hwndRef.
        /// </summary>
        public void Initialize(Autodesk.REX.Framework.REXContext context)
        {
            if(contextRef == null)
            {
                contextRef = context;
                Env = new Autodesk.REX.Framework.REXEnvironment(REXController.GetProductVersionName(ref contextRef));
                hwndRef = new HWnd(REXLibrary.GetMainWindowForParent(contextRef).Handle);
                
                if (contextRef.Control.Parent == null)
                {
                    contextRef.Control.Parent = REXLibrary.GetMainWindowForParent(contextRef);
                }
                BaseSettings = new REXExtensionBaseSettings(contextRef);
                BaseSettings.LoadSettings(GetEnv().GetPath(Autodesk.REX.Framework.REXEnvironment.PathType.eSETTINGS, REXController.GetProductName(ref contextRef)));
                GetEnv().LoadSettings();

            }
        }

        public HWnd getParentWindow()
        {
            return hwndRef;
        }

        public Autodesk.REX.Framework.REXEnvironment GetEnv()
        {
            return Env;
        }

        public Autodesk.REX.Framework.REXContext GetContext()
        {
            return contextRef;
        }

        /// <summary>
        /// Does nothing before Initialize has created the environment; StopWatchProcess has the
        /// same guard.
        /// </summary>
        public void StartWatchProcess()
        {
            if (Env == null)
            {
                return;
            }
            Env.StartService();
        }

        public void StopWatchProcess()
        {
            if (Env == null)
            {
                return;
            }
            Env.StopService();
        }

        internal REXExtensionSettingsContext getBaseSettingsContext()
        {
            return BaseSettings.FindContext(REXController.GetProductName(ref contextRef), REXController.GetProductSubName(ref contextRef));
        }

        /// <summary>
        /// Needs Initialize first, because Env is used without a null check; the culture is set
        /// before the settings are reloaded, so the reload uses the new language.
        /// </summary>
        public void SetLanguage(string lang)
        {
            Env.SetCultureInfo(lang);
            Env.LoadSettings(true);
        }

        /// <summary>
        /// A missing path counts as empty; the method returns false on the first file or
        /// subdirectory it finds.
        /// </summary>
        public bool isEmptyDir(string Path)
        {
            if (Directory.Exists(Path))
            {

                string[] fileEntries = Directory.GetFiles(Path);
                if (fileEntries != null)
                {
                    if (fileEntries.Length > 0) return false;
                }
                //Process directories
                fileEntries = Directory.GetDirectories(Path);
                if (fileEntries != null)
                {
                    if (fileEntries.Length > 0)
                    {
                        foreach (string str in fileEntries)
                        {
                            if ((str != ".") && (str != ".."))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds user location / product name / sub-name and creates the folder if it is missing.
        /// If creating the folder throws, the error is logged and the combined path is still
        /// returned; if building the path fails, the result is "".
        /// </summary>
        public string getUserDir(bool ver, bool res)
        {
            
            string tmpFilename = "";

            try
            {
                tmpFilename = System.IO.Path.Combine(System.IO.Path.Combine(Env.GetUserLocation(ver, res), REXController.GetProductName(ref contextRef)), REXController.GetProductSubName(ref contextRef));
                
                if (!Directory.Exists(tmpFilename))
                {
                    Directory.CreateDirectory(tmpFilename);
                }
            }
            catch (Exception e)
            {
                REXLogger.Log("GetUserLocation", e);
            }
            return tmpFilename;
        }

        /// <summary>
        /// Before resolving the requested location, an empty or missing unversioned common folder
        /// is seeded by copying the unversioned user folder into it. On failure the error is
        /// logged, and the result is the last path assigned: the unversioned one, or "".
        /// </summary>
        public string getCommonDir(bool ver, bool res)
        {
            string tmpFilename = "";

            try
            {
                tmpFilename = Env.GetCommonDataLocation(false, false);
                if (isEmptyDir(tmpFilename))
                {
                    //copy user data to the common data location
                    FileSystem.CopyDirectory(getUserDir(false, false), tmpFilename);
                }


                tmpFilename = Env.GetCommonDataLocation(ver, res);
            }
            catch (Exception e)
            {
                REXLogger.Log("GetCommonLocation", e);
            }
            return tmpFilename;
        }

        /// <summary>
        /// Logs any failure and returns an empty string instead of throwing.
        /// </summary>
        public string GetEngineVersion()
        {
            try
            {
                return Env.GetEngineVersion();
            } catch (Exception e)
            {
                REXLogger.Log("GetEngineVersion", e);
            }
            return "";
        }
        
        /// <summary>
        /// The file sits in the versioned user folder; if getUserDir returned "", the result is
        /// just a separator followed by the file name.
        /// </summary>
        public string getConfigFilename()
        {
            return getUserDir(true, false)+System.IO.Path.DirectorySeparatorChar + FILENAMES.CONFIG;
        }

        public string getToolbarFilename()
        {
            return getUserDir(true, false) + System.IO.Path.DirectorySeparatorChar + FILENAMES.TOOLBAR;
        }

        /// <summary>
        /// Produces resources path / AREX&lt;product&gt;Mngr_&lt;culture&gt;.chm, using the
        /// environment's current culture, so the file chosen follows SetLanguage.
        /// </summary>
        public string getHelpFilename()
        {
            string path = Env.GetPath(Autodesk.REX.Framework.REXEnvironment.PathType.eRESOURCES, REXController.GetProductName(ref contextRef));
            path = path + System.IO.Path.DirectorySeparatorChar + FILENAMES.HELP.Replace("%s", REXController.GetProductName(ref contextRef)) + "_" + GetEnv().GetCultureInfo() + FILENAMES.HELP_EXT;
            return path;
        }

        /// <summary>
        /// Same file name as getBaseModulesFile, but in the versioned user folder;
        /// CheckModulesFilenameVer compares the two.
        /// </summary>
        public string getModulesFilename()
        {
            return getUserDir(true, false) + System.IO.Path.DirectorySeparatorChar + FILENAMES.MODULES.Replace("%s", REXController.GetProductName(ref contextRef));
        }

        public string getBaseModulesFile()
        {
            return Env.GetPath(Autodesk.REX.Framework.REXEnvironment.PathType.eRESOURCES, REXController.GetProductName(ref contextRef)) + System.IO.Path.DirectorySeparatorChar + FILENAMES.MODULES.Replace("%s", REXController.GetProductName(ref contextRef));
        }

        /// <summary>
        /// The separator is appended only when missing, so the path never gets a doubled separator;
        /// getBaseManagerXMLResourceFile does the same in the resources folder.
        /// </summary>
        public String getBaseManagerXMLFile()
        {
            string mngrFilenameOrg = Env.GetPath(Autodesk.REX.Framework.REXEnvironment.PathType.eSETTINGS);
            if (!mngrFilenameOrg.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                mngrFilenameOrg += System.IO.Path.DirectorySeparatorChar;
            }
            mngrFilenameOrg += FILENAMES.MANAGER;
            return mngrFilenameOrg;
        }

        public String getBaseManagerXMLResourceFile()
        {
            string mngrFilenameRes = Env.GetPath(Autodesk.REX.Framework.REXEnvironment.PathType.eRESOURCES);
            if (!mngrFilenameRes.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                mngrFilenameRes += System.IO.Path.DirectorySeparatorChar;
            }
            mngrFilenameRes += FILENAMES.MANAGER;
            return mngrFilenameRes;
        }

        /// <summary>
        /// The read-only flag on an existing user copy is cleared first so that File.Copy with
        /// overwrite can replace it.
        /// </summary>
        private void updateModulesFromBaseFile()
        {
            string tmpFilename = getModulesFilename();
            //clear the read-only flag of the old file in user location if it exists
            if (File.Exists(tmpFilename))
            {
                FileAttributes mask = FileAttributes.ReadOnly;
                File.SetAttributes(tmpFilename, File.GetAttributes(tmpFilename) & ~mask);
            }
            //copy base file to user location
            File.Copy(getBaseModulesFile(), getModulesFilename(), true);
        }

        /// <summary>
        /// A missing user copy is copied from the base copy. An existing one is replaced only when
        /// its version is lower, for example 1.2 against 1.3; an equal or higher version is kept.
        /// </summary>
        public void CheckModulesFilenameVer()
        {
            
            string tmpFilename = getModulesFilename();
            string tmpFilenameOrg = getBaseModulesFile();
            
            if (!File.Exists(tmpFilename)) // pokud neexistuje v user data tak jej zkopiruj z adresare data
            {
                updateModulesFromBaseFile();
                return;
            }
            //overeni verze
            if (getModulesFileVersion(tmpFilename) < getModulesFileVersion(tmpFilenameOrg))
            {
                //replace old file in user location
                updateModulesFromBaseFile();
            }
            return;
        }


        /// <summary>
        /// Reads the file's version number through REXManagerXML so the two copies can be compared
        /// as doubles.
        /// </summary>
        private double getModulesFileVersion(string filename)
        {
            REXManagerXML document = new REXManagerXML();
            return document.ReadXMLVersion(filename);
        }


        /// <summary>
        /// Each call moves an "install" folder from the unversioned user folder into the common
        /// folder by copying it and then deleting it. Then it returns common/install/&lt;UI culture
        /// name&gt;; getCommonDir may also seed the common folder on the way.
        /// </summary>
        public string getNewModulesPath()
        {
            string tmpFilename;
            string tmpDir = getCommonDir(false, false);
            string tmpUI = contextRef.Control.CultureInfoName;
            string tmpOld = getUserDir(false, false) + System.IO.Path.DirectorySeparatorChar + FILENAMES.INSTALLDIR;
            //move install dir to common directory
            if (Directory.Exists(tmpOld))
            {
                FileSystem.CopyDirectory(tmpOld, tmpDir+System.IO.Path.DirectorySeparatorChar + FILENAMES.INSTALLDIR);
                FileSystem.DeleteDirectory(tmpOld);
            }

            tmpFilename = tmpDir + System.IO.Path.DirectorySeparatorChar + FILENAMES.INSTALLDIR + System.IO.Path.DirectorySeparatorChar + tmpUI;
            return tmpFilename;
        }

        public string getConfigurationPath()
        {
            return Env.GetPath(Autodesk.REX.Framework.REXEnvironment.PathType.eSETTINGS, REXController.GetProductName(ref contextRef));
        }

        /// <summary>
        /// The engine resource is cast with as, so the result is null when it is not an Icon.
        /// </summary>
        public Icon getContextIcon()
        {
            return contextRef.Engine.System.Resources.EngineIcon() as Icon;
        }

    }
}
