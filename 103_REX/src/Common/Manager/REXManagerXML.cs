using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using Autodesk.REX.Framework;

namespace REX.Common.Manager
{
  /// <summary>
  /// State of a runnable item after CheckProtection.
  /// </summary>
  public enum REXManagerXMLItemStatus
  {
    OK,
    ProtectionFailed,
    FileNotFound
  }

  /// <summary>
  /// One node of the module tree: a category, an extension or a shell.
  /// </summary>
  public class REXManagerXMLItem
  {
    public string Name { get; set; }
    public string Description { get; set; }
    public string FullDescription { get; set; }
    public string Version { get; set; }
    public bool IsExternal { get; set; }
    public virtual bool HasChildren { get { return false; } }
  }

  public class REXManagerXMLCategory : REXManagerXMLItem
  {
    private readonly List<REXManagerXMLItem> childNodes = new List<REXManagerXMLItem>();

    public List<REXManagerXMLItem> ChildNodes { get { return childNodes; } }

    public override bool HasChildren { get { return childNodes.Count > 0; } }

    public void Add(REXManagerXMLItem item)
    {
      childNodes.Add(item);
      if (item is REXManagerXMLItemRunnable)
        ((REXManagerXMLItemRunnable)item).Category = this;
    }
  }

  /// <summary>
  /// A module the manager can start: its class, its assembly and its icon.
  /// </summary>
  public class REXManagerXMLItemRunnable : REXManagerXMLItem
  {
    public string Class { get; set; }
    /// <summary>The assembly (or program) as the tree names it; empty for the standard place.</summary>
    public string Path { get; set; }
    public string IconPath { get; set; }
    public REXManagerXMLCategory Category { get; set; }
    public REXManagerXMLItemStatus ProtectionState { get; set; }

    public Icon Icon
    {
      get
      {
        try
        {
          return (!string.IsNullOrEmpty(IconPath) && File.Exists(IconPath)) ? new Icon(IconPath) : null;
        }
        catch (Exception)
        {
          return null;
        }
      }
    }

    /// <summary>
    /// The named path when it is rooted, else the module's assembly in its standard place
    /// (module folder, module name + ".dll").
    /// </summary>
    public string GetAssemblyPath(REXEnvironment env)
    {
      if (!string.IsNullOrEmpty(Path) && System.IO.Path.IsPathRooted(Path))
        return Path;
      return REXAccessibility.GetStandardExtensionFullPath(env, Name);
    }

    /// <summary>
    /// FileNotFound when the module's file is missing, ProtectionFailed when it is no loadable
    /// assembly, OK otherwise.
    /// </summary>
    public void CheckProtection()
    {
      string file = GetAssemblyPath(REXEnvironment.Current);
      if (string.IsNullOrEmpty(file) || !File.Exists(file))
      {
        ProtectionState = REXManagerXMLItemStatus.FileNotFound;
        return;
      }
      if (System.IO.Path.GetExtension(file).ToLower().IndexOf("exe") >= 0 && this is REXManagerXMLItemShell)
      {
        ProtectionState = REXManagerXMLItemStatus.OK;
        return;
      }
      try
      {
        AssemblyName.GetAssemblyName(file);
        ProtectionState = REXManagerXMLItemStatus.OK;
      }
      catch (Exception)
      {
        ProtectionState = REXManagerXMLItemStatus.ProtectionFailed;
      }
    }
  }

  public class REXManagerXMLItemExtension : REXManagerXMLItemRunnable
  {
  }

  public class REXManagerXMLItemShell : REXManagerXMLItemRunnable
  {
  }

  /// <summary>
  /// Items by name; an unknown name gives null.
  /// </summary>
  public class REXManagerXMLItems : Dictionary<string, REXManagerXMLItem>
  {
    public new REXManagerXMLItem this[string name]
    {
      get
      {
        REXManagerXMLItem item;
        return (name != null && TryGetValue(name, out item)) ? item : null;
      }
      set { base[name] = value; }
    }
  }

  /// <summary>
  /// Reader of the module tree file (tree_&lt;product&gt;.xml) and of the manager's description
  /// files (manager.xml).
  ///   tree:    &lt;category name="ROOT" version="1"&gt; &lt;category name=".." description=".."&gt;
  ///            &lt;module name=".." class=".." description=".." fulldescription=".." version=".."
  ///            [type="shell"] [path=".."] [icon=".."]/&gt; ...
  ///   manager: &lt;manager&gt; &lt;item name=".." description=".." fulldescription=".."/&gt; ...
  /// Reading the tree calls AddNode for every node in document order and EndLevel after the
  /// children of every category.
  /// </summary>
  public class REXManagerXML
  {
    protected const string TagCategory = "category";
    protected const string TagModule = "module";

