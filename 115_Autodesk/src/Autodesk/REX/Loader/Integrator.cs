/*
 * Acts as the COM entry point for loading extensions. Init chooses a Loader subclass from the
 * application name, sets its version from the name's suffix and initialises it. Run, Extension and
 * Dispose then delegate to that one loader, and before a loader exists they return -1, null or
 * nothing.
 */
using System;
using Autodesk.REX.Framework;
using System.Runtime.InteropServices;

namespace Autodesk.REX.Loader
{
    [Guid("0A2DDEA4-1016-4BD4-968B-D2F72416C87F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRexLoaderCOM))]
    [ComVisible(true)]
    public class Integrator : IRexLoaderCOM, IRexLoaderExCOM, IREXLoader
    {
        private Loader LoaderRef = null;

        public int Init(ref object root, long appHWND, string appName)
        {
            if (appName == null) return -1;
            if (appName == "") return -1;
            // A later Init whose name begins with the current loader's Name returns 0 without
            // rebuilding. Because the base Loader's Name is empty, each later call returns 0 once
            // a plain Loader has been chosen.
            if (LoaderRef != null)
            {
                if (appName.ToLower().StartsWith(LoaderRef.Name, StringComparison.Ordinal))
                    return 0;
            }

            // Prefixes are tested with StartsWith, so names shorter than the prefix fall through
            // to the next branch.
            if (appName.ToLower().StartsWith("rcad", StringComparison.Ordinal))
            {
                LoaderRef = new ASD();
                // The prefix is cut off and the remainder becomes the version, so "RCad5" gives
                // "5".
                LoaderRef.VersionName = appName.ToLower().Substring("rcad".Length, appName.Length - "rcad".Length);
            }
            else if (appName.ToLower().StartsWith("robot", StringComparison.Ordinal))
            {
                LoaderRef = new Robot();
                LoaderRef.VersionName = appName.ToLower().Substring("robot".Length, appName.Length - "robot".Length);
            }
            else if (appName.ToLower().StartsWith("common", StringComparison.Ordinal))
            {
                LoaderRef = new Loader();
                LoaderRef.VersionName = appName.ToLower().Substring("common".Length, appName.Length - "common".Length);
            }
            else
            {
                // Names without a known prefix are split at the first digit: "foo2015" gives an
                // EngineLoader named "foo" with version "2015". A name with no digit, or starting
                // with one, gets a plain Loader instead.
                char[] CharArray = new char[10] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
                int VersionIndex = appName.IndexOfAny(CharArray);
                LoaderRef = new Loader();
                if (VersionIndex > 0 && VersionIndex < appName.Length)
                {
                    LoaderRef = new EngineLoader(appName.ToLower().Substring(0, VersionIndex));
                    LoaderRef.VersionName = appName.ToLower().Substring(VersionIndex, appName.Length - VersionIndex);
                }
                else
                {
                    LoaderRef = new Loader();
                    LoaderRef.VersionName = appName.ToLower().Substring("common".Length, appName.Length - "common".Length);
                }
            }

            if (LoaderRef == null)
                return -1;

            // Initialisation comes after VersionName is set, because Loader.Init needs the Env
            // that the setter builds.
            return LoaderRef.Init(ref root, appHWND, appName);
        }

        public int Run(string name, string context)
        {
            if(LoaderRef == null)
                return -1;

            return LoaderRef.Run(name, context);
        }

        public IRexExtensionCOM Extension(string name, string context)
        {
            if (LoaderRef == null)
                return null;

            return LoaderRef.Extension(name, context);
        }

        public int Init(ref object root, int appHWND, string appName)
        {
            // The int window handle is widened to long and passed to the main overload.
            return Init(ref root, (long)appHWND, appName);
        }

        public void Dispose()
        {
            if (LoaderRef == null) return;
            LoaderRef.Dispose();
        }
    }
}
