/*
 * Keeps one type id per document in a static dictionary that lasts for the session. Set replaces
 * any earlier entry, and Get returns InvalidElementId when none was stored.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB.Plumbing;
using Gardenia.AlignmentCLR;

namespace Autodesk.Revit.DB.Infrastructure
{
  internal static class InSessionDefaultType
  {
    internal static void Set( Document doc, ElementId id )
    {
      // Removing first lets a repeated Set replace the entry, since Add would throw on a duplicate
      // key.
      s_InSessionDefaultTypes.Remove( doc );
      s_InSessionDefaultTypes.Add( doc, id );
    }

    internal static ElementId Get( Document doc )
    {
      return ( s_InSessionDefaultTypes.ContainsKey( doc ) )
          ? s_InSessionDefaultTypes[ doc ]
          : ElementId.InvalidElementId;
    }

    internal static Dictionary<Document, ElementId> s_InSessionDefaultTypes = new Dictionary<Document, ElementId>();
  }
}
