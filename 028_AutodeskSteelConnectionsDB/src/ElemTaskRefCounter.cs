namespace Autodesk.SteelConnectionsDB
{
    // Take into account that this counter is NOT thread-safe.
    //
    // This particular implementation of ITrackingInfo lets us attach a "task reference counter"
    // to tracked objects.

    internal class ElemTaskRefCounter : ITrackingInfo
    {
        /// <summary>
        /// The count can go below zero if Release is called more often than AddRef, because nothing
        /// checks it.
        /// </summary>
        private int _taskCounter = 0;

        public void AddRef()
        {
            ++_taskCounter;
        }

        public int GetRefCount()
        {
            return _taskCounter;
        }

        /// <summary>
        /// This call does not remove the tracked object when the count reaches zero; it only
        /// decrements.
        /// </summary>
        public void Release()
        {
            --_taskCounter;
        }
    }
}
