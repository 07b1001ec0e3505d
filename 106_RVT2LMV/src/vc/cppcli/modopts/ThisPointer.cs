namespace vc.cppcli.modopts
{
    /// <summary>
    /// ThisPointer class
    /// </summary>
    internal class ThisPointer
    {
        #region Public
        /// <summary>
        /// Constructor
        /// </summary>
        public ThisPointer()
        {
        }
        #endregion
    }
}
