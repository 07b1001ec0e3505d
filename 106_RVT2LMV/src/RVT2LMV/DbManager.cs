/*
 * Builds a property database from a Revit document by walking its elements and writing each one,
 * with its parameters and relationships, into a native property database reached through raw
 * pointers. ExportDataFromDoc sets the order: it clears cached parameter definitions, exports
 * extra metadata, records nested-family links, then runs Export_invert. Export_invert adds every
 * element, follows linked models, then writes host/sub-family cross links and element flags.
 * Element ids from a linked model get a prefix so they do not clash with host ids. Dispose frees
 * the native table, the database, five lookup maps, the link instances and the definition manager,
 * in that order.
 */
using System.Xml;
using System.Collections.Generic;
using System.Diagnostics;
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ExtractorToolkitInterop;
using Autodesk.RevitExtractor.Data;
using Autodesk.ExtractorUtility;
using RVT2LMV.RvtExtractorUtils;

namespace RVT2LMV
{
  public unsafe partial class DbManager : IDbManager, IDisposable
  {
    /// <summary>
    /// Bit that GetParameterFlags returns for a read-only parameter; a writable parameter gets 0.
    /// </summary>
    private static int afReadOnly = 8;
    private long m_rootEntId; // db entity id of root element

    /// <summary>
    /// Native database handle: BeginTransaction and CommitTransaction pass it straight through, so
    /// they must only be called while it is open, before ReleaseResources nulls it.
    /// </summary>
    private PropertyDb.PropertyDatabase* m_pDB;
    /// <summary>
    /// Table inside m_pDB; ReleaseResources frees it first, before the database is closed.
    /// </summary>
    private PropertyDb.PropertyTable* m_pTable;

    private bool m_exportInstanceofAttr;
    private bool m_extendedProperties;

    //CategoryName to CategoryIdx mapping
    private std.IndexTable* m_elemCategoryTb;

    //FamilyName to FamilyIdx mapping
    private std.IndexTable* m_famNameTb;

    //PropKeyName to PropKeyIdx mapping
    private std.PropertyKeyMap* m_propKeyMap;

    //LinkedDoc entId <-> fileName, zeroBasedIdx mapping
    private std.LinkedDocMap* m_linkedDocMap;

    //cache all the view/callout infomation during preprocessing
    Dictionary<string, ElementId> m_allViews;

    //ElementId to element flags: IsType and IsExternal bits
    private std.ElementFlagMap* m_elementFlagMap;

    // dict cache units
    private Dictionary<ForgeTypeId, double> m_unitsAccuracyCache;

    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(DbManager));

    /// <summary>
    /// ReleaseResources enumerates this list and disposes each non-null entry, so it must be
    /// assigned before disposal.
    /// </summary>
    private List<RevitLinkInstance> m_linkedDocs;
    /// <summary>
    /// Its Count plus one (the host document) is the document total in GetMetricsReport.
    /// </summary>
    List<ModelInformation> m_linkedDocInfo;

    private string m_dbPath;          // Full path to db file
    private string m_rvtPath;
    private string m_indexJsonPath;

    private Document m_doc;
    private Units m_units;

    /// <summary>
    /// When set, element ids are written as "&lt;link instance UniqueId&gt;/&lt;element
    /// UniqueId&gt;" instead of the plain UniqueId.
    /// </summary>
    private RevitLinkInstance m_RevitLinkInstance;

    // the mapping for existing nested families <suFamilyInstance, hostInstance>
    IDictionary<ElementId, ElementId> m_childParentMap;

    private List<BuiltInParameter> m_ForcedParameters;

    //Mapping between revit type to the related component file name
    private std.TypeFilePairMap* m_typeFilePair;

    private long m_hyperlinkAttribute;

    private REUtils m_reInst;

    /// <summary>
    /// Cleared at the start of each ExportDataFromDoc. Supplies parameter definitions and their
    /// English, localized and group names. Disposed on release if it implements IDisposable.
    /// </summary>
    private IParamDefManager m_paramDefManager;

    // IPropertyProvider is similar as IDbManager, but for extractor project. 
    private IPropertyProvider m_propertyProvider;

