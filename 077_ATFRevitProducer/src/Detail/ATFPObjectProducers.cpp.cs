/*
 * Two object producers whose constructors pass the producer implementation pointer to the shared
 * base. The element collector producer also builds a FilteredElementCollector over a document.
 * That collector drops link instances and link types and, when the options supply one, also
 * applies the user's element filter.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using ATFRevitProducer;

namespace Detail
{
    unsafe internal sealed partial class ATFPExporterContextObjectProducer : ATFRevitProducer.ATFPIObjectProducer
    {
        //
        // Constructors / destructor
        //
        public ATFPExporterContextObjectProducer(ATFPRevitProducerImpl* pRevitProducerImpl) : base(pRevitProducerImpl)
        {
        }
    }

    unsafe internal sealed partial class ATFPElementCollectorProducer : ATFRevitProducer.ATFPIObjectProducer
    {
        //
        // Constructors / destructor
        //
        public ATFPElementCollectorProducer(ATFPRevitProducerImpl* pRevitProducerImpl) : base(pRevitProducerImpl)
        {
        }

        private FilteredElementCollector createFilteredElementCollector(Document hDocument)
        {
            List<System.Type> hTypes = null;
            FilteredElementCollector hDocumentElements = null;

            hTypes = null;

            hDocumentElements = new FilteredElementCollector(hDocument);

            // Not including links

            hTypes = new System.Collections.Generic.List<System.Type>();
            hTypes.Add(typeof(Autodesk.Revit.DB.RevitLinkInstance));
            hTypes.Add(typeof(Autodesk.Revit.DB.RevitLinkType));
            // The multiclass filter is inverted by its true argument, so it keeps only elements
            // that are neither RevitLinkInstance nor RevitLinkType.
            hDocumentElements.WherePasses(new Autodesk.Revit.DB.ElementMulticlassFilter(hTypes, true));

            // Applying any user-specified element filter

            Autodesk.Revit.DB.ElementFilter hFilter = ATFPRevitProducerOptionsImpl.getElementFilter(ATFPRevitProducerImpl.getOptions(getRevitProducerImpl()));
            // Each WherePasses call narrows the collector further, so the user filter is combined
            // with the link exclusion by AND. Without a user filter, only the exclusion applies.
            if (null != hFilter)
            {
                hDocumentElements.WherePasses(hFilter);
            }

            FilteredElementCollector returnThis = hDocumentElements;
            return returnThis;
        }
    }
}
