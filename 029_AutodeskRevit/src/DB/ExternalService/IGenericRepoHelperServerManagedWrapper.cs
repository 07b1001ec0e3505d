/*
 * Lets native code call a managed IGenericRepoHelperServer. Each call converts the incoming
 * DocumentProxy to a managed Document, then forwards it with the same Guid to the wrapped
 * instance.
 */
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.ExternalService;
using System;

#nullable disable
namespace Autodesk.Revit.DB.ExternalService
{
  internal class IGenericRepoHelperServerManagedWrapper : 
    IExternalServerManagedWrapper,
    IGenericRepoHelperServerBase
  {
    internal IGenericRepoHelperServerManagedWrapper(IGenericRepoHelperServer managedInstance)
      : base(managedInstance)
    {
    }

    public virtual void Undo(DocumentProxy doc, Guid id)
    {
      Document managedDocument = null;
      // Conversion comes first because the managed Undo and Redo take a Document, not the proxy.
      Module1.ConvertDocumentFromProxy(doc, ref managedDocument);
      this.getManagedIGenericRepoHelperServer().Undo(managedDocument, id);
    }

    public virtual void Redo(DocumentProxy doc, Guid id)
    {
      Document managedDocument = null;
      Module1.ConvertDocumentFromProxy(doc, ref managedDocument);
      this.getManagedIGenericRepoHelperServer().Redo(managedDocument, id);
    }

    internal IGenericRepoHelperServer getManagedIGenericRepoHelperServer()
    {
      return this.m_managedInstance as IGenericRepoHelperServer;
    }
  }
}