    protected REXManagerXMLItems items = new REXManagerXMLItems();

    public REXManagerXMLItems GetItemsDictionary()
    {
      return items;
    }

    public virtual void AddNode(String name) { }
    public virtual void EndLevel() { }

    protected bool isNodeModuleCategory(XmlNode node)
    {
      return node != null && node.NodeType == XmlNodeType.Element && node.Name == TagCategory;
    }

    protected bool isNodeModule(XmlNode node)
    {
      return node != null && node.NodeType == XmlNodeType.Element && node.Name == TagModule;
    }

    public void ReadExtensionsXMLData(string treeFile, string managerFile, string managerResourceFile)
    {
      ReadXMLTree(treeFile);
      ReadManagerXML(managerFile);
      ReadManagerXML(managerResourceFile);
    }

    /// <summary>
    /// The version attribute of the root element; 0 when the file or the attribute is missing.
    /// </summary>
    public double ReadXMLVersion(string filename)
    {
      try
      {
        if (!File.Exists(filename)) return 0;
        XmlDocument doc = new XmlDocument();
        doc.Load(filename);
        double version;
        if (doc.DocumentElement != null && double.TryParse(doc.DocumentElement.GetAttribute("version"), NumberStyles.Float, CultureInfo.InvariantCulture, out version))
          return version;
      }
      catch (XmlException e)
      {
        REXLogger.Log(REXErrors.ErrorCode.eXML_PARSER_FATAL, e);
      }
      return 0;
    }

    public void ReadXMLTree(string filename)
    {
      if (!File.Exists(filename)) return;
      XmlDocument doc = new XmlDocument();
      doc.Load(filename);
      if (doc.DocumentElement != null)
        readNode(doc.DocumentElement, null, false);
    }

    private void readNode(XmlNode node, REXManagerXMLCategory parent, bool external)
    {
      if (!isNodeModuleCategory(node) && !isNodeModule(node)) return;

      XmlElement element = (XmlElement)node;
      string name = element.GetAttribute("name");
      if (name == "") return;

      REXManagerXMLItem item;
      if (isNodeModuleCategory(node))
      {
        item = new REXManagerXMLCategory();
        external = external || name.EndsWith(".external");
      }
      else
      {
        REXManagerXMLItemRunnable runnable = element.GetAttribute("type").ToLower() == "shell"
          ? (REXManagerXMLItemRunnable)new REXManagerXMLItemShell()
          : new REXManagerXMLItemExtension();
        runnable.Class = element.GetAttribute("class");
        runnable.Path = element.GetAttribute("path");
        runnable.IconPath = element.GetAttribute("icon");
        runnable.Category = parent;
        item = runnable;
      }
      item.Name = name;
      item.Description = element.HasAttribute("description") ? element.GetAttribute("description") : name;
      item.FullDescription = element.HasAttribute("fulldescription") ? element.GetAttribute("fulldescription") : item.Description;
      item.Version = element.GetAttribute("version");
      item.IsExternal = external;

      if (items[name] == null)
        items[name] = item;

      AddNode(name);

      if (item is REXManagerXMLCategory)
      {
        foreach (XmlNode child in node.ChildNodes)
          readNode(child, (REXManagerXMLCategory)item, external);
        EndLevel();
      }
    }

    /// <summary>
    /// Descriptions of the manager file replace those of the tree for the items it names.
    /// </summary>
    public void ReadManagerXML(string filename)
    {
      if (string.IsNullOrEmpty(filename) || !File.Exists(filename)) return;
      XmlDocument doc = new XmlDocument();
      doc.Load(filename);
      foreach (XmlNode node in doc.GetElementsByTagName("item"))
      {
        XmlElement element = (XmlElement)node;
        REXManagerXMLItem item = items[element.GetAttribute("name")];
        if (item == null) continue;
        if (element.HasAttribute("description")) item.Description = element.GetAttribute("description");
        if (element.HasAttribute("fulldescription")) item.FullDescription = element.GetAttribute("fulldescription");
      }
    }
  }
}
