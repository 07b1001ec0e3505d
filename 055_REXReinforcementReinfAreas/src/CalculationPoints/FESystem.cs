using System.Collections.Generic;
using System.IO;

namespace REX.Reinforcement.ReinfAreas.CalculationPoints
{
    /// <summary>
    /// Graps data structure to save Finit Element, Nodes and results data for Area Mesh.
    /// </summary>
    public class FESystem
    {       
        #region Properties

        /// <summary>
        /// Keyed by element id. Add methods keep key and Id equal.
        /// </summary>
        private Dictionary<int, FiniteElement> m_FiniteElems;
        public Dictionary<int, FiniteElement> FiniteElems
        {
            get
            { return m_FiniteElems; }
        }

        /// <summary>
        /// Keyed by node id. Add methods keep key and NodeId equal.
        /// </summary>
        private Dictionary<int, Node> m_Nodes;
        public Dictionary<int, Node> Nodes
        {
            get
            { return m_Nodes; }
        }

        /// <summary>
        /// Keyed by node id. Entries are only added for ids present in Nodes.
        /// </summary>
        private Dictionary<int, MeshResult> m_MeshResults;
        public Dictionary<int, MeshResult> MeshResults
        {
            get
            { return m_MeshResults; }
        }


        #endregion //Properties   

        #region Constructors

