/*
 * Counts the Advance Steel objects attached to a Revit document, split by kind and by whether each
 * has a Revit element, and returns the counts as strings keyed by attribute name. ProcessModelData
 * opens each attached object and looks up its Revit id through the link. It passes the object to
 * ProcessObjectData, which routes connections to ProcessSteelConnectionData, features to
 * ProcessFeatureObject, and counts other kinds in place. After the loop it derives standard and
 * generic connection counts from Revit collector totals and counts the connections that carry
 * async warnings. All counters live in two dictionaries on the instance and are never cleared, and
 * GetModelDataAnalytics flattens them into the returned dictionary.
 */
using System;
using System.Collections.Generic;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.Revit.DB.Steel;

namespace Autodesk.SteelConnectionsDB
{
    internal class SteelModelDataAnalytics
    {
        /// <summary>
        /// Key strings of the returned dictionary, each holding the same text as its field name;
        /// ModelPath is the only one the constructor does not seed as a count.
        /// </summary>
        internal static class AttributeName
        {
            public static string ModelPath = "ModelPath";

            public static string NumSteelBeamElements = "NumSteelBeamElements";
            public static string NumSteelColumnElements = "NumSteelColumnElements";
            public static string NumTotalBeamElements = "NumTotalBeamElements";
            public static string NumTotalColumnElements = "NumTotalColumnElements";
            public static string NumProfileObjects = "NumProfileObjects";

            public static string NumPlateElements = "NumPlateElements";
            public static string NumTotalPlateObjects = "NumTotalPlateObjects";

            public static string NumBoltPatternElements = "NumBoltPatternElements";
            public static string NumTotalBoltPatternObjects = "NumTotalBoltPatternObjects";

            public static string NumAnchorPatternElements = "NumAnchorPatternElements";
            public static string NumTotalAnchorPatternObjects = "NumTotalAnchorPatternObjects";

            public static string NumShearStudPatternElements = "NumShearStudPatternElements";
            public static string NumTotalShearStudPatternObjects = "NumTotalShearStudPatternObjects";

            public static string NumWeldElements = "NumWeldElements";
            public static string NumTotalWeldObjects = "NumTotalWeldObjects";

            public static string NumStandaloneHolePatternObjects = "NumStandaloneHolePatternObjects";
            public static string NumStandaloneShorteningObjects = "NumStandaloneShorteningObjects";
            public static string NumStandaloneCopeSkewedObjects = "NumStandaloneCopeSkewedObjects";
            public static string NumStandaloneCornerCutObjects = "NumStandaloneCornerCutObjects";
            public static string NumStandaloneContourCutObjects = "NumStandaloneContourCutObjects";

            public static string NumTotalHolePatternObjects = "NumTotalHolePatternObjects";
            public static string NumTotalShorteningObjects = "NumTotalShorteningObjects";
            public static string NumTotalCopeSkewedObjects = "NumTotalCopeSkewedObjects";
            public static string NumTotalCornerCutObjects = "NumTotalCornerCutObjects";
            public static string NumTotalContourCutObjects = "NumTotalContourCutObjects";


            public static string NumStandardConnectionElements = "NumStandardConnectionElements";
            public static string NumCustomConnectionElements = "NumCustomConnectionElements";
            public static string NumGenericConnections = "NumGenericConnections";
            public static string NumFailedConnections = "NumFailedConnections";
            public static string NumSubConnectionElements = "NumSubConnectionElements";
            public static string NumSteelConnectionElements = "NumSteelConnectionElements";
            
            public static string NumTotalSteelConnectionObjects = "NumTotalSteelConnectionObjects";

            public static string NumTotalSteelObjects = "NumTotalSteelObjects";
        }

