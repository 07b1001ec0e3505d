/*
 * Serves the lists of choices and their display labels for steel connection parameters. These
 * cover weld, hole, cut, clip, coating, orientation and text options, and the chained bolt, anchor
 * and stud parameters (standard, grade, diameter, set, anchor length). Fixed lists are read once
 * from AstorBase tables, AstCrtlDb strings or AstorSettings and cached in the fields at the end of
 * the class. Chained lists are rebuilt on each request from the values held by the first selected
 * element. GetParamValue reads those values, preferring a pending value stored in the attachment
 * document over the Advance Steel object. When one chained value changes, UpdateUiTrickParamValues
 * picks the first entry of each dependent list and registers each pick through
 * RegisterParamValueChange, so later steps see earlier picks. The working lists and the _standard,
 * _grade and _diameter fields are shared between these methods, so the order of fills matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using System.Data;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Contours;
using Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Data model representation top-level class
    /// </summary>
    class SteelModelLibrary : ISteelModelLibrary
    {
        #region Constructors
        /// <summary>
        /// Backing field for the singleton. It stays null until Instance is first read, or after it
        /// is set to null.
        /// </summary>
        static SteelModelLibrary _Instance;
        /// <summary>
        /// The getter creates the instance on first access. Assigning null makes the next read
        /// build a new instance whose caches are all empty again. Assigning another instance
        /// replaces the one that every later caller receives.
        /// </summary>
        public static SteelModelLibrary Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new SteelModelLibrary();
                }
                return _Instance;
            }
            set
            {
                _Instance = value;
            }
        }
        /// <summary>
        /// Private, so instances come only from the Instance property.
        /// </summary>
        private SteelModelLibrary()
        {
        }
        #endregion

        #region Public ISteelModelLibrary interface

        /// <summary>
        /// Returns the keys of an integer-keyed option list, in the cache's own order. Each case
        /// fills its cache once, then copies the keys. Prep and ConnPrep share one cache, as do
        /// Shape and ConnWeldShape. A parameter type not handled here gives an empty list.
        /// </summary>
        public IList<int> GetIntKeys(SteelElementParamType paramType, Document doc, IList<System.Guid> arr)
        {
            List<int> list = new List<int>();
            switch (paramType) {
                case SteelElementParamType.Prep:
                case SteelElementParamType.ConnPrep:
                    // A fill that threw before adding any rows leaves its cache empty, so this
                    // check lets the next call try the load again.
                    if (_weldPreps.Count == 0) { FillWeldDesign(); }
                    foreach (KeyValuePair<int, string> type in _weldPreps) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.Shape:
                case SteelElementParamType.ConnWeldShape:
                    if (_weldShapes.Count == 0) { FillWeldShapes(); }
                    foreach (KeyValuePair<int, string> type in _weldShapes) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.WeldMain:
                    // The flag true makes FillWeldTypes add CombiWelding rows to the WeldType
                    // rows. The WeldDouble case below passes false, so its list holds WeldType
                    // rows only.
                    if (_weldMainTypes.Count == 0) { FillWeldTypes(true, ref _weldMainTypes); }
                    foreach (KeyValuePair<int, string> type in _weldMainTypes) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.HoleConnType:
                    if (_holeTypes.Count == 0) { FillHoleTypes(ref _holeTypes); }
                    foreach (KeyValuePair<int, string> type in _holeTypes) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.HoleConnAngle:
                    if (_holeAngleValues.Count == 0) { FillHoleAngleValues(); }
                    foreach (KeyValuePair<int, string> type in _holeAngleValues) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.WeldDouble:
                    if (_weldDoubleTypes.Count == 0) { FillWeldTypes(false, ref _weldDoubleTypes); }
                    foreach (KeyValuePair<int, string> type in _weldDoubleTypes) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.AssemblyLocation:
                    if (_assemblyLocation.Count == 0) { FillWeldAssemblyLocations(); }
                    foreach (KeyValuePair<int, string> type in _assemblyLocation) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.CutType:
                    if (_cutTypes.Count == 0) { FillCutTypes(); }
                    foreach (KeyValuePair<int, string> type in _cutTypes) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.ZClipsType:
                    if (_zClipTypes.Count == 0) { FillZClipTypes(); }
                    foreach (KeyValuePair<int, string> type in _zClipTypes) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.BoltLocation:
                    if (_boltLocations.Count == 0) { FillBoltAssemblyLocations(); }
                    foreach (KeyValuePair<int, string> type in _boltLocations) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.AnchorsOrientation:
                    if (_anchorsOrientation.Count == 0) { FillAnchorsOrientation(); }
                    foreach (KeyValuePair<int, string> type in _anchorsOrientation) { list.Add(type.Key); }
                    break;
            }
            return list;
        }

        /// <summary>
        /// Returns the string keys of a list. When several elements are selected and their parent
        /// parameters differ, no common list exists, so an empty list is returned. Lists for
        /// standard, diameter, set and length are rebuilt from the first element in arr. When arr
        /// is empty, those cases skip the rebuild and return whatever the shared list still holds
        /// from the previous fill.
        /// </summary>
        public IList<String> GetKeys(SteelElementParamType paramType, Document doc, IList<System.Guid> arr)
        {
            List<string> list = new List<string>();
            // For example, with three bolts of the same standard but two different grades, a
            // NominalDiameter request fails the grade check below and returns no keys.
            if (arr.Count > 1)
            {
                if (!CheckParamsEquality(paramType, doc, arr))
                {
                    return list;
                }
            }
            switch (paramType)
            {
                case SteelElementParamType.Coating:
                    if (_coatings.Count == 0) { FillCoatings(); }
                    foreach (KeyValuePair<string, string> type in _coatings) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.BoltCoating:
                    if (_boltCoatings.Count == 0) { FillBoltCoatings(); }
                    foreach (KeyValuePair<string, string> type in _boltCoatings) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.Type:
                    // FillBoltsTypes fills only the cache that matches paramType. AnchorsType and
                    // StudsType below call it with their own types.
                    if (_boltsTypes.Count == 0) { FillBoltsTypes(paramType); }
                    foreach (KeyValuePair<string, string> type in _boltsTypes) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.Standard:
                    // The Standard type lists grade keys, filtered by the standard currently held
                    // by the first element.
                    if (arr.Count > 0)
                    {
                        // Clearing first keeps grades from another element from surviving when the
                        // fill finds no rows or throws.
                        _boltsGrades.Clear();
                        string sParamVal = GetParamValue(doc, arr[0], BoltStandardParam);
                        // The returned first grade is not needed here; only the refilled
                        // _boltsGrades is read.
                        FillBoltsGradesForType(paramType, sParamVal);
                    }
                    foreach (KeyValuePair<string, string> pair in _boltsGrades) list.Add(pair.Key);
                    break;
                case SteelElementParamType.NominalDiameter:
                    if (arr.Count > 0)
                    {
                        _boltsDiameters.Clear();
                        string sStandardKey = GetParamValue(doc, arr[0], BoltStandardParam);
                        string sGradeKey = GetParamValue(doc, arr[0], BoltGradeParam);
                        FillDiametersForGrade(paramType, sStandardKey, sGradeKey);
                    }
                    // Diameter keys are doubles turned to text with the current culture, so 12.5
                    // becomes "12.5" or "12,5". GetParamDescription parses them back with the same
                    // culture.
                    foreach (KeyValuePair<double, string> elem in _boltsDiameters) list.Add(elem.Key.ToString());
                    break;
                case SteelElementParamType.Set:
                    if (arr.Count > 0)
                    {
                        _boltsAssemblies.Clear();
                        string sStandardKey = GetParamValue(doc, arr[0], BoltStandardParam);
                        string sGradeKey = GetParamValue(doc, arr[0], BoltGradeParam);
                        string sDiaKey = GetParamValue(doc, arr[0], BoltDiameterParam);
                        FillAssembliesForDiameter(paramType, sStandardKey, sGradeKey, sDiaKey);
                    }
                    foreach (KeyValuePair<string, string> pair in _boltsAssemblies) { list.Add(pair.Key); }
                    break;
                case SteelElementParamType.AnchorsType:
                    // Anchor types use the same fill routine, which reads the anchors table for
                    // this type.
                    if (_anchorTypes.Count == 0) { FillBoltsTypes(paramType); }
                    foreach (KeyValuePair<string, string> type in _anchorTypes) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.AnchorsStandard:
                    if (arr.Count > 0)
                    {
                        _boltsGrades.Clear();
                        // Anchors read their standard from the anchor parameter, not the bolt one.
                        // The fill's type then selects the anchors table and its grade column.
                        string sParamVal = GetParamValue(doc, arr[0], AnchorStandardParam);
                        FillBoltsGradesForType(paramType, sParamVal);
                    }
                    foreach (KeyValuePair<string, string> pair in _boltsGrades) list.Add(pair.Key);
                    break;

                case SteelElementParamType.AnchorsDiameter:
                    if (arr.Count > 0)
                    {
                        _boltsDiameters.Clear();
                        string sStandardKey = GetParamValue(doc, arr[0], AnchorStandardParam);
                        string sGradeKey = GetParamValue(doc, arr[0], AnchorGradeParam);
                        FillDiametersForGrade(paramType, sStandardKey, sGradeKey);
                    }
                    // Reads the same shared _boltsDiameters cache as the bolt and stud cases. Its
                    // content reflects whichever diameter fill ran last.
                    foreach (KeyValuePair<double, string> elem in _boltsDiameters) list.Add(elem.Key.ToString());
                    break;
                case SteelElementParamType.AnchorsSet:
                    if (arr.Count > 0)
                    {
                        _boltsAssemblies.Clear();
                        string sStandardKey = GetParamValue(doc, arr[0], AnchorStandardParam);
                        string sGradeKey = GetParamValue(doc, arr[0], AnchorGradeParam);
                        string sDiaKey = GetParamValue(doc, arr[0], AnchorDiameterParam);
                        // The anchor branch of FillAssembliesForDiameter matches the diameter as
                        // text against the anchors table instead of converting it to a number.
                        FillAssembliesForDiameter(paramType, sStandardKey, sGradeKey, sDiaKey);
                    }
                    foreach (KeyValuePair<string, string> pair in _boltsAssemblies) { list.Add(pair.Key); }
                    break;
                // Unlike the other chained cases, lengths are added only inside the arr check, so
                // an empty selection gives an empty list. Exceptions from FillAnchorsLengthForSets
                // are not caught here.
                case SteelElementParamType.AnchorsLength:
                    if (arr.Count > 0)
                    {
                        _anchorsLengths.Clear();
                        string sStandardKey = GetParamValue(doc, arr[0], AnchorStandardParam);
                        string sGradeKey = GetParamValue(doc, arr[0], AnchorGradeParam);
                        string sDiaKey = GetParamValue(doc, arr[0], AnchorDiameterParam);

                        // Lengths come back as text formatted in the document's units, so each key
                        // is also its own label.
                        FillAnchorsLengthForSets(SteelElementParamType.AnchorsLength, doc, sStandardKey, sGradeKey, sDiaKey);
                        foreach (string elem in _anchorsLengths)
                            list.Add(elem);
                    }
                    break;
                case SteelElementParamType.StudsType:
                    // Stud types come from the stud standard table through the same fill routine.
                    if (_studsTypes.Count == 0) { FillBoltsTypes(paramType); }
                    foreach (KeyValuePair<string, string> type in _studsTypes) { list.Add(type.Key); }
                    break;
                case SteelElementParamType.StudsStandard:
                    if (arr.Count > 0)
                    {
                        _boltsGrades.Clear();
                        // StudsStandard does not match Standard or AnchorsStandard in the fill, so
                        // grades come from the connector relations table and the connector
                        // material table.
                        string sParamVal = GetParamValue(doc, arr[0], StudStandardParam);
                        FillBoltsGradesForType(paramType, sParamVal);
                    }
                    foreach (KeyValuePair<string, string> pair in _boltsGrades) list.Add(pair.Key);
                    break;
                case SteelElementParamType.StudsDiameter:
                    if (arr.Count > 0)
                    {
                        _boltsDiameters.Clear();
                        string sStandardKey = GetParamValue(doc, arr[0], StudStandardParam);
                        string sGradeKey = GetParamValue(doc, arr[0], StudGradeParam);
                        // Stud diameters come from the connector tables, because StudsDiameter
                        // falls to the last branch of FillDiametersForGrade.
                        FillDiametersForGrade(paramType, sStandardKey, sGradeKey);
                    }
                    foreach (KeyValuePair<double, string> elem in _boltsDiameters) list.Add(elem.Key.ToString());
                    break;
                case SteelElementParamType.ConnText:
                    // Weld texts are cached once, like the other fixed lists.
                    if (_texts.Count == 0) { FillWeldTexts(); }
                    foreach (KeyValuePair<string, string> type in _texts) { list.Add(type.Key); }
                    break;
            }
            return list;
        }

        /// <summary>
        /// Maps an integer key to its label. Each case first ensures its cache is loaded; every
        /// fill returns at once when loaded. TryGetValue sets sRet to null when the key is missing,
        /// so an unknown key gives null. An unhandled parameter type keeps the initial empty
        /// string.
        /// </summary>
        public string GetParamDescription(SteelElementParamType paramType, int key)
        {
            string sRet = "";
            switch (paramType)
            {
                case SteelElementParamType.Prep:
                case SteelElementParamType.ConnPrep:
                    FillWeldDesign(); _weldPreps.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.Shape:
                case SteelElementParamType.ConnWeldShape:
                    FillWeldShapes(); _weldShapes.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.WeldMain:
                    // Passing the field by ref lets the shared FillWeldTypes fill the main-weld
                    // cache. The WeldDouble case fills the double-weld cache the same way.
                    FillWeldTypes(true, ref _weldMainTypes); _weldMainTypes.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.HoleConnType:
                    FillHoleTypes(ref _holeTypes); _holeTypes.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.HoleConnAngle:
                    FillHoleAngleValues(); _holeAngleValues.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.WeldDouble:
                    FillWeldTypes(false, ref _weldDoubleTypes); _weldDoubleTypes.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.AssemblyLocation:
                    FillWeldAssemblyLocations(); _assemblyLocation.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.CutType:
                    FillCutTypes(); _cutTypes.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.ZClipsType:
                    FillZClipTypes(); _zClipTypes.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.BoltLocation:
                    FillBoltAssemblyLocations(); _boltLocations.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.AnchorsOrientation:
                    FillAnchorsOrientation(); _anchorsOrientation.TryGetValue(key, out sRet);
                    break;
            }
            return sRet;
        }

        /// <summary>
        /// Maps a string key to its label. For chained lists it first tries the working cache from
        /// the last GetKeys or cascade. It then falls back to a full table that does not depend on
        /// the current selection. A missing key generally yields null through TryGetValue.
        /// </summary>
        public string GetParamDescription(SteelElementParamType paramType, string key)
        {
            string sRet = "";
            switch (paramType)
            {
                case SteelElementParamType.Coating:
                    FillCoatings(); _coatings.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.BoltCoating:
                    FillBoltCoatings(); _boltCoatings.TryGetValue(key, out sRet);
                    break;
                case SteelElementParamType.Type:
                case SteelElementParamType.AnchorsType:
                case SteelElementParamType.StudsType:
                    // Only the cache for paramType is filled, but all three are searched in the
                    // order bolts, anchors, studs. A key present in more than one table takes the
                    // first label found.
                    FillBoltsTypes(paramType);
                    if (_boltsTypes.ContainsKey(key))
                    {
                        sRet = _boltsTypes[key];
                    }
                    else if (_anchorTypes.ContainsKey(key))
                    {
                        sRet = _anchorTypes[key];
                    }
                    else if (_studsTypes.ContainsKey(key))
                    {
                        sRet = _studsTypes[key];
                    }
                    break;
                case SteelElementParamType.Standard:
                case SteelElementParamType.AnchorsStandard:
                    // The working grades hold only the grades of one standard. A grade outside
                    // them still gets a label from the full grade table.
                    if (!_boltsGrades.TryGetValue(key, out sRet))
                        sRet = GetGradeDescription(key);
                    break;
                case SteelElementParamType.StudsStandard:
                    // Stud grades fall back to the connector material table instead of the bolt
                    // grade table.
                    if (!_boltsGrades.TryGetValue(key, out sRet))
                        sRet = GetConnectorGradeDescription(key);
                    break;
                case SteelElementParamType.NominalDiameter:
                case SteelElementParamType.AnchorsDiameter:
                    double dKey = 0;
                    // A key that does not parse leaves dKey at 0. That value is usually absent, so
                    // the string key goes to the full diameter table, which is keyed by the
                    // column's text form.
                    double.TryParse(key, out dKey);
                    if (!_boltsDiameters.TryGetValue(dKey, out sRet))
                        sRet = GetDiameterDescription(key);
                    break;
                case SteelElementParamType.StudsDiameter:
                    double dKey2 = 0;
                    double.TryParse(key, out dKey2);
                    if (!_boltsDiameters.TryGetValue(dKey2, out sRet))
                        sRet = GetConnectorDiameterDescription(key);
                    break;

                case SteelElementParamType.Set:
                case SteelElementParamType.AnchorsSet:
                    // Sets missing from the working list are looked up in the full sets table by
                    // their key.
                    if (!_boltsAssemblies.TryGetValue(key, out sRet))
                        sRet = GetAssemblyDescription(key);
                    break;
                case SteelElementParamType.AnchorsLength:
                    // Anchor lengths are stored as formatted display text, so the key already is
                    // the label.
                    sRet = key;
                    break;
                case SteelElementParamType.ConnText:
                    FillWeldTexts();
                    _texts.TryGetValue(key, out sRet);
                    break;

            }
            return sRet;
        }

        /// <summary>
        /// Records a user edit for an Advance Steel object. The change record gets a copy of the
        /// value. Only when the registry accepts the change is the caller's value kept as the
        /// pending value that GetParamValue returns before the model reads it. Without an
        /// attachment document the call does nothing.
        /// </summary>
        public void RegisterParamValueChange(Document doc,
                                             System.Guid asUid,
                                             ElementId rvtParamId,
                                             ParameterValue value)
        {
            SteelAttDocument steelAttDoc = SteelModelManager.Instance.GetAttachments(doc);
            if (steelAttDoc == null)
            {
                return;
            }
            // The copy is passed by ref, so the change constructor receives its own instance,
            // separate from the value stored below.
            ParameterValue clonedValue = value.Copy();
            ChangeInfo_BasicChange chg = new ChangeInfo_PropertyChange(asUid, rvtParamId, ref clonedValue);
            if (steelAttDoc.RevitChanges.RegisterChange(chg))
            {
               steelAttDoc.RevitChanges.StoreUiTrickParamValue(asUid, rvtParamId, value);
            }
        }

        /// <summary>
        /// Cascades an edit down the chain for a bolt pattern or connector. For each parameter
        /// below the edited one it rebuilds the list, takes the first key, and registers it. Later
        /// steps read standard, grade and diameter from the fields just set or through
        /// GetParamValue. GetParamValue sees values registered earlier, so the new picks stay
        /// consistent.
        /// </summary>
        public void UpdateUiTrickParamValues(Document doc,
                                             System.Guid asUid,
                                             BuiltInParameter paramType,
                                             ParameterValue paramValue)
        {
            SteelAttDocument steelAttDoc = SteelModelManager.Instance.GetAttachments(doc);
            if (steelAttDoc == null)
            {
                return;
            }
            // Chain values are all text, so other value kinds are ignored.
            if (paramValue is not StringParameterValue)
            {
                return;
            }
            string sParamVal;
            StringParameterValue grdVal;
            StringParameterValue diaVal;
            StringParameterValue setVal;
            StringParameterValue lenVal;
            // The read-only transaction only brackets resolving the element's handle and checking
            // the object's kind. No values are read here.
            using (FabricationReadOnlyTransaction tr = new FabricationReadOnlyTransaction(doc))
            {
                string sHandle = steelAttDoc.RevitLink.GetExtHandle(asUid);
                FilerObject filObj = FilerObject.GetFilerObjectByHandle(sHandle);
                if (filObj == null)
                {
                    return;
                }
                // The cascade applies only to the two object kinds named by the constants at the
                // end of the class.
                if (!filObj.IsKindOf(BoltPatternObjectType) && !filObj.IsKindOf(ConnectorObjectType))
                {
                    return;
                }
            }
            // The earlier type check means this cast gives a non-null value.
            sParamVal = (paramValue as StringParameterValue).Value;
            grdVal = new StringParameterValue();
            diaVal = new StringParameterValue();
            setVal = new StringParameterValue();
            lenVal = new StringParameterValue();
            // Each case starts at the edited parameter and works downward. The order of steps
            // inside a case must stay as written, because each fill uses the previous step's pick.
            switch (paramType)
            {
                // Bolts
                case BoltStandardParam:
                    {
                        // Stores the new standard so the set step below can use it together with
                        // the grade and diameter picks.
                        _standard = sParamVal;

                        // Update grade fields
                        grdVal.Value = FillBoltsGradesForType(SteelElementParamType.Standard, sParamVal);
                        {
                            ElementId id = new ElementId(BoltGradeParam);
                            RegisterParamValueChange(doc, asUid, id, grdVal);
                            _grade = grdVal.Value;
                        }

                        // Update the diameters and the sets, based on the first param
                        // NOTE this is a series of "registration" operations in cascade
                        diaVal.Value = FillDiametersForGrade(SteelElementParamType.NominalDiameter, sParamVal, _grade);
                        {
                            ElementId id = new ElementId(BoltDiameterParam);
                            RegisterParamValueChange(doc, asUid, id, diaVal);
                            _diameter = diaVal.Value;
                        }
                        // The set is picked from the standard, grade and diameter chosen just
                        // above. Moving this before the diameter step would use the previous
                        // diameter.
                        setVal.Value = FillAssembliesForDiameter(SteelElementParamType.Set, sParamVal, _grade, _diameter);
                        {
                            ElementId id = new ElementId(BoltSetParam);
                            RegisterParamValueChange(doc, asUid, id, setVal);
                        }
                    }
                    break;
                case BoltGradeParam:
                    {
                        // The grade alone changed, so the standard is read back. It may be a value
                        // registered earlier that is not yet in the model.
                        _standard = GetParamValue(doc, asUid, BoltStandardParam);
                        _grade = sParamVal;
                        diaVal.Value = FillDiametersForGrade(SteelElementParamType.NominalDiameter, _standard, sParamVal);
                        {
                            ElementId id = new ElementId(BoltDiameterParam);
                            RegisterParamValueChange(doc, asUid, id, diaVal);
                            _diameter = diaVal.Value;
                        }
                        // at this we need to update all parameters based to the first value in a cascade manner
                        setVal.Value = FillAssembliesForDiameter(SteelElementParamType.Set, _standard, sParamVal, _diameter);
                        {
                            ElementId id = new ElementId(BoltSetParam);
                            RegisterParamValueChange(doc, asUid, id, setVal);
                        }
                    }
                    break;
                // The diameter changed, so only the set depends on it and is recomputed.
                case BoltDiameterParam:
                    {
                        _standard = GetParamValue(doc, asUid, BoltStandardParam);
                        _grade = GetParamValue(doc, asUid, BoltGradeParam);
                        _diameter = sParamVal;
                        setVal.Value = FillAssembliesForDiameter(SteelElementParamType.Set, _standard, _grade, sParamVal);
                        {
                            ElementId id = new ElementId(BoltSetParam);
                            RegisterParamValueChange(doc, asUid, id, setVal);
                        }
                    }
                    break;
                // Anchors
                case AnchorStandardParam:
                    {
                        _standard = sParamVal;

                        // Update grade fields
                        grdVal.Value = FillBoltsGradesForType(SteelElementParamType.AnchorsStandard, sParamVal);
                        {
                            ElementId id = new ElementId(AnchorGradeParam);
                            RegisterParamValueChange(doc, asUid, id, grdVal);
                            _grade = grdVal.Value;
                        }

                        // Update the diameters and the length, based on the first param
                        // NOTE this is a series of "registration" operations in cascade
                        diaVal.Value = FillDiametersForGrade(SteelElementParamType.AnchorsDiameter, sParamVal, grdVal.Value);
                        {
                            ElementId id = new ElementId(AnchorDiameterParam);
                            RegisterParamValueChange(doc, asUid, id, diaVal);
                            _diameter = diaVal.Value;
                        }
                        // sets combo
                        setVal.Value = FillAssembliesForDiameter(SteelElementParamType.AnchorsSet, sParamVal, _grade, _diameter);
                        {
                            ElementId id = new ElementId(AnchorSetParam);
                            RegisterParamValueChange(doc, asUid, id, setVal);
                        }
                        // The length list is sorted as text, so the first formatted length is
                        // picked. The set step above does not feed this lookup, which uses only
                        // standard, grade and diameter.
                        lenVal.Value = FillAnchorsLengthForSets(SteelElementParamType.AnchorsLength, doc, sParamVal, _grade, _diameter);
                        {
                            ElementId id = new ElementId(AnchorLengthParam);
                            RegisterParamValueChange(doc, asUid, id, lenVal);
                        }
                    }
                    break;
                case AnchorGradeParam:
                    {
                        // Both standard and grade drive the diameter list, so a grade edit
                        // recomputes diameter, set and length.
                        _standard = GetParamValue(doc, asUid, AnchorStandardParam);
                        _grade = sParamVal;
                        diaVal.Value = FillDiametersForGrade(SteelElementParamType.AnchorsDiameter, _standard, sParamVal);
                        {
                            ElementId id = new ElementId(AnchorDiameterParam);
                            RegisterParamValueChange(doc, asUid, id, diaVal);
                            _diameter = diaVal.Value;
                        }
                        // at this we need to update all parameters based to the first value in a cascade manner
                        setVal.Value = FillAssembliesForDiameter(SteelElementParamType.AnchorsSet, _standard, _grade, _diameter);
                        {
                            ElementId id = new ElementId(AnchorSetParam);
                            RegisterParamValueChange(doc, asUid, id, setVal);
                        }
                        lenVal.Value = FillAnchorsLengthForSets(SteelElementParamType.AnchorsLength, doc, _standard, _grade, _diameter);
                        {
                            ElementId id = new ElementId(AnchorLengthParam);
                            RegisterParamValueChange(doc, asUid, id, lenVal);
                        }
                    }
                    break;
                case AnchorDiameterParam:
                    {
                        // After a diameter edit, the set and the length both depend on it and are
                        // recomputed in that order.
                        _standard = GetParamValue(doc, asUid, AnchorStandardParam);
                        _grade = GetParamValue(doc, asUid, AnchorGradeParam);
                        _diameter = sParamVal;
                        setVal.Value = FillAssembliesForDiameter(SteelElementParamType.AnchorsSet, _standard, _grade, _diameter);
                        {
                            ElementId id = new ElementId(AnchorSetParam);
                            RegisterParamValueChange(doc, asUid, id, setVal);
                        }
                        lenVal.Value = FillAnchorsLengthForSets(SteelElementParamType.AnchorsLength, doc, _standard, _grade, _diameter);
                        {
                            ElementId id = new ElementId(AnchorLengthParam);
                            RegisterParamValueChange(doc, asUid, id, lenVal);
                        }
                    }
                    break;
                // Studs
                case StudStandardParam:
                    {
                        _standard = sParamVal;

                        // Update grade fields
                        grdVal.Value = FillBoltsGradesForType(SteelElementParamType.StudsType, sParamVal);
                        ElementId id1 = new ElementId(StudGradeParam);
                        // Here the grade field is set before registration.
                        // RegisterParamValueChange does not read _grade, so the result is the same
                        // as in the bolt case.
                        _grade = grdVal.Value;
                        RegisterParamValueChange(doc, asUid, id1, grdVal);

                        // Update the diameters, based on the first param
                        // NOTE this is a series of "registration" operations in cascade
                        diaVal.Value = FillDiametersForGrade(SteelElementParamType.StudsDiameter, sParamVal, _grade);
                        // The stud chain ends at the diameter; there is no set or length step.
                        ElementId id2 = new ElementId(StudDiameterParam);
                        RegisterParamValueChange(doc, asUid, id2, diaVal);
                        _diameter = diaVal.Value;
                    }
                    break;
                case StudGradeParam:
                    {
                        // A stud grade edit needs only the standard to rebuild the diameter list.
                        _standard = GetParamValue(doc, asUid, StudStandardParam);
                        _grade = sParamVal;
                        diaVal.Value = FillDiametersForGrade(SteelElementParamType.StudsDiameter, _standard, sParamVal);
                        ElementId id = new ElementId(StudDiameterParam);
                        RegisterParamValueChange(doc, asUid, id, diaVal);
                        _diameter = diaVal.Value;
                    }
                    break;
            }



        }

        #endregion

        #region Private methods - data initialization

        /// <summary>
        /// Reads a chained parameter directly from the Advance Steel object linked to a Revit
        /// element. Bolt and anchor parameters come from a ScrewBoltPattern, and stud parameters
        /// from a Connector. The empty string is returned when there is no attachment document, the
        /// handle is blank, the object does not open, or the parameter does not fit the object's
        /// kind.
        /// </summary>
        private string ReadParameter(Document doc, System.Guid asUid, int builtInParam)
        {
            string sReturnVal = "";
            SteelAttDocument steelAttDoc = SteelModelManager.Instance.GetAttachments(doc);
            if(steelAttDoc != null)
            {
                RvtExtLink link = steelAttDoc.RevitLink;
                if (link == null)
                {
                    // A missing link is reported through the assertion helper, and the empty value
                    // is returned.
                    SCAssert.Assert(false, "Audit: Found a feature without RVT counterpart");
                    return sReturnVal;
                }
                string strHandle = link.GetExtHandle(asUid);
                if(!string.IsNullOrWhiteSpace(strHandle))
                {
                    using (FabricationReadOnlyTransaction tr = new FabricationReadOnlyTransaction(doc))
                    {
                        Autodesk.AdvanceSteel.CADLink.Database.ObjectId steelObjectId =  steelAttDoc.Db.getObjectIdFromHandle(strHandle);
                        Autodesk.AdvanceSteel.CADAccess.FilerObject fileObj = Autodesk.AdvanceSteel.CADAccess.DatabaseManager.Open(steelObjectId);
                        if(fileObj != null)
                        {
                            if(fileObj is Autodesk.AdvanceSteel.Modelling.ScrewBoltPattern)
                            {
                                Autodesk.AdvanceSteel.Modelling.ScrewBoltPattern pattern = fileObj as Autodesk.AdvanceSteel.Modelling.ScrewBoltPattern;
                                switch (builtInParam)
                                {
                                    // The cases cast the constants to int because the method takes
                                    // the parameter as a plain integer.
                                    case (int)BoltStandardParam:
                                    case (int)AnchorStandardParam:
                                        {
                                            sReturnVal = pattern.Standard;
                                            break;
                                        }
                                    case (int)BoltGradeParam:
                                    case (int)AnchorGradeParam:
                                        {
                                            sReturnVal = pattern.Grade;
                                            break;
                                        }
                                    case (int)BoltDiameterParam:
                                    case (int)AnchorDiameterParam:
                                        {
                                            // Convert.ToString uses the current culture, the same
                                            // formatting the diameter keys get from ToString
                                            // elsewhere in this class.
                                            sReturnVal = Convert.ToString(pattern.ScrewDiameter);
                                            break;
                                        }
                                    case (int)BoltSetParam:
                                    case (int)AnchorSetParam:
                                        {
                                            sReturnVal = pattern.BoltAssembly;
                                            break;
                                        }
                                }

                            }
                            else if(fileObj is Autodesk.AdvanceSteel.Modelling.Connector)
                            {
                                Autodesk.AdvanceSteel.Modelling.Connector connector = fileObj as Autodesk.AdvanceSteel.Modelling.Connector;
                                switch (builtInParam)
                                {
                                    case (int)StudStandardParam:
                                        {
                                            sReturnVal = connector.Standard;
                                            break;
                                        }
                                    case (int)StudGradeParam:
                                        {
                                            // For studs, the grade parameter maps to the
                                            // connector's Material.
                                            sReturnVal = connector.Material;
                                            break;
                                        }
                                    case (int)StudDiameterParam:
                                        {
                                            sReturnVal = Convert.ToString(connector.Diameter);
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
            }
            return sReturnVal;
        }
        /// <summary>
        /// Loads coating key and label pairs from columns 0 and 1, only while the cache is empty.
        /// Exceptions are swallowed. A duplicate key makes Add throw partway, and the rows read
        /// before it stay. Because the cache is then non-empty, no later call reloads it.
        /// </summary>
        private void FillCoatings()
        {
            if (_coatings.Count > 0)
            {
                return;
            }
            try {
                DataTable tbl = null;
                tbl = AstorBase.Instance.GetCoatingTable();
                if (tbl != null)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        string key = row.ItemArray[0] as string;
                        string val = row.ItemArray[1] as string;
                        _coatings.Add(key, val);
                    }
                }

            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Same pattern as FillCoatings, over the bolt coating table and its own cache.
        /// </summary>
        private void FillBoltCoatings()
        {
            if (_boltCoatings.Count > 0)
            {
                return;
            }
            try {
                DataTable tbl = null;
                tbl = AstorBase.Instance.GetBoltsCoatingTable();
                if (tbl != null)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        string key = row.ItemArray[0] as string;
                        string val = row.ItemArray[1] as string;
                        _boltCoatings.Add(key, val);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each of the three type caches loads independently. The early return applies only to the
        /// cache that matches paramType. The out key and description from the table calls are not
        /// used. Every row's column 0 is the type key and column 1 its label.
        /// </summary>
        private void FillBoltsTypes(SteelElementParamType paramType)
        {
            if ((_boltsTypes.Count > 0 && paramType == SteelElementParamType.Type) ||
                (_anchorTypes.Count > 0 && paramType == SteelElementParamType.AnchorsType) ||
                (_studsTypes.Count > 0 && paramType == SteelElementParamType.StudsType))
            {
                return;
            }
            try {
                DataTable tbl = null;
                string key = String.Empty;
                string descr = String.Empty;
                if (paramType == SteelElementParamType.Type)
                {
                    tbl = AstorBase.Instance.getBoltStandard(out key, out descr);
                }
                else if (paramType == SteelElementParamType.AnchorsType)
                {
                    tbl = AstorBase.Instance.getAnchorsStandard(out key, out descr);
                }
                else
                {
                    tbl = AstorBase.Instance.getStudStandard(out key, out descr);
                }

                if (tbl != null)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        string typekey = row.ItemArray[0] as string;
                        string val = row.ItemArray[1] as string;
                        if (paramType == SteelElementParamType.Type)
                        {
                            _boltsTypes.Add(typekey, val);
                        }
                        else if (paramType == SteelElementParamType.AnchorsType)
                        {
                            _anchorTypes.Add(typekey, val);
                        }
                        else if (paramType == SteelElementParamType.StudsType)
                        {
                            _studsTypes.Add(typekey, val);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the grade list for one standard and returns its first key, or the empty string.
        /// Rows of the matching table are filtered by standard, and the grade key is read from
        /// column 2, or column 3 for anchors. Labels come from the grade table for bolts and
        /// anchors, and from the connector material table otherwise. A key with no label is kept as
        /// its own label. Any exception ends the fill and keeps the rows added so far.
        /// </summary>
        private string FillBoltsGradesForType(SteelElementParamType paramType, string type)
        {
            string ret = "";
            try {
                int iCon = 2;
                DataRow[] colView = null;
                if (paramType == SteelElementParamType.Standard)
                {
                    // The value is escaped so a quote cannot break the filter: a standard written
                    // A'B yields the filter Standard = 'A''B'.
                    colView = AstorBase.Instance.SetOfBoltsTable.Select("Standard = '" + EscapeFilterValue(type) + "'");
                }
                else if (paramType == SteelElementParamType.AnchorsStandard)
                {
                    colView = AstorBase.Instance.AnchorsNameTable.Select("Standard = '" + EscapeFilterValue(type) + "'");
                    iCon = 3;
                }
                else
                {
                    colView = AstorBase.Instance.ConnectorRelationsTable.Select("ConnectorStandard = '" + EscapeFilterValue(type) + "'");
                }
                   
				if (colView != null)
                {
                    // The clear happens only once a row set exists, so an exception before this
                    // point leaves the previous grades in place.
                    _boltsGrades.Clear();
                    foreach (DataRow row in colView)
                    {
                        string val = row.ItemArray[iCon] as string;

                        // Several rows can share a grade, so only its first row adds it. A missing
                        // grade cell gives a null key, and the sorted dictionary throws on it,
                        // which the catch absorbs.
                        if (!_boltsGrades.ContainsKey(val))
                        {
                            string gradeDesc = val;
                            if (paramType == SteelElementParamType.Standard || paramType == SteelElementParamType.AnchorsStandard)
                            {

                                var gradTable = AstorBase.Instance.GetGradeTable();
                                var res = gradTable.Select("Key = '" + EscapeFilterValue(val) +"'");
                                if (res.Length > 0)
                                {
                                    gradeDesc = res[0].ItemArray[1] as string;
                                }
                            }
                            else
                            {
                                var cgradeTabel = AstorBase.Instance.GetConnectorMaterialTable();
                                var cres = cgradeTabel.Select("Key = '" + EscapeFilterValue(val) + "'");
                                if (cres.Length > 0)
                                {
                                    gradeDesc = cres[0].ItemArray[1] as string;
                                }
                            }

                            _boltsGrades.Add(val, gradeDesc);
                        }
                    }
                    // First takes the smallest key under the default string comparer, which fixes
                    // the default grade used in the cascade.
                    if (_boltsGrades.Count > 0)
                        ret = _boltsGrades.First().Key;

                }
            }
            catch (Exception)
            {
            }
            return ret;
        }
        
        /// <summary>
        /// Builds the diameter list for one standard and grade, and returns the smallest diameter
        /// as text, or the empty string. The diameter is read from column 3, or column 6 for
        /// anchors, and parsed to a double. Only diameters that have a label in the bolt or
        /// connector diameter table are kept. A row with no label is dropped.
        /// </summary>
        private string FillDiametersForGrade(SteelElementParamType paramType, string standardKey, string gradeKey)
        {
            string ret = "";
            try {
                DataRow[] dataRows = null;
                int iCon = 3;
                if (paramType == SteelElementParamType.NominalDiameter)
                {
                    dataRows = AstorBase.Instance.SetOfBoltsTable.Select("Standard = '" + EscapeFilterValue(standardKey) + "' AND Material = '" + EscapeFilterValue(gradeKey) +"'");

                }
                else if (paramType == SteelElementParamType.AnchorsDiameter)
                {
                    dataRows = AstorBase.Instance.AnchorsNameTable.Select("Standard = '" + EscapeFilterValue(standardKey) + "' AND MaterialKey = '" + EscapeFilterValue(gradeKey) + "'");
                   iCon = 6;
                }
                else
                {
                    dataRows = AstorBase.Instance.ConnectorRelationsTable.Select("ConnectorStandard = '" + EscapeFilterValue(standardKey) + "' AND ConnectorMaterial = '" + EscapeFilterValue(gradeKey) + "'");
                }

                _boltsDiameters.Clear();
                foreach (DataRow r in dataRows)
                {
                    // TryParse overwrites this start value and yields 0 when the cell text does
                    // not parse, so a bad cell shows up as diameter 0.
                    double val  = -1f;
                    double.TryParse(r.ItemArray[iCon].ToString(), out val);
                    if (!_boltsDiameters.ContainsKey(val))
                    {
                        DataRow[] diaRows = null; 
                        if (paramType == SteelElementParamType.NominalDiameter ||
                            paramType == SteelElementParamType.AnchorsDiameter)
                        {
                            // The double is written into the filter with current-culture
                            // formatting. For example, 16 gives Key = '16'.
                            diaRows = AstorBase.Instance.BoltsDiametersTable.Select("Key = '" + val + "'");
                        }
                        else
                        {
                            diaRows = AstorBase.Instance.GetConnectorDiametersTable().Select("Key = '" + val + "'");
                        }
                        if (diaRows != null && diaRows.Length > 0)
                        {
                            string sDescrValue = diaRows[0].ItemArray[1] as string;
                            _boltsDiameters.Add(val, sDescrValue);
                        }
                    }
                }
                if (_boltsDiameters.Count > 0)
                    ret = _boltsDiameters.First().Key.ToString();
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Builds the set list for one standard, grade and diameter, and returns the first set key,
        /// or the empty string. Bolts resolve a set-of-bolts key through AstorBase and list that
        /// key's rows. Anchors filter the anchors table, take the set key from column 7, and keep
        /// it only when the sets table has a label for it. The cache is cleared first, so a failed
        /// lookup leaves it empty.
        /// </summary>
        private string FillAssembliesForDiameter(SteelElementParamType paramType, string normKey, string gradeKey, string diaKey)
        {
            string ret = "";
            try {
                _boltsAssemblies.Clear();
                if (paramType == SteelElementParamType.Set)
                {
                    // An empty or non-numeric diameter throws here; the catch below returns the
                    // empty string.
                    double value = System.Convert.ToDouble(diaKey);

                    var setKey = AstorBase.Instance.GetSetOfBoltsRows(normKey, gradeKey, value );
                    var dataRows = AstorBase.Instance.GetBoltSetsRows(setKey);
                    if(dataRows != null)
                    {
                        foreach (DataRow r in dataRows.Rows)
                        {
                            string val = r.ItemArray[0] as string;
                            string desc = r.ItemArray[1] as string;
                            _boltsAssemblies.Add(val, desc);
                        }
                    }
                }
                else
                {
                   var arr =  AstorBase.Instance.AnchorsNameTable.Select("Standard = '" + EscapeFilterValue(normKey) + "' AND MaterialKey = '" + EscapeFilterValue(gradeKey) + "' AND Diameter = '" + EscapeFilterValue(diaKey) + "'");
                    foreach(DataRow r  in arr)
                    {
                        string key = r.ItemArray[7] as string;
                        string sDescrValue = "";
                        var tableValueArray = AstorBase.Instance.GetSetsTable().Select("Key = '" + EscapeFilterValue(key) + "'");
                        if(tableValueArray.Length > 0)
                        {
                            sDescrValue = tableValueArray[0].ItemArray[1] as string;
                            // A set key with no label is dropped. Two matching rows with the same
                            // set key make Add throw, and the catch ends the fill.
                            _boltsAssemblies.Add(key, sDescrValue);
                        }
                    }
                    
                }
                if (_boltsAssemblies.Count > 0)
                    ret = _boltsAssemblies.First().Key;
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Builds the anchor length list and returns the first entry, or the empty string. Only the
        /// first anchor row that matches standard, grade and diameter is used. Its integer key in
        /// column 0 selects the anchor definitions. Each definition's column 2 holds a length in
        /// millimetres. Nothing here catches exceptions, so a failed lookup or cast reaches the
        /// caller.
        /// </summary>
        private string FillAnchorsLengthForSets(SteelElementParamType paramType, Document doc, string normKey, string gradeKey, string diaKey)
        {
            string ret = "";
            _anchorsLengths.Clear();
            
            var dataRows = AstorBase.Instance.AnchorsNameTable.Select("Standard = '" + EscapeFilterValue(normKey) + "' AND MaterialKey = '" + EscapeFilterValue(gradeKey) + "' AND Diameter = '" + EscapeFilterValue(diaKey) + "'");
            if(dataRows.Count() > 0)
            {
                var selectItem = dataRows[0];
                // Column 0 must hold a boxed int; any other type makes this unboxing cast throw.
                int key = (int)selectItem.ItemArray[0];

                var anchorLengthRows = AstorBase.Instance.GetAnchorDefinitions(key.ToString());
                foreach (DataRow r in anchorLengthRows.Rows)
                {
                    // The millimetre value is converted to Revit internal units and then formatted
                    // with the document's length units. In a millimetre document, 300 therefore
                    // comes back as text of 300 millimetres.
                    double value = UnitUtils.ConvertToInternalUnits((double)(r.ItemArray[2]), UnitTypeId.Millimeters);
                    // Lengths are stored as text in a sorted set, so equal texts merge and order
                    // is by characters. A text starting "1000" sorts before one starting "300".
                    _anchorsLengths.Add(Autodesk.Revit.DB.UnitFormatUtils.Format(doc.GetUnits(), SpecTypeId.Length, value, true).ToString());
                }
                if(_anchorsLengths.Count > 0)
                {
                    ret = _anchorsLengths.First();
                }

            }
            return ret;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted DataTable filter literal. A
        /// null value stays null, and concatenation then puts an empty literal into the filter.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region Separator - Label descriptions related
        /// <summary>
        /// Loads every grade key and its label on the first call. Rows with a blank key or label
        /// are skipped. Once the dictionary exists it is never reloaded, even when loading failed
        /// partway; the failure is reported through the assertion helper.
        /// </summary>
        private void FillGradeDescriptions()
        {
            if (_grades == null)
            {
                _grades = new Dictionary<string, string>();
                try
                {
                    DataTable tbl = AstorBase.Instance.GetGradeTable();
                    if (tbl != null)
                    {
                        foreach (DataRow row in tbl.Rows)
                        {
                            string key = row.ItemArray[0] as string;
                            string value = row.ItemArray[1] as string;
                            if (!string.IsNullOrWhiteSpace(key) && !string.IsNullOrWhiteSpace(value))
                            {
                                _grades.Add(key, value);
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    SCAssert.Assert(false, "Error loading grades from table", EX);
                }
            }

        }
        /// <summary>
        /// Returns the label of any grade, independent of the current standard. A key not in the
        /// table gives null, because TryGetValue sets its out value to null.
        /// </summary>
        private string GetGradeDescription(string gradeKey)
        {
            string retVal = ""; 
            FillGradeDescriptions();
            if(_grades != null)
            {
                 _grades.TryGetValue(gradeKey, out retVal);
            }
            return retVal;
        }

        /// <summary>
        /// Same one-time load as FillGradeDescriptions, over the connector material table used for
        /// stud grades.
        /// </summary>
        private void FillConnetorGradeDescriptions()
        {
            if(_gradesConnectors == null)
            {
                _gradesConnectors = new Dictionary<string, string>();
                try
                {
                    DataTable tbl = AstorBase.Instance.GetConnectorMaterialTable();
                    if (tbl != null)
                    {
                        foreach(DataRow row in tbl.Rows)
                        {
                            string key = row.ItemArray[0] as string;
                            string value = row.ItemArray[1] as string;
                            if (!string.IsNullOrWhiteSpace(key) && !string.IsNullOrWhiteSpace(value))
                            {
                                _gradesConnectors.Add(key, value);
                            }
                        }
                    }

                }
                catch (Exception EX)
                {
                    SCAssert.Assert(false, "Error loading connectors grades from table", EX);
                }
            }
        }
        /// <summary>
        /// Label lookup for stud grades. A missing key gives null.
        /// </summary>
        private string GetConnectorGradeDescription(string gradeKey)
        {
            string retVal = "";
            FillConnetorGradeDescriptions();
            if (_gradesConnectors != null)
            {
                _gradesConnectors.TryGetValue(gradeKey, out retVal);
            }
            return retVal;
        }


        /// <summary>
        /// Column 0 is turned into text with ToString because it may not be a string column.
        /// Lookups must therefore use the same text form, such as "16".
        /// </summary>
        private void FillBoltsDiametersDescriptionsAll()
        {
            if(_boltsDiametersDescriptionsAll == null)
            {
                _boltsDiametersDescriptionsAll = new Dictionary<string, string>();
                try
                {
                    DataTable tbl = AstorBase.Instance.BoltsDiametersTable;
                    if (tbl != null)
                    {
                        foreach (DataRow row in tbl.Rows)
                        {
                            string key = row.ItemArray[0].ToString();
                            string value = row.ItemArray[1] as string;
                            if (!string.IsNullOrWhiteSpace(key) && !string.IsNullOrWhiteSpace(value))
                            {
                                _boltsDiametersDescriptionsAll.Add(key, value);
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    SCAssert.Assert(false, "Error loading bolts diameters from table", EX);
                }
            }
        }
        /// <summary>
        /// Matches the key by its text, so a diameter key has to match the table's string form
        /// exactly.
        /// </summary>
        private string GetDiameterDescription(string diaKey)
        {
            string retVal = "";
            FillBoltsDiametersDescriptionsAll();
            if (_boltsDiametersDescriptionsAll != null)
            {
                _boltsDiametersDescriptionsAll.TryGetValue(diaKey, out retVal);
            }
            return retVal;
        }

        /// <summary>
        /// Same one-time load as the bolt diameters, over the connector diameter table.
        /// </summary>
        private void FillConnectorsDiametersDescriptionAll()
        {
            if(_connectorsDiametersDescriptionsAll == null)
            {
                _connectorsDiametersDescriptionsAll = new Dictionary<string, string>();
                try
                {
                    DataTable tbl = AstorBase.Instance.GetConnectorDiametersTable();
                    if (tbl != null)
                    {
                        foreach (DataRow row in tbl.Rows)
                        {
                            string key = row.ItemArray[0].ToString();
                            string value = row.ItemArray[1] as string;
                            if (!string.IsNullOrWhiteSpace(key) && !string.IsNullOrWhiteSpace(value))
                            {
                                _connectorsDiametersDescriptionsAll.Add(key, value);
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    SCAssert.Assert(false, "Error loading connectors diameters from table", EX);
                }
            }
        }
        /// <summary>
        /// Label lookup for stud diameters, by text key. A missing key gives null.
        /// </summary>
        private string GetConnectorDiameterDescription(string diaKey)
        {
            string retVal = "";
            FillConnectorsDiametersDescriptionAll();
            if (_connectorsDiametersDescriptionsAll != null)
            {
                _connectorsDiametersDescriptionsAll.TryGetValue(diaKey, out retVal);
            }
            return retVal;
        }

        /// <summary>
        /// One-time load of all set keys and labels from the sets table. It is used when a set is
        /// missing from the current working list.
        /// </summary>
        private void FillAssembliesDescriptions()
        {
            if(_assembliesDescriptions == null)
            {
                _assembliesDescriptions = new Dictionary<string, string>();
                try
                {
                    DataTable tbl = AstorBase.Instance.GetSetsTable();
                    if (tbl != null)
                    {
                        foreach (DataRow row in tbl.Rows)
                        {
                            string key = row.ItemArray[0] as string;
                            string value = row.ItemArray[1] as string;
                            if (!string.IsNullOrWhiteSpace(key) && !string.IsNullOrWhiteSpace(value))
                            {
                                _assembliesDescriptions.Add(key, value);
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    SCAssert.Assert(false, "Error loading assemblies descriptions from table" + EX);
                }
            }
        }
        /// <summary>
        /// Returns a set's label from the full table, or null when the key is missing.
        /// </summary>
        private string GetAssemblyDescription(string key)
        {
            string retVal = "";
            FillAssembliesDescriptions();
            if (_assembliesDescriptions != null)
            {
                _assembliesDescriptions.TryGetValue(key, out retVal);
            }
            return retVal;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Returns a parameter's current value for one element. A pending value stored by
        /// RegisterParamValueChange wins over the model. Without one, the value is read from the
        /// Advance Steel object. An empty guid or a missing attachment document gives the empty
        /// string. A stored null also gives the empty string.
        /// </summary>
        private string GetParamValue(Document doc, System.Guid asUid, BuiltInParameter builtParam)
        {
            string sValue = "";
            SteelAttDocument steelDoc = SteelModelManager.Instance.GetAttachments(doc);
            if (steelDoc == null)
            {
                return sValue;
            }
            if (asUid == Guid.Empty)
            {
                return sValue;
            }
            ElementId rvtId = new ElementId(builtParam);
            ParameterValue prmValue = null;
            if (steelDoc.HasUiTrickParamValue(asUid, rvtId, out prmValue))
            {
                if (prmValue is not null)
                {
                    // Only string values pass UpdateUiTrickParamValues, but this cast expects
                    // every stored value for these parameters to be a StringParameterValue.
                    sValue = ((StringParameterValue)prmValue).Value;
                }
            }
            else
            {
                sValue = ReadParameter(doc, asUid, (int)builtParam);
            }
            return sValue;
        }

        /// <summary>
        /// Adds one entry per value of Hole.eHoleType. Its label is read from AstCrtlDb at 13620
        /// plus the enum's integer value, so value 2 reads entry 13622. An exception stops the loop
        /// and keeps the entries added so far.
        /// </summary>
        void FillHoleTypes(ref Dictionary<int, String> holeTypes)
        {
            if (holeTypes.Count > 0)
            {
                return;
            }
            try {
                Array arr = Enum.GetValues(typeof(Hole.eHoleType));
                foreach (Hole.eHoleType eValues in arr)
                {
                    string txt = AstCrtlDb.Instance.readUPS_PRP(13620 + (int)eValues);
                    holeTypes.Add((int)eValues, txt);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Maps an angle to a list key. Keys 1 to 3 match the three configured angles within
        /// 0.0001, key 4 matches -1, and anything else gives 5. The configured angles exist only
        /// after FillHoleAngleValues, so the list is loaded first. For example, if the second
        /// configured angle is 120, then 120.00005 gives key 2.
        /// </summary>
        public void GetKeyForHoleAngle(double alpha, out int key)
        {
            key = 5;
            if (_holeAngleValues.Count == 0)
            {
                FillHoleAngleValues();
            }

            // The checks run in key order, so if two configured angles are equal, the lower key
            // wins.
            if (HelperMethods.ISEQUAL(_predefinedHoleAngleValues[0], alpha, 0.0001))
            {
                key = 1;
            }
            else if (HelperMethods.ISEQUAL(_predefinedHoleAngleValues[1], alpha, 0.0001))
            {
                key = 2;
            }
            else if (HelperMethods.ISEQUAL(_predefinedHoleAngleValues[2], alpha, 0.0001))
            {
                key = 3;
            }
            else if (HelperMethods.ISEQUAL(-1, alpha, 0.0001))
            {
                key = 4;
            }
        }
        /// <summary>
        /// The reverse of GetKeyForHoleAngle. Keys 1 to 3 give the configured angles, and key 4
        /// gives -1. Key 5 and any other key leave val unchanged, which is why val is passed by ref
        /// and not out.
        /// </summary>
        public void GetHoleAngleValueFromKey(int key, ref double val)
        {
            if (_holeAngleValues.Count == 0)
            {
                FillHoleAngleValues();
            }

            if (key == 1)
            {
                val = _predefinedHoleAngleValues[0];
            }
            if (key == 2)
            {
                val = _predefinedHoleAngleValues[1];
            }
            if (key == 3)
            {
                val = _predefinedHoleAngleValues[2];
            }
            if (key == 4)
            {
                val = -1;
            }
        }
        /// <summary>
        /// Pairs keys 1 to 3 with angles from AstorSettings and labels from AstCrtlDb. Keys 4 and 5
        /// get capitalised labels and no angle. If a read throws partway, the entries and angles
        /// set so far remain. Angles not yet set stay 0, and the non-empty list blocks a reload.
        /// </summary>
        private void FillHoleAngleValues()
        {
            if (_holeAngleValues.Count > 0)
            {
                return;
            }
            try {
                string sText = AstCrtlDb.Instance.readUPS_PRP(13630);
                double val = 90.0;
                val = AstorSettings.Instance.GetDefaultDouble("C0_StdAngleVal1");

                _predefinedHoleAngleValues[0] = val;
                _holeAngleValues.Add(1, sText);
                val = 120.0;
                val = AstorSettings.Instance.GetDefaultDouble("C0_StdAngleVal2");
                _predefinedHoleAngleValues[1] = val;
                sText = AstCrtlDb.Instance.readUPS_PRP(13631);
                _holeAngleValues.Add(2, sText);
                val = 180.0;
                val = AstorSettings.Instance.GetDefaultDouble("C0_StdAngleVal3");
                _predefinedHoleAngleValues[2] = val;
                sText = AstCrtlDb.Instance.readUPS_PRP(13632);
                _holeAngleValues.Add(3, sText);
                sText = MakeFirstLetterCapital(AstCrtlDb.Instance.readUPS_PRP(13633));
                _holeAngleValues.Add(4, sText);
                sText = MakeFirstLetterCapital(AstCrtlDb.Instance.readUPS_PRP(20097));
                _holeAngleValues.Add(5, sText);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Upper-cases the first character only. An empty string makes First throw, and a null
        /// string throws as well; inside FillHoleAngleValues the catch absorbs both.
        /// </summary>
        private string MakeFirstLetterCapital(string str)
        {
            return str.First().ToString().ToUpper() + str.Substring(1);
        }


        /// <summary>
        /// Fills the given cache with WeldType rows. When bMainWeld is true it also adds the
        /// CombiWelding rows. Both tables share one dictionary, so a key found in both makes Add
        /// throw, and the load stops with the rows added so far.
        /// </summary>
        void FillWeldTypes(bool bMainWeld, ref Dictionary<int, String> weldTypes)
        {
            if (weldTypes.Count > 0)
            {
                return;
            }
            try {
                DataTable tbl = AstorBase.Instance.ReadTable("WeldType");
                foreach (DataRow row in tbl.Rows)
                {
                    weldTypes.Add((int)(row[0]), (string)(row[1]));
                }

                if (bMainWeld)
                {
                    DataTable tblComb = AstorBase.Instance.ReadTable("CombiWelding");
                    foreach (DataRow row in tblComb.Rows)
                    {
                        weldTypes.Add((int)(row[0]), (string)(row[1]));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// One-time load of weld shape keys and labels. Column 0 must hold a boxed int, or the cast
        /// throws and the load stops.
        /// </summary>
        void FillWeldShapes()
        {
            if (_weldShapes.Count > 0)
            {
                return;
            }
            try {
                DataTable tbl = null;
                tbl = AstorBase.Instance.GetWeldShapesTable();
                if (tbl != null)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        int key = (int)(row.ItemArray[0]);
                        String val = row.ItemArray[1] as string;
                        _weldShapes.Add(key, val);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// One-time load of weld preparation keys and labels, with the same column rules as
        /// FillWeldShapes.
        /// </summary>
        void FillWeldDesign()
        {
            if (_weldPreps.Count > 0)
            {
                return;
            }
            try
            {
                DataTable tbl = null;
                tbl = AstorBase.Instance.GetWeldDesignTable();
                if (tbl != null)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        int key = (int)(row.ItemArray[0]);
                        String val = row.ItemArray[1] as string;
                        _weldPreps.Add(key, val);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the assembly location table but leaves out key 1. FillBoltAssemblyLocations reads
        /// the same table with a different filter.
        /// </summary>
        void FillWeldAssemblyLocations()
        {
            if (_assemblyLocation.Count > 0)
            {
                return;
            }
            try {
                DataTable tbl = null;
                tbl = AstorBase.Instance.GetAssemblyLocationTable();
                if (tbl != null)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        int key = (int)(row.ItemArray[0]);
                        String val = row.ItemArray[1] as string;
                        if (key != 1)
                        {
                            _assemblyLocation.Add(key, val);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// One-time load of weld text keys and labels. The keys are sorted because the cache is a
        /// sorted dictionary.
        /// </summary>
        void FillWeldTexts()
        {
            if (_texts.Count > 0)
            {
                return;
            }
            try {
                DataTable tbl = null;
                tbl = AstorBase.Instance.GetTextsTable();
                if (tbl != null)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        string key = row.ItemArray[0] as string;
                        string val = row.ItemArray[1] as string;
                        _texts.Add(key, val);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Three fixed keys, 0 to 2, each labelled by a string from AstCrtlDb.
        /// </summary>
        void FillCutTypes()
        {
            if (_cutTypes.Count > 0)
            {
                return;
            }
            try {
                string val = AstCrtlDb.Instance.readUPS_PRP(31654);
                _cutTypes.Add(0, val);
                val = AstCrtlDb.Instance.readUPS_PRP(31655);
                _cutTypes.Add(1, val);
                val = AstCrtlDb.Instance.readUPS_PRP(197020);
                _cutTypes.Add(2, val);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Four fixed keys, 0 to 3. The last label comes from readGUI_PRP, not readUPS_PRP.
        /// </summary>
        void FillZClipTypes()
        {
            if (_zClipTypes.Count > 0)
            {
                return;
            }
            try {
                string val = AstCrtlDb.Instance.readUPS_PRP(1440);
                _zClipTypes.Add(0, val);
                val = AstCrtlDb.Instance.readUPS_PRP(4606);
                _zClipTypes.Add(1, val);
                val = AstCrtlDb.Instance.readUPS_PRP(4607);
                _zClipTypes.Add(2, val);
                val = AstCrtlDb.Instance.readGUI_PRP(45608);
                _zClipTypes.Add(3, val);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks that the selected elements agree on every parameter above the requested one in
        /// the chain. NominalDiameter checks standard and grade. Set checks standard, grade and
        /// diameter, and AnchorsLength uses the same checks as AnchorsSet. Each check runs only if
        /// the previous one passed. Types with no parent parameters give true.
        /// </summary>
        bool CheckParamsEquality(SteelElementParamType paramType, Document doc, IList<System.Guid> guids)
        {
            if (guids.Count <= 1)
            {
                return true;
            }
            bool bRet = true;
            switch (paramType)
            {
                case SteelElementParamType.Standard:
                    bRet = ParamsAreEqual(BoltStandardParam, doc, guids);
                    break;
                case SteelElementParamType.NominalDiameter:
                    bRet = ParamsAreEqual(BoltStandardParam, doc, guids);
                    if (bRet)
                    {
                        bRet = ParamsAreEqual(BoltGradeParam, doc, guids);
                    }
                    break;
                case SteelElementParamType.Set:
                    bRet = ParamsAreEqual(BoltStandardParam, doc, guids);
                    if (bRet)
                    {
                        bRet = ParamsAreEqual(BoltGradeParam, doc, guids);
                    }
                    if (bRet)
                    {
                        bRet = ParamsAreEqual(BoltDiameterParam, doc, guids);
                    }
                    break;
                case SteelElementParamType.AnchorsStandard:
                    bRet = ParamsAreEqual(AnchorStandardParam, doc, guids);
                    break;
                case SteelElementParamType.AnchorsDiameter:
                    bRet = ParamsAreEqual(AnchorStandardParam, doc, guids);
                    if (bRet)
                    {
                        bRet = ParamsAreEqual(AnchorGradeParam, doc, guids);
                    }
                    break;
                case SteelElementParamType.AnchorsSet:
                case SteelElementParamType.AnchorsLength:
                    bRet = ParamsAreEqual(AnchorStandardParam, doc, guids);
                    if (bRet)
                    {
                        bRet = ParamsAreEqual(AnchorGradeParam, doc, guids);
                    }
                    if (bRet)
                    {
                        bRet = ParamsAreEqual(AnchorDiameterParam, doc, guids);
                    }
                    break;
                case SteelElementParamType.StudsStandard:
                    bRet = ParamsAreEqual(StudStandardParam, doc, guids);
                    break;
                case SteelElementParamType.StudsDiameter:
                    bRet = ParamsAreEqual(StudStandardParam, doc, guids);
                    if (bRet)
                    {
                        bRet = ParamsAreEqual(StudGradeParam, doc, guids);
                    }
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Compares each element's value with the first one using String.Compare, and stops at the
        /// first difference. For example, values M16, M16 and M20 give false at the third element.
        /// Pending values count, because values come from GetParamValue.
        /// </summary>
        bool ParamsAreEqual(BuiltInParameter paramType, Document doc, IList<System.Guid> guids)
        {
            if (guids.Count <= 1)
            {
                return true;
            }
            bool bRet = true;
            string val1 = GetParamValue(doc, guids[0], paramType);
            for (int i = 1; i < guids.Count; i++)
            {
                string val2 = GetParamValue(doc, guids[i], paramType);
                if (String.Compare(val1, val2) != 0)
                {
                    bRet = false;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Collects the integer keys of the CombiWelding table once. Cells that are null are
        /// skipped, but a DBNull cell makes the int cast throw, and the load stops.
        /// </summary>
        private void FillValidCombiWeldingKeys()
        {
            if (_validCombiWeldingKeys == null)
            {
                _validCombiWeldingKeys = new HashSet<int>();
                try
                {
                    DataTable tbl = AstorBase.Instance.ReadTable("CombiWelding");
                    if (tbl != null)
                    {
                        foreach (DataRow row in tbl.Rows)
                        {
                            object rowObj = row.ItemArray[0];
                            if (rowObj != null)
                            {
                                int key = (int)rowObj;
                                _validCombiWeldingKeys.Add(key);
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    SCAssert.Assert(false, "Error loading assemblies descriptions from table", EX);
                }
            }
        }

        /// <summary>
        /// A lower weld is changeable only when the main weld type is not one of the CombiWelding
        /// keys. For example, if CombiWelding holds key 50, type 50 gives false.
        /// </summary>
        public bool IsLowerWeldingChangeable(Autodesk.AdvanceSteel.Modelling.WeldPattern.eWeldType mainWeldType)
        {
            bool isChangeable = false;
            FillValidCombiWeldingKeys();
            if (_validCombiWeldingKeys != null)
            {
                isChangeable = !_validCombiWeldingKeys.Contains((int)mainWeldType);
            }
            return isChangeable;
        }

        /// <summary>
        /// Uses the same table as FillWeldAssemblyLocations but keeps every key of 0 or more, key 1
        /// included.
        /// </summary>
        void FillBoltAssemblyLocations()
        {
            if (_boltLocations.Count > 0)
            {
                return;
            }
            try
            {
                DataTable tbl = null;
                tbl = AstorBase.Instance.GetAssemblyLocationTable();
                if (tbl != null)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        int key = (int)(row.ItemArray[0]);
                        String val = row.ItemArray[1] as string;
                        if (key >= 0)
                        {
                            _boltLocations.Add(key, val);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Table keys are shifted down by one, so table key 1 becomes list key 0.
        /// </summary>
        void FillAnchorsOrientation()
        {
            if (_anchorsOrientation.Count > 0)
            {
                return;
            }
            try
            {
                DataTable tbl = null;
                tbl = AstorBase.Instance.GetAnchorsOrientationTable();
                if (tbl != null)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        int key = (int)(row.ItemArray[0]) - 1;
                        String val = row.ItemArray[1] as string;
                        _anchorsOrientation.Add(key, val);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Private data members
        /// <summary>
        /// Identifiers of the chained parameters. They are used as ElementId values when
        /// registering changes, as ints in ReadParameter, and as switch labels in
        /// UpdateUiTrickParamValues.
        /// </summary>
        private const BuiltInParameter BoltStandardParam = (BuiltInParameter)(-1155005);
        private const BuiltInParameter BoltGradeParam = (BuiltInParameter)(-1155006);
        private const BuiltInParameter BoltSetParam = (BuiltInParameter)(-1155007);
        private const BuiltInParameter BoltDiameterParam = (BuiltInParameter)(-1155008);
        private const BuiltInParameter AnchorStandardParam = (BuiltInParameter)(-1155010);
        private const BuiltInParameter AnchorGradeParam = (BuiltInParameter)(-1155011);
        private const BuiltInParameter AnchorSetParam = (BuiltInParameter)(-1155012);
        private const BuiltInParameter AnchorDiameterParam = (BuiltInParameter)(-1155013);
        private const BuiltInParameter StudStandardParam = (BuiltInParameter)(-1155014);
        private const BuiltInParameter StudGradeParam = (BuiltInParameter)(-1155015);
        private const BuiltInParameter StudDiameterParam = (BuiltInParameter)(-1155016);
        private const BuiltInParameter AnchorLengthParam = (BuiltInParameter)(-1155017);
        /// <summary>
        /// Object kinds passed to IsKindOf in UpdateUiTrickParamValues to decide whether a cascade
        /// applies.
        /// </summary>
        private const FilerObject.eObjectType BoltPatternObjectType = (FilerObject.eObjectType)401;
        private const FilerObject.eObjectType ConnectorObjectType = (FilerObject.eObjectType)1070;

        /// <summary>
        /// Full label tables, created on first use. Null means not yet loaded. Once created they
        /// are never reloaded, even when empty.
        /// </summary>
        Dictionary<string, string> _grades;
        Dictionary<string, string> _gradesConnectors;
        Dictionary<string, string> _boltsDiametersDescriptionsAll;
        Dictionary<string, string> _connectorsDiametersDescriptionsAll;
        Dictionary<string, string> _assembliesDescriptions;
        /// <summary>
        /// Fixed option caches, created empty. An empty cache means not loaded, so the fill runs
        /// again on the next request.
        /// </summary>
        Dictionary<string, string> _coatings = new Dictionary<string, string>();
        Dictionary<string, string> _boltCoatings = new Dictionary<string, string>();
        Dictionary<int, String> _weldMainTypes = new Dictionary<int, String>();
        Dictionary<int, String> _holeTypes = new Dictionary<int, String>();
        Dictionary<int, String> _holeAngleValues = new Dictionary<int, String>();
        /// <summary>
        /// The three configured hole angles behind keys 1 to 3. They stay 0 until
        /// FillHoleAngleValues runs.
        /// </summary>
        double[] _predefinedHoleAngleValues = new double[3];
        Dictionary<int, String> _weldDoubleTypes = new Dictionary<int, String>();
        Dictionary<int, String> _weldShapes = new Dictionary<int, String>();
        Dictionary<int, String> _assemblyLocation = new Dictionary<int, String>();
        Dictionary<int, String> _weldPreps = new Dictionary<int, String>();
        Dictionary<int, String> _cutTypes = new Dictionary<int, String>();
        Dictionary<int, String> _zClipTypes = new Dictionary<int, String>();
        /// <summary>
        /// Sorted, so the keys come out in order of the default string comparer.
        /// </summary>
        SortedDictionary<string, string> _boltsTypes = new SortedDictionary<string, string>();
        SortedDictionary<string, string> _anchorTypes = new SortedDictionary<string, string>();
        SortedDictionary<string, string> _studsTypes = new SortedDictionary<string, string>();
        /// <summary>
        /// Shared working lists for the chained parameters. Each is rebuilt per request or cascade
        /// step. GetParamDescription reads whichever content the last fill left, and bolts, anchors
        /// and studs all use the same instances.
        /// </summary>
        SortedDictionary<string, string> _boltsGrades = new SortedDictionary<string, string>();
        /// <summary>
        /// Keyed by the parsed number, so diameters sort by value and First gives the smallest.
        /// </summary>
        SortedDictionary<double, string> _boltsDiameters = new SortedDictionary<double, string>();
        SortedDictionary<string, string> _boltsAssemblies = new SortedDictionary<string, string>();
        Dictionary<int, String> _boltLocations = new Dictionary<int, String>();
        Dictionary<int, String> _anchorsOrientation = new Dictionary<int, String>();
        /// <summary>
        /// Formatted anchor lengths, sorted as text, with duplicate texts merged.
        /// </summary>
        SortedSet<string> _anchorsLengths = new SortedSet<string>();
        SortedDictionary<string, string> _texts = new SortedDictionary<string, string>();
        /// <summary>
        /// CombiWelding keys for IsLowerWeldingChangeable; null until first loaded.
        /// </summary>
        HashSet<int> _validCombiWeldingKeys;
        /// <summary>
        /// Chain values carried between steps of one cascade in UpdateUiTrickParamValues. They keep
        /// the last values after the cascade ends.
        /// </summary>
        string _standard = "";
        string _grade = "";
        string _diameter = "";
        #endregion
    }
}
