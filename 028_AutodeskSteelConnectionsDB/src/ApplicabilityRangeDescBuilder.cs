/*
 * Builds an applicability-range descriptor for a Revit beam or column. Build resolves the element
 * to its linked Advance Steel object through GetSteelId and GetSteelObject, which use the
 * document's steel attachment to map the Revit element id to a database handle. Only when that
 * object is of beam kind and the element is a beam or column family instance is a beam descriptor
 * created. The descriptor is then filled with the family and type names, followed by forces,
 * section and material values from three providers.
 */
using Autodesk.AdvanceSteel.ApplicabilityRanges;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.DocumentManagement;
using Document = Autodesk.Revit.DB.Document;
using Autodesk.AdvanceSteel.DotNetRoots.Units;
using Autodesk.AdvanceSteel.StructuralAnalysis;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace Autodesk.SteelConnectionsDB
{
    static class ApplicabilityRangeDescBuilder
    {
        /// <summary>
        /// Returns null when the document or id is null, when no linked steel object exists or it
        /// is not a beam kind, or when the element is not a beam or column family instance.
        /// forceAddInName and forcesDataPath are passed only to the forces provider.
        /// </summary>
        public static RuleApplicabilityObjectDescriptor Build(Document doc, ElementId elemId, string forceAddInName= "Revit", string forcesDataPath = "")
        {
            RuleApplicabilityObjectDescriptor desc = null;
            if (doc == null || elemId == null)
                return desc;

            FilerObject steelObj = GetSteelObject(doc, elemId);
            if (null == steelObj || !steelObj.IsKindOf(FilerObject.eObjectType.kBeam))
                return desc;

            // matching members only for now
            FamilyInstance famInstance = doc.GetElement(elemId) as FamilyInstance;
            if (famInstance != null)
            {
                if (famInstance.IsBeam() || famInstance.IsColumn())
                {
                    // The descriptor carries both ids: the Revit element's integer value and the
                    // linked steel ObjectId.
                    desc = new RuleApplicabilityBeamDescriptor(elemId.IntegerValue, GetSteelId(doc, elemId));
                }
            }

            if (desc != null)
            {
                // add applicability range params:
                string strFamilyName;
                // famInstance is non-null here, because desc is only created inside the
                // FamilyInstance branch.
                if (GetFamilyName(famInstance, out strFamilyName))
                {
                    desc.AddValue(new RuleApplicabilityValue(strFamilyName, Unit.eUnitType.kNo_Type, RuleApplicabilityPropertyId.kSection_Class));
                }
                string strTypeName;
                if (GetTypeName(famInstance, out strTypeName))
                {
                    desc.AddValue(new RuleApplicabilityValue(strTypeName, Unit.eUnitType.kNo_Type, RuleApplicabilityPropertyId.kSection_Name));
                }

               
                // The forces, section and material providers each add further values to the same
                // descriptor, in this order.
                bool bForcesDone = ApplicabilityRangeForcesProvider.FillDesc(desc, doc, elemId, forceAddInName, forcesDataPath);
                bool bSectionDone = ApplicabilityRangeSectionProvider.FillDesc(desc, doc, elemId);
                bool bMatDone = ApplicabilityRangeMaterialProvider.FillDesc(desc, doc, elemId);
            
            }
            return desc;
        }

        /// <summary>
        /// Yields ObjectId.kNull when the document has no steel attachment, no Revit link or no
        /// open database. Otherwise the link turns the Revit element id into an external handle,
        /// which is looked up in the database.
        /// </summary>
        public static ObjectId GetSteelId(Document doc, ElementId elemId)
        {
            ObjectId steelId = ObjectId.kNull;
            SteelAttDocument attachedDoc = SteelModelManager.Instance.GetAttachments(doc);
            RvtExtLink rvtLink = (attachedDoc != null) ? attachedDoc.RevitLink : null;
            if (rvtLink != null)
            {
                OpenDatabase opDatabase = attachedDoc.Db;
                if (opDatabase != null)
                {
                    steelId = opDatabase.getObjectIdFromHandle(rvtLink.GetExtHandle(elemId));
                }
            }
            return steelId;
        }

        public static FilerObject GetSteelObject(Document doc, ElementId elemId)
        {
            FilerObject steelObj = null;
            ObjectId steelId = GetSteelId(doc, elemId);
            // A null id means there is no linked object, so no filer object is requested and null
            // is returned.
            if (!steelId.IsNull())
            {
                steelObj = FilerObject.GetFilerObject(steelId);
            }
            return steelObj;
        }

        /// <summary>
        /// Reads the family name from the instance's type (Symbol) and reports true in every case;
        /// GetTypeName below does the same with the type name.
        /// </summary>
        private static bool GetFamilyName(FamilyInstance famInstance, out string strFamilyName)
        {
            var symbol = famInstance.Symbol;
            strFamilyName = symbol.FamilyName;
            return true;
        }

        private static bool GetTypeName(FamilyInstance famInstance, out string strTypeName)
        {
            var symbol = famInstance.Symbol;
            strTypeName = symbol.Name;
            return true;
        }
    }
}
