using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using System.Resources;
using System.Windows;
using REX.Controls;

namespace REX.Common
{
	/// <summary>
	/// REXAccess
	/// </summary>
	public class REXAccess : IREXExtensionAccess3
	{
        /// <summary>
		/// Defined host events i.e. calls.
		/// </summary>
        public enum REXAccessEvent
		{
			/// <summary>
			/// Load regional settings.
			/// </summary>
            LoadRegionalSettings,
			/// <summary>
			/// Save regional settings.
			/// </summary>
			SaveRegionalSettings,
			/// <summary>
			/// Load journaling data.
			/// </summary>
			LoadJournalingData,
			/// <summary>
			/// Save journaling data.
			/// </summary>
			SaveJournalingData
		}
        
        private REXApplication AppRef;

        Dictionary<string, IREXExtensionAccess> interfaces = new Dictionary<String, IREXExtensionAccess>();
        

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="App">AppRef</param>
		public REXAccess(REXApplication App)
        {
            AppRef = App;
            interfaces.Add("Revit", new REXRevitAccess(AppRef));
            interfaces.Add("ASD", new REXASDAccess(AppRef));
			interfaces.Add("Robot", new REXRobotAccess(AppRef));
			interfaces.Add("Civil3D", new REXCivil3DAccess(AppRef));
			interfaces.Add("Inventor", new REXInventorAccess(AppRef));
		}
        
		/// <summary>
		/// Receives a call from the extension's host.
		/// </summary>
		/// <param name="Ev">event id</param>
		/// <returns>true if successful false otherwise
		/// </returns>
		public bool Event(REXAccessEvent Ev)
        {
            bool Result = true;
            foreach (String Key in interfaces.Keys)
            {
                // Only connectors that implement IREXExtensionAccess2 get events. The results are
                // ANDed, and every connector is called even after one fails.
                IREXExtensionAccess2 Access = interfaces[Key] as IREXExtensionAccess2;
                if (Access != null)
                    Result &= Access.Event(Ev);
            }
            return Result;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            foreach (String Key in interfaces.Keys)
            {
                interfaces[Key].Initialize();
            }
        }

		/// <summary>
		/// Create
		/// </summary>
		public bool Create()
        {
            bool Return = true;
			foreach (String Key in interfaces.Keys)
				Return &= interfaces[Key].Create();
            return Return;
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
            foreach (String Key in interfaces.Keys)
            {
                interfaces[Key].Update();
            }
        }

	    /// <summary>
		/// Destroy
		/// </summary> 
        public bool Destroy()
        {
            bool Return = true;
            foreach (String Key in interfaces.Keys)
                Return &= interfaces[Key].Destroy();
            return Return;
        }

        /// <summary>
        /// Detach
        /// </summary>
        public void Detach()
        {
            foreach (String Key in interfaces.Keys)
            {
                // Only connectors that implement IREXExtensionAccess3 are detached.
                IREXExtensionAccess3 Access = interfaces[Key] as IREXExtensionAccess3;
                if (Access != null)
                {
                    Access.Detach();
                }
            }
        }

		/// <summary>
		/// Access
		/// </summary>
		/// <param name="Interface">specified interface</param>
		/// <returns>
		/// IREXExtensionAccess
		/// </returns>
		public IREXExtensionAccess Access(String Interface)
        {
            // Key lookup is case-sensitive and returns null for an unknown host.
            if (interfaces.ContainsKey(Interface))
            {
                return interfaces[Interface];
            }
            return null;
        }

		/// <summary>
		/// Property Interfaces
		/// </summary>
		/// <returns>
		/// Dictionary of IREXExtensionAccess
		/// </returns>
		public Dictionary<string, IREXExtensionAccess> Interfaces
        {
            get
            {
                return interfaces;
            }
        }
    }
}
