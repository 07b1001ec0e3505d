using System.Collections.Generic;
using System.IO;

namespace REX.Reinforcement.ReinfAreas.CalculationPoints
{
    /// <summary>
    /// Class to serialize data about Finite Element
    /// </summary>
    public class FiniteElement
    {
        #region Properties

        /// <summary>
        /// Element identifier. FESystem keys elements by this value when they are added.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// The node ids are not checked against FESystem.Nodes.
        /// </summary>
        public List<int> NodeIds { get; set; }

        #endregion //Properties

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FiniteElement()
        {
            Clear();
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        public FiniteElement(int id, List<int> nodeIds)
        {
            Id = id;
            // Stores the list given, not a copy.
            NodeIds = nodeIds;            
        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Resets members to default values.
        /// </summary>
        public void Clear()
        {
            Id = 0;
            // A fresh list, so Load appends to an empty one.
            NodeIds = new List<int>();
        }

        /// <summary>
        /// Writes data using BinaryWriter: Saves members data to Byte[] array.
        /// </summary>
        public void Save(ref BinaryWriter Data)
        {
            Data.Write(Id);
            // Layout is Id, count, then ids. For example, a 4-node element takes 4 + 4 + 16 = 24
            // bytes.
            Data.Write(NodeIds.Count);
            for (int i = 0; i < NodeIds.Count; i++)
            {
                Data.Write(NodeIds[i]);
            }
        }

        /// <summary>
        /// Reads data from Byte[] array to members using BinaryReader.
        /// </summary>
        public void Load(ref BinaryReader Data)
        {
            // Clear is required so repeated loads do not append to old node ids.
            Clear();
            Id = Data.ReadInt32();
            int Count = Data.ReadInt32();
            for (int i = 0; i < Count; i++)
            {
                NodeIds.Add(Data.ReadInt32());
            }
        }

        #endregion //Methods 
    }
}
