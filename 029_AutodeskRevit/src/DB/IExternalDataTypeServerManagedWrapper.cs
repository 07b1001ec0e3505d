/*
 * Adapts a managed IExternalDataTypeServer so callers holding only proxy types can use it. Each
 * method first converts its proxy arguments into managed values, using Module1 converters that
 * fill a ref local. It then reaches the server through getManagedIExternalDataTypeServer and turns
 * the result back into a proxy value. Ints, doubles, strings, the display style and incoming bools
 * cross unchanged. Object results map null to null, lists go through Module1 list converters, and
 * bool results are marshalled as one byte.
 */
namespace Autodesk.Revit.DB
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using Autodesk.Revit.Proxy.DB;

    /// <summary>
    /// The server passed to the constructor goes to the IExternalServerManagedWrapper base
    /// constructor. This class declares no field of its own and reads the server back from the
    /// inherited m_managedInstance.
    /// </summary>
    internal class IExternalDataTypeServerManagedWrapper : Autodesk.Revit.DB.ExternalService.IExternalServerManagedWrapper, Autodesk.Revit.Proxy.DB.IExternalDataTypeServerBase
    {
        internal IExternalDataTypeServerManagedWrapper(Autodesk.Revit.DB.IExternalDataTypeServer managedInstance)
            : base(managedInstance)
        {
        }

        /// <summary>
        /// Asks the server for the type's property descriptions and converts the managed
        /// ExternalDataPropertyInfo list into proxy infos. With no arguments, nothing is converted
        /// on the way in.
        /// </summary>
        public virtual System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy> GetTypePropertiesNames()
        {
            System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy> funcReturnValue = default(System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy>);
            System.Collections.Generic.IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> returnTypeMngd = getManagedIExternalDataTypeServer().GetTypePropertiesNames();
            funcReturnValue = default(System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy>);
            // The list tag is created with default and never set. It is only handed to the
            // converter alongside the list.
            global::_api_publictype_tag_ilist listTag = default(global::_api_publictype_tag_ilist);
            // funcReturnValue is filled through the ref parameter, so whatever the converter
            // writes into it is what this method returns.
            global::Module1.ConvertPropertyInfoListToProxy(returnTypeMngd, ref funcReturnValue, listTag);
            return funcReturnValue;
        }

        /// <summary>
        /// Creates data for a document. The document proxy is converted first, then the server's
        /// AddData result is handed back as the proxy that result already holds in m_proxy.
        /// </summary>
        public virtual Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy AddData(Autodesk.Revit.Proxy.DB.DocumentProxy doc)
        {
            Autodesk.Revit.DB.ExternalDataInstance returnTypeMngd;
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            returnTypeMngd = getManagedIExternalDataTypeServer().AddData(docMngd);
            Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy funcReturnValue;
            // A null instance from the server becomes a null proxy instead of failing on the
            // m_proxy access below.
            if (returnTypeMngd == null)
            {
                funcReturnValue = null;
            }
            else
            {
                // No new proxy is built; the field of the managed instance is returned, so the
                // caller gets the same proxy reference the managed object holds.
                funcReturnValue = returnTypeMngd.m_proxy;
            }

            return funcReturnValue;
        }

        /// <summary>
        /// Tells the server data was removed. Document and data are converted in that order, and
        /// nothing is returned.
        /// </summary>
        public virtual void DataRemoved(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data)
        {
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            getManagedIExternalDataTypeServer().DataRemoved(docMngd, dataMngd);
        }

        /// <summary>
        /// Forwards a drawing request. Document, view, data and element id are each converted.
        /// displayStyle stays a DisplayStyleProxy, because the managed Draw receives it as is.
        /// </summary>
        public virtual void Draw(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ViewProxy view, Autodesk.Revit.Proxy.DB.DisplayStyleProxy displayStyle, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, Autodesk.Revit.Proxy.DB.ElementIdProxy elementlInstanceId)
        {
            Autodesk.Revit.DB.View viewMngd = default(Autodesk.Revit.DB.View);
            Autodesk.Revit.DB.ExternalDataInstance dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            Autodesk.Revit.DB.ElementId elementlInstanceIdMngd = default(Autodesk.Revit.DB.ElementId);
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            viewMngd = default(Autodesk.Revit.DB.View);
            global::Module1.ConvertViewFromProxy(view, ref viewMngd);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            elementlInstanceIdMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(elementlInstanceId, ref elementlInstanceIdMngd);
            getManagedIExternalDataTypeServer().Draw(docMngd, viewMngd, displayStyle, dataMngd, elementlInstanceIdMngd);
        }

        /// <summary>
        /// Returns the outline the server computes for the data in a view. Unlike the
        /// ExternalDataInstance results, the Outline is mapped back through getProxy() rather than
        /// a field.
        /// </summary>
        public virtual Autodesk.Revit.Proxy.DB.OutlineProxy GetOutline(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ViewProxy view, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data)
        {
            Autodesk.Revit.DB.Outline returnTypeMngd;
            Autodesk.Revit.DB.View viewMngd;
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            viewMngd = default(Autodesk.Revit.DB.View);
            global::Module1.ConvertViewFromProxy(view, ref viewMngd);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            returnTypeMngd = getManagedIExternalDataTypeServer().GetOutline(docMngd, viewMngd, dataMngd);
            Autodesk.Revit.Proxy.DB.OutlineProxy funcReturnValue;
            // The is null pattern ignores any overloaded == on Outline. A null outline yields a
            // null proxy.
            if (returnTypeMngd is null)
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
        /// Only the data is converted. The server's status is turned into
        /// ExternalDataInstanceStatusProxy by a plain explicit cast, with no Module1 converter.
        /// </summary>
        public virtual Autodesk.Revit.Proxy.DB.ExternalDataInstanceStatusProxy GetStatus(Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data)
        {
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            return (Autodesk.Revit.Proxy.DB.ExternalDataInstanceStatusProxy)getManagedIExternalDataTypeServer().GetStatus(dataMngd);
        }

        /// <summary>
        /// Same shape as AddData: the data is converted in, and the instance returned by the server
        /// comes back as its m_proxy, or as null.
        /// </summary>
        public virtual Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy GetLatestVersion(Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data)
        {
            Autodesk.Revit.DB.ExternalDataInstance returnTypeMngd;
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            returnTypeMngd = getManagedIExternalDataTypeServer().GetLatestVersion(dataMngd);
            Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy funcReturnValue;
            if (returnTypeMngd == null)
            {
                funcReturnValue = null;
            }
            else
            {
                funcReturnValue = returnTypeMngd.m_proxy;
            }

            return funcReturnValue;
        }

        /// <summary>
        /// Converts document, handle id and data in that order. UpdateToLatestVersion below takes
        /// the same arguments and converts them in the same way; the two differ only in which
        /// server method they call.
        /// </summary>
        public virtual void RequestUpdateToLatestVersion(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ElementIdProxy handleId, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data)
        {
            Autodesk.Revit.DB.ElementId handleIdMngd;
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            handleIdMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(handleId, ref handleIdMngd);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            getManagedIExternalDataTypeServer().RequestUpdateToLatestVersion(docMngd, handleIdMngd, dataMngd);
        }

        public virtual void UpdateToLatestVersion(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ElementIdProxy handleId, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data)
        {
            Autodesk.Revit.DB.ElementId handleIdMngd;
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            Autodesk.Revit.DB.Document docMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            handleIdMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(handleId, ref handleIdMngd);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            getManagedIExternalDataTypeServer().UpdateToLatestVersion(docMngd, handleIdMngd, dataMngd);
        }

        /// <summary>
        /// Hit-tests a point. xCoord, yCoord and pickEps reach the server unchanged, and its int
        /// list is converted with ConvertIntListToProxy. For example, a pick at (120, 45) with
        /// pickEps 2.0 arrives at the server as exactly 120, 45 and 2.0.
        /// </summary>
        public virtual System.Collections.Generic.IList<int> PickPoint(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ViewProxy view, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, Autodesk.Revit.Proxy.DB.ElementIdProxy elementInstanceId, int xCoord, int yCoord, double pickEps)
        {
            System.Collections.Generic.IList<int> funcReturnValue = default(System.Collections.Generic.IList<int>);
            Autodesk.Revit.DB.Document docMngd;
            Autodesk.Revit.DB.View viewMngd;
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            Autodesk.Revit.DB.ElementId elementInstanceIdMngd;
            System.Collections.Generic.IList<int> returnTypeMngd = default(System.Collections.Generic.IList<int>);
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            viewMngd = default(Autodesk.Revit.DB.View);
            global::Module1.ConvertViewFromProxy(view, ref viewMngd);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            elementInstanceIdMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(elementInstanceId, ref elementInstanceIdMngd);
            returnTypeMngd = getManagedIExternalDataTypeServer().PickPoint(docMngd, viewMngd, dataMngd, elementInstanceIdMngd, xCoord, yCoord, pickEps);
            funcReturnValue = default(System.Collections.Generic.IList<int>);
            // A default list tag, as in GetTypePropertiesNames, accompanies the int list through
            // the converter.
            global::_api_publictype_tag_ilist listTag = default(global::_api_publictype_tag_ilist);
            global::Module1.ConvertIntListToProxy(returnTypeMngd, ref funcReturnValue, listTag);
            return funcReturnValue;
        }

        /// <summary>
        /// Hit-tests a rectangle given by minimum and maximum corners. All four ints pass through
        /// unchanged, so a box from (10, 20) to (30, 40) reaches the server as 10, 20, 30, 40.
        /// Nothing here checks that each minimum is below its maximum.
        /// </summary>
        public virtual System.Collections.Generic.IList<int> PickBox(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ViewProxy view, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, Autodesk.Revit.Proxy.DB.ElementIdProxy elementInstanceId, int xCoordMin, int yCoordMin, int xCoordMax, int yCoordMax)
        {
            System.Collections.Generic.IList<int> funcReturnValue = default(System.Collections.Generic.IList<int>);
            Autodesk.Revit.DB.Document docMngd;
            Autodesk.Revit.DB.View viewMngd;
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            Autodesk.Revit.DB.ElementId elementInstanceIdMngd;
            System.Collections.Generic.IList<int> returnTypeMngd = default(System.Collections.Generic.IList<int>);
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            viewMngd = default(Autodesk.Revit.DB.View);
            global::Module1.ConvertViewFromProxy(view, ref viewMngd);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            elementInstanceIdMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(elementInstanceId, ref elementInstanceIdMngd);
            returnTypeMngd = getManagedIExternalDataTypeServer().PickBox(docMngd, viewMngd, dataMngd, elementInstanceIdMngd, xCoordMin, yCoordMin, xCoordMax, yCoordMax);
            funcReturnValue = default(System.Collections.Generic.IList<int>);
            global::_api_publictype_tag_ilist listTag = default(global::_api_publictype_tag_ilist);
            global::Module1.ConvertIntListToProxy(returnTypeMngd, ref funcReturnValue, listTag);
            return funcReturnValue;
        }

        /// <summary>
        /// Applies a color override to objects of one data instance in a view. Besides the
        /// document, view, data and element id conversions, objectIds is converted with
        /// ConvertIntListFromProxy and color with ConvertColorFromProxy. The server's bool answer
        /// is returned unchanged, marshalled as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool OverrideGraphicsColor(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ViewProxy view, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, Autodesk.Revit.Proxy.DB.ElementIdProxy elementInstanceId, System.Collections.Generic.IList<int> objectIds, Autodesk.Revit.Proxy.DB.ColorProxy color)
        {
            Autodesk.Revit.DB.Color colorMngd;
            System.Collections.Generic.IList<int> objectIdsMngd;
            Autodesk.Revit.DB.ElementId elementInstanceIdMngd;
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            Autodesk.Revit.DB.Document docMngd;
            Autodesk.Revit.DB.View viewMngd;
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            elementInstanceIdMngd = default(Autodesk.Revit.DB.ElementId);
            objectIdsMngd = default(System.Collections.Generic.IList<int>);
            colorMngd = default(Autodesk.Revit.DB.Color);
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            viewMngd = default(Autodesk.Revit.DB.View);
            global::Module1.ConvertViewFromProxy(view, ref viewMngd);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            elementInstanceIdMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(elementInstanceId, ref elementInstanceIdMngd);
            objectIdsMngd = default(System.Collections.Generic.IList<int>);
            global::_api_publictype_tag_ilist listTag = default(global::_api_publictype_tag_ilist);
            // The incoming int list is converted from proxy here, the opposite direction to
            // PickPoint and PickBox, which convert their outgoing lists to proxy.
            global::Module1.ConvertIntListFromProxy(objectIds, ref objectIdsMngd, listTag);
            colorMngd = default(Autodesk.Revit.DB.Color);
            global::Module1.ConvertColorFromProxy(color, ref colorMngd);
            return getManagedIExternalDataTypeServer().OverrideGraphicsColor(docMngd, viewMngd, dataMngd, elementInstanceIdMngd, objectIdsMngd, colorMngd);
        }

        /// <summary>
        /// Reads every parameter of a data instance. Only data is converted in, and the managed
        /// property infos come back through ConvertPropertyInfoListToProxy, as in
        /// GetTypePropertiesNames.
        /// </summary>
        public virtual System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy> GetAllParameters(Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data)
        {
            System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy> funcReturnValue = default(System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy>);
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            System.Collections.Generic.IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> returnTypeMngd = default(System.Collections.Generic.IList<Autodesk.Revit.DB.ExternalDataPropertyInfo>);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            returnTypeMngd = getManagedIExternalDataTypeServer().GetAllParameters(dataMngd);
            funcReturnValue = default(System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy>);
            global::_api_publictype_tag_ilist listTag = default(global::_api_publictype_tag_ilist);
            global::Module1.ConvertPropertyInfoListToProxy(returnTypeMngd, ref funcReturnValue, listTag);
            return funcReturnValue;
        }

        /// <summary>
        /// Mirrors OverrideGraphicsColor without the color argument. It converts the same five
        /// inputs and returns the server's bool as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ResetGraphicsColorOverride(Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ViewProxy view, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, Autodesk.Revit.Proxy.DB.ElementIdProxy elementInstanceId, System.Collections.Generic.IList<int> objectIds)
        {
            System.Collections.Generic.IList<int> objectIdsMngd;
            Autodesk.Revit.DB.ElementId elementInstanceIdMngd;
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            Autodesk.Revit.DB.Document docMngd;
            Autodesk.Revit.DB.View viewMngd;
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            elementInstanceIdMngd = default(Autodesk.Revit.DB.ElementId);
            objectIdsMngd = default(System.Collections.Generic.IList<int>);
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            viewMngd = default(Autodesk.Revit.DB.View);
            global::Module1.ConvertViewFromProxy(view, ref viewMngd);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            elementInstanceIdMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(elementInstanceId, ref elementInstanceIdMngd);
            objectIdsMngd = default(System.Collections.Generic.IList<int>);
            global::_api_publictype_tag_ilist listTag = default(global::_api_publictype_tag_ilist);
            global::Module1.ConvertIntListFromProxy(objectIds, ref objectIdsMngd, listTag);
            return getManagedIExternalDataTypeServer().ResetGraphicsColorOverride(docMngd, viewMngd, dataMngd, elementInstanceIdMngd, objectIdsMngd);
        }

        /// <summary>
        /// Reports a selection change. The one-byte bool selected is passed straight on. There is
        /// no view parameter, so only document, data, element id and the objectIds list are
        /// converted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Selected([MarshalAs(UnmanagedType.U1)] bool selected, Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, Autodesk.Revit.Proxy.DB.ElementIdProxy elementInstanceId, System.Collections.Generic.IList<int> objectIds)
        {
            System.Collections.Generic.IList<int> objectIdsMngd;
            Autodesk.Revit.DB.ElementId elementInstanceIdMngd;
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            Autodesk.Revit.DB.Document docMngd;
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            elementInstanceIdMngd = default(Autodesk.Revit.DB.ElementId);
            objectIdsMngd = default(System.Collections.Generic.IList<int>);
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            elementInstanceIdMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(elementInstanceId, ref elementInstanceIdMngd);
            objectIdsMngd = default(System.Collections.Generic.IList<int>);
            global::_api_publictype_tag_ilist listTag = default(global::_api_publictype_tag_ilist);
            global::Module1.ConvertIntListFromProxy(objectIds, ref objectIdsMngd, listTag);
            return getManagedIExternalDataTypeServer().Selected(selected, docMngd, dataMngd, elementInstanceIdMngd, objectIdsMngd);
        }

        /// <summary>
        /// Reports preselection of a single object, named by the int objectId, which is passed
        /// unchanged with the one-byte bool preselected. Document, view, data and element id are
        /// converted as usual.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Preselected([MarshalAs(UnmanagedType.U1)] bool preselected, Autodesk.Revit.Proxy.DB.DocumentProxy doc, Autodesk.Revit.Proxy.DB.ViewProxy view, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, Autodesk.Revit.Proxy.DB.ElementIdProxy elementInstanceId, int objectId)
        {
            Autodesk.Revit.DB.Document docMngd;
            Autodesk.Revit.DB.View viewMngd;
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            Autodesk.Revit.DB.ElementId elementInstanceIdMngd;
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            viewMngd = default(Autodesk.Revit.DB.View);
            global::Module1.ConvertViewFromProxy(view, ref viewMngd);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            elementInstanceIdMngd = default(Autodesk.Revit.DB.ElementId);
            global::Module1.ConvertElementIdFromProxy(elementInstanceId, ref elementInstanceIdMngd);
            return getManagedIExternalDataTypeServer().Preselected(preselected, docMngd, viewMngd, dataMngd, elementInstanceIdMngd, objectId);
        }

        /// <summary>
        /// Reads the parameters of one object of the instance. objectKey passes unchanged, and the
        /// result list is converted as in GetAllParameters.
        /// </summary>
        public virtual System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy> GetObjectParameters(Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, int objectKey)
        {
            System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy> funcReturnValue = default(System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy>);
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            System.Collections.Generic.IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> returnTypeMngd = default(System.Collections.Generic.IList<Autodesk.Revit.DB.ExternalDataPropertyInfo>);
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            returnTypeMngd = getManagedIExternalDataTypeServer().GetObjectParameters(dataMngd, objectKey);
            funcReturnValue = default(System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy>);
            global::_api_publictype_tag_ilist listTag = default(global::_api_publictype_tag_ilist);
            global::Module1.ConvertPropertyInfoListToProxy(returnTypeMngd, ref funcReturnValue, listTag);
            return funcReturnValue;
        }

        /// <summary>
        /// Only data needs conversion. objectKey and both strings reach the server as is, and its
        /// string result is returned directly.
        /// </summary>
        public virtual string GetParameterValue(Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, int objectKey, string paramCategory, string paramInternalName)
        {
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            return getManagedIExternalDataTypeServer().GetParameterValue(dataMngd, objectKey, paramCategory, paramInternalName);
        }

        /// <summary>
        /// An int objectKey goes in and a string comes back, with only data converted.
        /// GetExternalObjectOriginalId below has the same shape.
        /// </summary>
        public virtual string GetExternalObjectId(Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, int objectKey)
        {
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            return getManagedIExternalDataTypeServer().GetExternalObjectId(dataMngd, objectKey);
        }

        public virtual string GetExternalObjectOriginalId(Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, int objectKey)
        {
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            return getManagedIExternalDataTypeServer().GetExternalObjectOriginalId(dataMngd, objectKey);
        }

        /// <summary>
        /// The reverse shape: a string id goes in, and the server's int key is returned unchanged.
        /// </summary>
        public virtual int GetObjectKey(Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy data, string externalObjectId)
        {
            Autodesk.Revit.DB.ExternalDataInstance dataMngd;
            dataMngd = default(Autodesk.Revit.DB.ExternalDataInstance);
            global::Module1.ConvertExternalDataInstanceFromProxy(data, ref dataMngd);
            return getManagedIExternalDataTypeServer().GetObjectKey(dataMngd, externalObjectId);
        }

        /// <summary>
        /// Every forwarding method reaches the server through here. The as cast yields null when
        /// the inherited m_managedInstance is not an IExternalDataTypeServer, and the call that
        /// follows would then throw NullReferenceException.
        /// </summary>
        internal Autodesk.Revit.DB.IExternalDataTypeServer getManagedIExternalDataTypeServer()
        {
            return m_managedInstance as Autodesk.Revit.DB.IExternalDataTypeServer;
        }
    }
}
