/*
 * Static helpers that pick the Revit elements and Advance Steel model objects the steel connection
 * code works on. The Revit side combines class, category and element-type filters, and the
 * relevant-element query also drops concrete, wood and similar members through IsConcreteObject.
 * The Advance Steel side reads object ids inside a read-only fabrication transaction and can add
 * the features of atomic elements. GetNumberOfRelevantRevitElements ties both sides together by
 * checking each connection handler against the steel model before counting it.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Steel;
using Autodesk.AdvanceSteel.Modelling;
using Wall = Autodesk.Revit.DB.Wall;
using System;

namespace Autodesk.SteelConnectionsDB
{

    internal class ElementSelection
    {
        /// <summary>
        /// Walls, wall foundations and floors always return true. A family instance returns true
        /// when it is a footing, or a column, beam or brace made of concrete, precast concrete or
        /// wood, or a non-structural instance whose type name contains COLUMN or BEAM in any letter
        /// case. Any other element returns false.
        /// </summary>
        internal static bool IsConcreteObject(Element rvtElem)
        {
            // We exlude Walls, WallFoundations and Floors
            bool isConcreteObj = (rvtElem is Wall || rvtElem is WallFoundation || rvtElem is Floor);
            if (!isConcreteObj)
            {
                // we exclude everything made out of concrete or containing concrete
                if (rvtElem is FamilyInstance) // In AS to Revit export Missing instances are exported as generic
                {
                    FamilyInstance fi = (FamilyInstance)rvtElem;

                    isConcreteObj = (fi.StructuralType == StructuralType.Footing);
                    if (!isConcreteObj)
                    {
                        StructuralType type = fi.StructuralType;

                        bool type_matches = (type == StructuralType.Column || type == StructuralType.Beam || type == StructuralType.Brace);
                        bool mat_matches = ((fi.StructuralMaterialType == StructuralMaterialType.Concrete) || (fi.StructuralMaterialType == StructuralMaterialType.PrecastConcrete) || (fi.StructuralMaterialType == StructuralMaterialType.Wood));
                        // Example: a non-structural instance of a type named "hea beam"
                        // upper-cases to "HEA BEAM", contains BEAM and is excluded whatever its
                        // material; a null Symbol short-circuits this to false.
                        bool maybe_as_object = (type == StructuralType.NonStructural) && (fi.Symbol != null && (fi.Symbol.Name.ToUpperInvariant().Contains("COLUMN") || fi.Symbol.Name.ToUpperInvariant().Contains("BEAM")));

                        isConcreteObj = maybe_as_object || (type_matches && mat_matches);
                    }
                }
            }
            return isConcreteObj;
        }
        /// <summary>
        /// Returns a filter for element that is includes all Revit elements that can host cells.
        /// We are going to match SteelConnectionsHandler, SteelProxyElement, elements of the structural framing, structural columns,
        /// walls and floors categories, and FamilyInstances, WallFoundations and Floors of the structural foundation category
        /// </summary> 
        internal static ElementFilter GetRevitElementsThatCanHaveCellFilter(bool bAlsoSCH = true)
        {
            // The result is (class filter OR category filter OR foundation category with class)
            // AND not an element type, so element types of these classes and categories never
            // pass.
            List<Type> types = new List<Type>();
            if (bAlsoSCH)
            {
                // Connection handlers join the class filter only when bAlsoSCH is true;
                // SteelProxyElement is always included.
                types.Add(typeof(StructuralConnectionHandler));            
            }
            types.Add(typeof(SteelProxyElement));
            ElementMulticlassFilter fType = new ElementMulticlassFilter(types);

            List<BuiltInCategory> lstuefiBic = new List<BuiltInCategory>();
            lstuefiBic.Add(BuiltInCategory.OST_StructuralFraming);
            lstuefiBic.Add(BuiltInCategory.OST_StructuralColumns);
            lstuefiBic.Add(BuiltInCategory.OST_Walls);
            lstuefiBic.Add(BuiltInCategory.OST_Floors);           
            ElementMulticategoryFilter fuef = new ElementMulticategoryFilter(lstuefiBic);

            List<BuiltInCategory> lstifBic = new List<BuiltInCategory>();
            lstifBic.Add(BuiltInCategory.OST_StructuralFoundation);
            ElementMulticategoryFilter fif = new ElementMulticategoryFilter(lstifBic);

            List<Type> lstfare = new List<Type>();
            lstfare.Add(typeof(FamilyInstance));
            lstfare.Add(typeof(WallFoundation));
            lstfare.Add(typeof(Floor));
            ElementMulticlassFilter fareBic = new ElementMulticlassFilter(lstfare);
            // Structural foundation elements pass only when they are also family instances, wall
            // foundations or floors.
            LogicalAndFilter fif2 = new LogicalAndFilter(fif, fareBic);

            IList<ElementFilter> filtersList = new List<ElementFilter>();
            filtersList.Add(fType);
            filtersList.Add(fuef);
            filtersList.Add(fif2);
            LogicalOrFilter filters = new LogicalOrFilter(filtersList);

            // Inverted filter: keeps instances and rejects element types.
            ElementIsElementTypeFilter typeFilter = new ElementIsElementTypeFilter(true);

            return new LogicalAndFilter(filters, typeFilter);
        }

        /// <summary>
        /// Scopes the collection to the active view when one exists with a valid id, and to the
        /// whole document otherwise. Connection handlers are left out because the filter is built
        /// with bAlsoSCH false.
        /// </summary>
        internal static List<Element> GetActiveViewRevitElementsThatCanHaveCell(Document doc)
        {
            FilteredElementCollector fec2 = null;
            List<Element> retVal = new List<Element>();
            if (doc.ActiveView != null && doc.ActiveView.Id != ElementId.InvalidElementId)
            {
                fec2 = new FilteredElementCollector(doc, doc.ActiveView.Id);                
            }
            else
            {
                fec2 = new FilteredElementCollector(doc);
            }
            // if there is an active view available, we filter by it, otherwise use global
            if (fec2 != null)
            {
                retVal = fec2.WherePasses(GetRevitElementsThatCanHaveCellFilter(false)).ToList();
            }
            return retVal;
        }

        /// <summary>
        /// Takes family instances in the structural framing and column categories plus every
        /// connection handler and steel proxy element, then removes whatever IsConcreteObject
        /// flags, so concrete or wood beams and columns are dropped.
        /// </summary>
        internal static IList<Element> GetAllRelevantRevitElements(Autodesk.Revit.DB.Document doc)
        {
            FilteredElementCollector fec = new FilteredElementCollector(doc);
            List<Type> types = new List<Type>();
            types.Add(typeof(StructuralConnectionHandler));
            types.Add(typeof(SteelProxyElement));
            ElementMulticlassFilter fType = new ElementMulticlassFilter(types);

            List<BuiltInCategory> builtInCategoryList = new List<BuiltInCategory>();
            builtInCategoryList.Add(BuiltInCategory.OST_StructuralFraming);
            builtInCategoryList.Add(BuiltInCategory.OST_StructuralColumns);
            ElementMulticategoryFilter fCategory = new ElementMulticategoryFilter(builtInCategoryList);

            ElementClassFilter fCf = new ElementClassFilter(typeof(FamilyInstance));
            LogicalAndFilter fCfCat = new LogicalAndFilter(fCf, fCategory);            

            LogicalOrFilter orFilter = new LogicalOrFilter(fCfCat, fType);

            IList<Element> elems = fec.WherePasses(orFilter).ToList();
            elems = elems.Where(x => !IsConcreteObject(x)).ToList();
            return elems;
        }

        /// <summary>
        /// Reads the ids that match filter inside a read-only fabrication transaction. With
        /// bIncludeFeatures, each id is opened and the features of every atomic element are
        /// gathered; when any are found, the result holds the feature ids first and the original
        /// ids after them. Example: two beams carrying three features give five ids, the three
        /// features followed by the two beams. If no features are found, the array from the query
        /// is returned unchanged.
        /// </summary>
        internal static AdvanceSteel.CADLink.Database.ObjectId[] GetASElements(Document doc, AdvanceSteel.CADAccess.ClassTypeFilter filter, bool bIncludeFeatures)
        {
            AdvanceSteel.CADLink.Database.ObjectId[] ids;
            using (new FabricationReadOnlyTransaction(doc))
            {
                AdvanceSteel.CADAccess.DatabaseManager.GetModelObjectIds(out ids, filter);
                if (bIncludeFeatures)
                {
                    // just to optimize, provide array capacity big enough
                    List<AdvanceSteel.CADLink.Database.ObjectId> ids_feat = new List<AdvanceSteel.CADLink.Database.ObjectId>(ids.Count() * 5);
                    foreach (var id in ids)
                    {
                        var obj = AdvanceSteel.CADAccess.DatabaseManager.Open(id);
                        if (null != obj)
                        {
                            var atom = obj as AdvanceSteel.ConstructionTypes.AtomicElement;
                            if (null != atom)
                            {
                                var features = atom.GetFeatures(false);
                                if (null != features)
                                {
                                    ids_feat.AddRange(features);
                                }
                            }
                        }
                    }
                    // Is there any feature available ? If yes, then construct the final id list.
                    if (ids_feat.Count > 0)
                    {
                        ids_feat.AddRange(ids);
                        ids = ids_feat.ToArray();
                    }
                }
            }
            return ids;
        }
        /// <summary>
        /// Objects relevant to the Revit user; features are added only on request.
        /// </summary>
        internal static AdvanceSteel.CADLink.Database.ObjectId[] GetAllRelevantASElements(Document doc, bool bIncludeFeatures = false)
        {
            return GetASElements(doc, SteelDwgServices.GetFilterForRvtUserRelevantObjects(), bIncludeFeatures);
        }

        /// <summary>
        /// Uses the broader all-objects filter and always adds features.
        /// </summary>
        internal static AdvanceSteel.CADLink.Database.ObjectId[] GetAllASElements(Document doc)
        {
            return GetASElements(doc, SteelDwgServices.GetFilterForAllRelevantObjectsInAllCases(), bIncludeFeatures: true);
        }

        /// <summary>
        /// Returns every element that is not an element type. The collector itself is returned, so
        /// the query runs only when the caller enumerates it.
        /// </summary>
        internal static IEnumerable<Element> GetAllRevitElements(Document doc)
        {
            FilteredElementCollector fec = new FilteredElementCollector(doc);
            ElementIsElementTypeFilter typeFilter = new ElementIsElementTypeFilter(true);
            var elems = fec.WherePasses(typeFilter);
            return elems;
        }

        /// <summary>
        /// Counts the relevant Revit elements that have steel element properties. Each counted
        /// element adds one, plus its subelement count when includingSubelements is true. For
        /// example, a beam with two subelements adds three, or one without them.
        /// </summary>
        internal static int GetNumberOfRelevantRevitElements(Document doc, bool includingSubelements)
        {
            int retVal = 0;
            using (new FabricationReadOnlyTransaction(doc))
            {
                foreach (var elem in GetAllRelevantRevitElements(doc))
                {
                    SteelElementProperties steelProp = SteelElementProperties.GetSteelElementProperties(elem);
                    if (null != steelProp)
                    {
                        // A connection handler is counted only if its external id exists in the
                        // steel model and its Advance Steel object can be obtained; a handler that
                        // fails either check is skipped.
                        if (elem is StructuralConnectionHandler)
                        {
                            ExtObjectId eoId = elem.GetExtObjectId(doc);
                            if (null == eoId || !SteelModelManager.Instance.ObjectExists(doc, eoId.ExtId))
                            {
                                continue;
                            }
                            var asObj = SteelModelManager.Instance.GetASObject(doc, eoId);
                            if (asObj == null)
                            {
                                continue;
                            }
                        }

                        retVal += (includingSubelements ? elem.GetSubelements().Count : 0) + 1;
                    }
                }
            }
            return retVal;
        }


    }
}
