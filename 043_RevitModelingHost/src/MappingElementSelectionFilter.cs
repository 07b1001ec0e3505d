/*
 * Limits interactive picking to elements whose category fits the row type of the assigned PartInfo
 * and that are not already linked to that same part. AllowElement fills a shared
 * row-type-to-category table on first use, checks the category, then loads the document's
 * instance-mapping data to find any row that already holds the element. PartInfo must be set
 * before picking starts; while it is null every element is rejected. References are not filtered.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using PnIDModeler;
using PnIDModeler.Models;
using System.Collections.Generic;
using System.Windows.Controls;

using PnIDModeler.ViewModels;

namespace RevitModelingHost
{
	public class MappingElementSelectionFilter : ISelectionFilter
	{
		/// <summary>
		/// Row-type-to-category table shared by all filters and filled on the first AllowElement
		/// call; a row type without an entry is always rejected.
		/// </summary>
		static IDictionary<PartRowType, BuiltInCategory> s_rowTypeAndCategory;

		private Document m_doc;

        public PartInfoViewModel PartInfo { get; set; }

        public MappingElementSelectionFilter(Document doc)
        {
            m_doc = doc; 
        }

        public bool AllowElement(Element elem)
	    {
            if (PartInfo != null && elem != null)
            {
                if (s_rowTypeAndCategory == null)
                {
                    s_rowTypeAndCategory = new Dictionary<PartRowType, BuiltInCategory>();
                    s_rowTypeAndCategory.Add(PartRowType.ePart, BuiltInCategory.OST_PipeCurves);
                    s_rowTypeAndCategory.Add(PartRowType.ePipeAccessory, BuiltInCategory.OST_PipeAccessory);
                    s_rowTypeAndCategory.Add(PartRowType.eMechanicalEquipment, BuiltInCategory.OST_MechanicalEquipment);
                    s_rowTypeAndCategory.Add(PartRowType.eReducer, BuiltInCategory.OST_PipeFitting);
                }

                PartRowType partType = PartInfo.RowType;

                BuiltInCategory elementCategory = elem.Category.BuiltInCategory;
                BuiltInCategory typeCategory = BuiltInCategory.INVALID;
                // Example: a pipe accessory row accepts only OST_PipeAccessory elements, while a
                // plain part row accepts pipe curves and also pipe fittings.
                if (s_rowTypeAndCategory.TryGetValue(partType, out typeCategory))
                {
                    // need to handle if the part type is Part but element category is Pipe Fitting
                    if (elementCategory == typeCategory ||
                        (partType == PartRowType.ePart && elementCategory == BuiltInCategory.OST_PipeFitting))
                    {

                        Document doc = m_doc;
                        // Mapping data is reloaded from the document for each element tested.
                        DocumentInstancemappingData mappingData = new DocumentInstancemappingData(doc);
                        if (doc == null || mappingData.getData() == null)
                            return false;

                        var mappedRow = mappingData.GetMappingRowByRevitInstanceId(elem.Id);

                        // The element's current row key is compared with a key built from the part
                        // row id and this part's line id.
                        PnIDKey key = PnIDKey.NewPartIdKey((PartInfo.PartRow as Autodesk.ProcessPower.P360.Data.Row).Id, PnIdModelerContext.getPnIdModelerContext());
                        key.LineId = PartInfo.LineId;
                        // Elements linked to a different part, or to none, can be picked; an
                        // element already linked to this part falls through and is rejected.
                        if (mappedRow != null && mappedRow.PnIDKey != key)
                        {
                            return true;
                        }

                        if (mappedRow == null)
                            return true; //I think nothing mapped here, allow it to be chosen
                    }
                }
            }


            return false;
	    }

		/// <summary>
		/// Every reference passes; only elements are filtered.
		/// </summary>
		public bool AllowReference(Reference refer, XYZ point)
		{
			return true;
		}
	}
}
