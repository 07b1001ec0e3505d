/*
 * Declares an abstract Windows Forms user control that carries the whole ICEA_API2 contract. Each
 * interface member is redeclared abstract, so a concrete subclass must supply every one, along
 * with extra members for locking the cache directory, reading boilerplate text and reacting to
 * form resizing. Callers hook in through two delegate fields: a per-instance help-button callback
 * and a static debug-warning sink shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CEACustomizedCtrls;

namespace CEAResultsCtrlLibrary
{
    [ComVisible(false)]
    public abstract class ICEAResultsCtrl : UserControl, ICEA_API2
    {
        #region Customized Support Button

        /// <summary>
        /// This is a public field rather than an event, so any holder can replace or invoke it
        /// directly; it starts null, so code that invokes it must check for null first.
        /// </summary>
        public HelpButtonClickHandler CustomHelpButtonClick;

        #endregion

        #region Debug
        /// <summary>
        /// Because this is static, one handler serves every control instance in the process; null
        /// means no handler is attached, and assigning a new one replaces any earlier one.
        /// </summary>
        public static DebugWarningHandler debugWarningHandler = null;
        #endregion Debug

        #region Abstract Functions

        /// <summary>
        /// These abstract redeclarations satisfy ICEA_API2 implicitly by matching name and
        /// signature; the members not in that interface are LockCacheDirectory,
        /// UnlockCacheDirectory, OnFormResizeBegin, OnFormResizeEnd and ReadBoilerplate.
        /// </summary>
        public abstract bool CompareProjectInvariants(string dataString1, string dataString2);
        public abstract IList<string> GetProhibitedAnalysisNamesList();
        public abstract string GetProjectInvariants();
        public abstract EnumTabPage GetSelectedTabPage();
        public abstract string initializeGBSAnalysisRun();
        public abstract string initializeGBSAnalysisRun(out bool isRejected);
        public abstract void JournalReplaying(bool bReplaying);
        public abstract void LockCacheDirectory();
        /// <summary>
        /// The sender-and-EventArgs signature matches EventHandler, so a host form can attach these
        /// to its ResizeBegin and ResizeEnd events.
        /// </summary>
        public abstract void OnFormResizeBegin(object sender, EventArgs e);
        public abstract void OnFormResizeEnd(object sender, EventArgs e);
        public abstract string ReadBoilerplate();
        public abstract int RequestGBSAnalysisRun(string gbXMLFilePath);
        public abstract void RunWithInHouseFeatures(bool bInHouse);
        public abstract void SetBAElectricCost(float electricCost);
        public abstract void SetBAExteriorWindowWallRatio(float ratio);
        public abstract void SetBAExternalWallArea(double area);
        public abstract void SetBAFloorArea(double area);
        public abstract void SetBAFuelCost(float fuelCost);
        public abstract void SetBAHVACSystem(string hvac);
        public abstract void SetBAHVACSystemId(int hvacID);
        public abstract void SetBAProjectAddress(string address);
        public abstract void SetBARoofArea(double area);
        public abstract int setGBSServerURL(string GBSServerURL);
        public abstract void SetInRevit(bool bInRevit);
        public abstract int SetPIBuildingOperatingSchedule(string buildingOperatingSchedule);
        public abstract int SetPIBuildingOperatingScheduleId(int buildingOperatingScheduleId);
        public abstract int SetPIBuildingType(string buildingType);
        public abstract int SetPIBuildingTypeId(int buildingTypeId);
        public abstract int SetPILatitude(float latitude);
        public abstract int SetPILongitude(float longitude);
        public abstract void SetPIRevitFileName(string name);
        public abstract int SetPIWeatherStation(string weatherStation);
        public abstract int SetSessionInvariants(string cacheDir, string serverURL, int cultureInfoIdentifier);
        public abstract void SetSIUnitType(bool bIsSIUnitType);
        public abstract int SetUserIdentity(string userId, string AuthAccessToken, string password, string oAuthConsumerSecretKey);
        public abstract void UnlockCacheDirectory();
        public abstract int IsServerOnline2(string url);
        public abstract void SetCustomerSupportString(string str);

        #endregion

        #region Delegates

        public delegate void DebugWarningHandler(string warning, string contactPerson, string date, bool bNoPopup);
        /// <summary>
        /// This is the type of CustomHelpButtonClick; its arguments carry an EnumTabPage value.
        /// </summary>
        public delegate void HelpButtonClickHandler(object sender, HelpButtonClickEventArgs e);

        #endregion
    }
}
