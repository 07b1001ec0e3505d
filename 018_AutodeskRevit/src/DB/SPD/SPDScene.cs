using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;

namespace Autodesk.Revit.DB.SPD
{
	/// <summary>
	/// Gathers the views, elements, decals and geometry of one export and writes geometry nodes as
	/// blocks through an SPDFile.
	/// </summary>
	public class SPDScene
	{
		private MarshalBufferManager m_nativeBuffer;
		private System.Collections.Generic.IList<SPDView> m_views;
		private System.Collections.Generic.IDictionary<string, SPDGeometryNode> m_geometryManager;
		private System.Collections.Generic.ISet<string> m_missedTextures;
		private System.Collections.Generic.IList<SPDElement> m_textures;
		private System.Collections.Generic.IList<SPDElement> m_materials;
		private System.Collections.Generic.IList<SPDElement> m_lights;
		private System.Collections.Generic.IList<SPDElement> m_rpcs;
		//Temporary support decal in SPD exporter until SimplePaint SDK support decal element in node.
		private System.Collections.Generic.IDictionary<string, SPDDecalElement> m_decals;

		private System.Collections.Generic.IDictionary<string, string> m_externalFileManager;

		// undecorated element name => list of elements, type of each element is specified in KeyValuePair.Key
		private System.Collections.Generic.IDictionary<string, System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.IList<SPDElement>>> m_elementManager;

		//collection of material names that are defined as base material
		//these are the material appearances that are defining types at the instance level
		//(MDLX terminology)
		private System.Collections.Generic.IList<string> m_baseMaterialArray;

		//a map with key = base material/MAT node name and value = maps of geometry nodes for which this is the current material
		//as we define multiple meshes in the same node, if the meshes have different materials (and they do) we need a map to go
		//from each material/MAT node name to the group of geometry/meshes that it applies for
		private System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>> m_baseMaterialMap;

		public System.Collections.Generic.IList<SPDView> Views
		{
			get { return m_views; }
		}

		public System.Collections.Generic.ISet<string> MissedTextures
		{
			get { return m_missedTextures; }
		}

		public System.Collections.Generic.IDictionary<string, SPDDecalElement> Decals
		{
			get { return m_decals; }
		}

		public System.Collections.Generic.IDictionary<string, string> ExternalFileManager
		{
			get { return m_externalFileManager; }
		}

		public System.Collections.Generic.IDictionary<string, System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.IList<SPDElement>>> ElementManager
		{
			get { return m_elementManager; }
		}

		public System.Collections.Generic.IList<string> BaseMaterialArray
		{
			get { return m_baseMaterialArray; }
		}

		public System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>> BaseMaterialMap
		{
			get { return m_baseMaterialMap; }
		}

		public SPDScene()
		{
			m_missedTextures = new System.Collections.Generic.SortedSet<string>();
			m_textures = new System.Collections.Generic.List<SPDElement>();
			m_materials = new System.Collections.Generic.List<SPDElement>();
			m_lights = new System.Collections.Generic.List<SPDElement>();
			m_rpcs = new System.Collections.Generic.List<SPDElement>();
			m_decals = new System.Collections.Generic.Dictionary<string, SPDDecalElement>();
			m_views = new System.Collections.Generic.List<SPDView>();
			m_geometryManager = new System.Collections.Generic.Dictionary<string, SPDGeometryNode>();
			m_externalFileManager = new System.Collections.Generic.Dictionary<string, string>();
			m_elementManager = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.IList<SPDElement>>>();
			m_nativeBuffer = new MarshalBufferManager();
			m_baseMaterialArray = new System.Collections.Generic.List<string>();
			m_baseMaterialMap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>();
		}

		public SPDElement getTexture(string name, ref bool newCreated)
		{
			return getElement(m_textures, name, ref newCreated);
		}

		public SPDElement getMaterial(string name, ref bool newCreated)
		{
			return getElement(m_materials, name, ref newCreated);
		}

		public SPDElement getLight(string name, ref bool newCreated)
		{
			return getElement(m_lights, name, ref newCreated);
		}

