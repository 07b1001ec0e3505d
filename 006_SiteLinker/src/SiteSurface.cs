using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace SiteLinker
{
	/// <summary>
	///     Describe an imported surface.
	/// </summary>
	public class SiteSurface
	{
		private string m_description = string.Empty;

		private List<SiteBoundary> m_boundaries;
		private List<SiteFace> m_faces;
		private string m_name = string.Empty;
		private List<XYZ> m_pntList;

		/// <summary>
		///     Constructor.
		///     Create a SiteSurface with a name.
		/// </summary>
		public SiteSurface(string name)
		{
			// A null or whitespace name is replaced by the not-applicable resource text, so this
			// constructor never leaves Name blank.
			m_name = string.IsNullOrWhiteSpace(name) ? SiteLinkerResources.NotApplicable : name;
			m_boundaries = new List<SiteBoundary>();
			m_faces = new List<SiteFace>();
			m_pntList = new List<XYZ>();
		}

		/// <summary>
		///     All boundaries of the surface.
		/// </summary>
		public List<SiteBoundary> Boundaries
		{
			get { return m_boundaries; }
			set { m_boundaries = value; }
		}

		/// <summary>
		///     List of sited faces.
		/// </summary>
		public List<SiteFace> Faces
		{
			get { return m_faces; }
			set { m_faces = value; }
		}

		/// <summary>
		///     Points of the surface.
		/// </summary>
		public List<XYZ> Points
		{
			get { return m_pntList; }
			set { m_pntList = value; }
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public string Description
		{
			get { return m_description; }
			// Null is stored as an empty string, so Description can be compared or parsed as a
			// GUID without a null check.
			set { m_description = value == null ? string.Empty : value; }
		}
	}
}
