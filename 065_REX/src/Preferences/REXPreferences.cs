/*
 * Holds the units, regional settings and system reference that make up the preferences, and logs
 * any exception left unhandled in the application domain. Setting System passes the reference on
 * to the regional settings and, when the system has a context, copies its units system into the
 * units object. Units() reinitializes that units object with this preferences instance on every
 * call.
 */
using System;
using Autodesk.REX.Framework;
using System.Windows.Forms;
using Autodesk.Common;

namespace REX.Preferences
{
    /// <summary>
    /// REX Preferences.
    /// </summary>
    public class REXPreferences : IREXPreferences, IREXPreferences2
    {
        private Units.REXUnits UnitsRef = null;
        private RegionalSettings RegionalSettingsRef = null;
        private IREXSystem SystemRef = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public REXPreferences()
        {
            // The handler stays on the application domain for its lifetime, so each constructed
            // instance adds one more logging handler.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            UnitsRef = new Units.REXUnits();
            RegionalSettingsRef = new RegionalSettings();
        }

        /// <summary>
        /// Unhandled exception.
        /// </summary>
        /// <param name="sender">Owner.</param>
        /// <param name="e">Arguments.</param>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The as-cast yields null when the thrown object is not an Exception, and that null is
            // passed on to the log.
            Exception t = e.ExceptionObject as Exception;
            REX.Common.REXLogger.Set("Engine");
            REX.Common.REXLogger.Log(REX.Common.REXLogger.Level.CRITICAL, "Unhandled exception!", t, true);
        }

        /// <summary>
        /// Units.
        /// </summary>
        /// <returns></returns>
        public IREXUnits Units()
        {
            UnitsRef.Initialize(this);
            return UnitsRef;
        }
        
        /// <summary>
        /// System control.
        /// </summary>
        public IREXSystem System
        {
            get
            {
                return SystemRef;
            }
            set
            {
                SystemRef = value;
                RegionalSettingsRef.System = value;

                if (SystemRef.Context != null) UnitsRef.UnitsSystem = SystemRef.Context.Control.UnitsSystem;
            }
        }

        /// <summary>
        /// Regional settings.
        /// </summary>
        public IREXRegionalSettings RegionalSettings
        {
            get
            {
                return RegionalSettingsRef;
            }
        }
    }
}
