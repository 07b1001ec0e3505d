/*
 * Picks the steel model objects to export and provides tolerance-based comparisons for doubles. A
 * class-type filter accepts construction elements, connections and features and rejects listed
 * base classes such as dimensions, drawing items, managers and text. A cached variant of the
 * filter also rejects bolt groups and welds. GetAllRelevantASElements reads the filtered ids
 * inside a document access and can add each atomic element's features.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.Revit.DB;

namespace Autodesk.SteelConnections.ASIFC
{
    public static class ConverterUtils
    {
        /// <summary>
        /// Builds a new filter on every call. The cached variant below starts from this filter and
        /// adds more rejections.
        /// </summary>
        static ClassTypeFilter GetBaseFilterForUserRelevantObjects()
        {
            ClassTypeFilter filter = new ClassTypeFilter();
            filter.AppendAcceptedBaseClass(FilerObject.eObjectType.kConstructionElement); //All beams and plates are here
            filter.AppendAcceptedBaseClass(FilerObject.eObjectType.kConnection);
            filter.AppendAcceptedBaseClass(FilerObject.eObjectType.kFeatureBase);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kDimensionLinear);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kDimension);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kGeomElement);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kDrawingBase);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kDrawingPartsListProperties);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kDrawingPartsList);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kDrawingEntity);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kParameterFile);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kSectionManager);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kViewsManager);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kGeometryManager);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kDrawingManager);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kSymbolLibrary);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kAssemblyManager);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kAssembly);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kXYPosition);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kText);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kDataSetPointUcs);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kDataSetPoint);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kAdvSteelEntity);
            filter.AppendRejectedBaseClass(FilerObject.eObjectType.kAdvSteelDataSet);

            return filter;
        }

        /// <summary>
        /// Built lazily by GetFilterForRvtUserRelevantObjects and then reused. Every caller gets
        /// this same instance, so any change a caller makes to it affects all later calls.
        /// </summary>
        private static ClassTypeFilter _sFilter = null;

        public static ClassTypeFilter GetFilterForRvtUserRelevantObjects()
        {
            if (_sFilter == null)
            {
                _sFilter = GetBaseFilterForUserRelevantObjects();
                // These rejections go only on the cached variant. The base filter still accepts
                // bolt groups and welds.
                _sFilter.AppendRejectedBaseClass(FilerObject.eObjectType.kBoltGroup);
                _sFilter.AppendRejectedBaseClass(FilerObject.eObjectType.kWeld);
            }
            return _sFilter;
        }

        /// <summary>
        /// Returns the filtered ids. When bIncludeFeatures is set and features exist, the result
        /// lists all feature ids first, followed by the original ids. Otherwise the filtered array
        /// is returned unchanged.
        /// </summary>
        public static AdvanceSteel.CADLink.Database.ObjectId[] GetAllRelevantASElements(AdvanceSteel.DocumentManagement.Document doc, bool bIncludeFeatures = false)
        {
            AdvanceSteel.CADLink.Database.ObjectId[] ourIDs;
            using (DocumentAccess docAccess = new DocumentAccess(doc, true))
            {
                // get only beams, columns, plates and connections
                DatabaseManager.GetModelObjectIds(out ourIDs, GetFilterForRvtUserRelevantObjects());


                if (bIncludeFeatures)
                {   // as to be able to visualize the changes done to all elements at face level
                    List<AdvanceSteel.CADLink.Database.ObjectId> featureIds =
                        new List<AdvanceSteel.CADLink.Database.ObjectId>(ourIDs.Count() * 5);
                    foreach (var id in ourIDs)
                    {
                        // Ids that fail to open, and objects that are not atomic elements,
                        // contribute no features.
                        FilerObject obj = DatabaseManager.Open(id);
                        if (null != obj)
                        {
                            var element = obj as AtomicElement;
                            if (null != element)
                            {
                                var features = element.GetFeatures(false);
                                if (features != null)
                                {
                                    featureIds.AddRange(features);
                                }
                            }
                        }
                    }
                    // The array is rebuilt only when at least one feature was found.
                    if (featureIds.Count > 0)
                    {
                        featureIds.AddRange(ourIDs);
                        ourIDs = featureIds.ToArray();
                    }
                }

                // Committed before the ids are returned, so the document access is closed cleanly
                // on the normal path.
                docAccess.Commit();
            }

            return ourIDs;
        }

        /// <summary>
        /// Inclusive range check with tolerance at both ends. For example, 0.0.Between(0, 10) and
        /// 10.0.Between(0, 10) are true, and 11.0.Between(0, 10) is false.
        /// </summary>
        public static bool Between(this double value, double min, double max)
        {
            return MathComparisonUtils.IsLessThanOrAlmostEqual(min, value) &&
                   MathComparisonUtils.IsGreaterThanOrAlmostEqual(max, value);
        }

        /// <summary>
        /// Tests for zero using MathComparisonUtils' tolerance rather than exact equality.
        /// </summary>
        public static bool IsZero(this double d)
        {
            return MathComparisonUtils.IsAlmostZero(d);
        }
    }
}
