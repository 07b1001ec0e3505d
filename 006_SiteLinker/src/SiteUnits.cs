using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace SiteLinker
{
	/// <summary>
	///     Describe the unit used in the file.
	/// </summary>
	public class SiteUnits
	{
		private LinearUnit m_linearUnit;

		/// <summary>
		/// Multiplier from the file's unit to the unit in m_unitTypeId, for file units that have no
		/// matching type id; the constructor sets it to 1.
		/// </summary>
		private double m_factor;

        #region Methods

        /// <summary>
        /// Overrides the unit type used by the Revit site interface on direct
        /// (via SetLinearUnit API command) unit type setting
        /// </summary>
        /// <param name="unitTypeId">The ForgeTypeId</param>
        /// <param name="unitFactor">Conversion factor, only used for special cases</param>
        public void setUnitTypeId(ForgeTypeId unitTypeId, double unitFactor = 1.0)
        {
            // Overrides both fields; setting LinearUnit later replaces the type id again.
            m_unitTypeId = unitTypeId;
            m_factor = unitFactor;
        }

        #endregion

        #region Properties

		/// <summary>
		///     The length unit of the file.
		/// </summary>
		public LinearUnit LinearUnit
		{
			get { return m_linearUnit; }

			set
			{
				m_linearUnit = value;
				// Setting the unit recomputes the type id and, for some units, the factor.
				updateDisplayUnitType( );
			}
		}

		#endregion

		#region Methods

        #region "consts

		private const double KM_METERS = 1000.0;

		#endregion

        private ForgeTypeId m_unitTypeId;

		public DisplayUnit DisplayUnit;

		private void updateDisplayUnitType()
		{			
			m_factor = 1.0;
			switch(LinearUnit)
			{
                case LinearUnit.Foot:
                    m_unitTypeId = UnitTypeId.Feet;
                    break;
				case LinearUnit.USSurveyFoot:
                    m_unitTypeId = UnitTypeId.Feet;
					// A US survey foot is about 1.000002 international feet.
					m_factor = 1.000002;
					break;
				case LinearUnit.Inch:
                    m_unitTypeId = UnitTypeId.Inches;
					break;
				case LinearUnit.Mile:
                    m_unitTypeId = UnitTypeId.Feet;
					// A mile is 5280 feet.
					m_factor = 5280.0;
					break;
				case LinearUnit.Millimeter:
                    m_unitTypeId = UnitTypeId.Millimeters;
					break;
				case LinearUnit.Centimeter:
                    m_unitTypeId = UnitTypeId.Centimeters;
					break;
				case LinearUnit.Meter:
                    m_unitTypeId = UnitTypeId.Meters;
					break;
				case LinearUnit.Kilometer:
                    m_unitTypeId = UnitTypeId.Meters;
					// Kilometers are converted as meters times 1000.
					m_factor = KM_METERS;
					break;
				case LinearUnit.Decimeter:
                    m_unitTypeId = UnitTypeId.Decimeters;
					break;
				case LinearUnit.Yard:
                    m_unitTypeId = UnitTypeId.Feet;
					// A yard is 3 feet.
					m_factor = 3.0;
					break;                
            }
		}

		/// <summary>
		///     Constructor.
		/// </summary>
		public SiteUnits()
		{
            m_unitTypeId = UnitTypeId.Feet;
			m_factor = 1.0;
		}

		/// <summary>
		///     Convert the points to Revit's internal unit.
		/// </summary>
		/// <param name="points">The points to convert.</param>
		/// <returns>A list of points represented by Revit's internal unit.</returns>
		public List<XYZ> ConvertToRevitInternalUnits(List<XYZ> points)
		{
			var newPoints = new List<XYZ>();
			// Returns a new list and leaves the input unchanged; an empty input gives an empty
			// list.
			foreach(var point in points)
			{
				newPoints.Add(ConvertToRevitInternalUnits(point));
			}
			return newPoints;
		}

		/// <summary>
		///     Convert the one point to Revit's internal unit.
		/// </summary>
		/// <param name="vertex">The pointt to convert.</param>
		/// <returns>A point represented by Revit's internal unit.</returns>
		public XYZ ConvertToRevitInternalUnits(XYZ vertex)
		{
			return new XYZ(ConvertToRevitInternalUnits(vertex.X), ConvertToRevitInternalUnits(vertex.Y), ConvertToRevitInternalUnits(vertex.Z));
		}

		/// <summary>
		///     Convert a value to Revit's internal unit.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>A value represented by Revit's internal unit.</returns>
        public double ConvertToRevitInternalUnits(double value)
        {
            // The factor is applied before Revit converts from the type id's unit. Example: with
            // Kilometer, 2 becomes 2000 meters, which is about 6561.68 internal feet.
            value *= m_factor;
            return UnitUtils.ConvertToInternalUnits(value, m_unitTypeId);
        }

		/// <summary>
		///     Convert a point from Revit's internal LengthUnit to the file's type.
		/// </summary>
		/// <param name="vertex">The point to convert.</param>
		/// <returns>The converted point.</returns>
		public XYZ ConvertFromRevitInternalUnits(XYZ vertex)
		{
			return new XYZ(ConvertFromRevitInternalUnits(vertex.X), ConvertFromRevitInternalUnits(vertex.Y), ConvertFromRevitInternalUnits(vertex.Z));
		}

		/// <summary>
		///     Convert one value from Revit's internal LengthUnit to the file's type.
		/// </summary>
		/// <param name="value">One value to convert.</param>
		/// <returns>The converted value.</returns>
        public double ConvertFromRevitInternalUnits(double value)
        {
            // Divides by the same factor that ConvertToRevitInternalUnits multiplies by.
            value /= m_factor;
            return UnitUtils.ConvertFromInternalUnits(value, m_unitTypeId);
        }

		#endregion
	}
}
