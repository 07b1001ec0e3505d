/*
 * Keeps a shared registry of force-provider add-ins and defines two implementations.
 * ForceProviderAddInManager lazily creates one shared instance that holds the registered add-ins,
 * and forwards path and force queries to the add-in whose GetName matches a given name.
 * RevitForceProviderAddIn reads beam end forces and moments from the analytical element paired
 * with a physical family instance, converted to kN and kN·m. CachedForcePropviderAddIn asks
 * another registered add-in, found through the manager, for every force component of a set of
 * elements on each of its data paths. It stores the answers in nested dictionaries and serves
 * later queries from that snapshot.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnectionsDB
{
    public class ForceProviderAddInManager
    {
        /// <summary>
        /// Created on the first GetInstance call and returned by every later call.
        /// </summary>
        static ForceProviderAddInManager _Instance;
        
        public static ForceProviderAddInManager GetInstance()
        {
            if (_Instance == null)
            {
                _Instance = new ForceProviderAddInManager();
            }

            return _Instance;
        }


        /// <summary>
        /// Duplicates are not checked, so the same add-in, or two add-ins with one name, can both
        /// be listed. GetAddIn then returns the first match in registration order.
        /// </summary>
        public void RegisterAddIn(IForceProviderAddIn addIn)
        {
            addIns.Add(addIn);
        }

        /// <summary>
        /// List.Remove drops only the first equal entry and does nothing if the add-in is absent.
        /// </summary>
        public void DeregisterAddIn(IForceProviderAddIn addIn)
        {
            addIns.Remove(addIn);
        }

        /// <summary>
        /// Returns the live list itself, so changes made by callers change the registry.
        /// </summary>
        public List<IForceProviderAddIn> AddIns
        {
            get { return addIns; }
        }

        public void Clean()
        {
            addIns.Clear();
        }

        /// <summary>
        /// Linear search using exact, case-sensitive string equality. Returns null when no
        /// registered add-in reports that name.
        /// </summary>
        public IForceProviderAddIn GetAddIn(string addInName)
        {
            IForceProviderAddIn retVal = null;
            foreach (IForceProviderAddIn curr in addIns)
            {
                if (addInName == curr.GetName())
                {
                    retVal = curr;
                    break;
                }
            }
            return retVal;
        }

        public List<string> GetAddInNames()
        {
            List<string> retVal = new List<string>();
            foreach (IForceProviderAddIn addIn in AddIns)
            {
                retVal.Add(addIn.GetName());
            }
            return retVal;
        }

        /// <summary>
        /// An unknown add-in name yields an empty list rather than null.
        /// </summary>
        public List<string> GetForcePaths(string addInName, Document doc)
        {
            List<string> paths = new List<string>();
            IForceProviderAddIn forceAddIn = GetAddIn(addInName);
            if (forceAddIn != null)
            {
                paths = forceAddIn.GetForcePaths(doc);
            }
            return paths;
        }

        /// <summary>
        /// Returns false and leaves f untouched when no add-in has the name; otherwise the add-in's
        /// result and value are passed through.
        /// </summary>
        public bool GetForce(string addInName, string dataPath, Document doc, ElementId elemId, ForceId forceId, ref double f)
        {
            bool bRet = false;
            IForceProviderAddIn forceAddIn = GetAddIn(addInName);
            if (forceAddIn != null)
            {
                bRet = forceAddIn.GetForce(dataPath, doc, elemId, forceId, ref f);
            }
            return bRet;
        }

        /// <summary>
        /// Registered add-ins in the order they were added.
        /// </summary>
        private List<IForceProviderAddIn> addIns = new List<IForceProviderAddIn>();
    }

    ///Revit version of force provider
    ///Gets force data from physical analytical element connected to physical element
    internal class RevitForceProviderAddIn : IForceProviderAddIn
    {
        public string GetName()
        {
            return RevitForceAddInName;
        }

        /// <summary>
        /// Exposes a single empty-string path, because GetForce below does not use dataPath at all.
        /// </summary>
        public List<string> GetForcePaths(Document doc)
        {
            List<string> paths = new List<string>();
            paths.Add("");
            return paths;
        }

        /// <summary>
        /// Returns false for an element that is not a family instance or has no analytical
        /// counterpart. Otherwise f is reset to 0 and filled from the counterpart's end parameter
        /// that matches forceId.
        /// </summary>
        public bool GetForce(string dataPath, Document doc, ElementId elemId, ForceId forceId, ref double f)
        {
            FamilyInstance famInstance = doc.GetElement(elemId) as FamilyInstance;
            if (famInstance == null)
            {
                return false;
            }

            // The parameters are read from the analytical counterpart of the physical element, not
            // from the physical instance itself.
            Element relatedElem = AnalyticalToPhysicalRelationship.GetCounterpart(doc, elemId);
            if (relatedElem == null)
            {
                return false;
            }
            BuiltInParameter resType = getBuiltInParam(forceId);
            f = 0;
            return GetEndForceVal(relatedElem, resType, ref f); 
        }

        #region static functions

        public static string RevitForceAddInName = "Revit";

        /// <summary>
        /// Returns false with value 0 when the element is null, lacks the parameter, or resType is
        /// not one of the twelve end force or moment parameters. This includes INVALID coming from
        /// an unmapped ForceId.
        /// </summary>
        private static bool GetEndForceVal(Element analyticalElement, BuiltInParameter resType, ref double value)
        {//values are retrived in internal units, so need to be converted to kN, kN.m
            value = 0;
            if (analyticalElement != null)
            {
                Parameter param = analyticalElement.get_Parameter(resType);
                if(param != null)
                {
                    switch(resType)
                    {
                        case BuiltInParameter.STRUCTURAL_BEAM_END0_FORCE_X:
                        case BuiltInParameter.STRUCTURAL_BEAM_END0_FORCE_Y:
                        case BuiltInParameter.STRUCTURAL_BEAM_END0_FORCE_Z:
                        case BuiltInParameter.STRUCTURAL_BEAM_END1_FORCE_X:
                        case BuiltInParameter.STRUCTURAL_BEAM_END1_FORCE_Y:
                        case BuiltInParameter.STRUCTURAL_BEAM_END1_FORCE_Z:
                            value = UnitUtils.ConvertFromInternalUnits(param.AsDouble(), UnitTypeId.Kilonewtons);
                            return true;
                        case BuiltInParameter.STRUCTURAL_BEAM_END0_MOMENT_XX:
                        case BuiltInParameter.STRUCTURAL_BEAM_END0_MOMENT_YY:
                        case BuiltInParameter.STRUCTURAL_BEAM_END0_MOMENT_ZZ:
                        case BuiltInParameter.STRUCTURAL_BEAM_END1_MOMENT_XX:
                        case BuiltInParameter.STRUCTURAL_BEAM_END1_MOMENT_YY:
                        case BuiltInParameter.STRUCTURAL_BEAM_END1_MOMENT_ZZ:
                            value = UnitUtils.ConvertFromInternalUnits(param.AsDouble(), UnitTypeId.KilonewtonMeters);
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Maps each start component to Revit's END0 parameter and each end component to END1,
        /// forces to FORCE_X/Y/Z and moments to MOMENT_XX/YY/ZZ. Any value not listed gives
        /// INVALID, which GetEndForceVal rejects.
        /// </summary>
        private BuiltInParameter getBuiltInParam(ForceId forceId)
        {
            switch(forceId)
            {
                case ForceId.FxStart:
                    return BuiltInParameter.STRUCTURAL_BEAM_END0_FORCE_X;
                case ForceId.FyStart:
                    return BuiltInParameter.STRUCTURAL_BEAM_END0_FORCE_Y;
                case ForceId.FzStart:
                    return BuiltInParameter.STRUCTURAL_BEAM_END0_FORCE_Z;
                case ForceId.MxStart:
                    return BuiltInParameter.STRUCTURAL_BEAM_END0_MOMENT_XX;
                case ForceId.MyStart:
                    return BuiltInParameter.STRUCTURAL_BEAM_END0_MOMENT_YY;
                case ForceId.MzStart:
                    return BuiltInParameter.STRUCTURAL_BEAM_END0_MOMENT_ZZ;
                case ForceId.FxEnd:
                    return BuiltInParameter.STRUCTURAL_BEAM_END1_FORCE_X;
                case ForceId.FyEnd:
                    return BuiltInParameter.STRUCTURAL_BEAM_END1_FORCE_Y;
                case ForceId.FzEnd:
                    return BuiltInParameter.STRUCTURAL_BEAM_END1_FORCE_Z;
                case ForceId.MxEnd:
                    return BuiltInParameter.STRUCTURAL_BEAM_END1_MOMENT_XX;
                case ForceId.MyEnd:
                    return BuiltInParameter.STRUCTURAL_BEAM_END1_MOMENT_YY;
                case ForceId.MzEnd:
                    return BuiltInParameter.STRUCTURAL_BEAM_END1_MOMENT_ZZ;
            }
            return BuiltInParameter.INVALID;
        }
        #endregion
    }


    //Cached map version of force provider addin
    //It gets the data from other source (nodesData) and stores it for further calls
    public class CachedForcePropviderAddIn : IForceProviderAddIn
    {
        private string Name;

        /// <summary>
        /// Empty until FillPathsAndDataFrom succeeds; it then holds the keys of cachedValues, and
        /// it keeps its earlier contents if filling throws.
        /// </summary>
        List<string> Paths = new List<string>();

        //dataPath to elementId map
        private Dictionary<string, Dictionary<ElementId, Dictionary<ForceId, double>>> cachedValues = null;//<dataPath, <ElementId, ForceValue>> = <dataPath, <ElementId, (<ForceId, double>)>>

        public CachedForcePropviderAddIn(string name)
        {
            Name = name;
        }

        /// <param name="strOtherAddIn">name of add in from which data is taken</param>
        /// <param name="forObjects">per available path force values for passed objects</param>
        public bool FillPathsAndDataFrom(string strOtherAddIn, List<ElementId> forObjects, Document doc)
        {
            // Returns false if the source add-in is not registered or if any step throws; true
            // once every path has been cached.
            bool retVal = false;
            IForceProviderAddIn otherAddIn = ForceProviderAddInManager.GetInstance().GetAddIn(strOtherAddIn);
            if (otherAddIn == null)
            {
                return retVal;
            }
            try
            {
                List<string> paths = otherAddIn.GetForcePaths(doc);

                // Any earlier cache is discarded here, so each call rebuilds everything from the
                // source add-in rather than merging.
                cachedValues = new Dictionary<string, Dictionary<ElementId, Dictionary<ForceId, double>>>();
                foreach (string curr in paths)
                {
                    // A path repeated by the source is cached once, from its first occurrence.
                    if (!cachedValues.ContainsKey(curr))
                    {
                        Dictionary<ElementId, Dictionary<ForceId, double>> idVals = new Dictionary<ElementId, Dictionary<ForceId, double>>();
                        foreach (ElementId currId in forObjects)
                        {
                            Dictionary<ForceId, double> forceVals = new Dictionary<ForceId, double>();
                            // Every ForceId value is queried, and components the source cannot
                            // supply are left out of the map, so GetForce later returns false for
                            // them. Example: if the source knows only FxStart and MzEnd for an
                            // element, that element's map holds just those two keys.
                            foreach (ForceId currForceId in Enum.GetValues(typeof(ForceId)))
                            {
                                double f = 0;
                                if (otherAddIn.GetForce(curr, doc, currId, currForceId, ref f))
                                {
                                    forceVals.Add(currForceId, f);
                                }
                            }
                            // Each element gets an entry even if no force was found. A repeated id
                            // in forObjects makes Add throw, and the catch turns that into a false
                            // result.
                            idVals.Add(currId, forceVals);
                        }
                        cachedValues.Add(curr, idVals);
                    }
                }
                Paths = cachedValues.Keys.ToList<string>();
                retVal = true;
            }
            catch (Exception )
            {
                retVal = false;
            }
            return retVal;
        }

        public string GetName()
        {
            return Name;
        }

        /// <summary>
        /// doc is not used; the list cached by FillPathsAndDataFrom is returned as is.
        /// </summary>
        public List<string> GetForcePaths(Document doc)
        {
            return Paths;
        }

        /// <summary>
        /// Looks up the path, then the element, then the force id. A miss at any level, or no cache
        /// yet, returns false and leaves f untouched.
        /// </summary>
        public bool GetForce(string dataPath, Document doc, ElementId elemId, ForceId forceId, ref double f)
        {
            if ((cachedValues != null) && cachedValues.ContainsKey(dataPath))
            {
                Dictionary<ElementId, Dictionary<ForceId, double>> forceMapPath = cachedValues[dataPath];
                if(forceMapPath.ContainsKey(elemId))
                {
                    Dictionary<ForceId, double> force = forceMapPath[elemId];
                    if(force.ContainsKey(forceId))
                    {
                        f = force[forceId];
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