    /// <summary>
    /// Totals shown by GetMetricsReport; m_counterElement also drives the progress and forced-GC
    /// check in Export_invert every 10,000 elements.
    /// </summary>
    private int m_counterElement;
    private int m_counterElementType;
    private int m_counterParameter;
    private int m_counterRelationship;
    private int m_counterManualGC;
    /// <summary>
    /// Total milliseconds spent in forced garbage collections.
    /// </summary>
    private uint m_manualGCTime;

    /// <summary>
    /// Optional collector filter; when null, Export_invert walks every element the collector
    /// returns.
    /// </summary>
    private ElementFilter m_filter;


    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
      // The GC.KeepAlive calls here and in the other methods keep this instance reachable until
      // that point, so it cannot be finalized while its native pointers are still in use.
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Only disposing == true frees anything; a call with false leaves the native memory and link
    /// instances untouched.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        ReleaseResources();
      }
    }

    /// <summary>
    /// Table is released before the database because the table lives inside that database. m_pTable
    /// is nulled after release, so a second call does not free it again.
    /// </summary>
    private void ReleaseResources()
    {
      PropertyDb.PropertyTable* pTable = m_pTable;
      if (pTable != null)
      {
        Module1.ReleasePropertyTable(pTable);
        Module1.delete(pTable, 96UL);
        m_pTable = null;
      }
      PropertyDb.PropertyDatabase* pDb;
      if (m_pDB != null)
      {
        pDb = m_pDB;
        Module1.CloseDatabase(pDb);
        Module1.delete(pDb, 8UL);
        m_pDB = null;
      }
      // Runs after the database is closed; each map field is nulled as it is freed, so a second
      // call finds nothing to release.
      FreeUnmanagedMemory();
      foreach (RevitLinkInstance linkedDoc in m_linkedDocs)
        linkedDoc?.Dispose();
      (m_paramDefManager as IDisposable)?.Dispose();
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Pair each call with CommitTransaction on the same open database.
    /// </summary>
    public virtual void BeginTransaction()
    {
      Module1.BeginDatabaseTransaction(m_pDB);
      GC.KeepAlive(this);
    }

    public virtual void CommitTransaction()
    {
      Module1.CommitDatabaseTransaction(m_pDB);
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Does the same four steps for each of the five native maps: empty its contents, release its
    /// core through the same pointer cast to the core and deleter types, delete the wrapper, and
    /// null the field. Fields that are already null are skipped, so repeated calls do nothing.
    /// </summary>
    public virtual void FreeUnmanagedMemory()
    {
      std.IndexTable* elemCategoryTb = m_elemCategoryTb;
      if (elemCategoryTb != null)
      {
        Module1.ClearIndexTable((std.TableBase*) elemCategoryTb);
        elemCategoryTb = m_elemCategoryTb;
        if (elemCategoryTb != null)
        {
          Module1.ReleaseIndexTable((std.TableCore*) elemCategoryTb, (std.TableCoreDeleter*) elemCategoryTb);
          Module1.delete(elemCategoryTb, 16UL);
        }
        m_elemCategoryTb = null;
      }
      std.IndexTable* famNameTb = m_famNameTb;
      if (famNameTb != null)
      {
        Module1.ClearIndexTable((std.TableBase*) famNameTb);
        famNameTb = m_famNameTb;
        if (famNameTb != null)
        {
          Module1.ReleaseIndexTable((std.TableCore*) famNameTb, (std.TableCoreDeleter*) famNameTb);
          Module1.delete(famNameTb, 16UL);
        }
        m_famNameTb = null;
      }
      std.PropertyKeyMap* propKeyMap = m_propKeyMap;
      if (propKeyMap != null)
      {
        Module1.ClearPropertyKeyMap((std.KeyMapBase*) propKeyMap);
        propKeyMap = m_propKeyMap;
        if (propKeyMap != null)
        {
          Module1.ReleasePropertyKeyMap((std.KeyMapCore*) propKeyMap, (std.KeyMapDeleter*) propKeyMap);
          Module1.delete(propKeyMap, 16UL);
        }
        m_propKeyMap = null;
      }
      std.LinkedDocMap* linkedDocMap = m_linkedDocMap;
      if (linkedDocMap != null)
      {
        Module1.ClearLinkedDocMap((std.DocMapBase*) linkedDocMap);
        linkedDocMap = m_linkedDocMap;
        if (linkedDocMap != null)
        {
          Module1.ReleaseLinkedDocMap((std.DocMapCore*) linkedDocMap, (std.DocMapDeleter*) linkedDocMap);
          Module1.delete(linkedDocMap, 16UL);
        }
        m_linkedDocMap = null;
      }
      std.ElementFlagMap* elementFlagMap = m_elementFlagMap;
      if (elementFlagMap != null)
      {
        Module1.ClearElementFlagMap((std.FlagMapBase*) elementFlagMap);
        elementFlagMap = m_elementFlagMap;
        if (elementFlagMap != null)
        {
          Module1.ReleaseElementFlagMap((std.FlagMapCore*) elementFlagMap, (std.FlagMapDeleter*) elementFlagMap);
          Module1.delete(elementFlagMap, 16UL);
        }
        m_elementFlagMap = null;
      }
    }

    public virtual string DBPath => m_dbPath;

    public virtual List<ModelInformation> LinkedDocInfo => m_linkedDocInfo;

    /// <summary>
    /// CacheNestedFamilyRelationship must run before Export_invert, because AddElementToDB consults
    /// m_childParentMap to decide whether a host must be written first. Clearing the definition
    /// manager drops definitions cached for an earlier document.
    /// </summary>
    private void ExportDataFromDoc(Document doc)
    {
      m_paramDefManager.Clear();
      ExportExtraMetadata(doc);
      CacheNestedFamilyRelationship(doc);
      Export_invert(doc);
    }

    /// <summary>
    /// A null element throws. Elements from the link prototype document, or any element when no
    /// link instance is set, keep their plain UniqueId. Otherwise the id becomes "L/E", where L is
    /// the link instance's UniqueId and E is the element's.
    /// </summary>
    private string CalculateElementUqniueIdInPropertyDatabase(Element elem, bool isElementFromLinkPrototypeDocument)
    {
      if (elem == null)
        throw new ArgumentNullException("elem");
      if (!isElementFromLinkPrototypeDocument)
      {
        RevitLinkInstance revitLinkInstance = m_RevitLinkInstance;
        if (revitLinkInstance != null)
        {
          string linkInstanceElementUniqueId = RevitIdUtils.GenerateGlobalUniqueId(revitLinkInstance, elem);
          GC.KeepAlive(this);
          return linkInstanceElementUniqueId;
        }
      }
      string uniqueId = elem.UniqueId;
      GC.KeepAlive(this);
      return uniqueId;
    }

    /// <summary>
    /// An element already present under its database id is skipped. A nested-family child in a
    /// non-linked document goes through AddNestedFamilyToDB so its host is written first; every
    /// other element is added with parent entity id 0.
    /// </summary>
    private void AddElementToDB(Document doc, Element elem, bool isLinkPrototypeDocument)
    {
      string uniqueIdInPropertyDatabase = CalculateElementUqniueIdInPropertyDatabase(elem, isLinkPrototypeDocument);
      if (IsPropertiesAlreadyAdded(uniqueIdInPropertyDatabase))
        return;
      if (m_childParentMap.ContainsKey(elem.Id) && !doc.IsLinked)
        AddNestedFamilyToDB(doc, elem, isLinkPrototypeDocument);
      else
        AddElementToDB(doc, elem, 0, isLinkPrototypeDocument);
    }

    /// <summary>
    /// Writes the child with its host's entity id as parent. A FindEntityId result of 0 is treated
    /// as "not yet in the database". In that case the host is added first, which can recurse up
    /// several nesting levels through AddElementToDB, and then looked up again. If it is still 0, a
    /// warning is logged and the child is not written. If the host element cannot be fetched,
    /// nothing is written.
    /// </summary>
    private void AddNestedFamilyToDB(Document doc, Element elem, bool isLinkPrototypeDocument)
    {
      if (elem != null && m_childParentMap.ContainsKey(elem.Id))
      {
        Element element = doc.GetElement(m_childParentMap[elem.Id]);
        if (element == null)
        {
          GC.KeepAlive(this);
        }
        else
        {
          try
          {
            long val;
            if (!isLinkPrototypeDocument && doc.IsLinked)
            {
              RevitLinkInstance revitLinkInstance = m_RevitLinkInstance;
              val = FindEntityId(RevitIdUtils.GenerateGlobalUniqueId(revitLinkInstance, element));
            }
            else
              val = FindEntityId(element.UniqueId);
            if (val == 0)
            {
              AddElementToDB(doc, element, isLinkPrototypeDocument);
              if (!isLinkPrototypeDocument && doc.IsLinked)
                val = FindEntityId(RevitIdUtils.GenerateGlobalUniqueId(m_RevitLinkInstance, element));
              else
                val = FindEntityId(element.UniqueId);
              if (val == 0)
              {
                ElementId id = elem.Id;
                string warnFormat = "Can't export parent to DB for element: {0}";
                Log.WarnFormat(warnFormat, id);
                return;
              }
            }
            AddElementToDB(doc, elem, val, isLinkPrototypeDocument);
          }
          finally
          {
            // Disposes the host element on every path, the early return after the warning
            // included.
            element?.Dispose();
          }
          GC.KeepAlive(this);
        }
      }
      else
      {
        GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// For each parameter/flags pair, resolves the definition through m_paramDefManager and passes
    /// entity id, parameter, definition, type name and flags to ExportParameterValue. A null or
    /// empty list writes nothing.
    /// </summary>
    private void ExportProperties(
      long rootEntId,
      string typeName,
      List<KeyValuePair<Parameter, int>> paramAndFlagsList)
    {
      if (paramAndFlagsList != null && paramAndFlagsList.Count != 0)
      {
        foreach (KeyValuePair<Parameter, int> paramAndFlags in paramAndFlagsList)
        {
          Parameter key = paramAndFlags.Key;
          int flags = paramAndFlags.Value;
          Parameter parameter = paramAndFlags.Key;
          DefinitionProxy paramDef = m_paramDefManager.GetParamDef(parameter);
          GC.KeepAlive(this);
          ExportParameterValue(rootEntId, key, paramDef, typeName, flags);
        }
        GC.KeepAlive(this);
      }
      else
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Checks by the id GetElementUniqueId produces, so a linked element is looked up under its
    /// "link/element" id.
    /// </summary>
    private bool IsPropertiesAlreadyAdded(Element elem) => IsPropertiesAlreadyAdded(GetElementUniqueId(elem));

    /// <summary>
    /// Main export loop. Each element is disposed once it has been written, and linked documents
    /// also get ExportLinkedModelData per element. Any exception is logged and swallowed, so the
    /// nested-family and flag exports may be skipped, but the closing timing line is still logged.
    /// </summary>
    private void Export_invert(Document doc)
    {
      DateTime utcNow = DateTime.UtcNow;
      try
      {
        using (FilteredElementCollector elementCollector = new FilteredElementCollector(doc))
        {
          FilteredElementIterator elementIterator = m_filter != null ? elementCollector.WherePasses(m_filter).GetElementIterator() : elementCollector.GetElementIterator();
          Stopwatch stopwatch = Stopwatch.StartNew();
          while (elementIterator.MoveNext())
          {
            using (Element elem = elementIterator.Current)
            {
              bool isLinkPrototypeDocument = doc.IsLinked;
              AddElementToDB(doc, elem, isLinkPrototypeDocument);
              if (isLinkPrototypeDocument)
                ExportLinkedModelData(doc, elem);
              // Fires whenever the counter is a multiple of 10,000, 0 included. The logged
              // duration counts from the start of the export, while the GC decision uses the
              // stopwatch, which counts only since the last check. Example: threshold 30 and the
              // last 10,000 elements took 45 s, so a forced collection runs.
              if (m_counterElement % 10000 == 0)
              {
                stopwatch.Stop();
                TimeSpan elapsed = stopwatch.Elapsed;
                string format = "Adding {0} elements took {1}.";
                object elementCount = m_counterElement;
                ValueType duration = DateTime.UtcNow - utcNow;
                object[] args = new object[2] { elementCount, duration };
                Log.InfoFormat(format, args);
                if (elapsed.TotalSeconds > CalculateThreshold())
                {
                  stopwatch.Restart();
                  GC.Collect();
                  GC.WaitForPendingFinalizers();
                  stopwatch.Stop();
                  ++m_counterManualGC;
                  TimeSpan ts = stopwatch.Elapsed;
                  // The cast drops fractional milliseconds before adding to m_manualGCTime.
                  uint counts = (uint) ts.TotalMilliseconds;
                  m_manualGCTime += counts;
                  Log.InfoFormat("Force GC({0}) for elapsed {1}s, gc took {2}ms.", m_counterManualGC, elapsed, counts);
                }
                stopwatch.Restart();
              }
            }
          }
          // Relationship links and element flags are written only after every element has an
          // entity id, since both look ids up.
          elementIterator?.Dispose();
          ExportNestedFamilyRelationship(doc);
          ExportElementsFlags();
        }
      }
      catch (Exception ex)
      {
        Exception exception = ex;
        Log.Error("RVT2LMV::DbManager::Export_invert", exception);
      }
      Log.InfoFormat("Export by invert filter costs: {0} for {1} elements.", DateTime.UtcNow - utcNow, m_counterElement);
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Does nothing without a link instance. Otherwise it caches the link document's nested-family
    /// map and visits every element. OR-ing the type filter with its inverse matches all elements
    /// while still giving the collector a filter. Exceptions are logged and swallowed.
    /// </summary>
    private void ExportLinkedModelData(Document linkDocument)
    {
      if (m_RevitLinkInstance != null)
      {
        try
        {
          CacheNestedFamilyRelationship(linkDocument);
          using (ElementIsElementTypeFilter typeFilter = new ElementIsElementTypeFilter())
          using (ElementIsElementTypeFilter nonTypeFilter = new ElementIsElementTypeFilter(true))
          using (LogicalOrFilter logicalOrFilter = new LogicalOrFilter(typeFilter, nonTypeFilter))
          using (FilteredElementCollector elementCollector = new FilteredElementCollector(linkDocument))
          {
            FilteredElementIterator elementIterator = elementCollector.WherePasses(logicalOrFilter).GetElementIterator();
            while (elementIterator.MoveNext())
            {
              using (Element element = elementIterator.Current)
              {
                if (element != null)
                  ExportLinkedModelData(linkDocument, element);
              }
            }
            elementIterator?.Dispose();
          }
        }
        catch (Exception ex)
        {
          Log.Error("RVT2LMV::DbManager::ExportLinkedModelData", ex);
        }
        GC.KeepAlive(this);
      }
      else
        GC.KeepAlive(this);
    }

    /// <summary>
    /// A null element gives an empty string. With no link instance, or when the plain UniqueId is
    /// already in the database, the plain UniqueId is returned; otherwise the "link/element" id is
    /// returned.
    /// </summary>
    private string GetElementUniqueId(Element elem)
    {
      string result = string.Empty;
      if (elem == null)
        return result;
      string uniqueId = elem.UniqueId;
      if (m_RevitLinkInstance == null || IsPropertiesAlreadyAdded(uniqueId))
        return uniqueId;
      string globalUniqueId = RevitIdUtils.GenerateGlobalUniqueId(m_RevitLinkInstance, elem);
      GC.KeepAlive(this);
      return globalUniqueId;
    }

    /// <summary>
    /// Replaces famName with the element's Name only when the element is non-null; otherwise
    /// famName is left as passed in.
    /// </summary>
    private void SetFamNameForSpecialCase(ref string famName, Element elem)
    {
      if (elem != null)
      {
        famName = elem.Name;
        GC.KeepAlive(this);
      }
      else
        GC.KeepAlive(this);
    }

    /// <summary>
    /// For every FamilyInstance already in the database, links each sub-component that is also an
    /// exported FamilyInstance. The host goes in as its Revit ElementId, the sub-component as its
    /// database entity id, named "Sub Family" with type "Host Family". Sub-components that are not
    /// FamilyInstances, or have no entity id, are skipped.
    /// </summary>
    private void ExportNestedFamilyRelationship(Document doc)
    {
      using (FilteredElementCollector elementCollector = new FilteredElementCollector(doc))
      {
        FilteredElementIterator enumerator = elementCollector.OfClass(typeof (FamilyInstance)).GetElementIterator();
        while (enumerator.MoveNext())
        {
          using (Element current = enumerator.Current)
          {
            if (current is FamilyInstance hostInstance && FindEntityId(hostInstance.UniqueId) != 0L)
            {
              foreach (ElementId subComponentId in hostInstance.GetSubComponentIds())
              {
                using (Element element = doc.GetElement(subComponentId))
                {
                  if (!(element is FamilyInstance subInstance))
                    continue;
                  long entityId = FindEntityId(subInstance.UniqueId);
                  if (entityId == 0L)
                    continue;
                  ElementId hostId = hostInstance.Id;
                  string relationType = "Host Family";
                  string relationName = "Sub Family";
                  AddCrossLink(doc, hostId, entityId, relationName, relationType);
                }
              }
            }
          }
        }
        enumerator?.Dispose();
      }
      Log.Info("Export of nested family relationships finished.");
      GC.KeepAlive(this);
    }

    /// <summary>
    /// A null parameter gives 0 and a read-only one gives afReadOnly. If IsReadOnly throws, a
    /// warning is logged and 0 is returned rather than the export stopping.
    /// </summary>
    private int GetParameterFlags(Parameter parameter)
    {
      int num;
      if (parameter == null)
      {
        num = 0;
      }
      else
      {
        try
        {
          num = !parameter.IsReadOnly ? 0 : afReadOnly;
        }
        catch (Exception ex)
        {
          Log.Warn("Can't obtain IsReadOnly state of a parameter.", ex);
          return 0;
        }
      }
      return num;
    }

    /// <summary>
    /// This and the three name getters below forward to m_paramDefManager, where definitions and
    /// names are cached.
    /// </summary>
    private DefinitionProxy GetParamDef(Parameter param)
    {
      DefinitionProxy paramDef = m_paramDefManager.GetParamDef(param);
      GC.KeepAlive(this);
      return paramDef;
    }

    private string GetEnglishName(ElementId paramId, DefinitionProxy defProxy)
    {
      string str = m_paramDefManager.GetEnglishName(paramId, defProxy);
      GC.KeepAlive(this);
      return str;
    }

    private string GetLocalizedName(ElementId paramId, DefinitionProxy defProxy)
    {
      string str = m_paramDefManager.GetLocalizedName(paramId, defProxy);
      GC.KeepAlive(this);
      return str;
    }

    private string GetGroupName(ElementId paramId, DefinitionProxy defProxy)
    {
      string str = m_paramDefManager.GetGroupName(paramId, defProxy);
      GC.KeepAlive(this);
      return str;
    }

    /// <summary>
    /// Seconds allowed per 10,000 elements before Export_invert forces a collection; compared
    /// against the stopwatch's TotalSeconds.
    /// </summary>
    private int CalculateThreshold()
    {
      int num = Config.ThresholdFor10000ElementsInSeconds;
      GC.KeepAlive(this);
      return num;
    }

    /// <summary>
    /// Example: two linked models give "Exported 3 documents", because the host document is added
    /// to the linked count. GC time is in milliseconds.
    /// </summary>
    public virtual string GetMetricsReport()
    {
      int thresholdFor10000Elements = Config.ThresholdFor10000ElementsInSeconds;
      GC.KeepAlive(this);
      object[] args = new object[8]
      {
        m_linkedDocInfo.Count + 1,
        m_counterElementType,
        m_counterElement,
        m_counterParameter,
        m_counterRelationship,
        m_counterManualGC,
        m_manualGCTime,
        thresholdFor10000Elements
      };
      string metricsReport = string.Format("Exported {0} documents with {1} element types, {2} elements, {3} parameters, and {4} relationships in total. GC counter = {5}, GC time consuming = {6}, GC threshold = {7}.", args);
      GC.KeepAlive(this);
      return metricsReport;
    }
  }
}
