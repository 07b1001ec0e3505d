using System.IO;

namespace REX.Reinforcement.ReinfAreas.CalculationPoints
{
    /// <summary>
    /// Class of Mesh Node to serialize data
    /// </summary>
    public class Node
    {
        #region Properties

        /// <summary>
        /// Node identifier. FESystem keys nodes by this value when they are added.
        /// </summary>
        public int NodeId { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        #endregion //Properties

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Node()
        {
            // Sets the id and all coordinates to zero.
            Clear();
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        public Node(int id, double x, double y, double z)
        {
            NodeId = id;
            X = x;
            Y = y;
            Z = z;
        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Resets members to default values.
        /// </summary>
        public void Clear()
        {
            NodeId = 0; X = 0.0; Y = 0.0; Z = 0.0;
        }

        /// <summary>
        /// Writes data using BinaryWriter: Saves members data to Byte[] array.
        /// </summary>
        public void Save(ref BinaryWriter Data)
        {
            // Fixed 28-byte record: int32 id plus 3 doubles.
            Data.Write(NodeId);
            Data.Write(X);
            Data.Write(Y);
            Data.Write(Z);
        }

        /// <summary>
        /// Reads data from Byte[] array to members using BinaryReader.
        /// </summary>
        public void Load(ref BinaryReader Data)
        {
            NodeId = Data.ReadInt32();
            X = Data.ReadDouble();
            Y = Data.ReadDouble();
            Z = Data.ReadDouble();
        }

        #endregion //Methods 
    }
}
