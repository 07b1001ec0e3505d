/*
 * Sink that receives each event the factory's background task dequeues.
 */
namespace Autodesk.BlueGlue.Performance
{
    public interface IPerfEventDataStore
    {
        void PersistEvent(PerfEvent a_evt);
    }
}
