/*
 * Parses one derivative entry of a model derivative manifest from a DynamicDictionary into string
 * fields and a list of typed children. Each child dictionary goes through FromDictionary, which
 * builds a geometry or resource item from its "type" value.
 */
using System;
using System.Collections.Generic;

using Autodesk.Forge.Model;


namespace Autodesk.CoordinationModelDB.Derivatives;

public class Derivative
{
    public string HasThumbnail { get; set; } = "";
    public string Name { get; set; } = "";
    public string Progress { get; set; } = "";
    public string OutputType { get; set; } = "";
    public string Status { get; set; } = "";
    public List<DerivativeItem> Children { get; set; } = new List<DerivativeItem>();

    public Derivative()
    {
    }

    // Construct object
    public Derivative(DynamicDictionary dict)
    {
        var jsonDictionary = dict.Dictionary;

        // A missing key keeps the "" default, while a present value that is not a string sets the
        // property to null.
        if (jsonDictionary.TryGetValue("hasThumbnail", out object val))
        {
            HasThumbnail = val as string;
        }
        if (jsonDictionary.TryGetValue("name", out val))
        {
            Name = val as string;
        }
        if (jsonDictionary.TryGetValue("progress", out val))
        {
            Progress = val as string;
        }
        if (jsonDictionary.TryGetValue("outputType", out val))
        {
            OutputType = val as string;
        }
        if (jsonDictionary.TryGetValue("status", out val))
        {
            Status = val as string;
        }

        // Entries of "children" that are not dictionaries, or that have no "type" key, are
        // skipped.
        if (jsonDictionary.TryGetValue("children", out val))
        {
            DynamicDictionary propDict = val as DynamicDictionary;
            if (propDict != null)
            {
                foreach (var kvp in propDict.Items())
                {
                    if (kvp.Value is DynamicDictionary prop)
                    {
                        var derivativeItem = Derivative.FromDictionary(prop);
                        if (derivativeItem != null)
                        {
                            Children.Add(derivativeItem);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns a DerivativeGeometry when "type" is the string "geometry" and a DerivativeResource
    /// for any other type, including a non-string one. Returns null when the key is absent.
    /// </summary>
    public static DerivativeItem FromDictionary(DynamicDictionary dd)
    {
        DerivativeItem retVal = null;

        if (dd.Dictionary.TryGetValue("type", out object typeValue))
        {
            var strType = typeValue as string;
            if (strType != null && strType == "geometry")
            {
                retVal = new DerivativeGeometry(dd);
            }
            else
            {
                retVal = new DerivativeResource(dd);
            }
        }
        return retVal;
    }
}
