using System.IO;

namespace REX.Reinforcement.ReinfAreas.CalculationPoints
{
    /// <summary>
    /// Class Reinforced Area for Column
    /// </summary>
    public class ReinfAreaColumn : ReinfArea
    {
        #region Properties

        /// <summary>
        /// Position of Reinforced Area.
        /// </summary>
        public double Position { get; set; }

        /// <summary>
        /// Reinforcement along the face width.
        /// </summary>
        public double ReinfAlongB { get; set; }

        /// <summary>
        /// Reinforcement along the face height.
        /// </summary>
        public double ReinfAlongH { get; set; }

        #endregion //Properties

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ReinfAreaColumn() : base()
        {
            // Starts with all values at zero.
            Clear();
        }

        /// <summary>
        /// Constructor with parameters, used for data reading.
        /// </summary>
        public ReinfAreaColumn(double position) : base()
        {
            // Zeroes the reinforcement values; only the position is set.
            Clear();
            Position = position;
        }

        /// <summary>
        /// Constructor with parameters, used for data reading.
        /// </summary>
        public ReinfAreaColumn(double position, double reinfAlongB, double reinfAlongH)
        {
            // Does not call Clear; all three values are set here.
            Position = position;
            ReinfAlongB = reinfAlongB;
            ReinfAlongH = reinfAlongH;
        }

        #endregion //Constructors

        #region Overrides

        /// <summary>
        /// Resets members to default values.
        /// </summary>
        public override void Clear()
        {
            // Zero is the default for every value.
            Position = 0.0;
            ReinfAlongB = 0.0;
            ReinfAlongH = 0.0;
        }

        /// <summary>
        /// Writes data using BinaryWriter: Saves members data to Byte[] array.
        /// </summary>
        public override void Save(ref BinaryWriter Data)
        {
            // Fixed 24-byte record: Position, B, H. Load must read the same order.
            Data.Write(Position);
            Data.Write(ReinfAlongB);
            Data.Write(ReinfAlongH);
        }

        /// <summary>
        /// Reads data from Byte[] array to members using BinaryReader.
        /// </summary>
        /// <remarks>Requires Version argument used for new editor compatibility checking.</remarks>
        public override void Load(ref BinaryReader Data, double version)
        {
            // The version is not used; every version reads the same 24 bytes.
            Position = Data.ReadDouble();
            ReinfAlongB = Data.ReadDouble();
            ReinfAlongH = Data.ReadDouble();
        }

        #endregion //Overrides
    }
}
