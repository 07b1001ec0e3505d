/*
 * Links a REX unit control to a Revit document's unit settings. Numbers are taken in the
 * document's display unit for the spec in Unit, converted to internal units and formatted by
 * Revit. Typed text is parsed by Revit and converted back to that display unit. Both properties
 * must be set before any call.
 */
using System;
using Autodesk.Revit.DB;
using REX.Controls;

namespace REX.Common
{
    class RevitUnitBody : UnitBody
    {
        public Autodesk.Revit.DB.ForgeTypeId Unit { get; set; }

        public Autodesk.Revit.DB.Document RevitDocument { get; set; }

        public override string Format(double val)
        {
            // The display unit is read from the document on every call, so changes to the project
            // units take effect at once.
            Autodesk.Revit.DB.ForgeTypeId u = RevitDocument.GetUnits().GetFormatOptions(Unit).GetUnitTypeId();
            double v = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(val, u);
            // This division and the multiplication in Validate undo each other, so a formatted
            // value parses back to the same number.
            if (u == Autodesk.Revit.DB.UnitTypeId.FeetFractionalInches) { v /= 12.0; }
            return Autodesk.Revit.DB.UnitFormatUtils.Format(RevitDocument.GetUnits(), Unit, v, false);
        }

        /// <summary>
        /// The unit flag is ignored, and Revit's own formatting decides whether a unit symbol is
        /// shown.
        /// </summary>
        public override string Format(double val, bool unit)
        {
            return Format(val);
        }

        public override double Validate(string str, bool checkRange)
        {
            // Blank input goes to the base class instead of Revit's parser.
            if (str.Trim().Length == 0)
                return base.Validate(str, checkRange);

            double rval;
            if (Autodesk.Revit.DB.UnitFormatUtils.TryParse(RevitDocument.GetUnits(), Unit, str, out rval))
            {
                Autodesk.Revit.DB.ForgeTypeId u = RevitDocument.GetUnits().GetFormatOptions(Unit).GetUnitTypeId();
                double v = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rval, u);
                if (u == Autodesk.Revit.DB.UnitTypeId.FeetFractionalInches) { v *= 12.0; }
                if (checkRange)
                    CheckRange(v);
                return v;
            }
            else
            {
                // Text Revit cannot parse throws, so callers must catch this exception.
                throw new System.Exception("not validated");
            }
        }

        /// <summary>
        /// Values pass through without rounding.
        /// </summary>
        public override double Round(double val)
        {
            return val;
        }
    }
}
