/*
 * Builds a tree of context nodes while Revit's custom exporter walks a model. ATFPExporterContext
 * receives the begin and end callbacks and keeps a stack of typed wrapper nodes for links,
 * elements, symbols, instances and solids. On each end callback it pops the finished node and
 * hands it, through subsumeIfVisible, to the element node that is then on top. Point, polyline and
 * instance nodes wrap Revit geometry and report their visibility, node type and geometry id. A
 * one-shot skip flag, read and cleared by cannotProceedDueToPreviousSkip, makes an end callback do
 * nothing after a skipped callback. The abstract object producer runs a subclass's production step
 * and then tears down the extracted API assets collection.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ATFRevitProducer
{
    /// <summary>
    /// Wraps a Revit Point as an exporter geometry node. The constructor is private, so nodes exist
    /// only through create, which refuses a null point.
    /// </summary>
    unsafe internal sealed class ATFPExporterContextPointNode : ATFPIExporterContextGeometryNode
    {
        private Autodesk.Revit.DB.Point m_hRevitPoint;
        //
        // Static methods
        //
        public static ATFPExporterContextPointNode create(Autodesk.Revit.DB.Point hPoint)
        {
            ATFPExporterContextPointNode pReturnThis;

            // A null point produces no node, and null is returned. Callers must check the result
            // before pushing or subsuming it.
            if ((GeometryObject)null == (GeometryObject)hPoint)
            {
                pReturnThis = null;
            }
            else
            {
                pReturnThis = new ATFPExporterContextPointNode(hPoint);
            }

            return pReturnThis;
        }

        //
        // Virtual methods
        //

        public sealed override bool isVisible()
        {
            bool bVisible;

            // The node counts as visible only when the point's Visibility equals
            // Visibility.Visible after both are compared as ints. Every other enum value counts as
            // hidden.
            bVisible = (((int)Visibility.Visible) == (int)((GeometryObject)getRevitPoint()).Visibility);

            return bVisible;
        }

        public sealed override ATFPExporterContextNodeType getNodeType()
        {
            return ATFPExporterContextNodeType.ATF_EXPORTER_CONTEXT_POINT_NODE;
        }

        public sealed override int getRevitGeometryId()
        {
            // The node's geometry id is the Revit geometry object's own Id, with no remapping.
            return getRevitPoint().Id;
        }

        //
        // Non-virtual methods
        //

        public Autodesk.Revit.DB.Point getRevitPoint()
        {
            return m_hRevitPoint;
        }

        // 
        // Constructors / destructors
        //

      private ATFPExporterContextPointNode(Autodesk.Revit.DB.Point point)
        {
            m_hRevitPoint = point;
        }
    }

    /// <summary>
    /// Wraps a Revit PolyLine in the same way as the point node: private constructor,
    /// null-rejecting create, and visibility taken from the geometry object.
    /// </summary>
    unsafe internal sealed class ATFPExporterContextPolyLineNode : ATFPIExporterContextGeometryNode
    {
        private Autodesk.Revit.DB.PolyLine m_hRevitPolyLine;
        //
        // Static methods
        //
        public static ATFPExporterContextPolyLineNode create(Autodesk.Revit.DB.PolyLine hPolyLine)
        {
            ATFPExporterContextPolyLineNode pReturnThis;

            if ((GeometryObject)null == (GeometryObject)hPolyLine)
            {
                pReturnThis = null;
            }
            else
            {
                pReturnThis = new ATFPExporterContextPolyLineNode(hPolyLine);
            }

            return pReturnThis;
        }

        //
        // Virtual methods
        //

        public sealed override bool isVisible()
        {
            bool bVisible;

            // Same visibility rule as point nodes. Only Visibility.Visible makes the polyline
            // visible.
            bVisible = (((int)Autodesk.Revit.DB.Visibility.Visible) == (int)((GeometryObject)getRevitPolyLine()).Visibility);

            return bVisible;
        }

        public sealed override ATFPExporterContextNodeType getNodeType()
        {
            return ATFPExporterContextNodeType.ATF_EXPORTER_CONTEXT_POLYLINE_NODE;
        }

        public sealed override int getRevitGeometryId()
        {
            return getRevitPolyLine().Id;
        }

        //
        // Non-virtual methods
        //

        public Autodesk.Revit.DB.PolyLine getRevitPolyLine()
        {
            return m_hRevitPolyLine;
        }

        // 
        // Constructors / destructors
        //

      private ATFPExporterContextPolyLineNode(Autodesk.Revit.DB.PolyLine PolyLine)
        {
            m_hRevitPolyLine = PolyLine;
        }
    }

    unsafe internal sealed partial class ATFPExporterContextInstanceNode : ATFPIExporterContextGeometryNode
    {
        /// <summary>
        /// Symbol node attached by setSymbol. It stays null until then, which keeps isVisible false
        /// for this instance.
        /// </summary>
        private ATFPExporterContextIElementNode m_hSymbol;
        /// <summary>
        /// Transform of the Revit instance, returned unchanged by getRevitTransform.
        /// </summary>
        private Autodesk.Revit.DB.Transform m_hRevitTransform;
        /// <summary>
        /// Geometry id returned by getRevitGeometryId. It is nullable, and reading Value while it
        /// holds no value throws InvalidOperationException.
        /// </summary>
        private Nullable<int> m_revitGInstanceId;
        //
        // Static methods
        //
        public static ATFPExporterContextInstanceNode create(InstanceNode hRevitInstanceNode)
        {
            ATFPExporterContextInstanceNode pReturnThis;

            // A node whose GetTransform returns null is rejected just like a null node. Every
            // instance node that is created therefore comes from a Revit node with a transform.
            if ((null == hRevitInstanceNode) || (null == hRevitInstanceNode.GetTransform()))
            {
                pReturnThis = null;
            }
            else
            {
                pReturnThis = new ATFPExporterContextInstanceNode(hRevitInstanceNode);
            }

            return pReturnThis;
        }

        //
        // Virtual methods
        //

        public sealed override bool isVisible()
        {
            bool bVisible;

            // Visibility is delegated to the attached symbol. An instance with no symbol yet, or
            // with a hidden symbol, is not visible.
            bVisible = (null != m_hSymbol) && m_hSymbol.isVisible();

            return bVisible;
        }

        public sealed override ATFPExporterContextNodeType getNodeType()
        {
            return ATFPExporterContextNodeType.ATF_EXPORTER_CONTEXT_INSTANCE_NODE;
        }

        public sealed override int getRevitGeometryId()
        {
            return m_revitGInstanceId.Value;
        }

        //
        // Non-virtual methods
        //

        public void setSymbol(ATFPExporterContextIElementNode hSymbol)
        {
            // The symbol can be set once. A second call only posts a debug warning and keeps the
            // first symbol; the new argument is ignored.
            if (null != m_hSymbol)
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
                (
                    "Setting the Symbol of an instance twice. Why?",
                    "Alex Example", "2019-07-18", 522,
                    "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContextNode.cpp"
                );
            }
            else
            {
                m_hSymbol = hSymbol;
            }
        }

        public Autodesk.Revit.DB.Transform getRevitTransform()
        {
            return m_hRevitTransform;
        }

        public ATFPExporterContextIElementNode getSymbol()
        {
            return m_hSymbol;
        }
    }

    unsafe internal abstract partial class ATFPIObjectProducer
    {
        /// <summary>
        /// Raw pointer to the producer implementation, handed to subclasses through
        /// getRevitProducerImpl. The shown code only reads it.
        /// </summary>
        private ATFPRevitProducerImpl* m_pRevitProducerImpl;

        //
        // Public methods
        //

        public void produceATFObjects()
        {
            // Subclass production runs first. The extracted API assets collection on the
            // producer's object manager is torn down only after that step returns, so assets
            // gathered during production stay available while it runs.
            produceATFObjectsVirtual();
            ATFPObjectsProducerUtils.tearDownExtractedAPIAssetsCollection(ATFPObjectManager.extractedAPIAssetsCollection(ATFPRevitProducerImpl.getObjectManager(getRevitProducerImpl())));
        }

        //
        // Protected methods
        //

        protected abstract void produceATFObjectsVirtual();

        //
        // Non-virtual methods
        //

        protected ATFPRevitProducerImpl* getRevitProducerImpl()
        {
            return m_pRevitProducerImpl;
        }
    }

    /// <summary>
    /// Last-in-first-out stack of context nodes that follows the nesting of export callbacks. Each
    /// push method creates a typed node and pushes it only when creation succeeds. Each pop or peek
    /// method returns the top node cast to the requested type.
    /// </summary>
    unsafe internal class ATFPExporterContextNodeStack
    {
        //
        // Non-virtual methods
        //
        private System.Collections.Generic.Stack<ATFPIExporterContextNode> m_hNodeStack = new System.Collections.Generic.Stack<ATFPIExporterContextNode>();

        public bool hasNodes()
        {
            bool bNonEmpty;

            // An empty stack makes every Peek and Pop method return null without touching the
            // stack. Without this guard, Stack.Peek and Stack.Pop would throw
            // InvalidOperationException.
            bNonEmpty = (null != m_hNodeStack && m_hNodeStack.Count > 0);

            return bNonEmpty;
        }

        public bool isInLinkContext()
        {
            ATFPIExporterContextNode nextNode = null;

            bool bYes = false;

            // Stack<T> enumerates from top to bottom, so this scans every pending node. A link
            // node anywhere on the stack, not only on top, makes the result true.
            foreach(ATFPIExporterContextNode eachEntry in m_hNodeStack)
            {
                nextNode = eachEntry;

                if ((null != nextNode) && (ATFPExporterContextNodeType.ATF_EXPORTER_CONTEXT_LINK_NODE == nextNode.getNodeType())) // check for ATF_EXPORTER_CONTEXT_LINK_NODE
                {
                    bYes = true;
                    break;
                }
            }

            return bYes;
        }

        // 
        // Constructors / destructors
        // 
        protected ATFPExporterContextNodeStack()
        {
        }

        //
        // Public methods
        //

        public ATFPExporterContextLinkNode PeekLinkNode()
        {
            ATFPExporterContextLinkNode pLinkNode;

            if (!hasNodes())
            {
                pLinkNode = null;
            }
            else
            {
                // Peeks with an 'as' cast. A non-link node on top gives null, and the stack is
                // left unchanged.
                pLinkNode = m_hNodeStack.Peek() as ATFPExporterContextLinkNode;
            }

            return pLinkNode;
        }

        public ATFPExporterContextLinkNode PushLinkNode(RevitLinkInstance hRevitLinkInstance)
        {
            ATFPExporterContextLinkNode pLinkNode = null;
            ATFPExporterContextLinkNode pReturnThis;

            if (null == m_hNodeStack)
            {
                pReturnThis = null;
            }
            else
            {
                // When create returns null, nothing is pushed and null is returned, so the caller
                // can tell that no node was added.
                pLinkNode = ATFPExporterContextLinkNode.create(hRevitLinkInstance);
                if (null == pLinkNode)
                {
                    pReturnThis = null;
                }
                else
                {
                    m_hNodeStack.Push(pLinkNode);
                    pReturnThis = pLinkNode;
                }
            }

            return pReturnThis;
        }

        public ATFPExporterContextElementWithoutGeometryNode PushElementWithoutGeometryNode(Element hElement, LinkElementId hLinkElemId)
        {
            ATFPExporterContextElementWithoutGeometryNode pElement = null;
            ATFPExporterContextElementWithoutGeometryNode pReturnThis;

            if (null == m_hNodeStack)
            {
                pReturnThis = null;
            }
            else
            {
                // Same pattern as the link push: a node is created from the element and its
                // link-scoped id, and pushed only when create succeeds.
                pElement = ATFPExporterContextElementWithoutGeometryNode.create(hElement, hLinkElemId);
                if (null == pElement)
                {
                    pReturnThis = null;
                }
                else
                {
                    m_hNodeStack.Push(pElement);
                    pReturnThis = pElement;
                }
            }

            return pReturnThis;
        }

        public ATFPExporterContextElementNode PushElementNode(Element hElement, LinkElementId hLinkElemId)
        {
            ATFPExporterContextElementNode pElement = null;
            ATFPExporterContextElementNode pReturnThis;

            if (null == m_hNodeStack)
            {
                pReturnThis = null;
            }
            else
            {
                // Element nodes pushed here become the parents that PeekElementNode later finds
                // for solids, instances and polymeshes.
                pElement = ATFPExporterContextElementNode.create(hElement, hLinkElemId);
                if (null == pElement)
                {
                    pReturnThis = null;
                }
                else
                {
                    m_hNodeStack.Push(pElement);
                    pReturnThis = pElement;
                }
            }

            return pReturnThis;
        }

        public ATFPExporterContextLinkNode PopLinkNode()
        {
            ATFPExporterContextLinkNode pLinkNode;

            if (!hasNodes())
            {
                pLinkNode = null;
            }
            else
            {
                // Pop removes the top node whatever its type. If that node is not a link node, the
                // cast gives null, yet the node is still gone from the stack.
                pLinkNode = m_hNodeStack.Pop() as ATFPExporterContextLinkNode;
            }

            return pLinkNode;
        }

        public ATFPExporterContextIElementNode PopElementNode()
        {
            ATFPExporterContextIElementNode pIElementNode;

            if (!hasNodes())
            {
                pIElementNode = null;
            }
            else
            {
                // Removes the top node whatever its type. A node that is not an
                // ATFPExporterContextIElementNode is discarded and reported as null.
                pIElementNode = m_hNodeStack.Pop() as ATFPExporterContextIElementNode;
            }

            return pIElementNode;
        }

        public ATFPExporterContextIElementNode PeekElementNode()
        {
            ATFPExporterContextIElementNode pIElementNode;

            if (!hasNodes())
            {
                pIElementNode = null;
            }
            else
            {
                // Finished children are subsumed into the node found here. If a node of another
                // type is on top, the result is null and callers attach nothing.
                pIElementNode = m_hNodeStack.Peek() as ATFPExporterContextIElementNode;
            }

            return pIElementNode;
        }

        public ATFPExporterContextSolidNode PeekSolidNode()
        {
            ATFPExporterContextSolidNode pSolidNode;
            if (!hasNodes())
            {
                pSolidNode = null;
            }
            else
            {
                // Peeks the top node as a solid node. The stack is unchanged, and a non-solid top
                // gives null.
                pSolidNode = m_hNodeStack.Peek() as ATFPExporterContextSolidNode;
            }
            return pSolidNode;
        }


        public ATFPExporterContextInstanceNode PushInstanceNode(InstanceNode hRevitInstanceNode)
        {
            ATFPExporterContextInstanceNode pInstance = null;
            ATFPExporterContextInstanceNode pReturnThis;

            if (null == m_hNodeStack)
            {
                pReturnThis = null;
            }
            else
            {
                // Returns null and pushes nothing when the Revit instance node or its transform is
                // null, following the instance node's create.
                pInstance = ATFPExporterContextInstanceNode.create(hRevitInstanceNode);
                if (null == pInstance)
                {
                    pReturnThis = null;
                }
                else
                {
                    m_hNodeStack.Push(pInstance);
                    pReturnThis = pInstance;
                }
            }

            return pReturnThis;
        }

        public ATFPExporterContextSymbolNode PushSymbolNode(Element hElement, LinkElementId hLinkElementId, string AssetName)
        {
            ATFPExporterContextSymbolNode pSymbol = null;
            ATFPExporterContextSymbolNode pReturnThis;

            if (null == m_hNodeStack)
            {
                pReturnThis = null;
            }
            else
            {
                // The asset name is passed to create unchanged, together with the element and its
                // link-scoped id.
                pSymbol = ATFPExporterContextSymbolNode.create(hElement, hLinkElementId, AssetName);
                if (null == pSymbol)
                {
                    pReturnThis = null;
                }
                else
                {
                    m_hNodeStack.Push(pSymbol);
                    pReturnThis = pSymbol;
                }
            }

            return pReturnThis;
        }

        public ATFPExporterContextIndependentSymbolNode PushIndependentSymbolNode(Element hElement, LinkElementId hLinkElementId, ATFPExporterContextIElementNode pSymbol, int nDisambiguatingData)
        {
            ATFPExporterContextIndependentSymbolNode pReturnThis = null;
            ATFPExporterContextIndependentSymbolNode pInstance = null;

            if (null == m_hNodeStack)
            {
                pReturnThis = null;
            }
            else
            {
                // The symbol node and the disambiguating value are passed to create unchanged.
                // Nothing is pushed when create returns null.
                pInstance = ATFPExporterContextIndependentSymbolNode.create(hElement, hLinkElementId, pSymbol, nDisambiguatingData);
                if (null == pInstance)
                {
                    pReturnThis = null;
                }
                else
                {
                    m_hNodeStack.Push(pInstance);
                    pReturnThis = pInstance;
                }
            }

            return pReturnThis;
        }
        public ATFPExporterContextSolidNode PushSolidNode(Solid hSolid)
        {
            ATFPExporterContextSolidNode pSolid = null;
            ATFPExporterContextSolidNode pReturnThis;

            if (null == m_hNodeStack)
            {
                pReturnThis = null;
            }
            else
            {
                // Wraps the solid in a node that OnSolidEnd later pops and hands to the enclosing
                // element node.
                pSolid = ATFPExporterContextSolidNode.create(hSolid);
                if (null == pSolid)
                {
                    pReturnThis = null;
                }
                else
                {
                    m_hNodeStack.Push(pSolid);
                    pReturnThis = pSolid;
                }
            }
            return pReturnThis;
        }

        public ATFPExporterContextInstanceNode PopInstanceNode()
        {
            ATFPExporterContextInstanceNode pInstanceNode;

            if (!hasNodes())
            {
                pInstanceNode = null;
            }
            else
            {
                // OnInstanceEnd calls this right after popping the element node above, so the
                // instance node is expected to be on top at this point.
                pInstanceNode = m_hNodeStack.Pop() as ATFPExporterContextInstanceNode;
            }

            return pInstanceNode;
        }

        public ATFPExporterContextSolidNode PopSolidNode()
        {
            ATFPExporterContextSolidNode pSolidNode;

            if (!hasNodes())
            {
                pSolidNode = null;
            }
            else
            {
                // Removes the top node. If it is not a solid node, it is still removed but null is
                // returned.
                pSolidNode = m_hNodeStack.Pop() as ATFPExporterContextSolidNode;
            }

            return pSolidNode;
        }
    }

    unsafe internal sealed partial class ATFPExporterContext : ATFPExporterContextNodeStack, IModelExportContextWithSolid, IDisposable
    {
        /// <summary>
        /// Producer implementation pointer. The object manager and options are fetched through it
        /// on each call instead of being cached.
        /// </summary>
        private ATFPRevitProducerImpl* m_pProducer;
        /// <summary>
        /// Link instance id used by getLinkElementId. Null or InvalidElementId means ids are scoped
        /// to the host document.
        /// </summary>
        private ElementId m_hLinkInstanceId;
        /// <summary>
        /// Set of link-scoped element ids. Duplicates are decided by LinkedElementIdComparer rather
        /// than by default equality.
        /// </summary>
        private System.Collections.Generic.HashSet<Autodesk.Revit.DB.LinkElementId> m_hVisitedElementIds;
        /// <summary>
        /// Optional detector that canUseRevitSymbolGeometry consults for family instances. Null
        /// disables the check, and OnViewEnd sets it to null.
        /// </summary>
        private ATFPExporterContextShareableFamilyInstanceGeometryDetector m_hFamilyInstanceUsesShareableGeometryDetector;
        /// <summary>
        /// Counter for independent symbol nodes. It starts at 0 and is post-incremented on each
        /// request.
        /// </summary>
        private int m_disambiguatingDataForIndependentSymbols;
        /// <summary>
        /// Set by OnViewEnd and returned by IsCanceled, so once a view has ended the export reports
        /// itself as canceled.
        /// </summary>
        private bool m_bInAnnotationPass;
        /// <summary>
        /// One-shot flag that cannotProceedDueToPreviousSkip reads and then clears.
        /// </summary>
        private bool m_bSkippedLastCallback;

        //
        // Virtual methods
        //
        public bool Start()
        {
            // Always lets the export begin. No setup happens here.
            bool continueExport = true;
            return continueExport;
        }

        public void Finish()
        {
            // Rooms are exported once, from Finish, after the traversal callbacks are done.
            exportRooms();
        }

        public bool IsCanceled()
        {
            // Revit polls this during export. It returns true only after OnViewEnd has set the
            // annotation-pass flag.
            return m_bInAnnotationPass;
        }

        public void OnViewEnd(ElementId hElementId)
        {
            // The flag is set before the null check, so even a null view id switches the context
            // into the canceled state.
            m_bInAnnotationPass = true;
          
            if (null == hElementId)
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
                (
                    "Expected non-null Revit element id.",
                    "Protractors team",
                    "4/30/2019",
                    298,
                    "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
                );
            }

            // Once the detector is dropped, canUseRevitSymbolGeometry returns true for every
            // element.
            m_hFamilyInstanceUsesShareableGeometryDetector = null;
        }

        public void OnLinkEnd(LinkNode hNode)
        {
            // A null node or a null document only posts a debug warning. Processing continues
            // below.
            if ((null == hNode) || (null == hNode.GetDocument()))
            {
              Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
              (
                "Expected non-null Revit link node with non-null Document.",
                "Protractors team",
                "4/30/2019",
                338,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
              );
            }

            // The check consumes the skip flag. A skipped link end therefore does not release the
            // document context, and the next callback sees a cleared flag.
            if (cannotProceedDueToPreviousSkip())
            {
                // pass
            }
            else
            {
              if (null != m_hFamilyInstanceUsesShareableGeometryDetector)
              {
                // The detector leaves the linked document before the document context stops being
                // used. Both steps are skipped together when the previous callback was skipped.
                m_hFamilyInstanceUsesShareableGeometryDetector.exitDocument();
              }

              // Write access to the object manager is needed to end use of the current Revit
              // document on its document context.
              ATFPObjectsProducerUtils.endUsingRevitDocumentOnProducerImpl(ATFPObjectManager.getDocumentContext(getObjectManagerForWrite()));
            }
        }

        public void OnInstanceEnd(InstanceNode hNode)
        {
            ATFPExporterContextInstanceNode pInstance = null;
            ATFPExporterContextIElementNode pSymbol;
            ATFPExporterContextIElementNode pParentNode;
            pSymbol = null;

            // Checking clears the skip flag, so only this one instance end is ignored.
            if (cannotProceedDueToPreviousSkip())
            {
                // pass
              
            }
            else
            {
            
                // A null node is only reported. The pops below still run, which keeps the stack in
                // step with the traversal.
                if (null == hNode)
                {
                    Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
                    (
                        "Expected non-null Revit instance node.",
                        "Protractors team",
                        "4/30/2019",
                        530,
                        "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
                    );
                }

                pInstance = null;

                // Pops follow last-in-first-out order. The element node above the instance comes
                // off first, then the instance node beneath it, so swapping these two calls would
                // give each role the wrong node.
                pSymbol = PopElementNode();

                pInstance = PopInstanceNode();

                if (null != pInstance)
                {
                    // Passing a null symbol leaves the instance invisible, because isVisible
                    // requires a symbol.
                    pInstance.setSymbol(pSymbol);
                }

                // After both pops, the enclosing element node, if it is on top, decides through
                // subsumeIfVisible whether to take the finished instance.
                pParentNode = PeekElementNode();

                if (null != pParentNode)
                    pParentNode.subsumeIfVisible(pInstance);
            }
        }

        public void OnSolidEnd(SolidNode hNode)
        {
            ATFPExporterContextIElementNode pParentNode;
            ATFPExporterContextSolidNode pSolid = null;

            pParentNode = null;

            // Unlike OnInstanceEnd, a null node or an empty stack stops processing after the
            // warning, so nothing is popped.
            if (cannotProceedDueToPreviousSkip())
            {
                // pass
            }
            else if ((null == hNode) || !hasNodes())
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
                (
                    "Expected non-null Revit solid node",
                    "Protractors team", "2019-07-16", 569,
                    "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
                );
            }
            else
            {
                // The finished solid comes off the stack and is handed to the element node that is
                // then on top.
                pSolid = PopSolidNode();
                pParentNode = PeekElementNode();

                if (null != pParentNode)
                    pParentNode.subsumeIfVisible(pSolid);
            }
        }

        public void OnFaceEnd(FaceNode hNode)
        {
            // Face ends only validate their input. No node is pushed for faces, so there is
            // nothing to pop.
            if (null == hNode)
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
                (
                    "Expected non-null Revit face node.",
                    "Protractors team",
                    "4/30/2019",
                    592,
                    "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
                );
            }
        }

        public void OnPolymesh(PolymeshTopology hPolymesh)
        {
            ATFPExporterContextIElementNode pParent = null;
            // A null topology is reported, but the method does not return; the polymesh node below
            // is still built from it.
            if (null == hPolymesh)
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
                (
                    "Expected non-null Revit polymesh topology.",
                    "Protractors team",
                    "4/30/2019",
                    598,
                    "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
                );
            }

            // Polymeshes are never pushed. Each one is wrapped and passed straight to the element
            // node on top, and it is dropped when the top node is not an element node.
            pParent = PeekElementNode();

            if (null != pParent)
              pParent.subsumeIfVisible(ATFPExporterContextPolymeshNode.create(hPolymesh));
        }

        public void OnMaterial(MaterialNode hMaterial)
        {
            // Only the null check runs here. Like lights, polylines, line segments, RPC and text,
            // materials create no node and leave the stack unchanged.
            if (null == hMaterial)
            {
              Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
              (
                "Expected non-null Revit material node.",
                "Protractors team",
                "4/30/2019",
                664,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
              );
            }
        }

        public void OnLight(LightNode hLight)
        {
            // Lights are only validated, as materials are.
            if (null == hLight)
            {
              Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
              (
                "Expected non-null Revit light node.",
                "Protractors team",
                "4/30/2019",
                649,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
              );
            }
        }

        public void OnPolylineSegments(PolylineSegments hSegments)
        {
            // Polyline segments are only validated, as materials are.
            if (null == hSegments)
            {
              Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
              (
                "Expected non-null Revit PolylineSegments node.",
                "Protractors team",
                "4/30/2019",
                654,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
              );
            }
        }

        public void OnLineSegment(LineSegment hSegment)
        {
            // Line segments are only validated, as materials are.
            if (null == hSegment)
            {
              Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
              (
                "Expected non-null Revit LineSegment node.",
                "Protractors team",
                "4/30/2019",
                659,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
              );
            }
        }

        public void OnRPC(RPCNode hRPC)
        {
            // RPC nodes are only validated, as materials are.
            if (null == hRPC)
            {
              Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
              (
                "Expected non-null Revit RPC node.",
                "Protractors team",
                "4/30/2019",
                669,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
              );
            }
        }

        public void OnText(TextNode hText)
        {
            // Text nodes are only validated, as materials are.
            if (null == hText)
            {
              Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn
              (
                "Expected non-null Revit Text node.",
                "Protractors team",
                "4/30/2019",
                674,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPExporterContext.cpp"
              );
            }
        }

        //
        // Non-virtual methods
        //

        public void setLinkInstanceId(ElementId hLinkInstanceId)
        {
            // Sets the scope that getLinkElementId uses. Null or InvalidElementId selects the host
            // document.
            m_hLinkInstanceId = hLinkInstanceId;
        }

        public Autodesk.Revit.DB.LinkElementId getLinkElementId(ElementId hElemId)
        {
            Autodesk.Revit.DB.LinkElementId pReturnThis;
            // A null element id yields null rather than a LinkElementId.
            if (null == hElemId)
            {
              pReturnThis = null;
            }
            else
            {
              // For example, with m_hLinkInstanceId null, element id 42 becomes LinkElementId(42);
              // with link instance 7 it becomes LinkElementId(7, 42).
              if ((null == m_hLinkInstanceId) || (ElementId.InvalidElementId == m_hLinkInstanceId))
              {
                pReturnThis = new Autodesk.Revit.DB.LinkElementId(hElemId);
              }
              else
              {
                pReturnThis = new Autodesk.Revit.DB.LinkElementId(m_hLinkInstanceId, hElemId);
              }
            }

          return pReturnThis;
        }

        public bool cannotProceedDueToPreviousSkip()
        {
            bool bReturnThis;

            // For example, when the flag is true, this call returns true and clears it. The next
            // call returns false unless the flag has been set again.
            if (m_bSkippedLastCallback)
            {
                m_bSkippedLastCallback = false;
                bReturnThis = true;
            }
            else
            {
                bReturnThis = false;
            }

            return bReturnThis;
        }

        public int getNextIndependentSymbolNodeDisambiguatingData()
        {
            // Post-increment: the first call returns 0, the second 1, and so on, giving each
            // caller a distinct value within this context. Past int.MaxValue the value wraps to
            // int.MinValue in the default unchecked context.
            return m_disambiguatingDataForIndependentSymbols++;
        }

        public ATFPObjectManager* getObjectManagerForWrite()
        {
            // Resolved through the producer pointer on every call.
            ATFPObjectManager* pReturnThis = ATFPRevitProducerImpl.getObjectManager(m_pProducer);
            return pReturnThis;
        }

        public ATFPRevitProducerOptionsImpl* getRevitProducerOptions()
        {
            // Options are read through the producer pointer each time, so changes to them are seen
            // at once.
            ATFPRevitProducerOptionsImpl* pReturnThis = ATFPRevitProducerImpl.getOptions(m_pProducer);
            return pReturnThis;
        }

        //
        // Private methods
        //

        // 
        // Constructors / destructors
        // 
        private ATFPExporterContext(ATFPRevitProducerImpl* pProducer)
        {
            // Every field starts cleared: no link scope, no detector, counter at 0, and both flags
            // false.
            m_pProducer = pProducer;
            m_hLinkInstanceId = null;
            // The comparer decides when two link-scoped ids count as the same entry in the set.
            m_hVisitedElementIds = new System.Collections.Generic.HashSet<Autodesk.Revit.DB.LinkElementId>(new Detail.LinkedElementIdComparer());
            m_hFamilyInstanceUsesShareableGeometryDetector = null;
            m_disambiguatingDataForIndependentSymbols = 0;
            m_bInAnnotationPass = false;
            m_bSkippedLastCallback = false;
        }

        private ATFPExporterContextElementNodeHandler createElementNodeHandler(ElementId hElementId)
        {
            ATFPExporterContextElementNodeHandler pReturnThis;

            if (null == hElementId)
            {
                pReturnThis = null;
            }
            else
            {
                // The element is looked up in the current document, so when the id is not found
                // there, create receives a null element.
                pReturnThis = ATFPExporterContextElementNodeHandler.create(getRevitElement(hElementId), this);
            }

            return pReturnThis;
        }

        private Autodesk.Revit.DB.Document getCurrentRevitDocument()
        {
            // Takes the read-only path through the object manager to the document context's
            // current Revit document.
            Autodesk.Revit.DB.Document hDocument = ATFPObjectsProducerUtils.getCurrentRevitDocument(ATFPObjectManager.getDocumentContextForRead(ATFPRevitProducerImpl.getObjectManagerForRead(m_pProducer)));
            return hDocument;
        }

        private Autodesk.Revit.DB.Element getRevitElement(ElementId hElementId)
        {
            Autodesk.Revit.DB.Document hDocument = null;

            hDocument = getCurrentRevitDocument();

            Autodesk.Revit.DB.Element hElement;
            // A null id or the absence of a current document gives null without calling
            // GetElement.
            if ((null == hElementId) || (null == hDocument))
            {
                hElement = null;
            }
            else
            {
                hElement = hDocument.GetElement(hElementId);
            }

            return hElement;
        }

        private bool canUseRevitSymbolGeometry(Autodesk.Revit.DB.Element hElement)
        {
            bool bYes;
            // With no detector or no element, symbol geometry is allowed by default.
            if ((null == m_hFamilyInstanceUsesShareableGeometryDetector) || (null == hElement))
            {
                bYes = true;
            }
            else if (null == (hElement as Autodesk.Revit.DB.FamilyInstance))
            {
                bYes = true;
            }
            else
            {
                ATFPExporterContextShareableFamilyInstanceGeometryDetector hDetector =
                    m_hFamilyInstanceUsesShareableGeometryDetector;

              ElementId hElemId = hElement.Id;
              // The detector decides by element id alone.
              bYes = hDetector.canUseRevitSymbolGeometry(hElemId);
            }

            return bYes;
        }

        private bool canExportElement(ElementId hElementId)
        {
            Autodesk.Revit.DB.Element hElement = null;
            bool bYes;

            hElement = getRevitElement(hElementId);

            // Missing and transient elements are never exported, whatever the filter says.
            if ((null == hElement) || hElement.IsTransient)
            {
                bYes = false;
            }
            else
            {
                Autodesk.Revit.DB.ElementFilter hFilter =
                    ATFPRevitProducerOptionsImpl.getElementFilter(ATFPRevitProducerImpl.getOptions(m_pProducer));

                // With no user filter, every persistent element that was found passes.
                if (null == hFilter)
                {
                    bYes = true;
                }
                else
                {
                    // The user-supplied ElementFilter decides for each element through
                    // PassesFilter.
                    bYes = hFilter.PassesFilter(hElement);
                }
            }

            return bYes;
        }

        private void cleanUp()
        {
        }

        protected void Dispose(bool disposing)
        {
            // cleanUp runs only on explicit disposal. The disposing=false path does nothing.
            if (disposing)
            {
                cleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object once it has been disposed
            // explicitly.
            System.GC.SuppressFinalize(this);
        }
    } // class ATFPExporterContext
}
