using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using REX.Common.Manager;
using REX.Common;

namespace REX.Manager
{
  public class GUIBase
  {
    protected Dictionary<string, GUINode> ItemsDict;
    public GUIBase() 
    {
      ItemsDict = new Dictionary<string, GUINode>();
    }

    public ArrayList GetDictNames() {
      ArrayList result = new ArrayList();
      foreach(string key in ItemsDict.Keys) {
        result.Add(key);
      }
      return result;
    }

    /// <summary>
    /// Logs an error and returns null for an unknown name, so callers must check for null.
    /// </summary>
    public GUINode GetItem(string item_name) {
      if (ItemsDict.ContainsKey(item_name)) {
        return ItemsDict[item_name];
      }
      REXLogger.Log(REXLogger.Level.ERROR, "Item was not found on GUI list: " + item_name);
      return null;
    }

    public virtual void AddNode(GUINode item) { }
    public virtual void EndLevel() { }

    /// Recurent method that traverse childs and create objects in GUI of existing 
    /// XML tags
    public virtual bool readStructureTree(REXManagerXMLItem root)
    {
      GUINode node = null;
      if (root.GetType().Equals(typeof(REXManagerXMLCategory)))
      {
        if (root.HasChildren)
        {
          foreach (REXManagerXMLItem child in
              ((REXManagerXMLCategory)root).ChildNodes)
          {
            if (child.GetType().Equals(typeof(REXManagerXMLCategory)))
            {
              node = new GUINode(child);
              if (!ItemsDict.ContainsKey(child.Name))
              {
                ItemsDict.Add(child.Name, node);
              }
              AddNode(node);
              readStructureTree(child);
            }
            else
            {
              // In case there is child type extension/shell
              node = new GUINode(child);
              if (!ItemsDict.ContainsKey(child.Name))
              {
                ItemsDict.Add(child.Name, node);
              }
              AddNode(node);
            }
          }
        }
        else
        {
          AddNode(node);
        }
      }
      else
      {
        AddNode(node);
      }
      // Runs once per visited level after its children, including for leaves.
      EndLevel();
      return true;
    }

    public virtual void sortStructureTree() { }

  }

  /// Tree view used for static tree representation of xml constructed items
  /// - have different tags:
  /// - category layer - wrapping layer
  /// - item layer - action shell holder
  internal class GUIList : GUIBase
  {
    protected TreeView TreeRef;
    protected ImageList ImageListRef;

    public GUIList(TreeView tree, ImageList imglist)
    {
      TreeRef = tree;
      ImageListRef = imglist;
    }

    public GUIList() { }

    TreeNode CreateTreeNode(REXManagerXMLItem info, string name)
    {
      TreeNode tnode = new TreeNode(name);
      int nidx = 0;
      // Every node is added at the top level of the tree, so the result is a flat list.
      nidx = TreeRef.Nodes.Add(tnode);
      tnode = TreeRef.Nodes[nidx];
      tnode.Tag = info;
      return tnode;
    }

    public override void AddNode(GUINode info)
    {
      // Finalize level hope this ends here
      base.EndLevel();
      // A null node marks a leaf or an empty category coming from readStructureTree; it is logged
      // as a warning and nothing is added.
      if (null == info)
      {
        REXLogger.Log(REXWarnings.WarningCode.eTREE_ADD_NODE);
        return;
      }

      REXManagerXMLItem item = info.GetBody();

      // This is not a category class of item (visual idenifier)
      if (item.GetType().Equals(typeof(REXManagerXMLItemExtension))
        || item.GetType().Equals(typeof(REXManagerXMLItemShell)))
      {
        TreeNode node = CreateTreeNode(item, info.GetFullDescription());
        Icon ic = info.GetIcon();
        if (ic != null)
        {
          // Every icon is appended even when it repeats one already added, and the node points at
          // the last slot.
          ImageListRef.Images.Add(ic);
          int iconindex = ImageListRef.Images.Count - 1;
          node.ImageIndex = iconindex;
          node.SelectedImageIndex = iconindex;
        }
        else
        {
          node.ImageIndex = info.GetImageIndex();
          node.SelectedImageIndex = info.GetSelectedImageIndex();
        }
      }
    }

  }

  // It works like a list but limits reading to a given set of node names
  internal class GUILimitedList : GUIList {
    ArrayList slist;
    public GUILimitedList(TreeView tree) {
			slist = new ArrayList();
			TreeRef = tree;
			ImageListRef = tree.ImageList;
			if (ImageListRef == null) {
				ImageListRef = new ImageList();
				tree.ImageList = ImageListRef;
			}
    }
    public void SetList(string[] list) {
      slist.Clear();
      foreach (string item in list) {
        slist.Add(item);
      }
    }
    public override void AddNode(GUINode info) {
      // Only add node if it has same name as item in the list
      if (info == null || slist.Contains(info.GetBody().Name)) {
        base.AddNode(info);
      }
    }
  }
};
