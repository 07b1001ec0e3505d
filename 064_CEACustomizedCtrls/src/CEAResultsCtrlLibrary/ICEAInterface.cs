using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CEACustomizedCtrls;

namespace CEAResultsCtrlLibrary
{

    /// <summary>
    /// ICEA_API and ICEA_API2 are both non-COM like the base control. Adding a member to either one
    /// breaks every class that implements it.
    /// </summary>
    [ComVisible(false)]
    public interface ICEA_API
    {
        /// <summary>
        /// The int result is a status code, but this interface does not define what its values
        /// mean. Look at the implementation before you rely on a particular value.
        /// </summary>
        int SetSessionInvariants(String cacheDir, String serverURL, int cultureInfoIdentifier);

        int SetUserIdentity(String userId, String AuthAccessToken, String password, String oAuthConsumerSecretKey);

        /// <returns>The new/initialized Analysis GUID belonging to the current user; a null string if user is blocked</returns>
        String initializeGBSAnalysisRun();

        /// <param name="isRejected">true if a second simulation is already in progress</param>
        /// <returns>The new/initialized Analysis GUID belonging to the current user; a null string if something is wrong</returns>
        String initializeGBSAnalysisRun(out bool isRejected);

        /// <summary>
        /// ICEA executes the logic/algorithms of simulations by calling GBS's web services.
        /// This method is meant to run web service calls asynchronously
        /// </summary>
        /// <returns>0, if successful; 1, if web server reports simulation is rejected; 2, if 
        /// invalid arguments; 3, if file IO operations failed or gbXML file does not exist; 
        /// 4, if invoking web service operations failed; 5 if other errors occur (such as .NET 
        /// Socket exception or Web service exception);</returns>
        int RequestGBSAnalysisRun(String gbXMLFilePath);

        /// <summary>
        /// Returns names that a new analysis must not use. An empty list means no name is
        /// prohibited.
        /// </summary>
        IList<String> GetProhibitedAnalysisNamesList();

        /// <summary>
        /// When running journal for unit test, this function will be called to tell the Results control
        /// does not render HTML text because the GBS WebBrowser Control is not visible.
        /// </summary>
        /// <param name="bReplaying">Default is false</param>
        void JournalReplaying(bool bReplaying);

        void SetSIUnitType(bool bIsSIUnitType);

        void RunWithInHouseFeatures(bool bInHouse);

        int setGBSServerURL(String GBSServerURL);

        void SetInRevit(bool bInRevit);

        EnumTabPage GetSelectedTabPage();

        #region Project Information

        /// <summary>
        /// This function returns a string containing all names and addresses of member Project Information as defined
        /// in the class of ApplicationData in file ModelData.cs.String that contains project information members'
        /// name as well as their respective values. To populate how it ill return, please search 'Serializable' in
        /// ApplicationData class in file ModelData.cs.
        /// </summary>
        /// <returns>A string that contains soapfomatted XML string containing of all names and addresses of
        /// project information members.</returns>
        String GetProjectInvariants();

        /// <param name="dataString1">Project Invariant String 1</param>
        /// <param name="dataString2">Project Invariant String 2</param>
        /// <returns>dataString1 == dataString2?</returns>
        bool CompareProjectInvariants(String dataString1, String dataString2);


        /// <summary>
        /// Most PI setters return an int status, but SetPIRevitFileName returns nothing. Callers
        /// therefore get no feedback when this call fails.
        /// </summary>
        void SetPIRevitFileName(String name);

        int SetPIWeatherStation(String weatherStation);

        int SetPILongitude(float longitude);

        int SetPILatitude(float latitude);

        int SetPIBuildingTypeId(int buildingTypeId);

        int SetPIBuildingOperatingScheduleId(int buildingOperatingScheduleId);

        int SetPIBuildingType(String buildingType);

        int SetPIBuildingOperatingSchedule(String buildingOperatingSchedule);

        #endregion

        #region Building Assumptions

        /// <summary>
        /// The BA setters all return void, so bad values are not reported back to the caller
        /// through the return value.
        /// </summary>
        void SetBAProjectAddress(String address);

        void SetBAFloorArea(double area);

        void SetBAExternalWallArea(double area);

        void SetBARoofArea(double area);

        /// <summary>
        /// This takes a ratio rather than a percentage. For example, 0.4 means forty percent
        /// glazing.
        /// </summary>
        void SetBAExteriorWindowWallRatio(float ratio);

        void SetBAFuelCost(float fuelCost);

        void SetBAElectricCost(float electricCost);

        void SetBAHVACSystemId(int hvacID);

        void SetBAHVACSystem(String hvac);

        #endregion

        #region Server related functions...

        /// <summary>
        /// Takes an explicit url instead of the one set through setGBSServerURL or
        /// SetSessionInvariants, so it can check a server other than the configured one.
        /// </summary>
        int IsServerOnline2(String url);

        #endregion Server related functions...
    }

    /// <summary>
    /// Extends ICEA_API with one member so that older implementers of ICEA_API keep compiling
    /// unchanged.
    /// </summary>
    [ComVisible(false)]
    public interface ICEA_API2 : ICEA_API
    {
        void SetCustomerSupportString(String str);
    }
    
}
