/*
 * Persists each performance event by writing its ToString text as an info entry to a log4net
 * logger.
 */
namespace Autodesk.BlueGlue.Performance
{
    public class PerfEventDataStoreLoggerImpl : IPerfEventDataStore
    {
        readonly log4net.ILog LOG = log4net.LogManager.GetLogger(typeof(PerfEventDataStoreLoggerImpl));
        public void PersistEvent(PerfEvent a_evt)
        {
            this.LOG?.Info(a_evt.ToString());
        }
    }
}