        /// <summary>
        /// Number of kAutoConnection objects per lowercased connection rule name, reported under a
        /// Num_ prefix.
        /// </summary>
        private Dictionary<string, int> _mapConnType2Num;
        /// <summary>
        /// Count per AttributeName key; the constructor seeds every count key with 0, so each one
        /// appears in the output even when nothing was found.
        /// </summary>
        private Dictionary<string, int> _modelDataCountStatistics;
        /// <summary>
        /// Hashed document path; it stays empty until ProcessModelData gets past its null checks,
        /// and while it is empty GetModelDataAnalytics leaves out ModelPath.
        /// </summary>
        private string _docPathName = string.Empty;
        public SteelModelDataAnalytics()
        {
            _modelDataCountStatistics = new Dictionary<string, int>();
            AddOrUpdateAttributeValue( AttributeName.NumSteelBeamElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumSteelColumnElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalBeamElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalColumnElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumProfileObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumPlateElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalPlateObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumBoltPatternElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalBoltPatternObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumAnchorPatternElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalAnchorPatternObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumShearStudPatternElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalShearStudPatternObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumWeldElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalWeldObjects, 0 );

            AddOrUpdateAttributeValue( AttributeName.NumStandaloneHolePatternObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumStandaloneShorteningObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumStandaloneContourCutObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumStandaloneCornerCutObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumStandaloneCopeSkewedObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalHolePatternObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalShorteningObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalContourCutObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalCornerCutObjects, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumTotalCopeSkewedObjects, 0 );

            AddOrUpdateAttributeValue( AttributeName.NumStandardConnectionElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumCustomConnectionElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumGenericConnections, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumSubConnectionElements, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumFailedConnections, 0 );
            AddOrUpdateAttributeValue( AttributeName.NumSteelConnectionElements, 0 );

            AddOrUpdateAttributeValue( AttributeName.NumTotalSteelConnectionObjects, 0 );

            AddOrUpdateAttributeValue( AttributeName.NumTotalSteelObjects, 0 );

            _mapConnType2Num = new Dictionary<string, int>();
        }

        /// <summary>
        /// Returns null when doc is null or has no steel attachments, and leaves the counters
        /// untouched in that case; otherwise it fills them and returns GetModelDataAnalytics. The
        /// counters are not reset first, so the loop counts from a second call on the same instance
        /// add to those of the first.
        /// </summary>
        public Dictionary<string, string> ProcessModelData( Autodesk.Revit.DB.Document doc )
        {
            if( null == doc )
            {
                return null;
            }

            SteelAttDocument steelAttDoc = SteelModelManager.Instance.GetAttachments( doc );
            if( null == steelAttDoc )
            {
                return null;
            }

            // The ModelPath entry carries this hash, not the path itself.
            _docPathName = Autodesk.Revit.DB.ModelPathUtils.HashDocumentPathName( doc );

            // Maps each Advance Steel object handle to the id of its Revit element.
            RvtExtLink rvtExtLink = steelAttDoc.RevitLink;
            ClassTypeFilter rvtFilter = SteelDwgServices.GetFilterForRvtUserRelevantObjects();
            // Advance Steel ids that pass the filter for user-relevant objects; each one adds to
            // NumTotalSteelObjects below.
            ObjectId[] aAsObjIds = ElementSelection.GetASElements( doc, rvtFilter, true );

            Autodesk.Revit.DB.FilteredElementCollector filteredWinCollRvt = new Autodesk.Revit.DB.FilteredElementCollector( doc );
            filteredWinCollRvt.OfClass( typeof( Autodesk.Revit.DB.FamilyInstance ) ).OfCategory( Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFraming );
            // Ids of every structural framing family instance in the document, steel or not; the
            // set serves the membership test in the loop and becomes NumTotalBeamElements at the
            // end.
            HashSet<Autodesk.Revit.DB.ElementId> steelBeamIdsRvt = filteredWinCollRvt.ToElementIds().ToHashSet();

            Autodesk.Revit.DB.FilteredElementCollector filteredColCollRvt = new Autodesk.Revit.DB.FilteredElementCollector( doc );
            filteredColCollRvt.OfClass( typeof( Autodesk.Revit.DB.FamilyInstance ) ).OfCategory( Autodesk.Revit.DB.BuiltInCategory.OST_StructuralColumns );
            // The same for structural columns, which feed NumSteelColumnElements and
            // NumTotalColumnElements.
            HashSet<Autodesk.Revit.DB.ElementId> steelColIdsRvt = filteredColCollRvt.ToElementIds().ToHashSet();

            foreach( ObjectId asId in aAsObjIds )
            {
                // An id that does not open skips all per-kind counting.
                FilerObject asObj = DatabaseManager.Open( asId );
                if( null != asObj )
                {
                    Autodesk.Revit.DB.ElementId rvtId = rvtExtLink.GetRevitId( asObj.Handle );

                    // Every handler below treats InvalidElementId as an object without a Revit
                    // element, so its Elements counters stay unchanged while its Total counters
                    // still rise.
                    ProcessObjectData( doc, asObj, rvtId );

                    // The else if lets an id count as a beam or as a column, never both, and an
                    // invalid id matches neither set.
                    if( steelBeamIdsRvt.Contains( rvtId ) )
                    {
                        IncrementValueOfAttribute( AttributeName.NumSteelBeamElements );
                    }
                    else if( steelColIdsRvt.Contains( rvtId ) )
                    {
                        IncrementValueOfAttribute( AttributeName.NumSteelColumnElements );
                    }
                }
                // Sits outside the null check, so an id that fails to open still counts toward the
                // total.
                IncrementValueOfAttribute( AttributeName.NumTotalSteelObjects );
            }

            // Read only after the loop, because the loop is what fills these two counters.
            int iCountSteelConnections = GetAttributeValue( AttributeName.NumSteelConnectionElements );
            int iCountCustomConnections = GetAttributeValue( AttributeName.NumCustomConnectionElements );

            Autodesk.Revit.DB.FilteredElementCollector filteredConnCollRvt = new Autodesk.Revit.DB.FilteredElementCollector( doc );
            filteredConnCollRvt.OfClass( typeof( Autodesk.Revit.DB.Structure.StructuralConnectionHandler ) ).OfCategory( Autodesk.Revit.DB.BuiltInCategory.OST_StructConnections );
            // Number of connection handlers in the structural connections category.
            Int32 iCountStructuralConnectionHandlers = filteredConnCollRvt.GetElementCount();

            Autodesk.Revit.DB.FilteredElementCollector filteredGenericConnCollRvt = new Autodesk.Revit.DB.FilteredElementCollector( doc );
            filteredGenericConnCollRvt.OfClass( typeof( Autodesk.Revit.DB.Structure.StructuralConnectionHandler ) ).OfCategory( Autodesk.Revit.DB.BuiltInCategory.OST_StructConnectionProfiles );
            // Handlers in the connection profiles category; this count is stored as
            // NumSubConnectionElements.
            Int32 iCountStructuralConnectionProfiles = filteredGenericConnCollRvt.GetElementCount();

            // Example: 10 mapped steel connections, 2 profile handlers and 3 custom connections
            // give 10 − 2 − 3 = 5 standard; with 12 connection handlers, generic is 12 − 5 − 3 =
            // 4. Neither result is clamped at zero.
            int iCountStandardConnections = iCountSteelConnections - iCountStructuralConnectionProfiles - iCountCustomConnections;
            int iCountGenericConnections = iCountStructuralConnectionHandlers - iCountStandardConnections - iCountCustomConnections;

            // Reuses the connection collector, so only handlers in the structural connections
            // category are checked, and one async warning or more marks a connection as failed.
            foreach( Autodesk.Revit.DB.ElementId connId in filteredConnCollRvt.ToElementIds() )
            {
                int nWarningCount = RvtExtWarnings.CountOfAsyncWarnings( doc, connId );
                if( nWarningCount > 0 )
                {
                    IncrementValueOfAttribute( AttributeName.NumFailedConnections );
                }
            }

            // These are set, not incremented, so unlike the loop counters they reflect only this
            // call.
            AddOrUpdateAttributeValue( AttributeName.NumStandardConnectionElements, iCountStandardConnections );
            AddOrUpdateAttributeValue( AttributeName.NumGenericConnections, iCountGenericConnections );
            AddOrUpdateAttributeValue( AttributeName.NumSubConnectionElements, iCountStructuralConnectionProfiles );
            AddOrUpdateAttributeValue( AttributeName.NumTotalBeamElements, steelBeamIdsRvt.Count );
            AddOrUpdateAttributeValue( AttributeName.NumTotalColumnElements, steelColIdsRvt.Count );

            return GetModelDataAnalytics();
        }

