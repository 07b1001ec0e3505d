// Stand-in for REX.Mathematics.REXCalculator of the modules' mathematics library: evaluates an
// arithmetic expression (numbers, + - * / ^, unary minus, parentheses) as the unit formulas need.
using System;
using System.Globalization;

namespace REX.Mathematics
{
    public class REXCalculator
    {
        public static readonly REXCalculator Calculator = new REXCalculator();

        private string text;
        private int pos;
        private string separator;

        /// <summary>The value of the expression; numbers use the given decimal separator.</summary>
        public double CountExpression(string expression, string decimalSeparator)
        {
            lock (this)
            {
                text = expression.Replace(" ", "");
                pos = 0;
                separator = string.IsNullOrEmpty(decimalSeparator) ? "." : decimalSeparator;
                double value = Sum();
                if (pos != text.Length) throw new FormatException("Unexpected '" + text[pos] + "' in " + expression);
                return value;
            }
        }

        private double Sum()
        {
            double value = Product();
            while (pos < text.Length && (text[pos] == '+' || text[pos] == '-'))
                value = text[pos++] == '+' ? value + Product() : value - Product();
            return value;
        }

        private double Product()
        {
            double value = Power();
            while (pos < text.Length && (text[pos] == '*' || text[pos] == '/'))
                value = text[pos++] == '*' ? value * Power() : value / Power();
            return value;
        }

        private double Power()
        {
            double value = Unary();
            if (pos < text.Length && text[pos] == '^')
            {
                pos++;
                value = Math.Pow(value, Power());
            }
            return value;
        }

        private double Unary()
        {
            if (pos < text.Length && (text[pos] == '-' || text[pos] == '+'))
                return text[pos++] == '-' ? -Unary() : Unary();
            if (pos < text.Length && text[pos] == '(')
            {
                pos++;
                double value = Sum();
                if (pos >= text.Length || text[pos] != ')') throw new FormatException("Missing ')' in " + text);
                pos++;
                return value;
            }
            int start = pos;
            while (pos < text.Length && (char.IsDigit(text[pos]) || string.CompareOrdinal(text, pos, separator, 0, separator.Length) == 0 || text[pos] == 'E' || text[pos] == 'e'
                || ((text[pos] == '-' || text[pos] == '+') && pos > start && (text[pos - 1] == 'E' || text[pos - 1] == 'e'))))
                pos += string.CompareOrdinal(text, pos, separator, 0, separator.Length) == 0 ? separator.Length : 1;
            if (start == pos) throw new FormatException("Number expected in " + text);
            return double.Parse(text.Substring(start, pos - start).Replace(separator, "."), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}

namespace REX.Mathematics
{
    /// <summary>Stand-in for REX.Mathematics.REXConversion: a value written with the decimals its precision gives.</summary>
    public static class REXConversion
    {
        private static int Decimals(double precision)
        {
            if (precision <= 0 || precision >= 1) return 0;
            return Math.Min(15, (int)Math.Round(-Math.Log10(precision)));
        }

        /// <summary>Mode 0 (size) and 1 (distance) are written as plain decimals.</summary>
        public static string Format(double value, double precision, int mode)
        {
            return value.ToString("F" + Decimals(precision), CultureInfo.CurrentCulture);
        }

        public static string Format(double value, double precision, bool exponential, bool groups)
        {
            if (exponential) return value.ToString("E" + Decimals(precision), CultureInfo.CurrentCulture);
            return value.ToString((groups ? "N" : "F") + Decimals(precision), CultureInfo.CurrentCulture);
        }
    }
}
