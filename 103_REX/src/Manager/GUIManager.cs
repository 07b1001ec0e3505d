/*
 * Builds the manager's module tree in a WinForms TreeView and merges module XML documents into
 * one. GUITree takes GUINode wrappers through AddNode, with EndLevel closing a category. It keeps
 * a stack of open category nodes so each new entry attaches under the most recent category.
 * External categories are gathered under one top-level "EXTERNAL" node, which sortStructureTree
 * moves to the end. XMLMerger loads a base and a source document, folds matching source children
 * into the base by a chosen key attribute, and writes the base back, while HWnd wraps a native
 * window handle for use as an IWin32Window owner.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using REX.Common;
using REX.Manager;
using REX.Common.Manager;

using System.Text;
using System.Xml;


namespace REX.Manager
{
    /// <summary>
    /// Value wrapper around a native window handle; implementing IWin32Window lets it be passed
    /// wherever WinForms expects an owner window, and the implicit conversion lets it be passed
    /// where a raw IntPtr is expected.
    /// </summary>
    public struct HWnd : IWin32Window
    {
        private IntPtr m_Handle;

        /// <summary>
        /// Win32 GetClassName fills the buffer with at most nMaxCount characters, including the
        /// terminator, and returns the number of characters copied, or 0 on failure.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClassName")]
        private static extern int GetClassName(IntPtr hWnd, [Out] StringBuilder lpClassName, int nMaxCount);

        public HWnd(IntPtr handle)
        {
            m_Handle = handle;
        }

        public String GetClassName()
        {
            // Uses a fixed 256-character buffer, so longer class names come back truncated; the
            // result is cut to the returned count, so a failed call yields an empty string.
            StringBuilder lpClassName = new StringBuilder(256);
            int nRet = GetClassName(m_Handle, lpClassName, 256);
            return lpClassName.ToString(0, nRet);
        }
        public IntPtr Handle
        {
            get
            {
                return m_Handle;
            }
        }
        public static implicit operator IntPtr(HWnd hwnd)
        {
            return hwnd.Handle;
        }
    }

    class GUITree : GUIBase
    {
        protected TreeView TreeRef;
        protected System.Windows.Forms.ImageList ImageListRef;
        /// <summary>
        /// Stack of open category nodes, with the top entry as the parent for new entries; it can
        /// hold null (see AddNode), which makes later entries land at the tree's top level.
        /// </summary>
        protected ArrayList ParentList;


        public GUITree(TreeView tree, System.Windows.Forms.ImageList imglist)
        {
            ParentList = new ArrayList();
            TreeRef = tree;
            ImageListRef = imglist;
        }

        /// <summary>
        /// Returns the top of the category stack, or null when it is empty; null tells
        /// CreateTreeNode to add at the TreeView's top level.
        /// </summary>
        private TreeNode getParent()
        {
            if (ParentList.Count > 0)
            {
                return ((TreeNode)ParentList[ParentList.Count - 1]);
            }
            return null;
        }
        /// <summary>
        /// An item named "ROOT" gets no node and yields null; every other item is added under
        /// cParent or at the top level, and the XML item is stored in Tag so the node can be mapped
        /// back to it.
        /// </summary>
        private TreeNode CreateTreeNode(TreeNode cParent, REXManagerXMLItem info, string name)
        {
            TreeNode item = new TreeNode(name);

            if (info.Name == "ROOT")
            {
                return null;
            }
            if (cParent == null)
            {
                int index = TreeRef.Nodes.Add(item);
                item = TreeRef.Nodes[index];
            }
            else
            {
                int index = cParent.Nodes.Add(item);
                item = cParent.Nodes[index];
            }
            item.Tag = info;
            return item;
        }

        /// <summary>
        /// Pops the category pushed by the matching AddNode call; the count guard makes an extra
        /// call on an empty stack harmless.
        /// </summary>
        public override void EndLevel()
        {
            base.EndLevel();
            if (ParentList.Count > 0)
            {
                ParentList.RemoveAt(ParentList.Count - 1);
            }
        }

        /// <summary>
        /// Sorting is switched off first so that re-adding the node appends it at the end instead
        /// of placing it by name; Find with false searches only top-level nodes for the Name key
        /// set in AddNode.
        /// </summary>
        public override void sortStructureTree()
        {
            TreeRef.Sorted = false;
            TreeNode[] result = TreeRef.Nodes.Find("EXTERNAL", false);
            if (result != null && result.Length > 0)
            {
                result[0].Remove();
                TreeRef.Nodes.Add(result[0]);
            }
        }

        /// <summary>
        /// Dispatch uses exact type equality, so a subclass of a listed type is not matched and is
        /// ignored. Categories are pushed on the stack and must later be closed by EndLevel.
        /// Extension and shell items are leaves and are never pushed.
        /// </summary>
        public override void AddNode(GUINode info)
        {
            if (info == null)
            {
                REXLogger.Log(REXWarnings.WarningCode.eTREE_ADD_NODE);
                return;
            }
            REXManagerXMLItem body = info.GetBody();
            System.Type type = body.GetType();
            if (type.Equals(typeof(REXManagerXMLCategory)))
            {
                TreeNode item;
                TreeNode parent;

                if (body.IsExternal == true)
                {
                    // All external categories share one top-level "EXTERNAL" node, found by its
                    // Name key; it is created only when the lookup fails, so it exists at most
                    // once.
                    TreeNode[] node = this.TreeRef.Nodes.Find("EXTERNAL", false);
                    if (node != null && node.Length > 0)
                    {
                        parent = node[0];
                    }
                    else
                    {
                        // The Name is set so later Find calls here and in sortStructureTree locate
                        // this node, while the visible text comes from the resource string; a
                        // separate category carrying only the name is registered in ItemsDict
                        // under the same key.
                        REXManagerXMLCategory category = new REXManagerXMLCategory();
                        category.Name = "EXTERNAL";
                        category.Description = Resources.Strings.Texts.strExternal;
                        parent = new TreeNode(category.Description);
                        parent.Name = category.Name;

                        int index = TreeRef.Nodes.Add(parent);
                        parent = TreeRef.Nodes[index];
                        parent.Tag = category;

                        GUINode tmp = new GUINode(
                            new REXManagerXMLCategory
                            {
                                Name = category.Name
                            });
                        ItemsDict.Add(category.Name, tmp);
                    }
                }
                else
                {
                    parent = getParent();
                }
                item = CreateTreeNode(parent, body, info.GetDescription());
                if (item != null)
                {
                    // Categories use fixed image indices, 0 when unselected and 1 when selected.
                    item.ImageIndex = 0;
                    item.SelectedImageIndex = 1;
                }
                // The result is pushed even when it is null (a "ROOT" item), so the matching
                // EndLevel pops this entry and not the enclosing category; children of "ROOT" then
                // go to the top level.
                this.ParentList.Add(item);
            } else
            {

                if (type.Equals(typeof(REXManagerXMLItemExtension)) || type.Equals(typeof(REXManagerXMLItemShell)))
                {
                    TreeNode item = CreateTreeNode(getParent(), body, info.GetDescription());
                    // A custom icon is appended to the image list and referenced by its new index,
                    // for example 6 when the list held 6 images; each call appends, even for a
                    // repeated icon. Without an icon, the index comes from the item's protection
                    // state.
                    System.Drawing.Icon icon = info.GetIcon();
                    if (icon != null)
                    {
                        ImageListRef.Images.Add(icon);
                        int index = ImageListRef.Images.Count-1;
                        item.ImageIndex = index;
                        item.SelectedImageIndex = index;
                    } else
                    {
                        item.ImageIndex = info.GetImageIndex();
                        item.SelectedImageIndex = info.GetSelectedImageIndex();
                    }
                    item.ToolTipText = info.GetFullDescription();
                }

            }

        }
    }

    /// <summary>
    /// Adapts an XML item to the text and images the tree shows; the image and icon getters cast to
    /// REXManagerXMLItemRunnable, so they suit runnable items, and AddNode calls them only for
    /// extension and shell entries.
    /// </summary>
    public class GUINode
    {
        private REXManagerXMLItem item;

        public GUINode(REXManagerXMLItem _item)
        {
            item = _item;
        }

        public int GetImageIndex()
        {
            return getImageIndex(((REXManagerXMLItemRunnable)item).ProtectionState);
        }

        public System.Drawing.Icon GetIcon()
        {
            return ((REXManagerXMLItemRunnable)item).Icon;
        }

        /// <summary>
        /// Returns the same index as GetImageIndex, so the icon does not change when the node is
        /// selected.
        /// </summary>
        public int GetSelectedImageIndex()
        {
            return getImageIndex(((REXManagerXMLItemRunnable)item).ProtectionState);
        }

        public int GetRightImageIndex()
        {
            return (-1);
        }

        public String GetDescription()
        {
            return item.Description;
        }

        public String GetFullDescription()
        {
            return item.FullDescription;
        }

        public REXManagerXMLItem GetBody()
        {
            return item;
        }

        public string GetVersion()
        {
            return item.Version;
        }

        /// <summary>
        /// Maps protection state to image index: OK gives 4, ProtectionFailed gives 3, and
        /// FileNotFound or any other value gives 5.
        /// </summary>
        private int getImageIndex(REXManagerXMLItemStatus status)
        {
            switch (status)
            {
                case REXManagerXMLItemStatus.OK:
                    return 4;
                case REXManagerXMLItemStatus.ProtectionFailed:
                    return 3;
                case REXManagerXMLItemStatus.FileNotFound:
                default:
                    return 5;
            }
        }

    }

    /// <summary>
    /// Merges a source XML document into a base document in place. Expected order: LoadBaseDoc,
    /// LoadSourceDoc, Merge, then Save. Only BaseRef is written out, though Merge can also change
    /// SourceRef.
    /// </summary>
    class XMLMerger : REXManagerXML
    {
        protected XmlDocument BaseRef;
        protected XmlDocument SourceRef;
        /// <summary>
        /// Empty until LoadBaseDoc is called; the parameterless Save writes to this path.
        /// </summary>
        protected string BaseFilenameRef = "";
        protected bool ExternalRef;

        public XMLMerger()
        {
            BaseRef = new XmlDocument();
            SourceRef = new XmlDocument();
        }

        public void LoadBaseDoc(string filename)
        {
            BaseFilenameRef = filename;
            BaseRef.Load(filename);
        }

        /// <summary>
        /// With external set, merge appends ".external" to each source category's key, so those
        /// categories only match base categories that already carry that suffix.
        /// </summary>
        public void LoadSourceDoc(string filename, bool external)
        {
            SourceRef.Load(filename);
            ExternalRef = external;
        }

        /// <summary>
        /// Matches when both nodes have an attribute named comp with equal, non-empty values; nodes
        /// without attributes, such as text or comments, never match. Example: id="A" against
        /// id="A" is true, but two nodes both lacking id give "" and "", which is false.
        /// </summary>
        protected bool compareNodes(XmlNode dest, XmlNode src, string comp)
        {
            bool ret = false;
            if (dest.Attributes != null && src.Attributes != null && dest.Attributes.Count > 0 && src.Attributes.Count > 0)
            {
                string destVal = "", srcVal = "";
                foreach (XmlAttribute attrItem in dest.Attributes)
                {
                    if (attrItem.Name == comp)
                    {
                        destVal = attrItem.Value;
                        break;
                    }
                }
                foreach (XmlAttribute attrItem in src.Attributes)
                {
                    if (attrItem.Name == comp)
                    {
                        srcVal = attrItem.Value;
                        break;
                    }
                }
                if (srcVal == destVal && srcVal != "")
                {
                    ret = true;

                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the first child in document order that matches on the key attribute, or null.
        /// </summary>
        protected XmlNode getMatchedNode(XmlNodeList list, XmlNode src, string comp)
        {
            foreach (XmlNode item in list)
            {
                if (compareNodes(item, src, comp))
                {
                    return item;
                }
            }
            return null;
        }

        

        protected void merge(XmlNode dst, XmlNode src, string comp)
        {
            merge(dst, src, comp, null);
        }

        /// <summary>
        /// Handles each source child in turn. A child with no match is deep-imported into BaseRef
        /// and appended, since a node from another XmlDocument cannot be appended directly. A
        /// matched module is replaced by a copy of the source module. A matched category is merged
        /// recursively. Extra attributes are added only where missing, never overwriting existing
        /// values.
        /// </summary>
        protected void merge(XmlNode dst, XmlNode src, string comp, Dictionary<string, string> attributes)
        {
            if (src.HasChildNodes)
            {
                foreach (XmlNode item in src.ChildNodes)
                {

                    if (isNodeModuleCategory(item) && ExternalRef)
                    {
                        // Renames the key inside SourceRef itself, before the lookup below, so the
                        // match is made on the suffixed value.
                        if (item.Attributes != null && item.Attributes[comp] != null)
                        {
                            item.Attributes[comp].Value = item.Attributes[comp].Value + ".external";
                        }
                    }
                    
                    XmlNode matched = getMatchedNode(dst.ChildNodes, item, comp);
                    XmlNode tmp = null;
                    if (matched == null)
                    {
                        tmp = BaseRef.ImportNode(item, true);
                        tmp = dst.AppendChild(tmp);
                        if (isNodeModuleCategory(tmp))
                        {
                            tmp = getMatchedNode(dst.ChildNodes, item, comp);
                        }
                    } else
                    {
                        if (isNodeModule(item))
                        {
                            tmp = BaseRef.ImportNode(item, true);
                            dst.ReplaceChild(tmp, matched);
                        }
                    }
                    // For a new or replaced module the attributes go on that module. For a new
                    // category they go only on its direct module children, not on deeper
                    // descendants. Matched categories get them through the recursive call below,
                    // because tmp stays null there.
                    if (tmp != null && attributes != null)
                    {
                        if (isNodeModule(tmp))
                        {
                            foreach (string attribute in attributes.Keys)
                            {
                                XmlAttribute attr = tmp.Attributes.GetNamedItem(attribute) as System.Xml.XmlAttribute;
                                if (attr == null)
                                {
                                    attr = BaseRef.CreateAttribute(attribute);
                                    tmp.Attributes.Append(attr);
                                    attr.Value = attributes[attribute];
                                }
                            }
                        }
                        else
                        {
                            foreach (XmlNode processNode in tmp.ChildNodes)
                            {
                                if (isNodeModule(processNode))
                                {
                                    foreach (string attribute in attributes.Keys)
                                    {
                                        XmlAttribute attr = processNode.Attributes.GetNamedItem(attribute) as System.Xml.XmlAttribute;
                                        if (attr == null)
                                        {
                                            attr = BaseRef.CreateAttribute(attribute);
                                            processNode.Attributes.Append(attr);
                                            attr.Value = attributes[attribute];
                                        }
                                    }
                                }

                            }
                        }
                    }
                    if (isNodeModuleCategory(item) && matched != null)
                    {
                        merge(matched, item, comp, attributes);
                    }
                }
            }
        }

        public void Merge(string comp)
        {
            Merge(comp, null);
        }

        /// <summary>
        /// Walks only the source document's top-level nodes; a node with no matching top-level node
        /// in the base is dropped. A matched category is merged recursively, and anything else is
        /// appended as a copy inside the match. On XmlException the message is shown, and changes
        /// already made to BaseRef remain.
        /// </summary>
        public void Merge(string comp, Dictionary<string, string> attributes)
        {
            try
            {
                if (BaseRef.HasChildNodes && SourceRef.HasChildNodes)
                {
                    foreach (XmlNode item in SourceRef.ChildNodes)
                    {
                        XmlNode matched = getMatchedNode(BaseRef.ChildNodes, item, comp);
                        if (matched != null)
                        {
                            if (isNodeModuleCategory(item))
                            {
                                merge(matched, item, comp, attributes);
                            }
                            else
                            {
                                XmlNode tmp = BaseRef.ImportNode(item, true);
                                matched.AppendChild(tmp);
                            }
                        }
                    }
                }
            }
            catch (XmlException XMLException)
            {
                MessageBox.Show(XMLException.ToString());
            }
        }

        /// <summary>
        /// Clears only the read-only flag, keeping other attributes, so the overwrite does not fail
        /// on a read-only file; File.GetAttributes throws if the file does not exist, so the target
        /// must already exist.
        /// </summary>
        public void Save(string filename)
        {
            FileAttributes mask = FileAttributes.ReadOnly;
            File.SetAttributes(filename, File.GetAttributes(filename) & ~mask);
            BaseRef.Save(filename);
        }

        public void Save()
        {
            Save(BaseFilenameRef);
        }
    }
}