        /// <summary>
        /// Type tests run in order: connection objects, then beams, then features, and only an
        /// object matching none of them reaches the switch. Each switch case adds to its Elements
        /// counter only when idRvt is valid and to its Total counter always. Types not listed are
        /// not counted here.
        /// </summary>
        private void ProcessObjectData( Autodesk.Revit.DB.Document doc, FilerObject filerObject, Autodesk.Revit.DB.ElementId idRvt )
        {
            if( null == filerObject )
            {
                return;
            }

            if( filerObject is AutoConstructionObject )
            {
                ProcessSteelConnectionData( doc, filerObject, idRvt );
                return;
            }
            else if( filerObject is Beam )
            {
                // Only beams without a Revit element count as profile objects; mapped beams are
                // counted as beams or columns by the caller instead.
                if( idRvt == Autodesk.Revit.DB.ElementId.InvalidElementId )
                {
                    IncrementValueOfAttribute( AttributeName.NumProfileObjects );
                }
                return;
            }
            else if( filerObject is FeatureObject )
            {
                ProcessFeatureObject( filerObject );
                return;
            }

            switch( filerObject.Type() )
            {
                case FilerObject.eObjectType.kPlate:
                    {
                        if( idRvt != Autodesk.Revit.DB.ElementId.InvalidElementId )
                        {
                            IncrementValueOfAttribute( AttributeName.NumPlateElements );
                        }
                        IncrementValueOfAttribute( AttributeName.NumTotalPlateObjects );
                        break;
                    }
                case FilerObject.eObjectType.kBoltGroupPattern:
                case FilerObject.eObjectType.kCircleBoltGroupPattern:
                case FilerObject.eObjectType.kHorizontalBoltLine:
                case FilerObject.eObjectType.kSquareBoltGroupPattern:
                case FilerObject.eObjectType.kVerticalBoltLine:
                case FilerObject.eObjectType.kGridBoltGroupPattern:
                case FilerObject.eObjectType.kRectangularBoltGroupPattern:
                    {
                        if( idRvt != Autodesk.Revit.DB.ElementId.InvalidElementId )
                        {
                            IncrementValueOfAttribute( AttributeName.NumBoltPatternElements );
                        }
                        IncrementValueOfAttribute( AttributeName.NumTotalBoltPatternObjects );
                        break;
                    }
                case FilerObject.eObjectType.kAnchorGroup:
                    {
                        if( idRvt != Autodesk.Revit.DB.ElementId.InvalidElementId )
                        {
                            IncrementValueOfAttribute( AttributeName.NumAnchorPatternElements );
                        }
                        IncrementValueOfAttribute( AttributeName.NumTotalAnchorPatternObjects );
                        break;
                    }
                case FilerObject.eObjectType.kShearCapShearPatternConnected:
                    {
                        if( idRvt != Autodesk.Revit.DB.ElementId.InvalidElementId )
                        {
                            IncrementValueOfAttribute( AttributeName.NumShearStudPatternElements );
                        }
                        IncrementValueOfAttribute( AttributeName.NumTotalShearStudPatternObjects );
                        break;
                    }
                case FilerObject.eObjectType.kWeldGroup:
                    {
                        if( idRvt != Autodesk.Revit.DB.ElementId.InvalidElementId )
                        {
                            IncrementValueOfAttribute( AttributeName.NumWeldElements );
                        }
                        IncrementValueOfAttribute( AttributeName.NumTotalWeldObjects );
                        break;
                    }
            }
        }
        private void ProcessSteelConnectionData( Autodesk.Revit.DB.Document doc, FilerObject filerObject, Autodesk.Revit.DB.ElementId idRvt )
        {
            if( null == filerObject )
            {
                return;
            }

            // Custom connections are counted by kind only; their rule names are not recorded.
            if( filerObject.Type() == FilerObject.eObjectType.kUserAutoConnection )
            {
                IncrementValueOfAttribute( AttributeName.NumCustomConnectionElements );
            }
            else if( filerObject.Type() == FilerObject.eObjectType.kAutoConnection )
            {
                // The as cast yields null for an object that is not a UserAutoConstructionObject,
                // and then no rule name is counted, though the element and total counters below
                // still apply.
                UserAutoConstructionObject userAutoConstruction = filerObject as UserAutoConstructionObject;
                if( null != userAutoConstruction )
                {
                    string strConnectionType = userAutoConstruction.NewRuleTypeRunName;
                    if( !string.IsNullOrEmpty( strConnectionType ) )
                    {
                        // Lowercasing merges rule names that differ only in case, so "BasePlate"
                        // and "baseplate" share one count.
                        IncrementCountOfConnectionType( strConnectionType.ToLower() );
                    }
                }
            }

            // Applies to every connection object, custom or not; NumSteelConnectionElements later
            // feeds the standard-connection formula.
            if( idRvt != Autodesk.Revit.DB.ElementId.InvalidElementId )
            {
                IncrementValueOfAttribute( AttributeName.NumSteelConnectionElements );
            }

            // Rises for every connection object, so it is at least NumSteelConnectionElements.
            IncrementValueOfAttribute( AttributeName.NumTotalSteelConnectionObjects );
        }
        /// <summary>
        /// A feature with no driving passive construction object counts as standalone, and each
        /// handled feature also adds to its total, so a standalone count never exceeds its total.
        /// kBevelCut is reported as a corner cut, and each paired case shares one counter.
        /// </summary>
        private void ProcessFeatureObject( FilerObject filerObject )
        {
            if( null == filerObject )
            {
                return;
            }

            FeatureObject connectionFeatureObject = filerObject as FeatureObject;
            if( null == connectionFeatureObject )
            {
                return;
            }

            Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType objType = filerObject.Type();

            switch( objType )
            {
                case FilerObject.eObjectType.kShortening:
                    if( !connectionFeatureObject.HasDrivingPassiveConstructionObject )
                    {
                        IncrementValueOfAttribute( AttributeName.NumStandaloneShorteningObjects );
                    }
                    IncrementValueOfAttribute( AttributeName.NumTotalShorteningObjects );
                    break;
                case FilerObject.eObjectType.kCopeSkewed:
                    if( !connectionFeatureObject.HasDrivingPassiveConstructionObject )
                    {
                        IncrementValueOfAttribute( AttributeName.NumStandaloneCopeSkewedObjects );
                    }
                    IncrementValueOfAttribute( AttributeName.NumTotalCopeSkewedObjects );
                    break;
                case FilerObject.eObjectType.kBevelCut:
                    if( !connectionFeatureObject.HasDrivingPassiveConstructionObject )
                    {
                        IncrementValueOfAttribute( AttributeName.NumStandaloneCornerCutObjects );
                    }
                    IncrementValueOfAttribute( AttributeName.NumTotalCornerCutObjects );
                    break;
                case FilerObject.eObjectType.kHolePattern:
                case FilerObject.eObjectType.kRectangularHolePattern:
                    if( !connectionFeatureObject.HasDrivingPassiveConstructionObject )
                    {
                        IncrementValueOfAttribute( AttributeName.NumStandaloneHolePatternObjects );
                    }
                    IncrementValueOfAttribute( AttributeName.NumTotalHolePatternObjects );
                    break;
                case FilerObject.eObjectType.kContourCut:
                case FilerObject.eObjectType.kPlateContourCut:
                    if( !connectionFeatureObject.HasDrivingPassiveConstructionObject )
                    {
                        IncrementValueOfAttribute( AttributeName.NumStandaloneContourCutObjects );
                    }
                    IncrementValueOfAttribute( AttributeName.NumTotalContourCutObjects );
                    break;
                // Other feature types are not counted.
                default:
                    break;
            }
        }

