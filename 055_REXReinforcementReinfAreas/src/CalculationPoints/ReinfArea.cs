using System.IO;

namespace REX.Reinforcement.ReinfAreas.CalculationPoints
{
    /// <summary>
    /// Abstract base class for Reinforced Area classes
    /// </summary>
    public abstract class ReinfArea
    {
        /// <summary>
        /// Cleans all members data. Must be overriden in child classes.
        /// </summary>
        public virtual void Clear()
        { }

        /// <summary>
        /// Writes all members data to BinaryWriter. Must be overriden in child classes.
        /// </summary>
        public virtual void Save(ref BinaryWriter Data)
        { }

        /// <summary>
        /// Reads all members data from BinaryReader. Must be overriden in child classes.
        /// </summary>
        public virtual void Load(ref BinaryReader Data, double version)
        { }
    }
}
