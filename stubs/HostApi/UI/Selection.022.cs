// Stand-in for the host API's interactive selection (Autodesk.Revit.UI.Selection: Selection.PickPoint,
// PickObject, PickObjects, ObjectType, ISelectionFilter; Autodesk.Revit.DB.Reference;
// Autodesk.Revit.Exceptions.OperationCanceledException). The user's picks are the host's --pick values,
// taken in order: "x,y,z" is a point, "#id" an element. When no pick is left the user has pressed Esc:
// the pick throws OperationCanceledException.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Exceptions
{
    public partial class OperationCanceledException : ApplicationException
    {
        public OperationCanceledException(string message) : base(message) { }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Reference
    {
        internal Reference(ElementId elementId, XYZ globalPoint) { ElementId = elementId; GlobalPoint = globalPoint; }
        public XYZ GlobalPoint { get; }
    }

    public partial class Document
    {
        public Element GetElement(Reference reference) => reference == null ? null : GetElement(reference.ElementId);
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Nothing = 0, Element = 1, PointOnElement = 2, Edge = 3, Face = 4, LinkedElement = 5, Subelement = 6 }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    public partial class Selection
    {
        private static string NextPick(string prompt)
        {
            Queue<string> picks = HostContext.Current?.Picks;
            Console.WriteLine("[Pick] " + prompt);
            if (picks == null || picks.Count == 0) throw new Exceptions.OperationCanceledException("The user cancelled the pick.");
            string pick = picks.Dequeue();
            Console.WriteLine("[Pick]   " + pick);
            return pick;
        }

        private static Document ActiveDocument => HostContext.Current?.ActiveDocument;

        public XYZ PickPoint(string statusPrompt)
        {
            string pick = NextPick(statusPrompt);
            if (pick.StartsWith("#")) throw new Exceptions.InvalidOperationException("A point was asked for, an element was picked.");
            return XYZ.Parse(pick);
        }

        /// <summary>An element, or a point on one ("#id@x,y,z" for a point; the element's location otherwise).</summary>
        public Reference PickObject(ObjectType objectType, string statusPrompt)
        {
            string pick = NextPick(statusPrompt);
            if (!pick.StartsWith("#")) throw new Exceptions.InvalidOperationException("An element was asked for, a point was picked.");
            string[] parts = pick.Substring(1).Split('@');
            Element e = ActiveDocument?.GetElement(new ElementId(long.Parse(parts[0])))
                ?? throw new Exceptions.ArgumentException("No element " + parts[0] + " in the model.");
            XYZ point = parts.Length > 1 ? XYZ.Parse(parts[1]) : (e.Location as LocationPoint)?.Point;
            return new Reference(e.Id, point);
        }

        /// <summary>
        /// The elements picked up to the first point, "finish" (the Finish button, taken) or the end of the picks
        /// that the filter allows.
        /// </summary>
        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            Queue<string> picks = HostContext.Current?.Picks;
            List<Reference> picked = new List<Reference>();
            Console.WriteLine("[Pick] " + statusPrompt);
            if (picks == null || picks.Count == 0) throw new Exceptions.OperationCanceledException("The user cancelled the pick.");
            while (picks.Count > 0 && picks.Peek().StartsWith("#"))
            {
                string pick = picks.Dequeue();
                Element e = ActiveDocument?.GetElement(new ElementId(long.Parse(pick.Substring(1))));
                if (e == null || (selectionFilter != null && !selectionFilter.AllowElement(e)))
                {
                    Console.WriteLine("[Pick]   " + pick + " refused");
                    continue;
                }
                Console.WriteLine("[Pick]   " + pick);
                picked.Add(new Reference(e.Id, (e.Location as LocationPoint)?.Point));
            }
            if (picks.Count > 0 && picks.Peek() == "finish") picks.Dequeue();
            return picked;
        }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        public DB.View ActiveView => Document.ActiveView;
    }
}

namespace Autodesk.Revit
{
    internal partial class HostContext
    {
        /// <summary>The user's picks still to come (the host's --pick values).</summary>
        internal readonly Queue<string> Picks = new Queue<string>();
    }
}
