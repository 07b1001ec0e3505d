/*
 * Wraps one typed parameter value together with a length unit, a link flag and a tag, and turns it
 * into the type names and text of the SPD format. getSPDType and ToString both branch on the
 * runtime type of the held value, so the value must be one of the listed CLR types or nested
 * vector classes, or both throw InvalidOperationException. The nested vector and matrix classes
 * format their numbers with six decimals in the invariant culture. ConvertToUnit rescales float
 * values through a meter-based factor table indexed by the Unit enum.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
namespace Autodesk.Revit.DB.SPD
{
	/// <summary>
	/// The mapping between SPD parameter and the value type.
	/// The data structure will stroe the integer, bool, float, double and string value.
	/// The vector type is also supported.
	/// </summary>
	public class SPDParameterValue
	{
		/// <summary>
		/// SPD type names returned by getSPDType; what gets written is the text, not the constant's
		/// name, so Vec2f is reported as "double2" and Mat4x4f as "double16".
		/// </summary>
		public const string BOOL = "bool";
		public const string INT = "integer";
		public const string UINT = "unsigned integer";
		public const string FLOAT = "float";
		public const string DOUBLE = "double";
		public const string VEC2F = "double2";
		public const string VEC3F = "vec3f";
		public const string VEC4F = "vec4f";
		public const string DOUBLEARRAY = "double[]";
		public const string MAT2F = "double4";
		public const string MAT3F = "double9";
		public const string MAT4F = "double16";
		public const string STRING = "string";
		public const string LINK = "link";
		public const string BINARY = "binary";

		/// <summary>
		/// Held value; it stays null after the default constructor, and ValueTypeString and
		/// ToString call GetType on it, so Value must be set before either is used.
		/// </summary>
		object m_value;
		Unit m_unit;
		bool m_isLink;
		string m_tag;
		/// <summary>
		/// The enum values double as indices into TO_METER_FACTOR and FROM_METER_FACTOR, so their
		/// order 0 to 6 must match those lists; UNIT_NONE (-1) is never used as an index.
		/// </summary>
		public enum Unit
		{
			UNIT_METER = 0,
			UNIT_FOOT = 1,
			UNIT_INCH = 2,
			UNIT_MILE = 3,
			UNIT_CENTIMETER = 4,
			UNIT_MILLIMETER = 5,
			UNIT_KILOMETER = 6,
			UNIT_NONE = -1
		};

		/// <summary>
		/// Returns the lower-case unit name; UNIT_NONE and any value outside the enum fall to the
		/// default branch and give an empty string.
		/// </summary>
		public static string getUnitString(Unit unit)
		{
			switch (unit)
			{
				case Unit.UNIT_METER:
				{
					return "meter";
				}
				case Unit.UNIT_INCH:
				{
					return "inch";
				}
				case Unit.UNIT_FOOT:
				{
					return "foot";
				}
				case Unit.UNIT_KILOMETER:
				{
					return "kilometer";
				}
				case Unit.UNIT_MILE:
				{
					return "mile";
				}
				case Unit.UNIT_MILLIMETER:
				{
					return "millimeter";
				}
				case Unit.UNIT_CENTIMETER:
				{
					return "centimeter";
				}
				default:
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Matches by exact type equality, so subclasses do not match; both UInt32 and UInt64 map
		/// to UINT, and any other type, such as Int64, throws InvalidOperationException.
		/// </summary>
		public static string getSPDType(System.Type dataType)
		{
			if (dataType == typeof(System.Boolean))
				return BOOL;
			else if (dataType == typeof(System.Int32))
				return INT;
			else if (dataType == typeof(System.UInt32))
				return UINT;
			else if (dataType == typeof(System.UInt64))
				return UINT;
			else if (dataType == typeof(System.String))
				return STRING;
			else if (dataType == typeof(System.Single))
				return FLOAT;
			else if (dataType == typeof(System.Double))
				return DOUBLE;
			else if (dataType == typeof(Vecnf))
				return DOUBLEARRAY;
			else if (dataType == typeof(Vec2f))
				return VEC2F;
			else if (dataType == typeof(Vec3f))
				return VEC3F;
			else if (dataType == typeof(Vec4f))
				return VEC4F;
			else if (dataType == typeof(Mat4x4f))
				return MAT4F;
			else
				throw new System.InvalidOperationException("Not supported SPDparameter type is found.");
		}

		// tweak the number representation is now readable from default
		static System.Globalization.CultureInfo s_numberCulture = System.Globalization.CultureInfo.InvariantCulture;

		/// <summary>
		/// A value to convert current unit to meter unit.
		/// </summary>
		protected static System.Collections.Generic.IList<float> TO_METER_FACTOR =
			  new System.Collections.Generic.List<float> { 1.0f, 0.3048f, 0.0254f, 1609.344f, 0.01f, 0.001f, 1000f };
		/// <summary>
		/// A value to convert meter unit to destination unit.
		/// </summary>
		protected static System.Collections.Generic.IList<float> FROM_METER_FACTOR =
			  new System.Collections.Generic.List<float> { 1.0f / TO_METER_FACTOR[0], 1.0f / TO_METER_FACTOR[1], 1.0f / TO_METER_FACTOR[2], 1.0f / TO_METER_FACTOR[3], 1.0f / TO_METER_FACTOR[4], 1.0f / TO_METER_FACTOR[5], 1.0f / TO_METER_FACTOR[6] };

		/// <summary>
		/// Two-component vector kept in public fields; ToString gives "u v" with six decimals, e.g.
		/// (0.5, 2) becomes "0.500000 2.000000".
		/// </summary>
		public class Vec2f // hand written separate Vec2f (can not use Vecnf due to ToString)
		{
			public float m_u;
			public float m_v;
			public Vec2f(float u, float v)
			{
				m_u = u;
				m_v = v;
			}

			public override String ToString()
			{
				return String.Format(s_numberCulture, "{0:F6} {1:F6}", m_u, m_v);
			}
		}

		public class Vec3f // hand written separate Vec3f (can not use Vecnf due to ToString)
		{
			private float[] m_data;
			/// <summary>
			/// Byte size of the three floats, 3 * 4 = 12.
			/// </summary>
			public const int BufferSize = 3 * sizeof(float);
			public Vec3f(float x, float y, float z)
			{
				m_data = new float[3];
				m_data[0] = x;
				m_data[1] = y;
				m_data[2] = z;
			}
			/// <summary>
			/// Narrows each double coordinate of the Revit point to float, so precision beyond
			/// float is lost.
			/// </summary>
			public Vec3f(XYZ apiPoint)
			{
				m_data = new float[3];
				m_data[0] = (float)apiPoint.X;
				m_data[1] = (float)apiPoint.Y;
				m_data[2] = (float)apiPoint.Z;
			}

			public float[] Data
			{
				get { return m_data; }
			}

			public override String ToString()
			{
				return String.Format(s_numberCulture, "{0:F6} {1:F6} {2:F6}", m_data[0], m_data[1], m_data[2]);
			}
		}

		/// <summary>
		/// Four floats in constructor order red, green, blue, alpha; BufferSize is 16 bytes and
		/// ToString writes them as four space-separated six-decimal numbers.
		/// </summary>
		public class Vec4f // also here some named fields needed besides Vecnf
		{
			private float[] m_data;
			public const int BufferSize = 4 * sizeof(float);
			public Vec4f(float red, float green, float blue, float alpha)
			{
				m_data = new float[4];
				m_data[0] = red;
				m_data[1] = green;
				m_data[2] = blue;
				m_data[3] = alpha;
			}

			public float[] Data
			{
				get { return m_data; }
			}

			public override String ToString()
			{
				return String.Format(s_numberCulture, "{0:F6} {1:F6} {2:F6} {3:F6}", m_data[0], m_data[1], m_data[2], m_data[3]);
			}
		}

		public class Vecnf // general SPD parameter vector (or array), does no have specific functionality
		{
			private float[] m_data;
			/// <summary>
			/// Copies the input element by element into a new array, so later changes to pArray do
			/// not reach this vector; a null array throws when Length is read.
			/// </summary>
			public Vecnf(float[] pArray)
			{
				int nLength = pArray.Length;
				m_data = new float[nLength];
				for (int i = 0; i < nLength; i++)
				{
					m_data[i] = pArray[i];
				}
			}

			public float[] Data
			{
				get { return m_data; }
			}

			/// <summary>
			/// Each number is followed by a space, so the result ends with one: {1, 2} gives
			/// "1.000000 2.000000 " and an empty array gives an empty string.
			/// </summary>
			public override String ToString()
			{
				String str = String.Empty;
				for (int i = 0; i < m_data.Length; i++)
				{
					str += String.Format(s_numberCulture, "{0:F6} ", m_data[i]);
				}
				return str;
			}
		}

		public class Mat4x4f // SPD parameter vector of length 16, but specific convertion functionality included
		{
			private float[,] data;
			/// <summary>
			/// 16 floats of 4 bytes each, 64 bytes.
			/// </summary>
			public const int BufferSize = 16 * 4;
			/// <summary>
			/// Stores the basis vectors and origin as rows: rows 0 to 2 hold BasisX, BasisY and
			/// BasisZ with 0 in the last column, and row 3 holds the origin with 1, so a pure
			/// translation by (1, 2, 3) ends with the row 1 2 3 1.
			/// </summary>
			public Mat4x4f(Transform trf)
			{
				XYZ[] basis = { trf.BasisX, trf.BasisY, trf.BasisZ, trf.Origin };

				data = new float[4, 4];
				for (int i = 0; i < 4; i++)
				{
					data[i, 0] = (float)basis[i].X;
					data[i, 1] = (float)basis[i].Y;
					data[i, 2] = (float)basis[i].Z;
					data[i, 3] = 0;
				}

				data[3, 3] = 1;
			}

			/// <summary>
			/// Leaves all 16 entries at zero.
			/// </summary>
			public Mat4x4f()
			{
				data = new float[4, 4];
			}

			public float[,] Data
			{
				get { return data; }
			}

			/// <summary>
			/// Writes the 16 entries row by row, separated by single spaces, with no leading or
			/// trailing space; the first row is formatted outside the loop so only later rows get a
			/// leading space.
			/// </summary>
			public override String ToString()
			{
				String str = String.Format(s_numberCulture, "{0:F6} {1:F6} {2:F6} {3:F6}", data[0, 0], data[0, 1], data[0, 2], data[0, 3]);

				for (int i = 1; i < 4; i++)
				{
					str += String.Format(s_numberCulture, " {0:F6} {1:F6} {2:F6} {3:F6}", data[i, 0], data[i, 1], data[i, 2], data[i, 3]);
				}
				return str;
			}
		}

		/// <summary>
		/// The value stays null, with no unit, no link and an empty tag.
		/// </summary>
		public SPDParameterValue()
		{
			m_isLink = false;
			m_unit = Unit.UNIT_NONE;
			m_tag = String.Empty;
		}

		public SPDParameterValue(Object val)
		{
			m_value = val;
			m_unit = Unit.UNIT_NONE;
			m_isLink = false;
			m_tag = String.Empty;
		}

		public SPDParameterValue(Object val, Unit unit)
		{
			m_value = val;
			m_unit = unit;
			m_isLink = false;
			m_tag = String.Empty;
		}

		public SPDParameterValue(Object val, Unit unit, bool isLink)
		{
			m_value = val;
			m_unit = unit;
			m_isLink = isLink;
			m_tag = String.Empty;
		}

		public SPDParameterValue(Object val, Unit unit, bool isLink, String link_tag)
		{
			m_value = val;
			m_unit = unit;
			m_isLink = isLink;
			m_tag = link_tag;
		}

		public object Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		/// <summary>
		/// The return a SPD type from converting C# type of the value.
		/// </summary>
		public string ValueTypeString
		{
			// Passes the runtime type to getSPDType, so it throws for an unsupported type and for
			// a null value.
			get
			{
				System.Type dataType = m_value.GetType();
				return getSPDType(dataType);
			}
		}

		public Unit ParamUnit
		{
			get { return m_unit; }
			set { m_unit = value; }
		}

		public string ParamUnitString
		{
			// Empty string when the unit is UNIT_NONE.
			get { return getUnitString(m_unit); }
		}

		public bool IsLink
		{
			get { return m_isLink; }
			set { m_isLink = value; }
		}

		public string ParamTag
		{
			get { return m_tag; }
			set { m_tag = value; }
		}

		/// <summary>
		/// Convert the value to the string of the C# object type specified by the value.
		/// Vector types are string of the "v1 v2" format.
		/// </summary>
		/// <returns>The string of the value.</returns>
		public override string ToString()
		{
			// Booleans are written as lower-case "true"/"false"; Single and Double use the
			// invariant culture, so the decimal separator is a point; vector and matrix classes
			// use their own ToString.
			System.Type valueMDLXType = m_value.GetType();
			if (valueMDLXType == typeof(System.Boolean))
			{
				if ((bool)m_value == false)
					return "false";
				else
					return "true";
			}
			else if (valueMDLXType == typeof(System.Int32))
				return m_value.ToString();
			else if (valueMDLXType == typeof(System.UInt32))
				return m_value.ToString();
			else if (valueMDLXType == typeof(System.UInt64))
				return m_value.ToString();
			else if (valueMDLXType == typeof(System.String))
				return (string)m_value;
			else if (valueMDLXType == typeof(System.Single))
				return ((Single)m_value).ToString(s_numberCulture);
			else if (valueMDLXType == typeof(System.Double))
				return ((Double)m_value).ToString(s_numberCulture);
			else if (valueMDLXType == typeof(Vecnf))
				return m_value.ToString();
			else if (valueMDLXType == typeof(Vec2f))
				return m_value.ToString();
			else if (valueMDLXType == typeof(Vec3f))
				return m_value.ToString();
			else if (valueMDLXType == typeof(Vec4f))
				return m_value.ToString();
			else if (valueMDLXType == typeof(Mat4x4f))
				return m_value.ToString();
			else
				throw new System.InvalidOperationException("Not supported SPDparameter type is found: " + valueMDLXType.ToString());
		}

		/// <summary>
		/// Convert the value from the m_unit to the destination unit.
		/// </summary>
		/// <param name="destunit">The destination unit type.</param>
		public void ConvertToUnit(Unit destunit)
		{
			// Nothing changes when either side has no unit or both already match; past this check
			// both indices below lie in 0 to 6.
			if (destunit == Unit.UNIT_NONE || m_unit == Unit.UNIT_NONE || m_unit == destunit)
				return;

			// Only Single values are rescaled, through meters: inch to foot gives 0.0254 * (1 /
			// 0.3048) ≈ 0.08333, so 12 becomes about 1.0. For every other value type only the unit
			// label changes to destunit and the value stays as it was.
			if (m_value is Single)
			{
				float factor = TO_METER_FACTOR[(int)m_unit] * FROM_METER_FACTOR[(int)destunit];
				float currentValue = (Single)m_value;
				m_value = currentValue * factor;
			}

			//Converting for matrix is not supported currently.
			m_unit = destunit;
			return;
		}
	}
}
