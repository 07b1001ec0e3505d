/*
 * Exposes a COM-visible class under the GUID that Guids lists as CGUID_Units, implementing
 * IUnitsCOM with a Format method that takes a number and format options and a Value method that
 * takes formatted text.
 */
using System;
using Autodesk.REX.Framework;
using System.Runtime.InteropServices;

namespace Autodesk.REX.Loader
{
    [Guid("FCE78039-4148-4F86-8C40-75C2FC628809")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IUnitsCOM))]
    [ComVisible(true)]
    public class Units : IUnitsCOM
    {
        public string Format(double Value, UnitsFormatTypes Format, bool Exponential, double Precision, double Power)
        {
            return "";
        }

        public double Value(string FormatedValue, UnitsFormatTypes Format)
        {
            return 0.0;
        }
    }
}
