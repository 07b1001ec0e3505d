/*
 * Declares enumerations for failure categories, linear length units, and whether a boundary is an
 * outer edge or a void.
 */
using System;
using Autodesk.Revit.DB;

namespace SiteLinker
{
    public enum ErrorType
    {
        InvalidXML,
        NoValidSurface,
        NoValidRefPoint,
        PathTooLong,
        DCError,
        Unknown,
    }

    public enum LinearUnit
    {
        Foot,
        USSurveyFoot,
        Inch,
        Yard,
        Mile,
        Millimeter,
        Centimeter,
        Meter,
        Kilometer,
        Decimeter
    }

    public enum BoundaryType
    {
        Outer,
        Void,
        Unknown
    }

}
