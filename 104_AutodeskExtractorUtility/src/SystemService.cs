using System;
using System.ServiceProcess;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// A static class to manage local operating system service.
    /// </summary>
    public static class SystemService
    {
        /// <summary>
        /// The logger to write messages using.
        /// </summary>
        private static readonly log4net.ILog log =
           log4net.LogManager.GetLogger(typeof(SystemService));

        /// <summary>
        /// Forces the Spooler service to run and set to be started when system startup.
        /// </summary>
        /// <returns>true if the service successfully start and run, otherwise false</returns>
        public static bool StartSpoolerService()
        {
            // Any exception, such as a missing service or lacking rights, is logged as a warning
            // and yields false. Nothing is rethrown.
            bool isSpoolerRunning = false;
            try
            {
                ServiceController spoolerSvc = new ServiceController("Spooler");
                if (spoolerSvc != null)
                {
                    // A service that is already running keeps its start mode unchanged.
                    if (spoolerSvc.Status != ServiceControllerStatus.Running)
                    {
                        log.Debug("Spooler Service is not running");
                        // set the service to "auto"
                        ServiceHelper.ChangeStartMode(spoolerSvc, ServiceStartMode.Automatic);
                        // The start mode is changed before Start, so the service also starts on
                        // later boots even if this start fails.
                        log.Debug("Spooler Service is set to be started automatically");

                        // start the service
                        spoolerSvc.Start();
                        log.Debug("Spooler Service start");

                        //wait for 2 minutes
                        spoolerSvc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 2, 0));
                        // WaitForStatus throws a timeout after two minutes, which the catch turns
                        // into false.
                        isSpoolerRunning = (spoolerSvc.Status == ServiceControllerStatus.Running);

                        log.Debug("Spooler Service should be running now");
                    }
                    else
                    {
                        isSpoolerRunning = true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Warn("Exception happens while starting Spooler service.", ex);
            }

            return isSpoolerRunning;
        }
    }
}
