using System.Collections.Generic;

namespace SiteLinker
{
	/// <summary>
	///     Describe a 3D triangle face made up of 3 vertices.
	/// </summary>
	public class SiteFace
	{
		private bool m_Invisible;

		/// <summary>
		///     Whether a face is invisible or not.
		/// </summary>
		public bool Invisible
		{
			get { return m_Invisible; }
			set { m_Invisible = value; }
		}

        /// <summary>
        /// Indices of point lists.
        /// </summary>
        public List<int> Indices { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SiteFace()
        {
            // Leaves an empty list for the caller to fill.
            Indices = new List<int>();
        }

		/// <summary>
		///     Create a SiteFace instance with it's three vertices.
		/// </summary>
		/// <param name="vertex1">A vertex of the face.</param>
		/// <param name="vertex2">A vertex of the face.</param>
		/// <param name="vertex3">A vertex of the face.</param>
		public SiteFace(int vertex1, int vertex2, int vertex3)
		{
            // Indices are positions in the owning surface's Points list, not point ids from the
            // file; LandXMLFile translates the ids before building the face.
            Indices = new List<int>();
            Indices.Add(vertex1);
            Indices.Add(vertex2);
            Indices.Add(vertex3);
		}
	}
}
