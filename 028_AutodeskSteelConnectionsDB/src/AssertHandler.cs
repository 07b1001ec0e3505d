/*
 * Forwards assertion messages to Revit's in-house debug info channel, with a prefix and the line
 * number. It does this only when error messages are enabled in the steel DWG settings.
 */
namespace Autodesk.SteelConnectionsDB
{
    #region  Using directives

    using Autodesk.AdvanceSteel.DevUtilities;
    using Autodesk.Revit.ApplicationServices;

    #endregion

    /// <summary>
    /// Class for handling asserts
    /// </summary>
    internal class AssertHandler : IAssertHnd
    {
        /// <summary>
        /// A running count passed with each posted message and incremented after each post.
        /// </summary>
        static int DummyCounter;

        public void Assert(string strMessage, string strFile, uint nLine)
        {
            if (!SteelDwgSettingsManager.Instance.EnableErrorMessages) //check if we are allowed to send in-house debug messages
                return;
            try
            {
                Application.PostInHouseDbgInfo("SteelConnectionsCore: " + strMessage + " on Actual line: " + nLine, "SteelCore", System.DateTime.Now.ToShortTimeString(), DummyCounter++, strFile);
            }
            catch (System.Exception e)
            {
                // A failure while posting is reported through SCAssert instead of being thrown to
                // the caller.
                SCAssert.Assert(false, e);
            }
        }
    }
}
