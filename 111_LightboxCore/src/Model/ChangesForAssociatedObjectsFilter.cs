using System;
using System.Collections.Generic;
using System.Linq;
using LightboxCore.Repository;

namespace LightboxCore.Model
{
    /// <summary>
    /// This filter implementation is just used as a way to specialize the changes to only those that
    /// involve any elements associated with another (external) reference model.
    /// Typically this filter is cached inside the IChangesRepository implementation and is only recomputed
    /// when needed (enough new rows have been added in which using the cache was determined to be inaccurate).
    /// you can use it externally by instantiating it and passing it as an argument into the FilterChanges
    /// method.
    /// </summary>
    public class ChangesForAssociatedObjectsFilter : IChangesFilter
    {
        /// <summary>
        /// This is a caching of just the IDs that are external in some associations
        /// with the other reference object.
        /// </summary>
        HashSet<string> _extIdsAssociated = new HashSet<string>();
        /// <summary>
        /// Builds the external-id keys once, when the filter is created. Associations added later
        /// are not seen until a new filter is built.
        /// </summary>
        public ChangesForAssociatedObjectsFilter(string lightboxProjectId, int referenceId)
        {
            var assocRepo = Engine.GetAssociationsRepository(lightboxProjectId);
            if (null != assocRepo)
            {
                // just go through and compute all the ones associated so we don't have to do this repeatedly
                var associations = assocRepo.FindByExternalReferenceId(referenceId);
                        
                if (null != associations)
                {
                    // add the "external" ids
                    foreach (var association in associations)
                    {
                        // don't have to worry about groups, since the FilterChanges method
                        // will check for that first
                        _extIdsAssociated.Add(GetKey(association.ReferenceId, association.ExternalId));
                    }
                }
            }
        }

        private string GetKey(int referenceId, string id)
        {
            return string.Format("{0}-{1}", referenceId, id);
        }

        public bool Passes(ChangeInfo ci)
        {
            bool obeys = false;
            if(null != ci)
            {
                // for add's, need to also add, as these are new objects and 
                // never have associations
                if(ci.ChangeType == ChangeTypeEnum.ElementAdded)
                {
                    obeys = true;
                }
                else
                {
                    // A removed or modified element passes only if its id appears directly as an
                    // external id. Being a member of an associated group does not count here.
                    obeys = _extIdsAssociated.Contains(GetKey(ci.ReferenceId, ci.ExternalId));
                }
            }
            return obeys;
        }
    }
}
