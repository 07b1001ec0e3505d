using System.IO;

namespace REX.Reinforcement.ReinfAreas.CalculationPoints
{
    /// <summary>
    /// Class Reinforced Area for Beam
    /// </summary>
    public class ReinfAreaBeam : ReinfArea
    {
        #region Properties

        /// <summary>
        /// Position of Reinforced Area.
        /// </summary>
        public double Position { get; set; }

        /// <summary>
        /// Reinforcement along the top chord.
        /// </summary>
        public double ReinfAlongTop { get; set; }

        /// <summary>
        /// Reinforcement along the bottom chord.
        /// </summary>
        public double ReinfAlongBottom { get; set; }

        #endregion //Properties

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ReinfAreaBeam() : base()
        {
            // Starts with all values at zero.
            Clear();
        }

        /// <summary>
        /// Constructor with parameters, used for data reading.
        /// </summary>
        public ReinfAreaBeam(double position) : base()
        {
            // Zeroes the reinforcement values; only the position is set.
            Clear();
            Position = position;
        }

        /// <summary>
        /// Constructor with parameters, used for data reading.
        /// </summary>
        public ReinfAreaBeam(double position, double reinfAlongTop, double reinfAlongBottom)
        {
            // Does not call Clear; all three values are set here.
            Position = position;
            ReinfAlongTop = reinfAlongTop;
            ReinfAlongBottom = reinfAlongBottom;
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
            ReinfAlongTop = 0.0;
            ReinfAlongBottom = 0.0;
        }

        /// <summary>
        /// Writes data using BinaryWriter: Saves members data to Byte[] array.
        /// </summary>
        public override void Save(ref BinaryWriter Data)
        {
            // Fixed 24-byte record: Position, top, bottom. Load must read the same order.
            Data.Write(Position);
            Data.Write(ReinfAlongTop);
            Data.Write(ReinfAlongBottom);
        }

        /// <summary>
        /// Reads data from Byte[] array to members using BinaryReader.
        /// </summary>
        /// <remarks>Requires Version argument used for new editor compatibility checking.</remarks>
        public override void Load(ref BinaryReader Data, double version)
        {
            // The version is not used; every version reads the same 24 bytes.
            Position = Data.ReadDouble();
            ReinfAlongTop = Data.ReadDouble();
            ReinfAlongBottom = Data.ReadDouble();
        }

        #endregion //Overrides
    }
}
