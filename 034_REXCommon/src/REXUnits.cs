/*
 * Converts numeric values between base, display and interface representations and turns them into
 * text, passing each call on to the IREXUnits object assigned through UnitsBase. Overloads taking
 * an EUnitType first map it to a unit name with GetUnitName. When that name is empty they return
 * the input unchanged, or an empty string where a name is expected. While no units object is
 * assigned, numeric methods return their input and text methods return the unit name itself. D2I
 * and I2D each chain two conversions, display to base to interface and interface to base to
 * display, passing the power to both steps.
 */
using System;
using System.Windows.Controls;
using Autodesk.REX.Framework;

namespace REX.Common
{
    public class REXUnits:REXExtensionObject
    {
        /// <summary>
        /// Null until UnitsBase is set; the forwarding methods test it and return their input
        /// unchanged instead of calling through.
        /// </summary>
        IREXUnits UnitsBaseRef;
        public REXUnits(REXExtension Ext):base(Ext){}

        public IREXUnits UnitsBase
        {
            get { return UnitsBaseRef; }
            set { UnitsBaseRef = value; }
        }

        /// <summary>
        /// Converts an interface value to base, using the current product's type from the extension
        /// context as the interface type.
        /// </summary>
        public double BaseFromInterface(double InterfaceValue, string UnitName, double Power)
        {
            return Base(InterfaceValue, UnitName, Power, ThisExtension.Context.Product.Type);
        }
        public double BaseFromInterface(double InterfaceValue, EUnitType UnitType)
        {
            var UnitName = GetUnitName(UnitType);
            // Power 1 is used, so the plain unit applies; an unmapped type returns the value as
            // given.
            if (UnitName != "") return BaseFromInterface(InterfaceValue, UnitName, 1);
            else return InterfaceValue;
        }
        public string DisplayText(double DisplayValue, EUnitType UnitType, bool Unit)
        {
            return DisplayText(DisplayValue, UnitType, 1, Unit);
        }
        /// <summary>
        /// With no unit name the value is printed with the default double ToString, not through the
        /// units formatter.
        /// </summary>
        public string DisplayText(double DisplayValue, EUnitType UnitType, int Power, bool Unit)
        {
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return DisplayText(DisplayValue, UnitName, Power, Unit);
            else return DisplayValue.ToString();
        }
        public string DisplayText(double DisplayValue, string UnitName, int Power, bool Unit)
        {
            string S = DisplayValue.ToString();
            // Unlike the other methods, this reads UnitsBase without a null test, so a units
            // object must be assigned before this overload is called.
            UnitsBase.DisplayType(UnitName);
            // The text comes from the units formatter. When Unit is true, the power-aware display
            // name follows after one space, so a formatted "2.50" with the name "m" gives "2.50
            // m".
            S = FormatDisplayValue(UnitName, DisplayValue, (double)Power);
            if (Unit)
            {
                S = S + " " + DisplayName(UnitName, (double)Power);
            }
            return S;
        }
        /// <summary>
        /// Converts the base value to display units first, then formats that display value,
        /// applying the same power in both steps.
        /// </summary>
        public string DisplayTextFromBase(double BaseValue, string UnitName, int Power, bool Unit)
        {
            double S = Display(BaseValue, UnitName, (double)Power);
            return DisplayText(S, UnitName, Power, Unit);
        }
        /// <summary>
        /// Power 1 is implied in both the conversion and the formatting.
        /// </summary>
        public string DisplayTextFromBase(double BaseValue, EUnitType UnitType, bool Unit)
        {
            double S = Display(BaseValue, UnitType);
            return DisplayText(S, UnitType, Unit);
        }
        public string DisplayTextFromBase(double BaseValue, EUnitType UnitType, int Power, bool Unit)
        {
            double S = Display(BaseValue, UnitType, Power);
            return DisplayText(S, UnitType, Power, Unit);
        }
        public string FormatDisplayValue(EUnitType UnitType, double Value)
        {
            var UnitName = GetUnitName(UnitType);
            // Without a units object this returns the unit name rather than the number. An
            // unmapped type returns an empty string.
            if (UnitsBaseRef == null) return UnitName;
            if (UnitName != "") return UnitsBaseRef.FormatDisplayValue(UnitName, Value);

            else return UnitName;
        }
        public string FormatDisplayValue(EUnitType UnitType, double Value, double Power)
        {
            var UnitName = GetUnitName(UnitType);
            if (UnitsBaseRef == null) return UnitName;
            if (UnitName != "") return UnitsBaseRef.FormatDisplayValue(UnitName, Value, Power);
            else return UnitName;
        }
        public string FormatDisplayValue(string UnitName, double Value)
        {
            if (UnitsBaseRef == null) return UnitName;
            return UnitsBaseRef.FormatDisplayValue(UnitName, Value);
        }
        public string FormatDisplayValue(string UnitName, double Value, double Power)
        {
            if (UnitsBaseRef == null) return UnitName;
            return UnitsBaseRef.FormatDisplayValue(UnitName, Value, Power);
        }
        /// <summary>
        /// The int power is widened to double for the string-based overload.
        /// </summary>
        public double Display(double BaseValue, EUnitType UnitType, int Power)
        {
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return Display(BaseValue, UnitName, (double)Power);
            else return BaseValue;
        }
        public double Display(double BaseValue, EUnitType UnitType)
        {
            return Display(BaseValue, UnitType, 1);
        }
        public double Display(double BaseValue, string UnitName)
        {
            if (UnitsBaseRef == null) return BaseValue;
            return UnitsBaseRef.Display(BaseValue, UnitName);
        }
        public double Display(double BaseValue, string UnitName, double Power)
        {
            if (UnitsBaseRef == null) return BaseValue;
            return UnitsBaseRef.Display(BaseValue, UnitName, Power);
        }
        /// <summary>
        /// Display-to-base direction. The Base overloads that take an interface type or interface
        /// name instead convert from an interface value.
        /// </summary>
        public double Base(double DisplayValue, EUnitType UnitType, int Power)
        {
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return Base(DisplayValue, UnitName, (double)Power);
            else return DisplayValue;
        }
        public double Base(double DisplayValue, EUnitType UnitType)
        {
            return Base(DisplayValue, UnitType, 1);
        }
        public double Base(double DisplayValue, string UnitName)
        {
            if (UnitsBaseRef == null) return DisplayValue;
            return UnitsBaseRef.Base(DisplayValue, UnitName);
        }
        public double Base(double DisplayValue, string UnitName, double Power)
        {
            if (UnitsBaseRef == null) return DisplayValue;
            return UnitsBaseRef.Base(DisplayValue, UnitName, Power);
        }
        /// <summary>
        /// Base-to-interface direction, with the REXInterfaceType selecting the target
        /// representation; an unmapped type returns the base value unchanged.
        /// </summary>
        public double Interface(double BaseValue, EUnitType UnitType, int Power, REXInterfaceType InterfaceType)
        {
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return Interface(BaseValue, UnitName, (double)Power, InterfaceType);
            else return BaseValue;
        }
        public double Interface(double BaseValue, EUnitType UnitType, REXInterfaceType InterfaceType)
        {
            return Interface(BaseValue, UnitType, 1, InterfaceType);
        }
        /// <summary>
        /// Uses the current product's type from the extension context as the interface type, with
        /// power 1.
        /// </summary>
        public double Interface(double BaseValue, EUnitType UnitType)
        {
            return Interface(BaseValue, UnitType, ThisExtension.Context.Product.Type);
        }
        public double Interface(double BaseValue, string UnitName, REXInterfaceType InterfaceType)
        {
            if (UnitsBaseRef == null) return BaseValue;
            return UnitsBaseRef.Interface(BaseValue, UnitName, InterfaceType);
        }
        public double Interface(double BaseValue, string UnitName, double Power, REXInterfaceType InterfaceType)
        {
            if (UnitsBaseRef == null) return BaseValue;
            return UnitsBaseRef.Interface(BaseValue, UnitName, Power, InterfaceType);
        }
        /// <summary>
        /// Here the interface is named by a string instead of a REXInterfaceType value.
        /// </summary>
        public double Interface(double BaseValue, string UnitName, string InterfaceName)
        {
            if (UnitsBaseRef == null) return BaseValue;
            return UnitsBaseRef.Interface(BaseValue, UnitName, InterfaceName);
        }
        public double Interface(double BaseValue, string UnitName, double Power, string InterfaceName)
        {
            if (UnitsBaseRef == null) return BaseValue;
            return UnitsBaseRef.Interface(BaseValue, UnitName, Power, InterfaceName);
        }
        /// <summary>
        /// The units object is checked before the name lookup, so both a missing object and an
        /// unmapped type return the input.
        /// </summary>
        public double Base(double InterfaceValue, EUnitType UnitType, REXInterfaceType Interface)
        {
            if (UnitsBaseRef == null) return InterfaceValue;
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return UnitsBaseRef.Base(InterfaceValue, UnitName, Interface);
            else return InterfaceValue;
        }
        public double Base(double InterfaceValue, EUnitType UnitType, double Power, REXInterfaceType Interface)
        {
            if (UnitsBaseRef == null) return InterfaceValue;
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return UnitsBaseRef.Base(InterfaceValue, UnitName, Power, Interface);
            else return InterfaceValue;
        }
        public double Base(double InterfaceValue, string UnitName, REXInterfaceType Interface)
        {
            if (UnitsBaseRef == null) return InterfaceValue;
            return UnitsBaseRef.Base(InterfaceValue, UnitName, Interface);
        }
        public double Base(double InterfaceValue, string UnitName, double Power, REXInterfaceType Interface)
        {
            if (UnitsBaseRef == null) return InterfaceValue;
            return UnitsBaseRef.Base(InterfaceValue, UnitName, Power, Interface);
        }
        public double Base(double InterfaceValue, string UnitName, string InterfaceName)
        {
            if (UnitsBaseRef == null) return InterfaceValue;
            return UnitsBaseRef.Base(InterfaceValue, UnitName, InterfaceName);
        }
        public double Base(double InterfaceValue, string UnitName, double Power, string InterfaceName)
        {
            if (UnitsBaseRef == null) return InterfaceValue;
            return UnitsBaseRef.Base(InterfaceValue, UnitName, Power, InterfaceName);
        }
        /// <summary>
        /// Converts between two unit definitions within a category; without a units object the
        /// value passes through unchanged.
        /// </summary>
        public double Calculate(double Value, double Power, string CategoryName, string FromDefinition, string ToDefinition)
        {
            if (UnitsBaseRef == null) return Value;
            
            return UnitsBaseRef.Calculate(Value, Power, CategoryName, FromDefinition, ToDefinition);
        }
        /// <summary>
        /// The mapped unit name is passed as the category name to the string overload.
        /// </summary>
        public double Calculate(double Value, double Power, EUnitType UnitType, string FromDefinition, string ToDefinition)
        {
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return Calculate(Value, Power, UnitName, FromDefinition, ToDefinition);
            else return Value;
        }
        /// <summary>
        /// CalculateFromBase and CalculateToBase convert relative to the base unit, so only the
        /// other definition is named.
        /// </summary>
        public double CalculateFromBase(double Value, double Power, string ToDefinition)
        {
            if (UnitsBaseRef == null) return Value;
            return UnitsBaseRef.CalculateFromBase(Value, Power, ToDefinition);
        }
        public double CalculateToBase(double Value, double Power, string FromDefinition)
        {
            if (UnitsBaseRef == null) return Value;
            return UnitsBaseRef.CalculateToBase(Value, Power, FromDefinition);
        }
        /// <summary>
        /// Unmapped types give an empty string here, whereas the string overloads return the unit
        /// name itself when no units object is set.
        /// </summary>
        public string DisplayName(EUnitType UnitType)
        {
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return DisplayName(UnitName, 1);
            else return "";
        }
        public string DisplayName(EUnitType UnitType, int Power)
        {
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return DisplayName(UnitName, Power);
            else return "";
        }
        public string DisplayName(string UnitName)
        {
            if (UnitsBaseRef == null) return UnitName;
            return UnitsBaseRef.DisplayName(UnitName);
        }
        public string DisplayName(string UnitName, double Power)
        {
            if (UnitsBaseRef == null) return UnitName;
            return UnitsBaseRef.DisplayName(UnitName, Power);
        }
        public string DisplayName(EUnitType UnitType, bool ForceReturn)
        {
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return DisplayName(UnitName, 1, ForceReturn);
            else return "";
        }
        public string DisplayName(EUnitType UnitType, int Power, bool ForceReturn)
        {
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return DisplayName(UnitName, Power, ForceReturn);
            else return "";
        }
        /// <summary>
        /// The ForceReturn overloads need the units object to implement IREXUnits2; the explicit
        /// cast throws InvalidCastException otherwise.
        /// </summary>
        public string DisplayName(string UnitName, bool ForceReturn)
        {
            if (UnitsBaseRef == null) return UnitName;
            IREXUnits2 UnitsBase2 = (IREXUnits2)UnitsBaseRef;
            if (UnitsBase2 == null) return UnitName;
            return UnitsBase2.DisplayName(UnitName, ForceReturn);
        }
        public string DisplayName(string UnitName, double Power, bool ForceReturn)
        {
            if (UnitsBaseRef == null) return UnitName;
            IREXUnits2 UnitsBase2 = (IREXUnits2)UnitsBaseRef;
            if (UnitsBase2 == null) return UnitName;
            return UnitsBase2.DisplayName(UnitName, Power, ForceReturn);
        }
        /// <summary>
        /// Falls back to REX_uSystemEnglishIso when the type has no unit name or no units object is
        /// assigned.
        /// </summary>
        public REXUnitsSystemType DisplayUnitSystem(EUnitType UnitType)
        {
            var UnitName = GetUnitName(UnitType);
            if (UnitName != "") return DisplayUnitSystem(UnitName);
            else return REXUnitsSystemType.REX_uSystemEnglishIso;
        }
        public REXUnitsSystemType DisplayUnitSystem(string UnitName)
        {
            if (UnitsBaseRef == null) return REXUnitsSystemType.REX_uSystemEnglishIso;
            IREXUnits2 UnitsBase2 = (IREXUnits2)UnitsBaseRef;
            if (UnitsBase2 == null) return REXUnitsSystemType.REX_uSystemEnglishIso;
            return UnitsBase2.DisplayUnitSystem(UnitName);
        }
        /// <summary>
        /// Without a units object the given unit name is returned as its own base name.
        /// </summary>
        public string BaseName(string UnitName)
        {
            if (UnitsBaseRef == null) return UnitName;
            return UnitsBaseRef.BaseName(UnitName);
        }
        /// <summary>
        /// Display to interface in two steps. Base(Value, UnitName) turns the display value into a
        /// base value, and Interface converts that to the interface representation, with the same
        /// unit name used in both calls.
        /// </summary>
        public double D2I(double Value, string UnitName, REXInterfaceType InterfaceType)
        {
            return Interface(Base(Value, UnitName), UnitName, InterfaceType);
        }
        public double D2I(double Value, string UnitName, double Power, REXInterfaceType InterfaceType)
        {
            return Interface(Base(Value, UnitName, Power), UnitName, Power, InterfaceType);
        }
        public double D2I(double Value, string UnitName, string InterfaceName)
        {
            return Interface(Base(Value, UnitName), UnitName, InterfaceName);
        }
        public double D2I(double Value, string UnitName, double Power, string InterfaceName)
        {
            return Interface(Base(Value, UnitName, Power), UnitName, Power, InterfaceName);
        }
        /// <summary>
        /// Reverse of D2I. The three-argument Base treats Value as an interface value and converts
        /// it to base, then Display converts that base value for display.
        /// </summary>
        public double I2D(double Value, string UnitName, REXInterfaceType InterfaceType)
        {
            return Display(Base(Value, UnitName, InterfaceType), UnitName);
        }
        public double I2D(double Value, string UnitName, double Power, REXInterfaceType InterfaceType)
        {
            return Display(Base(Value, UnitName, Power, InterfaceType), UnitName, Power);
        }
        public double I2D(double Value, string UnitName, string InterfaceName)
        {
            return Display(Base(Value, UnitName, InterfaceName), UnitName);
        }
        public double I2D(double Value, string UnitName, double Power, string InterfaceName)
        {
            return Display(Base(Value, UnitName, Power, InterfaceName), UnitName, Power);
        }

        /// <summary>
        /// Maps an enum value to a unit name by its member name: the text after the first
        /// underscore gets the prefix "UC_", so a member named A_Length would give UC_Length.
        /// </summary>
        public static string GetUnitName(EUnitType u)
        {
            // For a value with no named member GetName returns null, and the IndexOf call then
            // throws NullReferenceException.
            string s = Enum.GetName(typeof(EUnitType), u);
            int fpos = s.IndexOf('_');
            // A name without an underscore, or one starting with it at index 0, gives an empty
            // string, which callers treat as no unit.
            if (fpos > 0)
            {
                string rightPart = s.Substring(fpos + 1);
                return "UC_" + rightPart;
            }
            else return "";
        }
    }
}
