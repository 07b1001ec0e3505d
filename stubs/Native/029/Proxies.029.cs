// Stands in for the members that the native halves of part 029's internal classes give: the public
// faces of servers and callbacks implemented on the native side (the stand-in host implements
// none, so they answer with empty values), and the iteration of a generic repository's pairs.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.UI
{
  internal partial class IExternalDataManagerServerProxy
  {
    public string GetTitle() => getProxyAsIExternalDataManagerServerBase()?.GetTitle() ?? "";

    public IList<ExternalDataManagerCommand> GetCommands()
    {
      IList<ExternalDataManagerCommand> commands = null;
      Module1.ConvertExternalDataManagerCommandListFromProxy(getProxyAsIExternalDataManagerServerBase()?.GetCommands(), ref commands, default(_api_publictype_tag_ilist));
      return commands ?? new List<ExternalDataManagerCommand>();
    }

    public IDictionary<string, string> GetColumnsNames() => getProxyAsIExternalDataManagerServerBase()?.GetColumnsNames() ?? new Dictionary<string, string>();

    public IList<string> GetDisplayColumns() => getProxyAsIExternalDataManagerServerBase()?.GetDisplayColumns() ?? new List<string>();

    public IList<Entity> GetData(Autodesk.Revit.DB.Document document)
    {
      IList<Entity> rows = null;
      Module1.ConvertEntityListFromProxy(getProxyAsIExternalDataManagerServerBase()?.GetData(new Autodesk.Revit.Proxy.DB.DocumentProxy(document)), ref rows, default(_api_publictype_tag_ilist));
      return rows ?? new List<Entity>();
    }

    public void OnCommand(Autodesk.Revit.DB.Document document, string commandName, IList<Entity> rows)
    {
      IList<Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy> proxies = null;
      Module1.ConvertEntityListToProxy(rows, ref proxies, default(_api_publictype_tag_ilist));
      getProxyAsIExternalDataManagerServerBase()?.OnCommand(new Autodesk.Revit.Proxy.DB.DocumentProxy(document), commandName, proxies);
    }

    public void OnCellDataChanged(Autodesk.Revit.DB.Document document, Entity row, string column)
    {
    }
  }
}

namespace Autodesk.Revit.Proxy.UI
{
  /// <summary>A data manager server implemented on the native side: the stand-in host has none, so it offers nothing.</summary>
  internal partial class IExternalDataManagerServerNativeWrapper
  {
    public virtual string GetTitle() => "";
    public virtual IList<ExternalDataManagerCommandProxy> GetCommands() => new List<ExternalDataManagerCommandProxy>();
    public virtual IDictionary<string, string> GetColumnsNames() => new Dictionary<string, string>();
    public virtual IList<string> GetDisplayColumns() => new List<string>();
    public virtual IList<Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy> GetData(Autodesk.Revit.Proxy.DB.DocumentProxy document) => new List<Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy>();

    public virtual void OnCommand(Autodesk.Revit.Proxy.DB.DocumentProxy document, string commandName, IList<Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy> rows)
    {
    }
  }
}

namespace Autodesk.Revit.DB
{
  /// <summary>A lightbox callback implemented on the native side: the stand-in host has none, so it knows no elements.</summary>
  internal partial class ILightboxClientCallbackProxy
  {
    public bool HasTemporaryGraphicsOverrides(Document doc, ElementId idElem) => false;
    public bool AddAssociationBetweenLocalElements(Document doc, ElementId first, ElementId second) => false;
    public bool RemoveAssociationsForLocalElement(Document doc, ElementId id) => false;
    public ElementId GetLocalCounterPart(Document doc, ElementId id) => null;
    public ElementId GetExternalCounterPart(Document doc, ElementId id) => null;
  }

  /// <summary>A repository helper implemented on the native side: the stand-in host has none, so it does nothing.</summary>
  internal partial class IGenericRepoHelperProxy
  {
    public void MergeIntoSelf(Document doc, GenericRepoLocalStorage centralData, ISet<ElementId> toDeleteFromOther)
    {
    }

    public void PrepareForSaveToCentral(Document doc)
    {
    }

    public void SaveToCentralSucceeded(Document doc)
    {
    }

    public void SaveToCentralFailed(Document doc)
    {
    }
  }

  /// <summary>The pairs of the repository, in order; the repository is its own iterator.</summary>
  public partial class GenericRepo
  {
    int m_position = -1;

    internal IEnumerator<KeyValuePair<string, string>> GetGenericRepoIterator()
    {
      Reset();
      return this;
    }

    internal string GetKey() => m_proxy.Pairs[m_position].Key;

    internal string GetValue() => m_proxy.Pairs[m_position].Value;

    public bool MoveNext() => ++m_position < m_proxy.Pairs.Count;

    public void Reset() => m_position = -1;
  }
}
