using System;

namespace Autodesk.SteelConnections.ASRvtModeler
{
    /// <summary>
    /// Helper struct for solid generation data
    /// </summary>
    public struct SolidBodyGenerationData
    {
        /// <summary>
        /// Element id
        /// </summary>
        public Guid _uid;

        /// <summary>
        /// Solid body index
        /// </summary>
        public int _bodyIndex;

        /// <summary>
        /// Ctor
        /// </summary>
        public SolidBodyGenerationData(Guid guid, int bodyIdx)
        {
            // Pairs an element's identifier with the index of one of its solid bodies, so an
            // element can contribute several solids.
            _uid = guid;
            _bodyIndex = bodyIdx;
        }
    }
}
