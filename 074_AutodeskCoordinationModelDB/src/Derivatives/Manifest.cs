/*
 * Builds the top-level manifest from a DynamicDictionary. Seven string fields are copied, and each
 * nested dictionary under "derivatives" becomes one Derivative in Derivatives. Entries that are
 * not dictionaries are skipped.
 */
using System;
using System.Collections.Generic;
using Autodesk.Forge.Model;

namespace Autodesk.CoordinationModelDB.Derivatives
{
    public class Manifest
    {
        public string Urn { get; set; } = "";
        public List<Derivative> Derivatives { get; set; } = new List<Derivative>();
        public string HasThumbnail { get; set; } = "";
        public string Progress { get; set; } = "";
        public string Type { get; set; } = "";
        public string Region { get; set; } = "";
        public string Version { get; set; } = "";
        public string Status { get; set; } = "";

        public Manifest () { }

        public Manifest (DynamicDictionary dict) {

            Dictionary<string, Object> d = dict.Dictionary;
            Object o = null;

            // The TryGetValue result is not checked. On a missing key the out value is set to
            // null, so the property becomes null and replaces its empty-string initializer. No
            // value carries over from the previous lookup.
            d.TryGetValue("urn", out o);
            Urn = o as string;

            d.TryGetValue("hasThumbnail", out o);
            HasThumbnail = o as string;

            d.TryGetValue("progress", out o);
            Progress = o as string;

            d.TryGetValue("type", out o);
            Type = o as string;

            d.TryGetValue("region", out o);
            Region = o as string;

            d.TryGetValue("version", out o);
            Version = o as string;

            d.TryGetValue("status", out o);
            Status = o as string;

            d.TryGetValue("derivatives", out o);
            // A missing key or a non-dictionary value gives null here, which leaves Derivatives as
            // the empty list.
            DynamicDictionary dd = o as DynamicDictionary;

            if (dd != null)
            {
                foreach (var kv in dd.Items())
                {
                    DynamicDictionary d1 = kv.Value as DynamicDictionary;
                    if ( d1 != null)
                    {
                        this.Derivatives.Add(new Derivative(d1));
                    }
                }
            }
        }
    }
}
