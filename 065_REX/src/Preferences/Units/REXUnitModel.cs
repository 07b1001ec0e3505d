/*
 * Object model for units and for definitions derived from them, with conversion between displayed
 * and base values and name formatting. A unit belongs to a group and carries a coefficient or a
 * pair of formulas. REXDefinitionItems joins two REXDefinitionItem operands with an operator; each
 * operand holds a unit set or a nested REXDefinitionItems, so a definition forms an expression
 * tree that Coefficient, Base, Output and Name walk recursively. CopyTo deep-copies the tree. The
 * SetFrom and EqualsTo overloads taking a List<REXUnitSet> consume that list from the front, First
 * before Second, one entry per unit-set leaf.
 */
using Autodesk.REX.Framework;
using REX.Mathematics;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace REX.Preferences.Units
{
	/// <summary>
	/// Represents system
	/// </summary>
	class REXSystem
	{
		public string Name = null;
	}

	/// <summary>
	/// Represents function and reverse function system of coefficient
	/// </summary>
	class REXUnitConversion
	{
		/// <summary>
		/// Factor relative to the group's base unit. REXUnitGroup.Base picks the unit whose factor
		/// is exactly 1, and REXDefinitionItems.Coefficient multiplies these factors through a
		/// definition.
		/// </summary>
		public double Coefficient = 0;

		/// <summary>
		/// Expressions in %x that take priority over Coefficient: Output evaluates Formula and Base
		/// evaluates RevFormula, each after substituting the value for %x.
		/// </summary>
		public string Formula = null;
		public string RevFormula = null;
	}

	/// <summary>
	/// Represents affiliation of unit to system of definition
	/// </summary>
	class REXSystemConversion : REXUnitConversion
	{
		public REXSystem System = null;
		public REXSystem ToSystem = null;
	}

	/// <summary>
	/// Represents unit group
	/// </summary>
	class REXUnitGroup
	{
		public string Name = null;

		public List<REXSystemConversion> Conversions = new List<REXSystemConversion>();
		public List<REXUnit> Units = new List<REXUnit>();

		/// <summary>
		/// Exponent that GetName appends to a unit's name when it isn't 1 and the unit has a
		/// UsesGroup.
		/// </summary>
		public double Power = 1;

		/// <summary>
		/// Get unit, that is base for its group
		/// </summary>
		/// <returns></returns>
		public REXUnit Base()
		{
			// First unit in list order whose Coefficient is exactly 1, or null if there is none.
			foreach (REXUnit Unit in Units)
			{
				if (Unit.Coefficient == 1)
				{
					return Unit;
				}
			}

			return null;
		}
	}

	/// <summary>
	/// Represents units
	/// </summary>
	class REXUnit : REXUnitConversion
	{
        public REXSystem System = null;
        public REXUnitGroup Group = null;
		public REXUnitGroup UsesGroup = null;

		public string Name = null;
		public string Display = null;

		/// <summary>
		/// Group must be set, because Group.Power is read before UsesGroup is checked. Each &amp;N;
		/// with an integer N is replaced by the character with code N; for example, Display
		/// "x&amp;65;y" gives "xAy".
		/// </summary>
		public string GetName()
		{
			if (Display != null && Display != "")
			{
				string text = Display;
				int posit = text.IndexOf("&", 0);
				while (posit >= 0)
				{
					int end = text.IndexOf(";", posit);
					// An '&' with no later ';', or with a non-numeric body, is left in the text.
					if (end > posit)
					{
						string number = text.Substring(posit + 1, end - posit - 1);
						int code = 0;
						if (int.TryParse(number, out code))
						{
							char newChar = (char)code;
							text = text.Replace("&" + number + ";", newChar.ToString());
						}
					}
					// The inserted character sits at posit, so the scan resumes just past it in
					// the shortened text.
					posit = text.IndexOf("&", posit + 1);
				}

				// Example: Power 2 with UsesGroup set turns "m" into "m2".
				if (Group.Power != 1 && UsesGroup != null)
				{
					text += Group.Power.ToString();
				}

				return text;
			}
			else if (Group.Power != 1 && UsesGroup != null)
			{
				return Name + Group.Power.ToString();
			}

			return Name;
		}
	}

	/// <summary>
	/// Represents group for categories
	/// </summary>
	class REXCategoryGroup
	{
		public string Name = null;
	}

	/// <summary>
	/// Represents set of units
	/// </summary>
	class REXUnitSet
	{
		#region Public
		
		public REXUnitGroup Group = null;
		public REXUnit Unit = null;
		/// <summary>
		/// Exponent applied to the unit's coefficient and appended to its name when it isn't 1.
		/// </summary>
		public int Power = 0;
        /// <summary>
        /// Read on list entries passed to SetFrom(List): only entries with this flag set hand over
        /// their Power.
        /// </summary>
        public bool IsPower = false;
		
		/// <summary>
		/// Copy this to param
		/// </summary>
		/// <param name="UnitSet"></param>
		public void CopyTo(ref REXUnitSet UnitSet)
		{
			if (UnitSet == null)
			{
				return;
			}

			// Group, Unit and Power are copied; IsPower is not.
			UnitSet.Group = Group;
			UnitSet.Unit = Unit;
			UnitSet.Power = Power;
		}

		/// <summary>
		/// Copy param to this
		/// </summary>
		/// <param name="UnitSet"></param>
		public void SetFrom(ref REXUnitSet UnitSet)
		{
			if (UnitSet == null)
			{
				return;
			}

			Group = UnitSet.Group;
			Unit = UnitSet.Unit;
			Power = UnitSet.Power;
		}

		/// <summary>
		/// Copy item from param to this
		/// </summary>
		/// <param name="Item"></param>
		public void SetFrom(ref List<REXUnitSet> Units)
		{
			if (Units == null)
			{
				return;
			}

			if (Units.Count == 0)
			{
				return;
			}

            // Takes the head of the list and removes it, so the caller's list shrinks by one entry
            // per leaf.
            Unit = Units[0].Unit;
			Group = Units[0].Group;
            if (Units[0].IsPower)
            {
                Power = Units[0].Power;
            }
			Units.Remove(Units[0]);
		}

		/// <summary>
		/// Returns true if param contains same items as this
		/// </summary>
		/// <param name="Item"></param>
		/// <returns></returns>
		public bool EqualsTo(ref List<REXUnitSet> Units)
		{
			if (Units == null)
			{
				return false;
			}

			if (Units.Count == 0)
			{
				return false;
			}

			bool Result = false;

			// Compares group names only. When Unit or its Group is null the result is false, and
			// the head entry is consumed either way.
			if (Unit != null && Unit.Group != null)
			{
				Result = (Group.Name == Units[0].Group.Name);
			}
			
			Units.Remove(Units[0]);

			return Result;
		}

		#endregion
	}

	/// <summary>
	/// Represents definition
	/// </summary>
	class REXDefinitionItem
	{
		#region Public

		public REXDefinitionItems Items = null;

		public REXUnitSet Unit = null;

		/// <summary>
		/// Copy this to param
		/// </summary>
		/// <param name="Item"></param>
		public void CopyTo(ref REXDefinitionItem Item)
		{
			if (Item == null)
			{
				return;
			}

			// Each branch gets a fresh object, so the copy shares no tree nodes with the source;
			// the REXUnit and REXUnitGroup references inside still point to the same objects.
			if (Items != null)
			{
				Item.Items = new REXDefinitionItems();
				Items.CopyTo(ref Item.Items);
			}

			if (Unit != null)
			{
				Item.Unit = new REXUnitSet();
				Unit.CopyTo(ref Item.Unit);
			}
		}

		/// <summary>
		/// Copy param to this
		/// </summary>
		/// <param name="UnitSet"></param>
		public void SetFrom(ref REXDefinitionItem Item)
		{
			if (Item == null)
			{
				return;
			}

			// Only branches that already exist on this side are filled; missing branches aren't
			// created from Item.
			if (Items != null)
			{
				Items.SetFrom(ref Item.Items);
			}

			if (Unit != null)
			{
				Unit.SetFrom(ref Item.Unit);
			}
		}

		/// <summary>
		/// Copy item from param to this
		/// </summary>
		/// <param name="Item"></param>
		public void SetFrom(ref List<REXUnitSet> Units)
		{
			if (Units == null)
			{
				return;
			}

			if (Units.Count == 0)
			{
				return;
			}

			if (Items != null)
			{
				Items.SetFrom(ref Units);
			}

			if (Unit != null)
			{
				Unit.SetFrom(ref Units);
			}
		}

		/// <summary>
		/// Returns true if param contains same items as this
		/// </summary>
		/// <param name="Item"></param>
		/// <returns></returns>
		public bool EqualsTo(ref List<REXUnitSet> Units)
		{
			if (Units == null)
			{
				return false;
			}

			if (Units.Count == 0)
			{
				return false;
			}

			bool Result = true;

			if (Items != null)
			{
				Result &= Items.EqualsTo(ref Units);
			}

			if (Unit != null)
			{
				Result &= Unit.EqualsTo(ref Units);
			}

			// A node with neither branch compares as false.
			if (Items == null && Unit == null)
			{
				Result = false;
			}

			return Result;
		}
	
		#endregion
	}

	/// <summary>
	/// Category
	/// </summary>
	class REXCategory
	{
		public List<REXDefinition> Definitions = new List<REXDefinition>();

        public REXCategoryGroup Group = null;

        public string Name = null;
        public string Data = null;
		public int Power = 0;
        public int ToPower = 0;
        public object ExternalUnitId = null;
	}

	/// <summary>
	/// Type of definitions
	/// </summary>
	class REXDefinition : REXDefinitionItems
	{
        public REXSystem System = null;
		public REXSystem DisplaySystem = null;

		public double Precision = 0;
		public double DefaultPrecision = 0;

		public bool Exponential = false;

		public REXUnitsDisplayTypes DisplayType;

		public void CopyTo(ref REXDefinition Def)
		{
			REXDefinitionItems Definition = Def as REXDefinitionItems;
			// The tree is copied through the base class. DisplaySystem isn't copied, and the
			// target's DefaultPrecision is set to 0.001 whatever this object holds.
			base.CopyTo(ref Definition);
			Def.System = System;
			Def.Precision = Precision;
			Def.Exponential = this.Exponential;
			Def.DisplayType = this.DisplayType;

			Def.DefaultPrecision = 0.001;
		}

		public void SetFrom(ref REXDefinition Def)
		{		
			REXDefinitionItems Definition = Def as REXDefinitionItems;
			base.SetFrom(ref Definition);
		}

		public void SetFrom(ref List<REXUnitSet> Units)
		{
			base.SetFrom(ref Units);
		}

		public bool EqualsTo(ref List<REXUnitSet> Units)
		{
			return base.EqualsTo(ref Units);
		}

		public string FormatOutputValue(double Value, bool ExponentialSettings, double Power)
		{
			// At power 1, Size and Distance use the overload with a 0 or 1 mode argument and
			// ignore both exponential flags; every other case uses exponential notation if either
			// flag is set.
			if (Power == 1 && this.DisplayType == REXUnitsDisplayTypes.Size)
			{
				return REXConversion.Format(Value, this.Precision, 0);
			}
			else if (Power == 1 && this.DisplayType == REXUnitsDisplayTypes.Distance)
			{
				return REXConversion.Format(Value, this.Precision, 1);
			}

			double Precision = this.Precision;
			// For a Size or Distance value with a power, DefaultPrecision replaces Precision.
			if (Power != 1)
			{
				if (this.DisplayType == REXUnitsDisplayTypes.Size || this.DisplayType == REXUnitsDisplayTypes.Distance)
				{
                    Precision = this.DefaultPrecision;
				}
			}

			return REXConversion.Format(Value, Precision, (ExponentialSettings || this.Exponential), true);
		}

		public override string OutputName(double Power)
		{
			if (Power != 1)
			{
				if (this.DisplayType == REXUnitsDisplayTypes.Size || this.DisplayType == REXUnitsDisplayTypes.Distance)
				{
					// The flag is forced on for the base call and then restored, so a Size or
					// Distance name with a power shows even when DisplayNameVisible is off.
					bool NameVisible = this.DisplayNameVisible;
					this.DisplayNameVisible = true;
					string Name = base.OutputName(Power);
					this.DisplayNameVisible = NameVisible;
					return Name;
				}
			}

			return base.OutputName(Power);
		}
	}

	/// <summary>
	/// Context category
	/// </summary>
	class REXContextCategory
	{
        public List<REXContextDefinition> Definitions = new List<REXContextDefinition>();

        public object Id = null;
        public string Data = null;
	}

	/// <summary>
	/// Context definition
	/// </summary>
	class REXContextDefinition : REXDefinition
	{
        public object Id = null;
    }

	/// <summary>
	/// Context definition connected with rule
	/// </summary>
	class REXDefinitionItems
	{
		#region Public

		/// <summary>
		/// When set, Name with Base false returns it instead of building the name from the
		/// operands.
		/// </summary>
		public string DisplayName = null;

		public REXDefinitionItem First = null;
		public string Operator = null;
		public REXDefinitionItem Second = null;

		/// <summary>
		/// Scales the combined coefficient; 0 means no scaling, not a zero factor.
		/// </summary>
		public double MainCoefficient = 1;

		public bool DisplayNameVisible = true;
	
		/// <summary>
		/// Copy this to param
		/// </summary>
		/// <param name="Item"></param>
		public virtual void CopyTo(ref REXDefinitionItems Item)
		{
			if (Item == null)
			{
				return;
			}

			Item.MainCoefficient = this.MainCoefficient;

			Item.DisplayName = this.DisplayName;

			if (this.First != null)
			{
				Item.First = new REXDefinitionItem();
				this.First.CopyTo(ref Item.First);
			}

			Item.Operator = this.Operator;

			if (this.Second != null)
			{
				Item.Second = new REXDefinitionItem();
				this.Second.CopyTo(ref Item.Second);
			}
		}
		
		/// <summary>
		/// Copy param to this
		/// </summary>
		/// <param name="UnitSet"></param>
		public virtual void SetFrom(ref REXDefinitionItems Item)
		{
			if (Item == null)
			{
				return;
			}

			if (First != null)
			{
				First.SetFrom(ref Item.First);
			}

			if (Second != null)
			{
				Second.SetFrom(ref Item.Second);
			}
		}

		/// <summary>
		/// Copy item from param to this
		/// </summary>
		/// <param name="Item"></param>
		public virtual void SetFrom(ref List<REXUnitSet> Units)
		{
			if (Units == null)
			{
				return;
			}

			if (Units.Count == 0)
			{
				return;
			}

			if (First != null)
			{
				First.SetFrom(ref Units);
			}

			if (Second != null)
			{
				Second.SetFrom(ref Units);
			}
		}

		/// <summary>
		/// Returns true if param contains same items as this
		/// </summary>
		/// <param name="Item"></param>
		/// <returns></returns>
		public bool EqualsTo(ref List<REXUnitSet> Units)
		{
			if (Units == null)
			{
				return false;
			}

			if (Units.Count == 0)
			{
				return false;
			}

			bool Result = true;

			if (First != null)
			{
				Result &= First.EqualsTo(ref Units);
			}

			if (Second != null)
			{
				Result &= Second.EqualsTo(ref Units);
			}

			if (First == null && Second == null)
			{
				Result = false;
			}

			return Result;
		}

		/// <summary>
		/// Cofficient
		/// </summary>
		public double Coefficient
		{
			// Example: First is a unit with coefficient 1000 and power 2, Operator is "/", and
			// Second has coefficient 60: 1000^2 / 60 ≈ 16666.67, then times MainCoefficient 1. An
			// unknown operator leaves the result at 1, and no First gives 0.
			get
			{
				if (this.First == null)
				{
					return 0;
				}

				double Coeff1 = 1;
				double Coeff2 = 1;
				double CoeffResult = 1;

				// A unit leaf uses its coefficient raised to the set's power, a nested operand
				// supplies its own Coefficient recursively, and an operand with neither counts as
				// 1.
				if (First.Unit != null && First.Unit.Unit != null)
				{
					Coeff1 = First.Unit.Unit.Coefficient;

					if (First.Unit.Power != 1)
					{
						Coeff1 = Math.Pow(Coeff1, First.Unit.Power);
					}
				}
				else if (First.Items != null)
				{
					Coeff1 = First.Items.Coefficient;
				}

				if (Second != null)
				{
					if (Second.Unit != null && Second.Unit.Unit != null)
					{
						Coeff2 = Second.Unit.Unit.Coefficient;

						if (Second.Unit.Power != 1)
						{
							Coeff2 = Math.Pow(Coeff2, Second.Unit.Power);
						}
					}
					else if (Second.Items != null)
					{
						Coeff2 = Second.Items.Coefficient;
					}

					if (Operator == "/")
					{
						CoeffResult = Coeff1 / Coeff2;
					}
					else if (Operator == "*")
					{
						CoeffResult = Coeff1 * Coeff2;
					}
					else if (Operator == "+")
					{
						CoeffResult = Coeff1 + Coeff2;
					}
					else if (Operator == "-")
					{
						CoeffResult = Coeff1 - Coeff2;
					}
					else if (Operator == "^")
					{
						CoeffResult = Math.Pow(Coeff1, Coeff2);
					}
				}
				else
				{
					CoeffResult = Coeff1;
				}

				if (this.MainCoefficient != 0)
				{
					return CoeffResult * this.MainCoefficient;
				}

				return CoeffResult;
			}
		}

		/// <summary>
		/// Requires First.Unit.Unit whenever First.Unit is set. Example: tree coefficient 0.01,
		/// Power 2, value 5 gives 5 × 0.0001 = 0.0005.
		/// </summary>
		public double Base(double Value, double Power)
		{
			if (this.First != null && this.First.Unit != null)
			{
				if (this.First.Unit.Unit.RevFormula != null && this.First.Unit.Unit.RevFormula != "")
				{
					string Formula = this.First.Unit.Unit.RevFormula;

					// Occurrences of REXUnitEngine.DecimalSeparatorConversion in the value's text
					// become '.', the separator passed to the calculator.
					string Val = Value.ToString();

					return REXCalculator.Calculator.CountExpression(Formula.Replace("%x", Val.Replace(REXUnitEngine.DecimalSeparatorConversion, ".")), ".");
				}
				else if (First.Unit.Unit.Coefficient != 0)
				{
					// The multiplier is the whole tree's Coefficient, not only the first unit's; a
					// first-unit coefficient of 0 leaves the value unchanged.
					double Coeff = this.Coefficient;
					if (Power != 1)
					{
						Coeff = Math.Pow(Coeff, Power);
					}

					Value *= Coeff;
				}
			}
			else if (this.First != null && this.First.Items != null)
			{
				double Coeff = this.Coefficient;
				if (Power != 1)
				{
					Coeff = Math.Pow(Coeff, Power);
				}

				Value *= Coeff;
			}

			return Value;
		}

		/// <summary>
		/// Inverse of Base: Formula replaces RevFormula and division replaces multiplication; with
		/// coefficient 0.01 and Power 2, 0.0005 becomes 5.
		/// </summary>
		public double Output(double Value, double Power)
		{
			if (this.First != null && this.First.Unit != null)
			{
				if (this.First.Unit.Unit.Formula != null && this.First.Unit.Unit.Formula != "")
				{
					string Formula = this.First.Unit.Unit.Formula;

					string Val = Value.ToString();

					return REXCalculator.Calculator.CountExpression(Formula.Replace("%x", Val.Replace(REXUnitEngine.DecimalSeparatorConversion, ".")), ".");
				}
				else if (First.Unit.Unit.Coefficient != 0)
				{
					double Coeff = this.Coefficient;
					if (Power != 1)
					{
						Coeff = Math.Pow(Coeff, Power);
					}

					Value /= Coeff;
				}
			}
			else if (this.First != null && this.First.Items != null)
			{
				double Coeff = this.Coefficient;
				if (Power != 1)
				{
					Coeff = Math.Pow(Coeff, Power);
				}

				Value /= Coeff;
			}

			return Value;
		}

		/// <summary>
		/// Wraps names such as "m/s" into "(m/s)". An operator at index 0, such as a leading '-',
		/// doesn't trigger wrapping.
		/// </summary>
		public bool CheckBrackets(ref string Name)
		{
            char[] chars = new char[] { '^', '+', '-', '*', '/' };
            
			if (Name.Length > 1 && Name[0] == '(' && Name[Name.Length - 1] == ')')
			{
				return true;
			}

			if (Name.IndexOfAny(chars, 0) > 0)
			{
				Name = "(" + Name + ")";
				return true;
			}

			return false;
		}

		/// <summary>
		/// Base true names each unit by its group's base unit and ignores DisplayName and
		/// DisplayNameVisible. Example: First m, Operator "/", Second s with power 2, Power 2 gives
		/// "(m/s2)2".
		/// </summary>
		public string Name(double Power, bool Base)
		{
			if (First == null)
			{
				return "";
			}

			if (!DisplayNameVisible && !Base)
			{
				return "";
			}

			string Result = "";

			// By operator precedence this holds whenever Base is set or DisplayName is empty.
			if ((DisplayName == "" || DisplayName == null) && !Base || Base)
			{
				if (First.Unit != null && First.Unit.Unit != null)
				{
					if(Base)
					{
						Result = First.Unit.Unit.Group.Base().GetName();
					}
					else
					{
						Result = First.Unit.Unit.GetName();
					}
					
					if (First.Unit.Power != 1)
					{
						Result += First.Unit.Power.ToString();
					}
				}
				else if (First.Items != null)
				{
					Result = Base ? First.Items.BaseName(1) : First.Items.OutputName(1);
				}

				if (Second != null)
				{
					CheckBrackets(ref Result);

					Result += Operator;

					if (Second.Unit != null && Second.Unit.Unit != null)
					{
						if (Base)
						{
							Result += Second.Unit.Unit.Group.Base().GetName();
						}
						else
						{
							Result += Second.Unit.Unit.GetName();
						}

						if (Second.Unit.Power != 1)
						{
							Result += Second.Unit.Power.ToString();
						}
					}
					else
					{
						// Nested operands are named at power 1 and bracketed when they contain an
						// operator; Second.Items must be set on this path.
						string RName = Base ? Second.Items.BaseName(1) : Second.Items.OutputName(1);
						CheckBrackets(ref RName);
						Result += RName;
					}
				}
			}
			else
			{
				Result = DisplayName;
			}

			if (Power != 1)
			{
				CheckBrackets(ref Result);

				Result += Power.ToString();
			}

			return Result;
		}

		public virtual string OutputName(double Power)
		{
			return Name(Power, false);
		}

		public virtual string BaseName(double Power)
		{
			return Name(Power, true);
		}
	
		#endregion
	}
}
