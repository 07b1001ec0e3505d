/*
 * Hands out the material repository adapter through a single instance that is created lazily.
 * GetRepository returns the adapter made by BuildRepository; before that call, or after
 * DistroyRepository, it returns a new uncached adapter on each call. Any type other than Material,
 * and GetDatabase, assert and return null.
 */
using System.Collections.Generic;
using ASRepository;
using ASDataObjects.AstorBase;
using Autodesk.AdvanceSteel.DocumentManagement;

namespace Autodesk.SteelConnectionsDB.Materials
{
  class MaterialRepositoryContext : ASRepository.IDatabaseContextManager
  {
    private static MaterialRepositoryContext instance;
    private MaterialRepositoryAdapter _materialRepository;

    private MaterialRepositoryContext()
    {
    }

    public static MaterialRepositoryContext Instance
    {
      get
      {        
        // Created on first access and reused after that.
        if (instance == null)
        {
          instance = new MaterialRepositoryContext();
        }
        return instance;
      }
    }

    public ASRepository.IRepositoryContext GetContext<T>(Dictionary<string, string> contextParams) where T : class
    {
      return null;
    }

    public ASRepository.IRepository<T> GetRepository<T>() where T : class
    {
      IRepository<T> repository = null;
      if (typeof(T) == typeof(Material))
      {
        if (_materialRepository != null)
          repository = _materialRepository as IRepository<T>;
        else
          repository = new MaterialRepositoryAdapter() as IRepository<T>;
      }
      else
        SCAssert.Assert(false, "who wants me and for what?");
      return repository;
    }

    public void BuildRepository()
    {
      _materialRepository = new MaterialRepositoryAdapter();
    }

    public void DistroyRepository()
    {
      _materialRepository = null;
    }
    
    public ASRepository.IDatabase GetDatabase()
    {
      SCAssert.Assert(false, "");
      return null;
    }
  }
}
