/*
 * Collects Revit polymesh triangle data per material and packs it into one binary buffer for an
 * IndexedTriangleMesh block. MeshPiece.Create turns a PolymeshTopology into lists of points,
 * normals and UVs plus a flat index list with three entries per facet. SPDTriangleMesh.Add appends
 * pieces and shifts each new piece's indices by the vertex count already held, so all indices
 * address one concatenated vertex array. WriteToSPD_FloatFormat then sizes a buffer from the
 * running totals, fills it section by section, checks the byte count and attaches it as binary
 * data; a text dump can be written alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace Autodesk.Revit.DB.SPD
{
	/// <summary>
	/// One polymesh's geometry as parallel lists; Facets holds three vertex indices per triangle,
	/// read at 3*i, 3*i+1 and 3*i+2.
	/// </summary>
	public class MeshPiece
	{
		private System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> m_vertices;
		private System.Collections.Generic.IList<int> m_facets;
		private System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> m_normals;
		private System.Collections.Generic.IList<Autodesk.Revit.DB.UV> m_uvs;
		private int numVertices;
		private int numFacets;
		/// <summary>
		/// Digits kept by RoundDouble in the text dump.
		/// </summary>
		private const int DecimalPrecision = 6;

		/// <summary>
		/// The vertices buffer get function.
		/// </summary>
		public System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> Vertices
		{
			get { return m_vertices; }
		}

		public System.Collections.Generic.IList<int> Facets
		{
			get { return m_facets; }
			set { m_facets = value; }
		}

		public System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> Normals
		{
			get { return m_normals; }
			set { m_normals = value; }
		}

		public System.Collections.Generic.IList<Autodesk.Revit.DB.UV> UVs
		{
			get { return m_uvs; }
			set { m_uvs = value; }
		}

		public int NumVertices
		{
			get { return numVertices; }
			set { numVertices = value; }
		}

		public int NumFacets
		{
			get { return numFacets; }
			set { numFacets = value; }
		}

		/// <summary>
		/// The lists stay null until Create assigns them, so use Create rather than this
		/// constructor before calling Clear or WriteToString.
		/// </summary>
		public MeshPiece()
		{
			numVertices = 0;
			numFacets = 0;
		}

		/// <summary>
		/// Builds new lists from the source's lists, so adding to or clearing the copy's lists
		/// leaves the source's lists unchanged; a source whose lists are null throws here.
		/// </summary>
		public MeshPiece(MeshPiece piece)
		{
			m_vertices = new System.Collections.Generic.List<Autodesk.Revit.DB.XYZ>(piece.m_vertices);
			m_facets = new System.Collections.Generic.List<int>(piece.m_facets);
			m_normals = new System.Collections.Generic.List<Autodesk.Revit.DB.XYZ>(piece.m_normals);
			m_uvs = new System.Collections.Generic.List<Autodesk.Revit.DB.UV>(piece.m_uvs);
			numVertices = piece.numVertices;
			numFacets = piece.numFacets;
		}

		/// <summary>
		/// Create new MeshPiece from PolymeshTopology.
		/// If the meshTopology contains zero facets or vertices, throw an exception.
		/// </summary>
		/// <param name="meshTopology"></param>
		/// <returns></returns>
		public static MeshPiece Create(Autodesk.Revit.DB.PolymeshTopology meshTopology)
		{
			// Empty topologies are rejected here; SPDTriangleMesh.Add checks the same counts
			// first, so it skips them instead of reaching this throw.
			int numPoints = meshTopology.NumberOfPoints;
			int numFacets = meshTopology.NumberOfFacets;
			if (numPoints <= 0 || numFacets <= 0)
			{
				throw new System.InvalidOperationException("The input meshTopology contains zero facets or vertices.");
			}

			MeshPiece meshPiece = new MeshPiece();

			meshPiece.NumFacets = numFacets;
			meshPiece.NumVertices = numPoints;
			meshPiece.m_vertices = meshTopology.GetPoints();
			// The point list must match NumberOfPoints, because the buffer size is computed from
			// the vertex total.
			if (meshPiece.m_vertices.Count != meshPiece.NumVertices)
			{
				throw new System.InvalidOperationException("Vertices and NumVertices have different count.");
			}

			// Capacity of three indices per facet; the loop appends V1, V2, V3 in order, so facet
			// f occupies entries 3f to 3f+2.
			meshPiece.m_facets = new List<int>(numFacets * 3);

			foreach (Autodesk.Revit.DB.PolymeshFacet facet in meshTopology.GetFacets())
			{
				meshPiece.m_facets.Add(facet.V1);
				meshPiece.m_facets.Add(facet.V2);
				meshPiece.m_facets.Add(facet.V3);
			}

			// Without UVs a zero UV is added per point, so the UV section still holds one pair per
			// vertex.
			if (meshTopology.NumberOfUVs > 0)
				meshPiece.m_uvs = meshTopology.GetUVs();
			else
			{
				meshPiece.m_uvs = new List<Autodesk.Revit.DB.UV>(numPoints);
				for (int i = 0; i < numPoints; i++)
				{
					meshPiece.m_uvs.Add(Autodesk.Revit.DB.UV.Zero);
				}
			}

			int normalsCount = meshTopology.NumberOfNormals;
			Autodesk.Revit.DB.DistributionOfNormals normalDist = meshTopology.DistributionOfNormals;
			// OnePerFace: the first normal is copied to every point.
			if (Autodesk.Revit.DB.DistributionOfNormals.OnePerFace == normalDist)
			{
				Autodesk.Revit.DB.XYZ faceNormal = meshTopology.GetNormals()[0];
				meshPiece.m_normals = new List<Autodesk.Revit.DB.XYZ>(numPoints);
				for (int i = 0; i < numPoints; i++)
				{
					meshPiece.m_normals.Add(faceNormal);
				}
			}
			else if (normalDist == Autodesk.Revit.DB.DistributionOfNormals.AtEachPoint)
			{
				// AtEachPoint: the normals list is taken as returned.
				meshPiece.m_normals = meshTopology.GetNormals();
			}
			else if (Autodesk.Revit.DB.DistributionOfNormals.OnEachFacet == normalDist)
			{
				meshPiece.m_normals = new List<Autodesk.Revit.DB.XYZ>(numPoints);
				for (int i = 0; i < numPoints; i++)
				{
					meshPiece.m_normals.Add(Autodesk.Revit.DB.XYZ.Zero);
				}
				IList<Autodesk.Revit.DB.XYZ> faceNormals = meshTopology.GetNormals();
				// The facet loop below needs exactly one normal per facet.
				if (faceNormals.Count != numFacets)
				{
					throw new System.InvalidOperationException("PolymeshTopology.GetNormals has a different count with NumberOfFacets.");
				}
				for (int f = 0; f < numFacets; f++)
				{
					meshPiece.m_normals[meshPiece.m_facets[3 * f]] =
					meshPiece.m_normals[meshPiece.m_facets[3 * f + 1]] =
					meshPiece.m_normals[meshPiece.m_facets[3 * f + 2]] = faceNormals[f];
				}
			}

			return meshPiece;
		}

		/// <summary>
		/// Clear mesh data.
		/// </summary>
		public void Clear()
		{
			// Resets the counts and empties the four lists in place, so code still holding these
			// list objects sees them empty.
			numVertices = 0;
			numFacets = 0;
			Facets.Clear();
			Normals.Clear();
			UVs.Clear();
			Vertices.Clear();
		}

		/// <summary>
		/// Write Mesh data into the StreamWriter.
		/// </summary>
		/// <param name="writer">The StreamWriter to write to</param>
		public void WriteToString(StreamWriter writer)
		{
			// Writes four labelled sections: the facet index triples, then the vertices, normals
			// and UVs rounded to six decimals, one tab-indented entry per line.
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			builder.AppendLine("Face_Counter:");
			// Facet lines are driven by numFacets rather than the list length, so the list must
			// hold at least 3 * numFacets entries.
			for (int i = 0; i < numFacets; i++)
			{
				builder.AppendLine("\t" + Facets[3 * i].ToString() + ", " + Facets[3 * i + 1].ToString() + ", " + Facets[3 * i + 2].ToString());
			}
			builder.AppendLine("vertices:");
			for (int i = 0; i < Vertices.Count; i++)
			{
				builder.AppendLine("\t" + RoundDouble(Vertices[i][0]).ToString() + ", " +
					RoundDouble(Vertices[i][1]).ToString() + ", " + RoundDouble(Vertices[i][2]).ToString());
			}
			builder.AppendLine("Normals:");
			for (int i = 0; i < Normals.Count; i++)
			{
				builder.AppendLine("\t" + RoundDouble(Normals[i][0]).ToString() + ", " +
					RoundDouble(Normals[i][1]).ToString() + ", " + RoundDouble(Normals[i][2]).ToString());
			}
			builder.AppendLine("UVs:");
			for (int i = 0; i < UVs.Count; i++)
			{
				builder.AppendLine("\t" + RoundDouble(UVs[i][0]).ToString() + ", " +
					RoundDouble(UVs[i][1]).ToString());
			}
			writer.Write(builder.ToString());
		}

		/// <summary>
		/// Round the floating point value with a decimal precision.
		/// </summary>
		/// <param name="value">a floating point value to round</param>
		private double RoundDouble(double value)
		{
			// Rounds to 6 decimal digits, e.g. 1.23456789 becomes 1.234568.
			return System.Math.Round(value, DecimalPrecision);
		}
	}

	/// <summary>
	/// Per-material mesh made of MeshPiece objects; numVertices and numTriangles are running totals
	/// over all pieces, used both for index offsets and for the buffer size.
	/// </summary>
	public class SPDTriangleMesh
	{
		private System.Collections.Generic.List<MeshPiece> mesh_pieces;
		private int numVertices;
		private int numTriangles;
		private string materialName;

		/// <summary>
		/// Byte sizes of the packed elements: a triangle is three 4-byte indices (12), a position
		/// or normal three floats (12), a UV two floats (8).
		/// </summary>
		private const int FloatFacetSize = 4 * 3;
		private const int IntSize = 4;
		private const int FloatXYZSize = 4 * 3;
		private const int FloatUVSize = 4 * 2;

		public System.Collections.Generic.List<MeshPiece> Mesh_pieces
		{
			get { return mesh_pieces; }
		}

		public int NumVertices
		{
			get { return numVertices; }
			set { numVertices = value; }
		}

		public int NumTriangles
		{
			get { return numTriangles; }
			set { numTriangles = value; }
		}

		public string MaterialName
		{
			get { return materialName; }
			set { materialName = value; }
		}

		public SPDTriangleMesh()
		{
			numVertices = 0;
			numTriangles = 0;
			materialName = String.Empty;
			mesh_pieces = new System.Collections.Generic.List<MeshPiece>();
		}

		/// <summary>
		/// Append the mesh data with PolymeshTopology.
		/// If the meshTopology is empty, just ignore.
		/// </summary>
		/// <param name="meshTopology">PolymeshTopology</param>
		public void Add(Autodesk.Revit.DB.PolymeshTopology meshTopology)
		{
			// These locals shadow the fields, which are therefore reached through this below.
			int numTriangles = meshTopology.NumberOfFacets;
			int numVertices = meshTopology.NumberOfPoints;

			if (numTriangles <= 0 || numVertices <= 0)
				return;
			MeshPiece newPiece = MeshPiece.Create(meshTopology);
			mesh_pieces.Add(newPiece);
			// Offset by the vertices already held: if the first piece has 4 vertices, the second
			// piece's indices 0, 1, 2 become 4, 5, 6; the first piece needs no shift.
			if (this.numVertices > 0) //add offset of the last piece.
			{
				for (int i = 0; i < numTriangles * 3; i++)
				{
					newPiece.Facets[i] += this.numVertices;
				}
			}
			// The totals are updated only after the shift, because the shift must use the count
			// from before this piece.
			this.numVertices += numVertices;
			this.numTriangles += numTriangles;
		}

		/// <summary>
		/// Clear mesh pieces.
		/// </summary>
		public void Clear()
		{
			// NumVertices and NumTriangles are reset here as well.
			numVertices = 0;
			numTriangles = 0;
			// Each piece is cleared before the list is emptied, so any outside reference to a
			// piece also sees empty lists.
			for (int i = 0; i < mesh_pieces.Count; i++)
			{
				mesh_pieces[i].Clear();
			}
			mesh_pieces.Clear();
		}

		private int GetBufferSizeForFloatFormat()
		{
			// Expected bytes: with 2 triangles and 4 vertices, 2*12 + 4*12 + 4*12 + 4*8 = 24 + 48
			// + 48 + 32 = 152.
			int bufferSize = 0;
			//Facets float3 array
			bufferSize += numTriangles * FloatFacetSize;
			//Vertices float array
			bufferSize += numVertices * FloatXYZSize;
			// Normals: one float triple per vertex.
			bufferSize += numVertices * FloatXYZSize;
			// UVs: one float pair per vertex.
			bufferSize += numVertices * FloatUVSize;
			return bufferSize;
		}

		/// <summary>
		/// Fills the buffer in four consecutive sections, each in piece order: all indices, then
		/// all positions, then all normals, then all UVs. iCurBufSize is a byte offset added to the
		/// pointer, and the return value is the total number of bytes written.
		/// </summary>
		private int WriteToSPD_FloatFormat(System.IntPtr pBuffer)
		{
			int iCurBufSize = 0;
			for (int i = 0; i < mesh_pieces.Count; i++)
			{
				// Indices are copied as 32-bit integers; their byte count per triangle equals
				// FloatFacetSize, so the layout agrees with GetBufferSizeForFloatFormat.
				int nSize = mesh_pieces[i].Facets.Count * IntSize; // int for now
				System.Collections.Generic.IList<int> f = mesh_pieces[i].Facets;
				System.Runtime.InteropServices.Marshal.Copy(f.ToArray(), 0, pBuffer + iCurBufSize, f.Count);
				iCurBufSize += nSize;
			}

			for (int i = 0; i < mesh_pieces.Count; i++)
			{
				int nSize = mesh_pieces[i].Vertices.Count * FloatXYZSize;
				System.Collections.Generic.IList<float> vert
					= MarshalUtility.ToFloatArray(mesh_pieces[i].Vertices);
				System.Runtime.InteropServices.Marshal.Copy(vert.ToArray(), 0, pBuffer + iCurBufSize, vert.Count);
				iCurBufSize += nSize;
			}

			for (int i = 0; i < mesh_pieces.Count; i++)
			{
				int nSize = mesh_pieces[i].Normals.Count * FloatXYZSize;
				System.Collections.Generic.IList<float> normal
					= MarshalUtility.ToFloatArray(mesh_pieces[i].Normals);
				System.Runtime.InteropServices.Marshal.Copy(normal.ToArray(), 0, pBuffer + iCurBufSize, normal.Count);
				iCurBufSize += nSize;
			}

			for (int i = 0; i < mesh_pieces.Count; i++)
			{
				int nSize = mesh_pieces[i].UVs.Count * FloatUVSize;
				System.Collections.Generic.IList<float> uv
					= MarshalUtility.ToFloatArray(mesh_pieces[i].UVs);
				System.Runtime.InteropServices.Marshal.Copy(uv.ToArray(), 0, pBuffer + iCurBufSize, uv.Count);
				iCurBufSize += nSize;
			}
			return iCurBufSize;
		}

		/// <summary>
		/// Write Mesh data in floating point values format into IndexedTriangleMesh Block.
		/// </summary>
		/// <param name="meshBlock">IndexedTriangleMesh block to write to</param>
		/// <param name="meshBlockName">IndexedTriangleMesh Block's name to write to</param>
		public void WriteToSPD_FloatFormat(SPDBlock meshBlock, string meshBlockName, MarshalBufferManager bufferPool)
		{
			// The header gives the totals over all pieces, which match the index offsets applied
			// in Add.
			meshBlock.AddParameter("triangles", NumTriangles);
			meshBlock.AddParameter("vertices", NumVertices);

			//Float format is the minimum buffer format now, 
			//and it is also used in SPD output for consistency
			meshBlock.AddParameter("normtype", "float");
			meshBlock.AddParameter("verttype", null, "float", "foot");
			meshBlock.AddParameter("uv0type", null, "float", "foot");

			// The buffer comes from the caller's pool and is sized from the running totals before
			// it is filled.
			int bufferSizeFloat = GetBufferSizeForFloatFormat();
			IntPtr pBufferFloatValue = bufferPool.RequireBuffer(bufferSizeFloat);
			int exportedSize = WriteToSPD_FloatFormat(pBufferFloatValue);

			// A mismatch means some piece's lists differ from the per-vertex or per-triangle
			// totals; the exception stops the export before the binary link is added.
			if (exportedSize != bufferSizeFloat)
			{
				throw new System.InvalidOperationException("Marshal mesh data incorrectly: the added data size isn't expected.");
			}
			// Optional text dump, controlled by SPDExporter.s_dumpMesh.
			if (SPDExporter.s_dumpMesh) DumpToFile(meshBlockName);

			// The filled buffer is attached under the name meshBlockName + ".bin".
			meshBlock.AddBinaryLinkWithData("data", meshBlockName + ".bin", pBufferFloatValue, bufferSizeFloat);
		}

		/// <summary>
		/// Write Mesh data with a Block name into a StreamWriter.
		/// </summary>
		/// <param name="meshBlockName">IndexedTriangleMesh Block's name to write to</param>
		/// <param name="writer">The StreamWriter to write to</param>
		public void WriteToString(string meshBlockName, StreamWriter writer)
		{
			// Writes a header with the block name, the totals and the piece count, then each
			// piece's own sections in order.
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.AppendLine("Mesh block name: " + meshBlockName);
			builder.AppendLine("numVertices: " + numVertices.ToString());
			builder.AppendLine("numTriangles: " + numTriangles.ToString());
			builder.AppendLine("mesh size: " + mesh_pieces.Count.ToString());
			writer.Write(builder.ToString());
			for (int i = 0; i < mesh_pieces.Count; i++)
			{
				MeshPiece meshPiece = mesh_pieces[i];
				meshPiece.WriteToString(writer);
			}
		}

		/// <summary>
		/// Write Mesh data with a Block name into a local file.
		/// </summary>
		/// <param name="meshBlockName">IndexedTriangleMesh Block's name to write to</param>
		public void DumpToFile(string meshBlockName)
		{
			// The file is opened in append mode, so dumps of successive meshes accumulate, each
			// followed by two blank lines.
			String outputFileName = ExporterUtility.GetMeshDumpFilePath(SPDExporter.s_currentDoc);
			StreamWriter writer = new StreamWriter(outputFileName, true);
			WriteToString(meshBlockName, writer);
			writer.WriteLine();
			writer.WriteLine();
			writer.Close();
		}
	}
}