		public SPDElement getRPC(string name, ref bool newCreated)
		{
			return getElement(m_rpcs, name, ref newCreated);
		}

		/// <summary>
		/// Decals, missed textures and the native buffer pool are not reset here.
		/// </summary>
		public void Clear()
		{
			m_views.Clear();
			m_textures.Clear();
			m_materials.Clear();
			m_lights.Clear();
			m_rpcs.Clear();
			m_elementManager.Clear();
			m_externalFileManager.Clear();
			m_geometryManager.Clear();
			m_baseMaterialArray.Clear();
			m_baseMaterialMap.Clear();
		}

		/// <summary>
		/// Find the element by the name from the element list.
		/// If the element doesn't exist in the list, create the new element one and add to the list.
		/// </summary>
		/// <param name="elemList">The list where to find the element.</param>
		/// <param name="name">The name of the element.</param>
		/// <param name="newCreated">True if new element is created</param>
		/// <returns></returns>
		public SPDElement getElement(System.Collections.Generic.IList<SPDElement> elemList, string name, ref bool newCreated)
		{
			// One element manager is shared by textures, materials, lights and RPCs. A name
			// already registered returns the existing element even when it was created through a
			// different list, and elemList is then ignored.
			if (m_elementManager.Keys.Contains(name))
			{
				System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.IList<SPDElement>> elementCategoryPair = m_elementManager[name];
				// Key is the element's index in the list held in Value. Indices stay valid because
				// elements are only appended, and the lists and the manager are cleared together.
				SPDElement elem = elementCategoryPair.Value[elementCategoryPair.Key];
				newCreated = false;
				return elem;
			}

			// Create new element
			SPDElement newElem = new SPDElement(name);
			elemList.Add(newElem);
			System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.IList<SPDElement>> foundPair =
				new System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.IList<SPDElement>>(elemList.Count - 1, elemList);

			// Add would throw on a duplicate name, but the check above returns before reaching it.
			m_elementManager.Add(name, foundPair);
			newCreated = true;
			return newElem;
		}

		/// <summary>
		/// Create new decal element with name in the scene.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public SPDDecalElement creatDecalElement(string name)
		{
			// Repeated calls with the same name return the same instance.
			if (!HasDecalElement(name))
			{
				SPDDecalElement newDecal = new SPDDecalElement();
				newDecal.Name = name;
				m_decals.Add(name, newDecal);
			}
			return m_decals[name];
		}

		/// <summary>
		/// Check whether the scene has decal element or not.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool HasDecalElement(string name)
		{
			return m_decals.ContainsKey(name);
		}

		/// <summary>
		/// Get the geometry from the geometry list of scene.
		/// </summary>
		/// <param name="sGeometryID">ID of the geometry</param>
		/// <returns></returns>
		public SPDGeometryNode getGeometry(string sGeometryID)
		{
			// Returns null when no node with this ID has been added.
			if (m_geometryManager.ContainsKey(sGeometryID))
				return m_geometryManager[sGeometryID];
			return null;
		}

		/// <summary>
		/// Duplicate names are ignored; the key and the value are the same name.
		/// </summary>
		public void addExternalFile(string externalFileName)
		{
			if (m_externalFileManager.ContainsKey(externalFileName))
				return;
			m_externalFileManager.Add(externalFileName, externalFileName);
		}

		/// <summary>
		/// Add new view to the scene and return the added view.
		/// </summary>
		/// <param name="cameraName"></param>
		/// <returns></returns>
		public SPDView addView(string cameraName)
		{
			SPDView spdView = new SPDView(cameraName);

			m_views.Add(spdView);
			return spdView;
		}

		/// <summary>
		/// Get the last view of Views
		/// </summary>
		/// <returns></returns>
		public SPDView getCurrentView()
		{
			// Last throws InvalidOperationException if no view has been added.
			return m_views.Last();
		}

