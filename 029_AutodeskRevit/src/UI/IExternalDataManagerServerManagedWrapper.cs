/*
 * Bridges native calls to a managed IExternalDataManagerServer. Incoming DocumentProxy and
 * EntityProxy arguments are turned into managed Document and Entity objects, and then the managed
 * server is called. Returned lists and dictionaries are converted back to proxy form by Module1
 * helpers, which fill a ref parameter that starts null. The _api_publictype_tag_ilist and
 * _api_publictype_tag_idictionary arguments select which converter overload runs.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.ExtensibleStorage;
using Autodesk.Revit.Proxy.UI;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

#nullable disable
namespace Autodesk.Revit.UI
{
  internal class IExternalDataManagerServerManagedWrapper : 
    IExternalServerManagedWrapper,
    IExternalDataManagerServerBase
  {
    internal IExternalDataManagerServerManagedWrapper(IExternalDataManagerServer managedInstance)
      : base(managedInstance)
    {
    }

    public virtual string GetTitle()
    {
      // The title string passes straight through, with no conversion applied.
      return this.getManagedIExternalDataManagerServer().GetTitle();
    }

    public virtual IList<ExternalDataManagerCommandProxy> GetCommands()
    {
      IList<ExternalDataManagerCommandProxy> proxyParam = null;
      IList<ExternalDataManagerCommand> commands = this.getManagedIExternalDataManagerServer().GetCommands();
      // proxyParam stays null unless the converter assigns it, so the return value is whatever
      // Module1 sets.
      Module1.ConvertCommandListToProxy(commands, ref proxyParam, new _api_publictype_tag_ilist());
      return proxyParam;
    }

    public virtual IDictionary<string, string> GetColumnsNames()
    {
      IDictionary<string, string> proxyParam = null;
      IDictionary<string, string> columnsNames = this.getManagedIExternalDataManagerServer().GetColumnsNames();
      // The same ref-fill pattern applies to the column-name dictionary returned by the managed
      // server.
      Module1.ConvertStringDictionaryToProxy(columnsNames, ref proxyParam, new _api_publictype_tag_idictionary());
      return proxyParam;
    }

    public virtual IList<string> GetDisplayColumns()
    {
      IList<string> proxyParam = null;
      IList<string> displayColumns = this.getManagedIExternalDataManagerServer().GetDisplayColumns();
      Module1.ConvertStringListToProxy(displayColumns, ref proxyParam, new _api_publictype_tag_ilist());
      return proxyParam;
    }

    public virtual IList<EntityProxy> GetData(DocumentProxy document)
    {
      IList<EntityProxy> proxyParam = null;
      Document managedDocument = null;
      Module1.ConvertDocumentFromProxy(document, ref managedDocument);
      // The document is converted first because the managed GetData takes a Document.
      IList<Entity> data = this.getManagedIExternalDataManagerServer().GetData(managedDocument);
      Module1.ConvertEntityListToProxy(data, ref proxyParam, new _api_publictype_tag_ilist());
      return proxyParam;
    }

    public virtual void OnCommand(DocumentProxy document, string commandName, IList<EntityProxy> rows)
    {
      IList<Entity> managedParam = null;
      Document managedDocument = null;
      Module1.ConvertDocumentFromProxy(document, ref managedDocument);
      managedParam = null;
      // Rows arrive as EntityProxy objects and are converted into a managed Entity list before the
      // server sees them.
      Module1.ConvertEntityListFromProxy(rows, ref managedParam, new _api_publictype_tag_ilist());
      this.getManagedIExternalDataManagerServer().OnCommand(managedDocument, commandName, managedParam);
    }

    public virtual void OnCellDataChanged(DocumentProxy document, EntityProxy row, string column)
    {
      Entity managedParam = null;
      Document managedDocument = null;
      Module1.ConvertDocumentFromProxy(document, ref managedDocument);
      managedParam = null;
      // The single changed row is converted one to one, and the column name is passed on
      // unchanged.
      Module1.ConvertEntityFromProxy(row, ref managedParam);
      this.getManagedIExternalDataManagerServer().OnCellDataChanged(managedDocument, managedParam, column);
    }

    internal IExternalDataManagerServer getManagedIExternalDataManagerServer()
    {
      return this.m_managedInstance as IExternalDataManagerServer;
    }
  }
}
