// Stand-in for REX.Controls.UnitBody of the modules' controls library: how a unit-aware edit control
// formats, parses, range-checks and rounds its value. A host may give its own body (see the edit
// control's external unit body).
using System;
using System.Globalization;

namespace REX.Controls
{
    public class UnitBody
    {
        public double Minimum { get; set; } = double.MinValue;
        public double Maximum { get; set; } = double.MaxValue;
        public int Precision { get; set; } = 2;

        public virtual string Format(double val)
        {
            return Round(val).ToString(CultureInfo.CurrentCulture);
        }

        public virtual string Format(double val, bool unit)
        {
            return Format(val);
        }

        /// <summary>Parses the text (current culture); throws when it is no number or out of range.</summary>
        public virtual double Validate(string str, bool checkRange)
        {
            double value;
            if (!double.TryParse(str, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                throw new FormatException("not validated");
            if (checkRange) CheckRange(value);
            return value;
        }

        public virtual void CheckRange(double val)
        {
            if (val < Minimum || val > Maximum) throw new ArgumentOutOfRangeException("val", val, "out of range");
        }

        public virtual double Round(double val)
        {
            return Math.Round(val, Precision);
        }
    }
}
