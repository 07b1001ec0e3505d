using System.Collections.Generic;
using System.IO;

namespace REX.Reinforcement.ReinfAreas.CalculationPoints
{
    /// <summary>
    /// Class of result in Mesh node for area reinforcement
    /// </summary>
    public class MeshResult : ReinfArea
    {
        #region Properties

        /// <summary>
        /// Id of the node for result
        /// </summary>
        public int NodeId { get; set; }

        /// <summary>
        /// The results dictionary holds at most one value per result name.
        /// </summary>
        private Dictionary<eResultName, double> m_Results;
        public Dictionary<eResultName, double> Results
        {
            get
            { return m_Results; }
        }

        #endregion //Properties

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MeshResult() : base()
        {
            // Creates an empty dictionary, so AddResult works right away.
            Clear();
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        public MeshResult(int nodeId) : base()
        {
            // Creates an empty dictionary, so results can be added.
            Clear();
            NodeId = nodeId;
        }

        /// <summary>
        /// Constructor with parameters. Assign node how owner of results.
        /// </summary>
        public MeshResult(int nodeId, Dictionary<eResultName, double> results)
        {
            // Stores the given dictionary itself, not a copy. A null here makes AddResult do
            // nothing and makes Save throw.
            NodeId = nodeId;
            m_Results = results;
        }

        #endregion //Constructors

        #region Overrides

        /// <summary>
        /// Resets members to default values.
        /// </summary>
        public override void Clear()
        {
            NodeId = 0;
            // Replaces the dictionary rather than emptying it, so references obtained earlier
            // through Results keep the old contents.
            m_Results = new Dictionary<eResultName, double>();
        }

        /// <summary>
        /// Writes data using BinaryWriter: Saves members data to Byte[] array.
        /// </summary>
        public override void Save(ref BinaryWriter data)
        {
            // Layout is NodeId, count, then int32 key plus double per entry. For example, 4
            // results take 4 + 4 + 4*12 = 56 bytes.
            data.Write(NodeId);
            data.Write(Results.Count);
            foreach (KeyValuePair<eResultName, double> res in Results)
            {
                data.Write((int)res.Key);
                data.Write(res.Value);
            }
        }

        /// <summary>
        /// Reads data from Byte[] array to members using BinaryReader.
        /// </summary>
        /// <remarks>Requires Version argument used for new editor compatibility checking.</remarks>
        public override void Load(ref BinaryReader data, double version)
        {
            NodeId = data.ReadInt32();
            // Loaded results replace any current ones.
            m_Results = new Dictionary<eResultName, double>();
            int aCount = data.ReadInt32();
            for (int i = 0; i < aCount; i++)
            {
                // The integer is cast without a range check.
                eResultName name = (eResultName)data.ReadInt32();
                double value = data.ReadDouble();
                // A duplicate key in the stream keeps the last value.
                AddResult(name, value);
            }
        }

        #endregion //Overrides

        #region Methods

        /// <summary>
        /// Adds new result in dictionary. Name of result used as key, value is double.
        /// </summary>
        public void AddResult(eResultName key, double value)
        {
            // Overwrites an existing value for the same name.
            if (m_Results != null)
            {
                if (m_Results.ContainsKey(key))
                    m_Results[key] = value;
                else
                    m_Results.Add(key, value);
            }
        }

        /// <summary>
        /// Removes results from dictionary. You should pass name of result like key.
        /// </summary>
        public bool RemoveResult(eResultName key)
        {
            bool Out = false;

            // Returns false for a missing key.
            if (m_Results != null && m_Results.ContainsKey(key))
            {
                Out = m_Results.Remove(key);
            }

            return Out;
        }

        /// <summary>
        /// Clears dictionary.
        /// </summary>
        public void ClearResults()
        {
            // Swaps in a new dictionary, just as Clear does.
            m_Results = new Dictionary<eResultName, double>();
        }

        #endregion //Methods
    }
}
