/*
 * Reads one output resource entry. The base constructor parses role, guid, type and status, and
 * this one then adds urn and mime. Each of these two is left null when its key is absent or its
 * value is not a string.
 */
using System;
using System.Collections.Generic;
using Autodesk.Forge.Model;

namespace Autodesk.CoordinationModelDB.Derivatives
{
    public class DerivativeResource:DerivativeItem
    {
        public string Urn { get; set; }
        public string Mime { get; set; }

        public DerivativeResource() { }

        public DerivativeResource(DynamicDictionary dd) : base(dd)
        {
            Dictionary<string, Object> d = dd.Dictionary;
            Object o = null;

            if (d.TryGetValue("urn", out o))
            {
                Urn = o as string;
            }
            if (d.TryGetValue("mime", out o))
            {
                Mime = o as string;
            }
        }
    }
}
