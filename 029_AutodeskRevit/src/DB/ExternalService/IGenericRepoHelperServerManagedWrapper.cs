using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.ExternalService;
using System;

#nullable disable
namespace Autodesk.Revit.DB.ExternalService
{
  /// <summary>
  /// Lets the native core call a managed helper server's Undo and Redo, converting native documents
  /// to managed ones.
  /// </summary>
  internal class IGenericRepoHelperServerManagedWrapper : 
    IExternalServerManagedWrapper,
    IGenericRepoHelperServerBase
  {
    internal IGenericRepoHelperServerManagedWrapper(IGenericRepoHelperServer managedInstance)
      : base((IExternalServer) managedInstance)
    {
    }

    public virtual void Undo(DocumentProxy doc, Guid id)
    {
      Document managedDocument = (Document) null;
      // The document proxy is turned into a managed Document before the add-in is called.
      Module1.ConvertDocumentFromProxy(doc, ref managedDocument);
      Guid guid = id;
      this.getManagedIGenericRepoHelperServer().Undo(managedDocument, guid);
    }

    public virtual void Redo(DocumentProxy doc, Guid id)
    {
      Document managedDocument = (Document) null;
      Module1.ConvertDocumentFromProxy(doc, ref managedDocument);
      Guid guid = id;
      this.getManagedIGenericRepoHelperServer().Redo(managedDocument, guid);
    }

    internal IGenericRepoHelperServer getManagedIGenericRepoHelperServer()
    {
      // Null if the registered instance does not implement IGenericRepoHelperServer, so Undo and
      // Redo would throw.
      return this.m_managedInstance as IGenericRepoHelperServer;
    }
  }
}
