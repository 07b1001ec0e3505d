/*
 * Adapts a managed ILightboxClientCallback for callers using proxy types. Every method converts
 * the document proxy and one or two ElementId proxies to managed values, then calls the stored
 * callback. Three methods return the callback's bool marshalled as one byte. The counterpart
 * lookups map the returned ElementId back through getProxy, turning null into null.
 */
namespace Autodesk.Revit.DB
{
    using System.Runtime.InteropServices;

    using Autodesk.Revit.Proxy.DB;

    /// <summary>
    /// Has no wrapper base class and keeps the callback in its own typed field.
    /// </summary>
    internal class ILightboxClientCallbackManagedWrapper : Autodesk.Revit.Proxy.DB.ILightboxClientCallbackBase
    {
        protected ILightboxClientCallback m_managedInstance;

        internal ILightboxClientCallbackManagedWrapper(Autodesk.Revit.DB.ILightboxClientCallback managedInstance)
        {
            m_managedInstance = managedInstance;
        }

        /// <summary>
        /// Asks whether an element has temporary graphics overrides. Document and element id are
        /// converted, and the bool answer is returned as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasTemporaryGraphicsOverrides(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ElementIdProxy idElem)
        {
            Autodesk.Revit.DB.ElementId idElemMngd;
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            idElemMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(idElem, ref idElemMngd);
            return m_managedInstance.HasTemporaryGraphicsOverrides(docMngd, idElemMngd);
        }

        /// <summary>
        /// Converts the document, then first, then second, keeping the argument order, and returns
        /// whether the callback accepted the association.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AddAssociationBetweenLocalElements(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ElementIdProxy first, Autodesk.Revit.Proxy.DB.ElementIdProxy second)
        {
            Autodesk.Revit.DB.ElementId secondMngd;
            Autodesk.Revit.DB.ElementId firstMngd;
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            firstMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(first, ref firstMngd);
            secondMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(second, ref secondMngd);
            return m_managedInstance.AddAssociationBetweenLocalElements(docMngd, firstMngd, secondMngd);
        }

        /// <summary>
        /// Converts the document and the single element id, and returns the callback's bool as one
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool RemoveAssociationsForLocalElement(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ElementIdProxy id)
        {
            Autodesk.Revit.DB.ElementId idMngd;
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            idMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(id, ref idMngd);
            return m_managedInstance.RemoveAssociationsForLocalElement(docMngd, idMngd);
        }

        /// <summary>
        /// Looks up the matching id for an element. The managed ElementId result is converted back
        /// with getProxy.
        /// </summary>
        public virtual Autodesk.Revit.Proxy.DB.ElementIdProxy GetLocalCounterPart(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ElementIdProxy id)
        {
            Autodesk.Revit.DB.ElementId returnTypeMngd;
            Autodesk.Revit.DB.ElementId idMngd;
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            idMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(id, ref idMngd);
            returnTypeMngd = m_managedInstance.GetLocalCounterPart(docMngd, idMngd);
            Autodesk.Revit.Proxy.DB.ElementIdProxy funcReturnValue;
            // A null result stays null instead of failing on getProxy.
            if (returnTypeMngd == null)
            {
                funcReturnValue = null;
            }
            else
            {
                funcReturnValue = returnTypeMngd.getProxy();
            }

            return funcReturnValue;
        }

        /// <summary>
        /// Same conversions and null handling as GetLocalCounterPart; only the callback method
        /// called differs.
        /// </summary>
        public virtual Autodesk.Revit.Proxy.DB.ElementIdProxy GetExternalCounterPart(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ElementIdProxy id)
        {
            Autodesk.Revit.DB.ElementId returnTypeMngd;
            Autodesk.Revit.DB.ElementId idMngd;
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            idMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(id, ref idMngd);
            returnTypeMngd = m_managedInstance.GetExternalCounterPart(docMngd, idMngd);
            Autodesk.Revit.Proxy.DB.ElementIdProxy funcReturnValue;
            if (returnTypeMngd == null)
            {
                funcReturnValue = null;
            }
            else
            {
                funcReturnValue = returnTypeMngd.getProxy();
            }

            return funcReturnValue;
        }

        /// <summary>
        /// Returns the callback exactly as passed to the constructor.
        /// </summary>
        internal ILightboxClientCallback getManagedILightboxClientCallback()
        {
            return m_managedInstance;
        }
    }
}
