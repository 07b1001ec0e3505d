using System;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// An abstraction for a Parallelism Provider which returns information about parallelism settings
    /// </summary>
    public interface IParallelismProvider
    {
        /// <summary>
        /// The maximum level of parallelism to be used in each translation job
        /// </summary>
        int Parallelism { get; }

        /// <summary>
        /// Returns if parallelism is enabled
        /// </summary>
        Boolean IsEnabled { get; }
    }

}
