/*
 * Wraps the host ControlledApplication, and its constructor publishes each new instance as the
 * static Current. Giving UpdaterModules a non-empty dictionary creates a
 * RevitDynamicUpdateManager. That manager's constructor subscribes to the document opened and
 * created events through Current.Application, so an instance must be constructed before
 * UpdaterModules is assigned.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace REX.ApplicationServices
{
    public class RevitApplicationService
    {
        private ControlledApplication application;

        public static RevitApplicationService Current { get; set; }

        public static Guid RevitStartApplicationId { get; set; }


        public ControlledApplication Application
        {
            get { return application; }
        }

        public RevitApplicationService(ControlledApplication application)
        {
            this.application = application;
            //set Current to this instance
            Current = this;
        }

        private RevitDynamicUpdateManager dynamicUpdateManager;

        Dictionary<string, string> updaterModules;

        public Dictionary<string, string> UpdaterModules
        {
            get => updaterModules;
            set
            {
                updaterModules = value;
                // A null or empty dictionary keeps any manager already created, while each
                // non-empty assignment builds a new manager.
                if (updaterModules != null && updaterModules.Count > 0)
                {
                    InitializeDynamicUpdateManager();
                }

            }
        }

        private void InitializeDynamicUpdateManager()
        {
            dynamicUpdateManager = new RevitDynamicUpdateManager(updaterModules);
        }

        public RevitDynamicUpdateManager DynamicUpdateManager
        {
            get { return dynamicUpdateManager; }
        }
    }
}
