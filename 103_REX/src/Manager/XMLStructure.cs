/*
 * Builds a category tree over the manager XML items and offers bulk operations on them. AddNode
 * and EndLevel override the base class's per-node and end-of-level steps. ParentList works as a
 * stack of open categories, so each category or runnable item is attached under the innermost open
 * category, and top-level categories go under RootNode. BuildExtensionModuleList and
 * CheckProtection walk the flat items dictionary, not the tree.
 */
using Autodesk.REX.Framework;
using REX.Common;
using REX.Common.Manager;
using System;
using System.Collections;
using System.Collections.Generic;

namespace REX.Manager
{
  public class XMLStructure : REXManagerXML
  {
    private REXManagerXMLCategory _rootNode;

    /// <summary>
    /// Stack of open categories; the last element is the innermost one.
    /// </summary>
    protected ArrayList ParentList;

    public REXManagerXMLCategory RootNode
    {
      get { return _rootNode; }
      set { _rootNode = value; }
    }

    public XMLStructure() : base()
    {
      ParentList = new ArrayList();

      RootNode = new REXManagerXMLCategory();
    }

    private REXManagerXMLItem getLastParent()
    {
      if (ParentList.Count > 0)
      {
        return (REXManagerXMLItem)ParentList[ParentList.Count - 1];
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Pops one open category per level end; an empty stack is left as it is.
    /// </summary>
    public override void EndLevel()
    {
      base.EndLevel();

      if (ParentList.Count > 0)
      {
        ParentList.RemoveAt(ParentList.Count - 1);
      }
    }

    public override void AddNode(String name)
    {
      /*
       * 1) v items.dictionary hledam name
       * 2) pokud name je typu Category, pridavam ho do cilovy category (pokud node existuje), jinak to hodim do Root promenne
       * 3) pokud name je typu REXManagerXMLItemExtension nebo REXManagerXMLItemShell, predam ho do parenta (posledni node)
       */
      REXManagerXMLItem mXML = items[name];
      // Unknown names are logged as a warning and skipped.
      if (mXML == null)
      {
        REXLogger.Log(REXWarnings.WarningCode.eTREE_ADD_NODE, "Node: " + name);
        return;
      }

      // category
      if (mXML.GetType().Equals(typeof(REXManagerXMLCategory)))
      {
        REXManagerXMLItem parent = this.getLastParent();
        // pridam jakokoliv category (REXManagerXMLCategory)
        if (parent != null)
        {
          // A category is pushed even when the current parent is not a category, but it is
          // attached only under a category parent.
          ParentList.Add(mXML);

          if (parent.GetType().Equals(typeof(REXManagerXMLCategory)))
          {
            ((REXManagerXMLCategory)parent).Add(mXML);
          }
        }
        else
        {
          RootNode.Add(mXML);
          ParentList.Add(mXML);
        }
      }

      if (mXML.GetType().Equals(typeof(REXManagerXMLItemExtension)) || mXML.GetType().Equals(typeof(REXManagerXMLItemShell)))
      {
        // Extensions and shells are attached only under an open category. Without one, the item
        // stays in items but is left out of the tree.
        REXManagerXMLItem parent = this.getLastParent();
        // pridam category, pokud je posledni a je to prave REXManagerXMLCategory
        if (parent != null && parent.GetType().Equals(typeof(REXManagerXMLCategory)))
          ((REXManagerXMLCategory)parent).Add(mXML);
      }
    }

    public List<IREXExtensionModule> BuildExtensionModuleList(Settings settings)
    {
      List<IREXExtensionModule> result = new List<IREXExtensionModule>();

      foreach (KeyValuePair<string, REXManagerXMLItem> kv in this.items)
      {
        // These are exact type checks, so subclasses of these item types are not included.
        if (kv.Value.GetType().Equals(typeof(REXManagerXMLItemExtension)) || kv.Value.GetType().Equals(typeof(REXManagerXMLItemShell)))
        {
          REXManagerXMLItemRunnable mXML = (REXManagerXMLItemRunnable)kv.Value;
          result.Add(new REXExtensionModule(mXML, settings.GetEnv().GetVersionName(), settings.GetContext().Product.Type.ToString()));
        }
      }

      return result;
    }

    public void CheckProtection()
    {
      foreach (KeyValuePair<string, REXManagerXMLItem> kv in this.items)
      {
        // Each runnable kind runs its own protection check; other item types are skipped.
        if (kv.Value.GetType().Equals(typeof(REXManagerXMLItemExtension)))
        {
          ((REXManagerXMLItemRunnable)kv.Value).CheckProtection();
        }
        if (kv.Value.GetType().Equals(typeof(REXManagerXMLItemShell)))
        {
          ((REXManagerXMLItemShell)kv.Value).CheckProtection();
        }
      }
    }
  }
}
