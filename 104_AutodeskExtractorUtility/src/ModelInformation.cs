using Autodesk.ExtractorUtility;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// Store model's information
    /// </summary>
    public class ModelInformation
    {
        /// <summary>
        /// Name of model
        /// </summary>
        public string ModelName { get; set; }
        /// <summary>
        /// Size of model in bytes
        /// </summary>
        public double ModelSize { get; set; }
    }
}
