/*
 * Keeps one process-wide registry that maps each Revit Document to its IDbManager, created lazily
 * on the first Instance call.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System;

namespace RVT2LMV
{
  public class PropDbHospice
  {
    private Dictionary<Document, IDbManager> m_dbHospice;
    private static PropDbHospice m_inst;

    /// <summary>
    /// Dictionary.Add throws ArgumentException if this document already has a manager registered.
    /// </summary>
    public void AddDbManager(Document doc, IDbManager db)
    {
      m_dbHospice.Add(doc, db);
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Returns null when no manager is registered for the document.
    /// </summary>
    public IDbManager GetDbManager(Document doc)
    {
      IDbManager db = null;
      m_dbHospice.TryGetValue(doc, out db);
      GC.KeepAlive(this);
      return db;
    }


    public static PropDbHospice Instance()
    {
      if (null == m_inst)
        m_inst = new PropDbHospice();

      return m_inst;
    }

    private PropDbHospice()
    {
      m_dbHospice = new Dictionary<Document, IDbManager>();
    }
  }
}
