/*
 * Holds the manager window's persisted state: dialog position and size, lists of expanded,
 * selected, history and menu item names, the toolbar flag, log settings and language. It writes
 * this state to an XML file and reads it back. The constructor fills defaults, Load replaces only
 * the values found in the file, and Save writes everything under a REXMngr root carrying a version
 * attribute. Each list is stored as one element holding an item child per entry, built by
 * setXMLFromList and read by getListFromXML. Save and LoadManager both end the dialog values
 * through ValidateDialog, and Save reorders the menu list by Hierarchy, so guiBaseRef and
 * Hierarchy must be set before saving.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.IO;

using REX.Common.Manager;
using REX.Common;

namespace REX.Manager
{
  public class Configuration
  {
    /// <summary>
    /// Culture-name strings stored in Language; ENGLAND is the constructor default.
    /// </summary>
    public static class Codes {
      public const string FRANCE = "fr-FR";
      public const string ITALY = "it-IT";
      public const string ENGLAND = "en-US";
      public const string POLAND = "pl-PL";
      public const string GERMANY = "ge-GE";
    }

    /// <summary>
    /// Written as the root's version attribute; Load reads nothing from a root that lacks this
    /// attribute.
    /// </summary>
    protected static int m_version = 1;
    protected int m_pos_x;
    protected int m_pos_y;
    protected int m_size_x;
    protected int m_size_y;
    /// <summary>
    /// The list properties hold item names; Save writes the ToString text of each entry.
    /// </summary>
    protected ArrayList m_selected_list;
    protected ArrayList m_expanded_list;
    protected int m_treeMode;
    /// <summary>
    /// Cap applied by actualizeHistory when a new name is added; the constructor sets it to 4.
    /// </summary>
    protected int m_history_size;
    protected ArrayList m_history;
    protected ArrayList m_menuList;
    protected short logLev;
    protected string logFilePath;
    protected string logFmt;
    protected string m_language;
    protected bool showTBL;
    // reference to GUI
    protected GUIBase guiBase;

    // hoststring, menu order by hostings
    protected ArrayList hSort;

    /// codes used for storing inside XML config file
    private static string XML_CMD_KEY_APPNAME = "REXMngr";
    /// <summary>
    /// Element and attribute names shared by Save and LoadManager; renaming one means files written
    /// under the old name no longer load that value.
    /// </summary>
    private static string XML_CMD_KEY_VERSION = "version";
    private static string XML_CMD_KEY_DIALOG = "dialog";
    private static string XML_CMD_KEY_POSX = "posx";
    private static string XML_CMD_KEY_POSY = "posy";
    private static string XML_CMD_KEY_SIZEX = "sizex";
    private static string XML_CMD_KEY_SIZEY = "sizey";
    private static string XML_CMD_KEY_EXPANDED = "expanded";
    private static string XML_CMD_KEY_SELECTED = "selected";
    private static string XML_CMD_KEY_ITEM = "item";
    private static string XML_CMD_KEY_HISTORY = "history";
    // tree view mode
    private static string XML_CMD_KEY_TREEMODE = "treemode";
    private static string XML_CMD_KEY_MODE = "mode";
    // menu list
    private static string XML_CMD_KEY_MENU = "menu";
    // logging
    private static string XML_CMD_KEY_LOGGING = "log";
    private static string XML_CMD_KEY_LOGFMT = "format";
    private static string XML_CMD_KEY_LOGPATH = "path";
    private static string XML_CMD_KEY_LOGLEVEL = "level";

    // tool bar state
    private static string XML_CMD_KEY_TOOLBAR = "toolbar";

    // language
    private static string XML_CMD_KEY_LANGUAGE = "language";
    private static string XML_CMD_KEY_CODE = "code";



    /// initial position and size of tool dialog
    private static int def_posx = 40;
    /// <summary>
    /// Also used by ValidateDialog to replace a negative position or a zero size.
    /// </summary>
    private static int def_posy = 40;
    private static int def_sizex = 280;
    private static int def_sizey = 400;
    public int PosX {
      get { return m_pos_x; }
      set { m_pos_x = value; }
    }
    public int PosY {
      get { return m_pos_y; }
      set { m_pos_y = value; }
    }
    public int SizeX {
      get { return m_size_x; }
      set { m_size_x = value; }
    }
    public int SizeY {
      get { return m_size_y; }
      set { m_size_y = value; }
    }
    public ArrayList SelectedList {
      get { return m_selected_list; }
      set { m_selected_list = value; }
    }
    public ArrayList ExpandedList {
      get { return m_expanded_list; }
      set { m_expanded_list = value; }
    }
    public int TreeMode {
      get { return m_treeMode; }
      set { m_treeMode = value; }
    }
    public int HistorySize {
      get { return m_history_size; }
      set { m_history_size = value; }
    }
    public ArrayList HistoryList {
      get { return m_history; }
      set { m_history = value; }
    }
    public ArrayList MenuList {
      get { return m_menuList; }
      set { m_menuList = value; }
    }
    public short LogLevel {
      get { return logLev; }
      set { logLev = value; }
    }
    public string LogFile {
      get { return logFilePath; }
      set { logFilePath = value; }
    }
    public string LogFormat {
      get { return logFmt; }
      set { logFmt = value; }
    }
    public string Language {
      get { return m_language; }
      set { m_language = value; }
    }
    public bool ShowToolbar {
      get { return showTBL; }
      set { showTBL = value; }
    }
    public GUIBase guiBaseRef {
      get { return guiBase; }
      set { guiBase = value; }
    }
    /// tree view mode
    public static int VIEW_MODE_TREE = 0;
    /// <summary>
    /// TreeMode holds one of these two values; LoadManager parses any integer into it without
    /// checking against them.
    /// </summary>
    public static int VIEW_MODE_LIST = 1;

    public ArrayList Hierarchy {
      get { return hSort; }
      set { hSort = value; }
    }

    /// <summary>
    /// These defaults stand until Load finds the matching element, so a file without a log element
    /// keeps the temp-folder log path and level 0.
    /// </summary>
    public Configuration()
    {
      PosX = Configuration.def_posx;
      PosY = Configuration.def_posx;
      SizeX = Configuration.def_sizex;
      SizeY = Configuration.def_sizey;
      SelectedList = new ArrayList();
      ExpandedList = new ArrayList();
      HistoryList = new ArrayList();
      MenuList = new ArrayList();
      HistorySize = 4; // default value
      TreeMode = Configuration.VIEW_MODE_TREE;
      ShowToolbar = true; // default value
      Language = Configuration.Codes.ENGLAND;
      // set default log parameters
      LogFile = Path.Combine(
          System.IO.Path.GetTempPath(), "rexmngr.log");
      LogLevel = 0;
      LogFormat = "{date} {time} - {level} - {message}";
    }

    /// Creates a subnode in XML document
    /// Used when storing tree of expanded items to a xml data config
    /// Returns pointer to the subnode
    protected XmlElement setXMLFromList(
        XmlDocument doc, ArrayList list,
        string dirname, string leafname)
    {
      // Example: a list holding A and B, with dirname "expanded" and leafname "item", gives an
      // expanded element with two item children whose text is A and B. An empty list gives an
      // empty element, and a null entry throws when ToString is called on it.
      XmlElement result = doc.CreateElement(dirname);
      for (int i = 0; i < list.Count; ++i)
      {
        string name = list[i].ToString();
        XmlElement leaf = doc.CreateElement(leafname);
        XmlNode txt = doc.CreateNode(XmlNodeType.Text, "", "");
        txt.Value = name;
        leaf.AppendChild(txt);
        result.AppendChild(leaf);
      }

      return result;
    }

    /// Creates a list from XML node
    /// Used while reading tree of expanded items from xml data config
    /// Returns list
    protected ArrayList getListFromXML(XmlNode node, string dirname,
        string itemname)
    {
      // Takes the first child value of each child named itemname, normally its text. Items with no
      // content and children with other names are skipped, and a node with no children yields an
      // empty list.
      if (node.HasChildNodes)
      {
        ArrayList result = new ArrayList();
        foreach (XmlNode nd in node.ChildNodes)
        {
          if (nd.Name == itemname && nd.HasChildNodes)
          {
            result.Add(nd.ChildNodes[0].Value);
          }
        }
        return result;
      }
      return new ArrayList();
    }

    // sort list by HIERARCHY parameter
    protected void HierarchySort(ArrayList ar)
    {
      // Keeps only names found in Hierarchy and orders them by their position there. Example:
      // Hierarchy [X,Y,Z] and list [Z,Q,X] give keys 2 and 0, so the list becomes [X,Z] and Q is
      // dropped. A name appearing twice makes SortedList.Add throw on the duplicate key, and a
      // null guiBase or Hierarchy throws before any sorting.
      ArrayList arHost = new ArrayList();
      ArrayList arOut = guiBase.GetDictNames();
      SortedList sl = new SortedList();

      foreach (string aitem in ar)
      {
        int index = Hierarchy.IndexOf(aitem);
        if (index != -1)
        {
          sl.Add(index, aitem);
        }
      }

      // The caller's list object is cleared and refilled from sl, so the sort changes it in place.
      ar.Clear();
      for (int k = 0; k < sl.Count; ++k)
      {
        ar.Add(sl.GetByIndex(k));
      }
    }

    /// Stores all member data in a file
    /// - all data is stored in a file in XML format
    public void Save(string filename)
    {
      // The whole document is built in memory and the file is written only at the end, so an
      // exception while building leaves an existing file untouched.
      XmlDocument doc = new XmlDocument();
      XmlNode declaration = doc.CreateNode(XmlNodeType.XmlDeclaration,
          "1.1", "");
      doc.AppendChild(declaration);

      // application name and version
      XmlElement root = doc.CreateElement("", XML_CMD_KEY_APPNAME, "");
      XmlAttribute ver_attr = doc.CreateAttribute(XML_CMD_KEY_VERSION);
      ver_attr.Value = m_version.ToString();
      root.Attributes.Append(ver_attr);

      // Check sanity before inserting the data
      ValidateDialog();

      // dialog - position and size
      XmlElement dialog_el = doc.CreateElement(XML_CMD_KEY_DIALOG);
      // ValidateDialog has already run, so these attributes never hold a negative position or a
      // zero size.
      XmlAttribute dlgx_attr = doc.CreateAttribute(XML_CMD_KEY_POSX);
      dlgx_attr.Value = PosX.ToString();
      XmlAttribute dlgy_attr = doc.CreateAttribute(XML_CMD_KEY_POSY);
      dlgy_attr.Value = PosY.ToString();
      XmlAttribute sizx_attr = doc.CreateAttribute(XML_CMD_KEY_SIZEX);
      sizx_attr.Value = SizeX.ToString();
      XmlAttribute sizy_attr = doc.CreateAttribute(XML_CMD_KEY_SIZEY);
      sizy_attr.Value = SizeY.ToString();
      dialog_el.Attributes.Append(dlgx_attr);
      dialog_el.Attributes.Append(dlgy_attr);
      dialog_el.Attributes.Append(sizx_attr);
      dialog_el.Attributes.Append(sizy_attr);

      root.AppendChild(dialog_el);


      //tree view mode
      XmlElement tmode_el = doc.CreateElement(XML_CMD_KEY_TREEMODE);
      XmlAttribute tmode_attr = doc.CreateAttribute(XML_CMD_KEY_MODE);
      tmode_attr.Value = TreeMode.ToString();
      tmode_el.Attributes.Append(tmode_attr);
      root.AppendChild(tmode_el);

      // expanded
      root.AppendChild(setXMLFromList(doc, ExpandedList,
            XML_CMD_KEY_EXPANDED, XML_CMD_KEY_ITEM));

      // selected
      root.AppendChild(setXMLFromList(doc, SelectedList,
            XML_CMD_KEY_SELECTED, XML_CMD_KEY_ITEM));

      // history
      root.AppendChild(setXMLFromList(doc, HistoryList,
            XML_CMD_KEY_HISTORY, XML_CMD_KEY_ITEM));

      // menu
      HierarchySort(MenuList);

      // HierarchySort has changed MenuList itself, so after Save the in-memory menu keeps only
      // names that appear in Hierarchy.
      XmlElement menu_el = setXMLFromList(doc, MenuList, XML_CMD_KEY_MENU,
          XML_CMD_KEY_ITEM);

      XmlAttribute menu_attr = doc.CreateAttribute(XML_CMD_KEY_TOOLBAR);
      // Written as lowercase text, because LoadManager treats only the exact string "true" as on.
      menu_attr.Value = (ShowToolbar ? "true" : "false");
      menu_el.Attributes.Append(menu_attr);
      root.AppendChild(menu_el);

      // logging
      XmlElement log_el = doc.CreateElement(XML_CMD_KEY_LOGGING);
      XmlAttribute logpath_attr = doc.CreateAttribute(XML_CMD_KEY_LOGPATH);
      logpath_attr.Value = LogFile;
      XmlAttribute loglev_attr = doc.CreateAttribute(XML_CMD_KEY_LOGLEVEL);
      loglev_attr.Value = LogLevel.ToString();
      XmlAttribute logfmt_attr = doc.CreateAttribute(XML_CMD_KEY_LOGFMT);
      logfmt_attr.Value = LogFormat;
      log_el.Attributes.Append(logpath_attr);
      log_el.Attributes.Append(loglev_attr);
      log_el.Attributes.Append(logfmt_attr);

      root.AppendChild(log_el);

      // language, stored as the code attribute that Load reads back
      XmlElement lang_el = doc.CreateElement(XML_CMD_KEY_LANGUAGE);
      XmlAttribute lang_attr = doc.CreateAttribute(XML_CMD_KEY_CODE);
      lang_attr.Value = Language;
      lang_el.Attributes.Append(lang_attr);
      root.AppendChild(lang_el);

      // Appended after the declaration, which has to be the document's first node.
      doc.AppendChild(root);

      // try saving data
      doc.Save(filename);

    }
    
    /// Parses all tag data and stores them in member variables
    /// Located here because of dependence on member variables
    /// @param node - XMLnode - main application node of the config file
    protected void LoadManager(XmlNode node, int version)
    {
      // Dispatches each child of the root by element name; unknown names are ignored, and a
      // repeated element overwrites what an earlier one set. Numeric attributes go through
      // int.Parse or short.Parse, so a non-numeric value throws FormatException and stops loading
      // partway, with earlier values already applied.
      if (node.HasChildNodes)
      {
        foreach (XmlNode nd in node.ChildNodes)
        {
          if (nd.Name == XML_CMD_KEY_DIALOG)
          {
            if (nd.Attributes.Count > 0)
            {
              foreach (XmlAttribute attr in nd.Attributes)
              {
                if (attr.Name == XML_CMD_KEY_POSX)
                {
                  PosX = int.Parse(attr.Value);
                }
                else if (attr.Name == XML_CMD_KEY_POSY)
                {
                  PosY = int.Parse(attr.Value);
                }
                else if (attr.Name == XML_CMD_KEY_SIZEX)
                {
                  SizeX = int.Parse(attr.Value);
                }
                else if (attr.Name == XML_CMD_KEY_SIZEY)
                {
                  SizeY = int.Parse(attr.Value);
                }
              }
            }
          }
          else if (nd.Name == XML_CMD_KEY_EXPANDED)
          {
            ExpandedList = getListFromXML(nd, XML_CMD_KEY_EXPANDED,
                XML_CMD_KEY_ITEM);
          }
          else if (nd.Name == XML_CMD_KEY_HISTORY)
          {
            HistoryList = getListFromXML(nd, XML_CMD_KEY_HISTORY,
                XML_CMD_KEY_ITEM);
          }
          else if (nd.Name == XML_CMD_KEY_SELECTED)
          {
            SelectedList = getListFromXML(nd, XML_CMD_KEY_SELECTED,
                XML_CMD_KEY_ITEM);
          }
          else if (nd.Name == XML_CMD_KEY_MENU)
          {
            // The menu list is replaced even when the toolbar attribute is absent, in which case
            // ShowToolbar keeps its current value.
            MenuList = getListFromXML(nd, XML_CMD_KEY_MENU,
                XML_CMD_KEY_ITEM);
            if (nd.Attributes.Count > 0)
            {
              foreach (XmlAttribute attr in nd.Attributes)
              {
                if (attr.Name == XML_CMD_KEY_TOOLBAR)
                {
                  // The comparison is case-sensitive, so "True" or "1" turns the toolbar off.
                  ShowToolbar = (attr.Value == "true" ? true : false);
                }
              }
            }
          }
          else if (nd.Name == XML_CMD_KEY_TREEMODE)
          {
            if (nd.Attributes.Count > 0)
            {
              foreach (XmlAttribute attr in nd.Attributes)
              {
                if (attr.Name == XML_CMD_KEY_MODE)
                {
                  TreeMode = int.Parse(attr.Value);
                }
              }
            }
          }
          else if (nd.Name == XML_CMD_KEY_LOGGING)
          {
            // This branch does not test Attributes.Count first; an element without attributes just
            // loops zero times.
            foreach (XmlAttribute attr in nd.Attributes)
            {
              if (attr.Name == XML_CMD_KEY_LOGLEVEL)
              {
                LogLevel = short.Parse(attr.Value);
              }
              else if (attr.Name == XML_CMD_KEY_LOGFMT)
              {
                LogFormat = attr.Value;
              }
              else if (attr.Name == XML_CMD_KEY_LOGPATH)
              {
                LogFile = attr.Value;
              }
            }
          }
          else if (nd.Name == XML_CMD_KEY_LANGUAGE) {
            foreach (XmlAttribute attr in nd.Attributes) {
              if (attr.Name == XML_CMD_KEY_CODE) {
                // Any string is accepted; it is not checked against Codes.
                Language = attr.Value;
              }
            }
          }
        }
      }
      /// Validate de values as boundary tests
      ValidateDialog();
    }

    /// Loads all data from file in XML format
    public void Load(string filename)
    {
      // A missing file is not treated as an error: the current values stay as they are.
      if (!File.Exists(filename))
      {
        return;
      }

      XmlDocument doc = new XmlDocument();
      // With a null resolver, the parser does not fetch external DTDs or entities that the file
      // references.
      doc.XmlResolver = null;
      // Malformed XML throws XmlException here, before any value has changed.
      doc.Load(filename);

      if (doc.HasChildNodes)
      {
        // Only top-level nodes are searched. The first REXMngr element with a version attribute is
        // loaded and the method returns, and a root without that attribute loads nothing.
        foreach (XmlNode nd in doc.ChildNodes)
        {
          if (nd.Name == XML_CMD_KEY_APPNAME)
          {
            foreach (XmlAttribute attr in nd.Attributes)
            {
              if (attr.Name == XML_CMD_KEY_VERSION)
              {
                LoadManager(nd, int.Parse(attr.Value));
                return;
              }
            }
            
          }
        }
      }
      return;
    }

    /// Structure of history list is rotational
    /// - when item is repeated, will be push up
    public void actualizeHistory(string name)
    {
      // Most recent name first. With HistorySize 4 and [a,b,c,d], adding b gives [b,a,c,d] with no
      // trimming, and adding e gives [e,a,b,c,d] and then drops the last entry, leaving [e,a,b,c].
      // Only one entry is removed per call, so a longer list read from a file shrinks by one step
      // per new name.
      if (HistoryList.Contains(name))
      {
        int n = HistoryList.IndexOf(name);
        HistoryList.RemoveAt(n);
        HistoryList.Insert(0, name);
      }
      else
      {
        HistoryList.Insert(0, name);
        if (HistoryList.Count > HistorySize)
        {
          HistoryList.RemoveAt(HistoryList.Count - 1);
        }
      }
    }

    /// Micro method no other description required
    private void ValidateDialog()
    {
      // Default values for form window position
      if (PosX < 0)
        PosX = Configuration.def_posx;
      // A negative position falls back to 40, so PosY -10 becomes 40, while zero is kept.
      if (PosY < 0)
        PosY = Configuration.def_posy;
      // Default values for form window size
      if (SizeX == 0)
        SizeX = Configuration.def_sizex;
      // A size is replaced only when it is exactly zero, so SizeY 0 becomes 400 while a negative
      // size passes through unchanged.
      if (SizeY == 0)
        SizeY = Configuration.def_sizey;
    }

  };
};