		public void addGeometry(SPDGeometryNode spGeometry, SPDFile fileWriter)
		{
			// A node with nothing to write produces no block and is not stored in the geometry
			// manager.
			if (!spGeometry.HasMesh && !spGeometry.HasRPC && !spGeometry.HasSubNodes)
				return;

			SPDBlock groupBlock = fileWriter.AddBlock("Group", spGeometry.NodeID);

			/// Spit RPC
			if (spGeometry.HasRPC)
			{
				for (int i = 0; i < spGeometry.Rpcs.Count; ++i)
				{
					// When the block name already exists, the loop index is appended to it, e.g.
					// "Tree_Geometry_2".
					string geometryBlockName = spGeometry.Rpcs[i] + "_Geometry";

					// avoid exporting the same block twice
					if (fileWriter.BlockExists(geometryBlockName))
						geometryBlockName = geometryBlockName + "_" + i.ToString();

					SPDBlock rpcGeometryBlock = fileWriter.AddBlock("Geometry", geometryBlockName);
					rpcGeometryBlock.AddLink("RPC", spGeometry.Rpcs[i]);
					groupBlock.AddLink("Element", geometryBlockName);
				}
			}

			if (spGeometry.HasSubNodes)
			{
				foreach (LinkedElement ln in spGeometry.SubNodeLinkElements)
				{
					groupBlock.AddLink("Element", ln.LinkageName);
					SPDBlock linkBlock = fileWriter.AddBlock("Group", ln.LinkageName);
					// The transform is written as a 16-value matrix parameter pointing at the
					// shared geometry node.
					linkBlock.AddParameter("transform", "double16", ln.Transform, null);
					linkBlock.AddLink("Element", ln.GeometryName);
				}
			}

			if (spGeometry.HasMesh)
			{
				//split the mesh by materials
				foreach (System.Collections.Generic.KeyValuePair<string, SPDTriangleMesh> keyValue in spGeometry.MeshManager)
				{
					SPDTriangleMesh spdMesh = keyValue.Value;

					// Empty per-material meshes get no geometry block and no link from the group.
					if (spdMesh.NumVertices == 0 || spdMesh.NumTriangles == 0)
						continue;
					// Block names join the node ID and material name with no separator, one
					// geometry and one mesh block per material.
					string geometryBlockName = spGeometry.NodeID + spdMesh.MaterialName + "_Geometry";
					SPDBlock geometryBlock = fileWriter.AddBlock("Geometry", geometryBlockName);

					string meshBlockName = spGeometry.NodeID + spdMesh.MaterialName;

					// either using hard coded materialname check,
					// or alternatively, create a material node
					if (spdMesh.MaterialName.StartsWith("ProteinLibrary://"))
					{
						// If that link throws InvalidOperationException, a shared default Generic
						// material is created the first time and linked instead.
						try
						{
							geometryBlock.AddLink("Material", spdMesh.MaterialName.Substring(17), "ProteinLibrary");
						}
						catch (System.InvalidOperationException)
						{
							// fall back to a default material
							const string defaultMatName = "__default_material__";
							if (!fileWriter.BlockExists(defaultMatName))
							{
								SPDBlock binaryBlock = fileWriter.AddBlock("Generic", defaultMatName);
								binaryBlock.AddParameter("generic_glossiness", 0.5f);
								SPDParameterValue.Vec4f diffuseColor = new SPDParameterValue.Vec4f(0.31f, 0.31f, 0.31f, 1.0f);
								binaryBlock.AddParameter("generic_diffuse", diffuseColor.ToString());
							}
							geometryBlock.AddLink("Material", defaultMatName);
						}
					}
					else
					{
						geometryBlock.AddLink("Material", spdMesh.MaterialName);
					}

					geometryBlock.AddLink("Mesh", meshBlockName);

					// Written after the geometry block that links to it by name. The binary mesh
					// data is attached to this block.
					SPDBlock meshBlock = fileWriter.AddBlock("IndexedTriangleMesh", meshBlockName);
					spdMesh.WriteToSPD_FloatFormat(meshBlock, meshBlockName, m_nativeBuffer);
					groupBlock.AddLink("Element", geometryBlockName);
				}
			}

			// Mesh data is released once written. The node stays registered by ID for getGeometry,
			// replacing any earlier node with the same ID.
			spGeometry.clearMesh();
			m_geometryManager[spGeometry.NodeID] = spGeometry;
		}

	}

}