        /// <summary>
        /// Default constructor. Creates empty dictionaries.
        /// </summary>
        public FESystem()
        {
            m_FiniteElems = new Dictionary<int, FiniteElement>();
            m_Nodes = new Dictionary<int, Node>();
            m_MeshResults = new Dictionary<int, MeshResult>();
        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Writes data using BinaryWriter: Saves members data to Byte[] array
        /// </summary>
        internal bool Save(ref BinaryWriter Data)
        {
            // Section order (elements, nodes, results) must match Load. Each entry writes its
            // dictionary key before the item's own id.
            Data.Write(this.FiniteElems.Count);
            foreach (KeyValuePair<int, FiniteElement> kVal in this.FiniteElems)
            {
                Data.Write(kVal.Key);
                kVal.Value.Save(ref Data);
            }

            Data.Write(this.Nodes.Count);
            foreach (KeyValuePair<int, Node> kVal in this.Nodes)
            {
                Data.Write(kVal.Key);
                kVal.Value.Save(ref Data);
            }

            Data.Write(this.MeshResults.Count);
            foreach (KeyValuePair<int, MeshResult> kVal in this.MeshResults)
            {
                Data.Write(kVal.Key);
                kVal.Value.Save(ref Data);
            }

            return true;
        }

        /// <summary>
        /// Reads data from Byte[] array to members using BinaryReader. Requires Version argument used for new editor compatibility checking.
        /// </summary>
        internal bool Load(ref BinaryReader Data, double Version)
        {
            // Each section replaces the current dictionary, so loading discards earlier data.
            this.m_FiniteElems = new Dictionary<int, FiniteElement>();
            int iBeamCount = Data.ReadInt32();
            for (int i = 0; i < iBeamCount; i++)
            {
                int ElementId = Data.ReadInt32();
                FiniteElement FElement = new FiniteElement();
                FElement.Load(ref Data);
                // Uses the key stored before the entry, not FElement.Id. A duplicate key makes Add
                // throw.
                this.m_FiniteElems.Add(ElementId, FElement);
            }

            this.m_Nodes = new Dictionary<int, Node>();
            int iJointCount = Data.ReadInt32();
            for (int i = 0; i < iJointCount; i++)
            {
                int nodeId = Data.ReadInt32();
                Node node = new Node();
                node.Load(ref Data);
                // A duplicate key makes Add throw.
                this.m_Nodes.Add(nodeId, node);
            }

            this.m_MeshResults = new Dictionary<int, MeshResult>();
            int iReinfAreasCount = Data.ReadInt32();
            for (int i = 0; i < iReinfAreasCount; i++)
            {
                int nodeId = Data.ReadInt32();
                MeshResult meshRes = new MeshResult();

                // The version is passed on but MeshResult ignores it.
                meshRes.Load(ref Data, Version);
                this.m_MeshResults.Add(nodeId, meshRes);
            }

            return true;
        }


        /// <summary>
        /// Appends a Finite Element to the current Structure.
        /// </summary>
        /// <remarks>Elements are idetifiable by their unique Id</remarks>
        public void AddFiniteElem(FiniteElement value)
        {
            // A null argument is ignored. The same Id replaces the earlier element.
            if (m_FiniteElems != null && value != null)
            {
                if (m_FiniteElems.ContainsKey(value.Id))
                    m_FiniteElems[value.Id] = value;
                else
                    m_FiniteElems.Add(value.Id, value);
            }
        }

        /// <summary>
        /// Appends a Nodes to the current Structure.
        /// </summary>
        /// <remarks>Nodes are idetifiable by their unique Id</remarks>
        public void AddNode(Node value)
        {
            // A null argument is ignored. The same NodeId replaces the earlier node.
            if (m_Nodes != null && value != null)
            {
                if (m_Nodes.ContainsKey(value.NodeId))
                    m_Nodes[value.NodeId] = value;
                else
                    m_Nodes.Add(value.NodeId, value);
            }
        }

        /// <summary>
        /// Appends a Nodes to the current Structure.
        /// </summary>
        /// <remarks>Nodes are idetifiable by their unique Id</remarks>
        public void AddNode(int nodeId, double x, double y, double z)
        {
            if (m_Nodes != null)
            {
                Node node = new Node(nodeId, x, y, z);
                AddNode(node);
            }
        }

        /// <summary>
        /// Appends a Results data to the current Structure.
        /// </summary>
        /// <remarks>Nodes Results are idetifiable by their unique Id</remarks>
        public void AddMeshResult(MeshResult value)
        {
            // Results for an unknown node are silently dropped. The same node replaces the whole
            // earlier result object.
            if (m_MeshResults != null && m_Nodes != null && value != null)
            {
                if (m_Nodes.ContainsKey(value.NodeId))
                {
                    if (m_MeshResults.ContainsKey(value.NodeId))
                        m_MeshResults[value.NodeId] = value;
                    else
                        m_MeshResults.Add(value.NodeId, value);
                }
            }
        }

        /// <summary>
        /// Appends a Results data to the current Structure.
        /// </summary>
        /// <remarks>Nodes Results are idetifiable by their unique Id</remarks>
        public void AddMeshResult(int nodeId, eResultName name, double value)
        {
            if (m_MeshResults != null && m_Nodes != null)
            {
                if (m_Nodes.ContainsKey(nodeId))
                {
                    // An existing node keeps its other result names; only this name is set.
                    if (m_MeshResults.ContainsKey(nodeId))
                        m_MeshResults[nodeId].AddResult(name, value);
                    else
                    {
                        MeshResult M_Result = new MeshResult(nodeId);
                        M_Result.AddResult(name, value);
                        // The node check above has passed, so this insert always succeeds.
                        AddMeshResult(M_Result);
                    }
                }
            }
        }

        /// <summary>
        /// Removes Finite Element in the current Structure.
        /// </summary>
        /// <remarks>Finite Element are idetifiable by their unique Id</remarks>
        public bool RemoveFiniteElem(int key)
        {
            bool Out = false;

            if (m_FiniteElems != null && m_FiniteElems.ContainsKey(key))
            {
                Out = m_FiniteElems.Remove(key);
            }

            return Out;
        }

        /// <summary>
        /// Removes Node in the current Structure.
        /// </summary>
        /// <remarks>Node are idetifiable by their unique Id</remarks>
        public bool RemoveNode(int key)
        {
            bool Out = false;

            // Results for this node stay in MeshResults after the node is removed.
            if (m_Nodes != null && m_Nodes.ContainsKey(key))
            {
                Out = m_Nodes.Remove(key);
            }

            return Out;
        }

        /// <summary>
        /// Removes Mesh Results in the current Structure.
        /// </summary>
        /// <remarks>Result are idetifiable by their unique Id</remarks>
        public bool RemoveMeshResult(int key)
        {
            bool Out = false;

            if (m_MeshResults != null && m_MeshResults.ContainsKey(key))
            {
                Out = m_MeshResults.Remove(key);
            }

            return Out;
        }

        /// <summary>
        /// Clears all values of Finit Elements.
        /// </summary>
        public void ClearFiniteElems()
        {
            m_FiniteElems = new Dictionary<int, FiniteElement>();
        }

        /// <summary>
        /// Clears all values of Nodes.
        /// </summary>
        public void ClearNodes()
        {
            // Existing results stay. New results still need the nodes to be added again.
            m_Nodes = new Dictionary<int, Node>();
        }

        /// <summary>
        /// Clears all values of Mesh Results.
        /// </summary>
        public void ClearMeshResults()
        {
            m_MeshResults = new Dictionary<int, MeshResult>();
        }

        #endregion //Methods
    }
}
