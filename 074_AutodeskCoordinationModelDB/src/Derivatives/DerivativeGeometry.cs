/*
 * Turns one geometry entry of a parsed derivative response, held in a DynamicDictionary, into
 * typed objects. DerivativeGeometry first lets DerivativeItem read role, guid, type and status. It
 * then copies its own string fields and builds a DerivativeGeometryItem from each nested
 * dictionary under "children". Every key is optional: a missing key leaves the property unchanged,
 * and a value that is not a string becomes null through the as cast.
 */
using System;
using System.Collections.Generic;
using Autodesk.Forge.Model;

namespace Autodesk.CoordinationModelDB.Derivatives
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly; it adds geometry-level fields to
    /// the shared ones parsed by the base.
    /// </summary>
    class DerivativeGeometry:DerivativeItem
    {
        public string PhaseNames { get; set; }
        public string HasThumbnail { get; set; }
        public string Name { get; set; }
        public string Progress { get; set; }
        public string ViewableId { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so callers can enumerate it even when the
        /// input has no children.
        /// </summary>
        public List<DerivativeGeometryItem> Children { get; set; } = new List<DerivativeGeometryItem> ();

        public DerivativeGeometry () { }

        /// <summary>
        /// The base constructor runs first, so Role, Guid, Type and Status are already set when
        /// this body reads the geometry keys.
        /// </summary>
        public DerivativeGeometry(DynamicDictionary dict) : base(dict)
        {
            Dictionary<string, Object> d = dict.Dictionary;
            Object o = null;

            if (d.TryGetValue("phaseNames", out o))
            {
                PhaseNames = o as string;
            }
            if (d.TryGetValue("hasThumbnail", out o))
            {
                HasThumbnail = o as string;
            }
            if (d.TryGetValue("name", out o))
            {
                Name = o as string;
            }
            if (d.TryGetValue("progress", out o))
            {
                Progress = o as string;
            }
            // This key is spelled viewableID, unlike the lower-case pattern of the other keys, so
            // input casing must match it.
            if (d.TryGetValue("viewableID", out o))
            {
                ViewableId = o as string;
            }
            if (d.TryGetValue("children", out o))
            {
                // Children arrive as a dictionary rather than a list; only its values are used,
                // and any value that is not itself a DynamicDictionary is skipped.
                DynamicDictionary dd = o as DynamicDictionary;
                if (dd != null)
                {
                    foreach (var kv in dd.Items())
                    {
                        DynamicDictionary child = kv.Value as DynamicDictionary;
                        if (child != null)
                        {
                            Children.Add(new DerivativeGeometryItem(child));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike DerivativeItem, keeps role, guid, type and status as raw strings with no defaults, so
    /// absent keys stay null.
    /// </summary>
    public class DerivativeGeometryItem
    {
        public string Urn { get; set; }
        public string Role { get; set; }
        public string Name { get; set; }
        public string Mime { get; set; }
        public string Guid { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public string Progress { get; set; }

        public DerivativeGeometryItem() { }

        public DerivativeGeometryItem(DynamicDictionary dict)
        {
            Dictionary<string, Object> d = dict.Dictionary;
            Object o = null;

            if (d.TryGetValue("urn", out o))
            {
                Urn = o as string;
            }
            if (d.TryGetValue("role", out o))
            {
                Role = o as string;
            }
            if (d.TryGetValue("name", out o))
            {
                Name = o as string;
            }
            if (d.TryGetValue("mime", out o))
            {
                Mime = o as string;
            }
            if (d.TryGetValue("guid", out o))
            {
                Guid = o as string;
            }
            if (d.TryGetValue("type", out o))
            {
                Type = o as string;
            }
            if (d.TryGetValue("status", out o))
            {
                Status = o as string;
            }
            if (d.TryGetValue("progress", out o))
            {
                Progress = o as string;
            }
        }
    }
}
