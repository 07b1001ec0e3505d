/*
 * Fills a native design metadata structure, reached through the unmanaged pointer m_dmd, from
 * managed message, resource, thumbnail and view descriptions. Public add methods cast m_dmd to a
 * tree node and pass it, with the managed data, to helpers that attach children to it. View
 * folders are created once and then reused through a cache keyed by view-type folder name and
 * subfolder name. Close passes m_dmd to DocumentStructureWriter_Close, while Dispose releases it
 * through releaseDmd. Several methods end with GC.KeepAlive(this), so the instance stays reachable
 * until the native work on its pointer has returned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Collections;

using Autodesk.ExtractorUtility;

namespace ExtractorToolkitInterop
{
    public unsafe partial class DocumentStructureWriter : IDisposable
    {
        /// <summary>
        /// The native object this writer fills. Every public add method uses it as the root tree
        /// node.
        /// </summary>
        private autodesk.cloudplatform.designmetadata.DesignMetadata* m_dmd;
        private std.ce* m_rootFolderMap;
        private std.ce* m_viewTypeFolderMap;
        private IMessageCodeGetter m_msgGetter;
        private string m_outputPath;

        /// <summary>
        /// All setup happens in initialize, which receives the four arguments unchanged.
        /// </summary>
        public DocumentStructureWriter(
            string srcfilename, 
            string outputPath,
            string dmdfilename,
            IMessageCodeGetter msgGetter)
        {
            initialize(srcfilename, outputPath, dmdfilename, msgGetter);
        }

        /// <summary>
        /// Messages go on the root node, not on any particular view node.
        /// </summary>
        public void addGeneralMessages(IList<GeometryNodeMessage> messages)
        {
            addMessages((autodesk.cloudplatform.designmetadata.DesignTreeNode*)m_dmd, messages);
        }

        public void addFileResource(ResourceNodeInfomation resInfo, string outputFolder)
        {
            addResource((autodesk.cloudplatform.designmetadata.DesignTreeNode*)m_dmd, resInfo, outputFolder);
        }

        /// <summary>
        /// Each entry in InfoList goes under the root with the same outputFolder; the group's
        /// DirectoryPath is not read here. An empty list adds nothing.
        /// </summary>
        public void addFileResourceGroup(ResourceNodeInformationGroup infoGroup, string outputFolder)
        {
            foreach (ResourceNodeInfomation resInfo in infoGroup.InfoList)
            {
                addResource((autodesk.cloudplatform.designmetadata.DesignTreeNode*)m_dmd, resInfo, outputFolder);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Strips one trailing slash or backslash so the trim length counts only the folder
        /// characters. Example: "C:\out\" becomes "C:\out", so trimLength is 6. outputFolder must
        /// not be null. The returned list holds whatever non-null strings addThumbnail produced and
        /// may be empty.
        /// </summary>
        public List<string> addModelThumbnail(string imagePath, string outputFolder)
        {
            if (outputFolder.EndsWith(@"\") || outputFolder.EndsWith("/"))
                outputFolder = outputFolder.Substring(0, outputFolder.Length-1);

            int trimLength = outputFolder.Length;
            List<string> updatedImageList = addThumbnail(imagePath, (autodesk.cloudplatform.designmetadata.DesignTreeNode*)m_dmd, trimLength);
            GC.KeepAlive(this);
            return updatedImageList;
        }

        /// <summary>
        /// Kept separate from Dispose: this passes m_dmd to DocumentStructureWriter_Close, while
        /// releasing goes through releaseDmd in Dispose.
        /// </summary>
        public void Close()
        {
            DocumentStructureWriter_Close(m_dmd);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Always gets or creates the root folder first, and drawing sheets go straight under it.
        /// Other views get a view-type folder, created under the root on first use and cached with
        /// an empty subfolder key. A non-empty subFolderName adds one more level, cached under the
        /// pair of names. Example: folder "3D Views" with subfolder "Phase 1" creates and caches
        /// both nodes on the first call; a second call with the same names returns the cached
        /// subfolder node.
        /// </summary>
        private autodesk.cloudplatform.designmetadata.DesignTreeFolderNode* GetOrCreateViewTypeFolder(
                            string rootFolderName,                           
                            string viewTypeFolderName,
                            ViewType viewType,
                            string subFolderName)
        {

            autodesk.cloudplatform.designmetadata.DesignTreeFolderNode* pRootFolderNode = GetOrCreateRootFolder(rootFolderName);

            if (viewType.Equals(ViewType.DrawingSheet))
            {
                // We decided not to create any extra folder at all under root folder for 2d drawing sheet,
                // as that will just make the node status of 2d drawing sheet always as pending.
                GC.KeepAlive(this);
                return pRootFolderNode;
            }

            // Checking the cache before creating means repeated calls with one name return the
            // same node and never build a duplicate folder.
            autodesk.cloudplatform.designmetadata.DesignTreeFolderNode* viewTypeFolderNode =
                                                                GetCachedViewTypeFolder(viewTypeFolderName);

            if (viewTypeFolderNode == null)
            {
                viewTypeFolderNode = CreateViewTypeFolder(viewTypeFolderName, pRootFolderNode);
                CacheViewTypeFolder(viewTypeFolderName, viewTypeFolderNode);
            }

            if (!string.IsNullOrEmpty(subFolderName))
            {
                autodesk.cloudplatform.designmetadata.DesignTreeFolderNode* subFolderNode =
                                GetCachedViewTypeFolder(viewTypeFolderName, subFolderName);

                if (subFolderNode == null)
                {
                    subFolderNode = CreateViewTypeFolder(subFolderName, viewTypeFolderNode);
                    CacheViewTypeFolder(viewTypeFolderName, subFolderName, subFolderNode);
                }
                return subFolderNode;
            }

            return viewTypeFolderNode;
        }

        /// <summary>
        /// An empty subfolder name marks the entry for the view-type folder itself, keeping it
        /// distinct from its subfolders in the same cache.
        /// </summary>
        private autodesk.cloudplatform.designmetadata.DesignTreeFolderNode* GetCachedViewTypeFolder(string folderName)
        {
            return GetCachedViewTypeFolder(folderName, string.Empty);
        }

        private void CacheViewTypeFolder(string folderName, autodesk.cloudplatform.designmetadata.DesignTreeFolderNode* folderNode)
        {
            CacheViewTypeFolder(folderName, string.Empty, folderNode);
        }
        /// <summary>
        /// Calls addThumbnailNode three times, with the arguments 1, 2 and 4 in that order, and
        /// keeps each non-null result. The list therefore holds zero to three strings in that
        /// order. A null or empty thumbnail path makes no calls and returns an empty list.
        /// </summary>
        private List<string> addThumbnail(string thumbnail, autodesk.cloudplatform.designmetadata.DesignTreeNode* dtn, int trimlength)
        {
            List<string> imageList = new List<string>();

            if (!string.IsNullOrEmpty(thumbnail))
            {
                string smallImage = addThumbnailNode(thumbnail, dtn, trimlength, 1);
                if (smallImage != null)
                    imageList.Add(smallImage);

                string mediumImage = addThumbnailNode(thumbnail, dtn, trimlength, 2);
                if (mediumImage != null)
                    imageList.Add(mediumImage);

                string largeImage = addThumbnailNode(thumbnail, dtn, trimlength, 4);
                if (largeImage != null)
                    imageList.Add(largeImage);
            }
            GC.KeepAlive(this);
            return imageList;
        }

        /// <summary>
        /// Phase names are written before view sets, and only when isInitialBubble is true;
        /// otherwise this method leaves the node untouched.
        /// </summary>
        private void addPhaseNamesAndViewSets(
            bool isInitialBubble, 
            GeometryNodeInformation viewInformation, 
            autodesk.cloudplatform.designmetadata.DesignTreeNode* node)
        {
            if (isInitialBubble)
            {
                addPhaseNamesForViewable(viewInformation, node);

                addViewSetsForViewable(viewInformation, node);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Only the disposing path releases the native object; with false, nothing happens.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                releaseDmd();
            }
        }

        /// <summary>
        /// Finalization is suppressed after releasing, so a finalizer, if the type has one, does
        /// not run on an already released object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        #endregion
    }
}
