/*
 * Declares COM-visible unit formatting types: a format enum, an interface that turns a number into
 * formatted text and parses text back using the same format enum, and a proxy exposing a settable
 * application object.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.REX.Loader
{
   [ComVisible(true)]
   [Guid("E2D6A3DB-D2D6-4065-BB36-7F4C3A0BBC03")]
   public enum UnitsFormatTypes
   {
      Text = 0,
      Decimal = 1,
      ImperialFractionalInches = 2,
      ImperialFractionalFeetInches = 3
   }

   [ComVisible(true)]
   [Guid("D157C920-3CFA-41D4-8B34-EF3176B47BD7")]
   public interface IUnitsCOM
   {
      string Format(double Value, UnitsFormatTypes Format, bool Exponential, double Precision, double Power);
      double Value(string FormatedValue, UnitsFormatTypes Format);
   }

   [ComVisible(true)]
   [Guid("802E1291-207D-4CFE-AA36-0A82E981C693")]
   public interface IRexApplicationProxy
   {
      Object ApplicationObject { get; set; }
   }
}
