namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// The environment the worker runs in.
    /// </summary>
    public enum EnvironmentCode
    {
        /// <summary>
        /// Names are matched case-insensitively against WORKER.ENV. Stg is used when it is unset.
        /// </summary>
        Dev = 0,
        Stg = 1,
        Prod = 2
    }
}
