/*
 * Group store searchable by group id, by an element id within a reference, or by a reference plus
 * an exact sorted id set.
 */
using LightboxCore.Model;
using LightboxCore.Services;
using System.Collections;
using System.Collections.Generic;

namespace LightboxCore.Repository
{
    public interface IElementsGroupsRepository : IRepository<ElementsGroup>
    {
        // finds a particular group by the groupId
        ElementsGroup FindByGroupId(int groupId);
        IEnumerable<ElementsGroup> FindByElemIdAndRefId(string elemId, int referenceId);
        ElementsGroup Find(int referenceId, SortedSet<string> elemIds);
    }
}
