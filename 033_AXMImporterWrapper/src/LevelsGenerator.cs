/*
 * Maps a ulong key to the ElementId of the Revit level created for it. Reset swaps in a new empty
 * map, so any reference to the old map keeps its entries.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using WSMDotNetWrapper;

namespace AXMImporterWrapper
{
    public class LevelsGenerator
    {
        //original FormIt ID + history ID --> revit Level ID
        public Dictionary<ulong, ElementId> DictCreatedLevels { get; set; }

        public LevelsGenerator()
        {
            DictCreatedLevels = new Dictionary<ulong, ElementId>();
        }

        public void Reset()
        {
            DictCreatedLevels = new Dictionary<ulong, ElementId>();
        }
    }
}
