/*
 * Builds string ids for Revit elements, either the UniqueId or the numeric ElementId. An element
 * seen through a link instance is qualified with that link instance's own id.
 */
using Autodesk.Revit.DB;
using System;

namespace RVT2LMV
{
  public static class RevitIdUtils
  {
    delegate string IdGetterDelegate(Element e);
    static string GetUniqueId(Element e)
    {
      return e.UniqueId;
    }
    static string GetElementId(Element e)
    {
      return string.Format("{0}", ElementIdToInt64(e.Id));
    }

    /// <summary>
    /// A null element gives null. Without a link instance the element's id is returned as is; with
    /// one, the format is "&lt;link id&gt;/&lt;element id&gt;", for example "A/B" with UniqueIds or
    /// "12/345" with element ids.
    /// </summary>
    static string GenerateId(RevitLinkInstance linkInstance, Element element, IdGetterDelegate getId)
    {
      if (null == element)
        return null;

      if (linkInstance == null)
        return getId(element);

      string elementId = getId(element);
      string doc = getId(linkInstance);
      return string.Format("{0}/{1}", doc, elementId);
    }

    public static string GenerateGlobalUniqueId(RevitLinkInstance linkInstance, Element element)
    {
      return GenerateId(linkInstance, element, GetUniqueId);
    }

    public static string GenerateGlobalElementId(RevitLinkInstance linkInstance, Element element)
    {
      return GenerateId(linkInstance, element, GetElementId);
    }

    /// <summary>
    /// Throws on a null id and otherwise widens the 32-bit IntegerValue.
    /// </summary>
    public static Int64 ElementIdToInt64(this ElementId eId)
    {
      if (eId == null)
      {
        throw new ArgumentNullException("eId");
      }
        return eId.IntegerValue;
    }

    /// <summary>
    /// The value is cast to int before the ElementId is built.
    /// </summary>
    public static ElementId Int64ToElementId(Int64 val)
    {
      return new ElementId((int)val);
    }
  }
}
