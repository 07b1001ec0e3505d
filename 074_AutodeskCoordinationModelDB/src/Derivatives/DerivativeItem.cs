/*
 * Holds the fields shared by derivative entries and reads them from a DynamicDictionary, turning
 * the textual role into an enum. DerivativeGeometry and DerivativeResource call this constructor
 * before reading their own keys.
 */
using System;
using System.Collections.Generic;
using Autodesk.Forge.Model;

namespace Autodesk.CoordinationModelDB.Derivatives
{
    public class DerivativeItem
    {
        public enum DerivativeItemRole
        {
            kAutodesk_CloudPlatform_PropertyDatabase,
            kAutodesk_GARDENIA_ModelData,
            k3d,
            kThumbnail,
            kOther
        }

        /// <summary>
        /// Role strings the constructor recognises; kOther has no entry, which is why it is the
        /// default of Role and the fallback.
        /// </summary>
        private Dictionary<DerivativeItemRole, string> DIRNames = new Dictionary<DerivativeItemRole, string>
        {
            {DerivativeItemRole.kAutodesk_CloudPlatform_PropertyDatabase, "Autodesk.CloudPlatform.PropertyDatabase"},
            {DerivativeItemRole.kAutodesk_GARDENIA_ModelData, "Autodesk.GARDENIA.ModelData"},
            {DerivativeItemRole.k3d, "3d"},
            {DerivativeItemRole.kThumbnail, "thumbnail"}
        };

        public DerivativeItemRole Role { get; set; } = DerivativeItemRole.kOther;
        public string Guid { get; set; } = "";
        public string Type { get; set; } = "";
        public string Status { get; set; } = "";

        public DerivativeItem () { }

        public DerivativeItem (DynamicDictionary dict)
        {
            Dictionary<string, Object> d = dict.Dictionary;
            Object o = null;

            if (d.TryGetValue("role", out o))
            {
                foreach (var dirname in DIRNames)
                {
                    // The match ignores case: "THUMBNAIL" gives kThumbnail. An unknown role such
                    // as "graphics", or a non-string value that the cast turns into null, matches
                    // nothing, so Role stays kOther.
                    if (string.Compare(dirname.Value, o as string, true) == 0)
                    {
                        Role = dirname.Key;
                        break;
                    }
                }
            }

            // Guid, Type and Status default to empty strings, but a key that is present with a
            // non-string value sets them to null.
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
        }

        /// <summary>
        /// Copies only the four shared fields from another item.
        /// </summary>
        public DerivativeItem (DerivativeItem other)
        {
            Role = other.Role;
            Guid = other.Guid;
            Type = other.Type;
            Status = other.Status;
        }
    }
}