        /// <summary>
        /// Can be called without ProcessModelData, and it then returns only the seeded zeros.
        /// Dictionary.Add throws on a repeated key; the Num_ prefix keeps rule-name keys apart from
        /// the AttributeName keys, none of which has an underscore after Num.
        /// </summary>
        public Dictionary<string, string> GetModelDataAnalytics()
        {
            Dictionary<string, string> dictRet = new Dictionary<string, string>();
            if( !string.IsNullOrEmpty( _docPathName ) )
            {
                dictRet.Add( AttributeName.ModelPath, _docPathName );
            }
            foreach( var attName in _modelDataCountStatistics )
            {
                dictRet.Add( attName.Key, attName.Value.ToString() );
            }

            foreach( var connType in _mapConnType2Num )
            {
                string strAttName = "Num_" + connType.Key;
                dictRet.Add( strAttName, connType.Value.ToString() );
            }

            return dictRet;
        }

        /// <summary>
        /// Null or empty names are ignored; otherwise the value replaces any existing one.
        /// </summary>
        private void AddOrUpdateAttributeValue( string attName, int value )
        {
            if( !string.IsNullOrEmpty( attName ) )
            {
                if( !_modelDataCountStatistics.ContainsKey( attName ) )
                {
                    _modelDataCountStatistics.Add( attName, value );
                }
                else
                {
                    _modelDataCountStatistics[attName] = value;
                }
            }
        }
        /// <summary>
        /// Returns -1 only for a null or empty name; for a missing key TryGetValue sets iRet to 0,
        /// so an unknown name reads as 0.
        /// </summary>
        private int GetAttributeValue( string attName )
        {
            int iRet = -1;
            if( !string.IsNullOrEmpty( attName ) )
            {
                _modelDataCountStatistics.TryGetValue( attName, out iRet );
            }
            return iRet;
        }

        /// <summary>
        /// A name not yet present starts at 1, so counting does not depend on the constructor
        /// having seeded the key.
        /// </summary>
        private void IncrementValueOfAttribute( string attName )
        {
            if( string.IsNullOrEmpty( attName ) )
            {
                return;
            }

            if( _modelDataCountStatistics.ContainsKey( attName ) )
            {
                _modelDataCountStatistics[attName]++;
            }
            else
            {
                _modelDataCountStatistics.Add( attName, 1 );
            }
        }

        /// <summary>
        /// Uses the same add-or-increment rule for connection rule names; empty names are skipped,
        /// though the only caller already filters them out.
        /// </summary>
        private void IncrementCountOfConnectionType( string connectionTypeName )
        {
            if( string.IsNullOrEmpty( connectionTypeName ) )
            {
                return;
            }

            if( _mapConnType2Num.ContainsKey( connectionTypeName ) )
            {
                _mapConnType2Num[connectionTypeName]++;
            }
            else
            {
                _mapConnType2Num.Add( connectionTypeName, 1 );
            }
        }
    }
}
