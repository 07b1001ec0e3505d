/*
 * Adapts a managed IGenericRepoHelper for callers working with proxy types. Each method converts
 * the document proxy, plus any storage or id-set proxies, into managed form and forwards to the
 * stored helper. None of the methods returns a value. MergeIntoSelf is the only one with more than
 * a document to convert.
 */
namespace Autodesk.Revit.DB
{
    using System.Collections.Generic;

    using Autodesk.Revit.Proxy.DB;

    /// <summary>
    /// Unlike the external-server wrappers, this one has no wrapper base class. It keeps its own
    /// typed field, so no cast is needed to reach the helper.
    /// </summary>
    internal class IGenericRepoHelperManagedWrapper : Autodesk.Revit.Proxy.DB.IGenericRepoHelperBase
    {
        protected IGenericRepoHelper m_managedInstance;

        internal IGenericRepoHelperManagedWrapper(Autodesk.Revit.DB.IGenericRepoHelper managedInstance)
        {
            m_managedInstance = managedInstance;
        }

        /// <summary>
        /// Converts the document, then the central GenericRepoLocalStorage, then the set of element
        /// ids with ConvertElementIdSetFromProxy. All three are forwarded to MergeIntoSelf on the
        /// helper.
        /// </summary>
        public virtual void MergeIntoSelf(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.GenericRepoLocalStorageProxy centralData, System.Collections.Generic.ISet<Autodesk.Revit.Proxy.DB.ElementIdProxy> toDeleteFromOther)
        {
            System.Collections.Generic.ISet<Autodesk.Revit.DB.ElementId> toDeleteFromOtherMngd;
            Autodesk.Revit.DB.GenericRepoLocalStorage centralDataMngd;
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            centralDataMngd = default(Autodesk.Revit.DB.GenericRepoLocalStorage);
            global::Module1.ConvertGenericRepoLocalStorageFromProxy(centralData, ref centralDataMngd);
            toDeleteFromOtherMngd = default(System.Collections.Generic.ISet<Autodesk.Revit.DB.ElementId>);
            // The set tag is a default value that travels with the ISet through the converter;
            // nothing in it is set.
            global::_api_publictype_tag_iset setTag = default(global::_api_publictype_tag_iset);
            global::Module1.ConvertElementIdSetFromProxy(toDeleteFromOther, ref toDeleteFromOtherMngd, setTag);
            m_managedInstance.MergeIntoSelf(docMngd, centralDataMngd, toDeleteFromOtherMngd);
        }

        /// <summary>
        /// PrepareForSaveToCentral and the two outcome methods below each convert only the document
        /// and forward it.
        /// </summary>
        public virtual void PrepareForSaveToCentral(Autodesk.Revit.Proxy.DB.DocumentProxy doc)
        {
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            m_managedInstance.PrepareForSaveToCentral(docMngd);
        }

        public virtual void SaveToCentralSucceeded(Autodesk.Revit.Proxy.DB.DocumentProxy doc)
        {
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            m_managedInstance.SaveToCentralSucceeded(docMngd);
        }

        public virtual void SaveToCentralFailed(Autodesk.Revit.Proxy.DB.DocumentProxy doc)
        {
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            m_managedInstance.SaveToCentralFailed(docMngd);
        }

        /// <summary>
        /// Returns the stored helper as given to the constructor, with no cast.
        /// </summary>
        internal Autodesk.Revit.DB.IGenericRepoHelper getManagedIGenericRepoHelper()
        {
            return m_managedInstance;
        }
    }
}
