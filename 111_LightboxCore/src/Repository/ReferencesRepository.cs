/*
 * Declares a generic single-item lookup by key, and a reference store that resolves a
 * project-and-lineage pair, or the local reference, to an int id.
 */
using LightboxCore.Model;
using LightboxCore.Services;

namespace LightboxCore.Repository
{
    public interface IRepositoryFindSingleById<Key, Result>
    {
        Result FindById(Key id);
    }

    public interface IReferencesRepository : IRepository<Reference>, IRepositoryFindSingleById<int, Reference>
    {
        int FindReferenceId(string RefProjectId, string RefLineageId);
        int GetLocalReferenceId();
    }
}
