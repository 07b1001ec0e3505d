using System;
using System.Collections.Generic;
using System.Linq;
using LightboxCore.Model;
using LightboxCore.Repository;

namespace LightboxCore
{
    /// <summary>
    /// Static helpers that answer association questions for one Lightbox project. Every lookup goes
    /// through the Engine repositories, so nothing here works until the data engine is set.
    /// </summary>
    public static class AssociationsRepoHelper
    {       
        /// <summary>
        /// Checks whether the element with the unique string id has any associations at all in one
        /// or more reference objects (including local ones).  For example, if provided an external ID
        /// that is associated locally, this method will detect that 
        /// </summary>
        /// <param name="strLBProjectId">The ID of the active Lightbox project</param>
        /// <param name="strElementId">The external ID for the element in the reference project model</param>
        /// <param name="referenceId">The reference ID of the reference model object (this determines how to
        /// find the element external ID)</param>
        /// <returns>true if there are any local or external references that are associated with the 
        /// specified element, false otherwise</returns>
        public static bool HasAnyAssociation(string strLBProjectId, string strElementId, int referenceId)
        {
            // Stays false on every early exit, including an empty project id, an unknown reference
            // id, a missing repository or a caught exception.
            bool hasAssociation = false;
            try
            {
                // FindReference returns null for any id below zero, so a referenceId of -1 ends
                // the check here with false.
                if (!string.IsNullOrEmpty(strLBProjectId) && null != ReferencesRepoHelper.FindReference(strLBProjectId, referenceId))
                {
                    int localProjectRef = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);
                    bool isProjectRef = false;
                    // The element counts as local only when its reference is the project's own
                    // local reference and that reference row really exists. Only then are local
                    // ids searched.
                    if (localProjectRef == referenceId && null != ReferencesRepoHelper.FindReference(strLBProjectId, localProjectRef))
                    {
                        isProjectRef = true;
                    }
                    IAssociationsRepository assocRep = Engine.GetAssociationsRepository(strLBProjectId);
                    if (null != assocRep)
                    {
                        // A direct match on the external side ends the search early. The group
                        // checks below run only when nothing matched directly.
                        var findAssocs = assocRep.FindByExternalId(referenceId, strElementId); //external id but not group

                        if (null != findAssocs && findAssocs.Any<Association>())
                        {
                            hasAssociation = true;
                        }
                        if (!hasAssociation)
                        {
                            if (isProjectRef) // local id, local or external group
                            {
                                // The same string id is tried as a local id, since on the local
                                // reference an element can sit on either side of an association.
                                var findLocalAssocs = assocRep.FindByLocalId(strElementId);
                                if (null != findLocalAssocs && findLocalAssocs.Any<Association>())
                                {
                                    hasAssociation = true;
                                }
                            }
                            if (!hasAssociation)
                            {
                                // remaining possibility is it has an association that points to a group
                                // on either the local or external (or both) side
                                var grpRep = Engine.GetElementsGroupsRepository(strLBProjectId);
                                if (null != grpRep)
                                {
                                    // Groups are matched by element id and reference id together,
                                    // so a group from another reference that holds an equal id
                                    // string is not picked up.
                                    var findById = grpRep.FindByElemIdAndRefId(strElementId, referenceId);
                                    if (null != findById && findById.Any<ElementsGroup>())
                                    {
                                        // we found groups that contain this element
                                        // see if there are any associations that refer to these as external
                                        // ids
                                        foreach(var grp in findById)
                                        {
                                            // Group associations store the group's row id as text
                                            // in the id field, so the group id is turned into a
                                            // string before the lookup.
                                            var checkExt = assocRep.FindByExternalId(referenceId, grp.Id.ToString());
                                            if (null != checkExt && checkExt.Any<Association>())
                                            {
                                                // Only associations flagged as external groups
                                                // count. A plain association whose external id
                                                // happens to equal the group number is ignored.
                                                var filterExt = checkExt.Where(x => x.IsExternalGroup);
                                                if (null != filterExt && filterExt.Any<Association>())
                                                {
                                                    hasAssociation = true;
                                                    // The first group hit is enough for a yes or no
                                                    // answer, so the loop stops here.
                                                    break;
                                                }
                                            }
                                            if (isProjectRef)
                                            {
                                                // local check
                                                var findLocalAssocs = assocRep.FindByLocalId(grp.Id.ToString());
                                                if (null != findLocalAssocs && findLocalAssocs.Any<Association>())
                                                {
                                                    // Only associations flagged as local groups count,
                                                    // for the same reason as the external filter above.
                                                    var filterLocalAssocs = findLocalAssocs.Where(x => x.IsLocalGroup);
                                                    if (null != filterLocalAssocs && filterLocalAssocs.Any<Association>())
                                                    {
                                                        hasAssociation = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch(Exception e)
            {

            }
            return hasAssociation;
        }
        /// <summary>
        /// Retrieves all associations, including ones involving groups, for the element with the provided string unique id.
        /// </summary>
        /// <param name="strLBProjectId">The ID of the open Lightbox project</param>
        /// <param name="strElementId">The unique string ID for the element</param>
        /// <param name="referenceId">The reference ID of the reference model the element is in</param>
        /// <returns>The set of all associations for this element, regardless of local levels or group associations.</returns>
        public static IEnumerable<Association> GetAssociations(string strLBProjectId, string strElementId, int referenceId)
        {
            // Collects every direct and group association with no de-duplication, so one
            // association can appear more than once. On any failure the list is returned with
            // whatever was gathered so far.
            List<Association> retList = new List<Association>();
            try
            {
                if (!string.IsNullOrEmpty(strLBProjectId) && null != ReferencesRepoHelper.FindReference(strLBProjectId, referenceId))
                {
                    int localProjectRef = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);
                    bool isProjectRef = false;
                    if (localProjectRef == referenceId && null != ReferencesRepoHelper.FindReference(strLBProjectId, localProjectRef))
                    {
                        isProjectRef = true;
                    }
                    IAssociationsRepository assocRep = Engine.GetAssociationsRepository(strLBProjectId);
                    if (null != assocRep)
                    {
                        // Unlike HasAnyAssociation, every source below is always searched and
                        // added, not just the first one that matches.
                        var findAssocs = assocRep.FindByExternalId(referenceId, strElementId); //external id but not group
                        if (null != findAssocs && findAssocs.Any<Association>())
                        {
                            retList.AddRange(findAssocs);
                        }

                        IElementsGroupsRepository grpRep;
                        if (isProjectRef) // local id, local or external group
                        {
                            var findLocalAssocs = assocRep.FindByLocalId(strElementId);
                            if (null != findLocalAssocs && findLocalAssocs.Any<Association>())
                            {
                                retList.AddRange(findLocalAssocs);
                            }
                        }
                        // remaining possibility is it has an association that points to a group
                        // on either the local or external (or both) side
                        grpRep = Engine.GetElementsGroupsRepository(strLBProjectId);
                        if (null != grpRep)
                        {
                            var findById = grpRep.FindByElemIdAndRefId(strElementId, referenceId);
                            if (null != findById && findById.Any<ElementsGroup>())
                            {
                                // we found groups that contain this element
                                // see if there are any associations that refer to these as external
                                // ids
                                foreach (var grp in findById)
                                {
                                    var checkExt = assocRep.FindByExternalId(referenceId, grp.Id.ToString());
                                    if (null != checkExt && checkExt.Any<Association>())
                                    {
                                        var filterExt = checkExt.Where(x => x.IsExternalGroup);
                                        if (null != filterExt && filterExt.Any<Association>())
                                        {
                                            retList.AddRange(filterExt);
                                        }
                                    }
                                    if (isProjectRef)
                                    {
                                        // local check
                                        var findLocalAssocs = assocRep.FindByLocalId(grp.Id.ToString());
                                        if (null != findLocalAssocs && findLocalAssocs.Any<Association>())
                                        {
                                            var filterLocalAssocs = findLocalAssocs.Where(x => x.IsLocalGroup);
                                            if (null != filterLocalAssocs && filterLocalAssocs.Any<Association>())
                                            {
                                                retList.AddRange(filterLocalAssocs);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
            return retList;
        }
        /// <summary>
        /// Retrieves associations in the active Lightbox repository involving the given element ID as
        /// a local element. This method also considers cases where the localId points to a local elements group.
        /// </summary>
        /// <param name="strLBProjectId">The open Lightbox project ID</param>
        /// <param name="strElementId">The unique string id for the element.</param>
        /// <returns>A collection of Association objects</returns>
        public static IEnumerable<Association> GetAssociationsByLocal(string strLBProjectId, string strElementId)
        {
            // The reference is not checked here. The element id is always treated as local, and
            // the group search uses the project's local reference id.
            List<Association> retList = new List<Association>();
            try
            {
                if (!string.IsNullOrEmpty(strLBProjectId))
                {
                        IAssociationsRepository assocRep = Engine.GetAssociationsRepository(strLBProjectId);
                        if (null != assocRep)
                        {
                            // Direct local matches are added even when the local project reference
                            // row does not exist yet. Only the group search depends on that row.
                            var findLocalAssocs = assocRep.FindByLocalId(strElementId);
                            if (null != findLocalAssocs && findLocalAssocs.Any<Association>())
                            {
                                retList.AddRange(findLocalAssocs);
                            }

                            // determine if the active Lightbox project ID is a reference in the current Lineage

                                int localProjectRef = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);
                                // When the references repository is missing,
                                // GetLocalProjectReferenceId gives -1 and FindReference gives
                                // null, so the group search is skipped.
                                if (null != ReferencesRepoHelper.FindReference(strLBProjectId, localProjectRef))
                                {
                                    var grpRep = Engine.GetElementsGroupsRepository(strLBProjectId);
                                    if (null != grpRep)
                                    {
                                        var findById = grpRep.FindByElemIdAndRefId(strElementId, localProjectRef);  // compares current project ref id to the element id
                                        if (null != findById && findById.Any<ElementsGroup>())
                                        {
                                            // we found groups that contain this element
                                            // see if there are any associations that refer to these as local
                                            // ids
                                            foreach (var grp in findById)
                                            {
                                                var findLocalGrpAssocs = assocRep.FindByLocalId(grp.Id.ToString());
                                                if (null != findLocalGrpAssocs && findLocalGrpAssocs.Any<Association>())
                                                {
                                                    var filterLocalGrpAssocs = findLocalGrpAssocs.Where(x => x.IsLocalGroup);
                                                    if (null != filterLocalGrpAssocs && filterLocalGrpAssocs.Any<Association>())
                                                    {
                                                        retList.AddRange(filterLocalGrpAssocs);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                        }
                }
            }
            catch (Exception e)
            {

            }
            return retList;
        }

        /// <summary>
        ///  Retrieves associations in the active Lightbox repository involving the given element ID as
        ///  an external element. This method also considers cases where the externalId points to a 
        ///  reference elements group with the same reference Id as the elements is of.
        /// </summary>
        /// <param name="strLBProjectId">The open Lightbox project ID</param>
        /// <param name="strElementId">The unique string id for the element.</param>
        /// <param name="referenceId">The reference ID of the other reference model the element is in</param>
        /// <returns>A collection of Association objects</returns>
        public static IEnumerable<Association> GetAssociationsByExternal(string strLBProjectId, string strElementId, int referenceId)
        {
            // Only the external side is searched, for the given reference and the groups of that
            // reference that hold the element.
            List<Association> retList = new List<Association>();
            try
            {
                if (!string.IsNullOrEmpty(strLBProjectId) && null != ReferencesRepoHelper.FindReference(strLBProjectId, referenceId))
                {

                    IAssociationsRepository assocRep = Engine.GetAssociationsRepository(strLBProjectId);
                    if (null != assocRep)
                    {
                        var findAssocs = assocRep.FindByExternalId(referenceId, strElementId);
                        if (null != findAssocs && findAssocs.Any<Association>())
                        {
                            retList.AddRange(findAssocs);
                        }


                        var grpRep = Engine.GetElementsGroupsRepository(strLBProjectId);
                        if (null != grpRep)
                        {
                            var findById = grpRep.FindByElemIdAndRefId(strElementId, referenceId);
                            if (null != findById && findById.Any<ElementsGroup>())
                            {
                                foreach (var grp in findById)
                                {
                                    var findExtGrpAssocs = assocRep.FindByExternalId(referenceId, grp.Id.ToString());
                                    if (null != findExtGrpAssocs && findExtGrpAssocs.Any<Association>())
                                    {
                                        var filterExtGrpAssocs = findExtGrpAssocs.Where(x => x.IsExternalGroup);
                                        if (null != filterExtGrpAssocs && filterExtGrpAssocs.Any<Association>())
                                        {
                                            retList.AddRange(filterExtGrpAssocs);
                                        }

                                    }

                                }

                            }
                           
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
            return retList;
        }
        /// <summary>
        /// Look inside any elements groups the association represents to derive the string unique IDs for the local
        /// and external elements.
        /// </summary>
        /// <param name="strLBProjectId">The ID of the open Lightbox project</param>
        /// <param name="assoc">The association to query</param>
        /// <param name="localIds">The output set of element IDs on the local side of the association</param>
        /// <param name="externalIds">The output set of element IDs on the external side of the association</param>
        public static void GetLocalAndExternalElementIdsFromAssociation(string strLBProjectId, Association assoc,
                                                                        out HashSet<string> localIds, out HashSet<string> externalIds)
        {
            // Both sets are created before the null check, so callers always get empty sets, never
            // null, even when assoc is null.
            localIds = new HashSet<string>();
            externalIds = new HashSet<string>();
            
            if (null != assoc)
            {
                if(!assoc.IsLocalGroup)
                {
                    // A non-group side holds one element id. A group side is filled from the group
                    // below.
                    localIds.Add(assoc.LocalId);
                }
                if(!assoc.IsExternalGroup)
                {
                    externalIds.Add(assoc.ExternalId);
                }
                if(assoc.IsLocalGroup || assoc.IsExternalGroup)
                {
                    var grpRep = Engine.GetElementsGroupsRepository(strLBProjectId);
                    if (null != grpRep)
                    {
                        if(assoc.IsLocalGroup)
                        {
                            // A group side must hold a numeric group row id. A non-numeric id
                            // makes int.Parse throw, and this method does not catch it.
                            int nLocalId = int.Parse(assoc.LocalId);
                            var grp = grpRep.FindByGroupId(nLocalId);

                            if(null != grp)
                            {
                                // This replaces the set instead of adding to it. If the group is
                                // not found, that side stays empty.
                                localIds = new HashSet<string>(grp.ElementIds);
                            }
                        }
                        if(assoc.IsExternalGroup)
                        {
                            int nExtId = int.Parse(assoc.ExternalId);
                            var grp = grpRep.FindByGroupId(nExtId);

                            if (null != grp)
                            {
                                externalIds = new HashSet<string>(grp.ElementIds);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If the string unique ID corresponds to an element that is represented inside the assocation either
        /// if its localId field or is inside an elements group it refers to, will return true, false otherwise.
        /// Must also pass in the reference Id of the reference it is part of in order to correctly determine
        /// whether the element ID is local.
        /// </summary>
        /// <param name="strLBProjectId">The ID of the open Lightbox project</param>
        /// <param name="assoc">The association object to query</param>
        /// <param name="strElementId">The string unique ID of the element</param>
        /// <param name="referenceId">The reference Id of the reference this element is in, used to determine if it
        /// is local or not, if -1 will be treated as external</param>
        /// <returns>true if this element is a local element in the association, false otherwise</returns>
        public static bool ElementIsLocalInAssociation(string strLBProjectId, Association assoc, string strElementId, int referenceId)
        {
            // Returns true only when the reference is the project's local reference. Any other
            // reference, including -1, gives false.
            bool bIsLocal = false;
            if (!string.IsNullOrEmpty(strLBProjectId) && assoc != null && !string.IsNullOrEmpty(strElementId) && null != ReferencesRepoHelper.FindReference(strLBProjectId, referenceId))
            {
                int nProjRefId = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);
                if (nProjRefId == referenceId)
                {
                    // as a precaution, make sure passed in value is the local one
                    // then we'll continue
                    if(!assoc.IsLocalGroup)
                    {
                        // simple check of ID fields
                        bIsLocal = (strElementId == assoc.LocalId);
                    }
                    else
                    {
                        // get the elements group for given id and make sure its a local one
                        // then check if the element is inside
                        var grpRep = Engine.GetElementsGroupsRepository(strLBProjectId);
                        if (null != grpRep)
                        {
                            // The group id comes from LocalId, and a non-numeric value throws,
                            // since there is no try block here.
                            int nGrpId = int.Parse(assoc.LocalId);
                            var grp = grpRep.FindByGroupId(nGrpId);
                            if(null != grp)
                            {
                                // The group must belong to the same reference as the element, so
                                // an equal id string from another model is not taken as local.
                                if (referenceId == grp.ReferenceId)
                                {
                                    bIsLocal = (null != grp.ElementIds  && grp.ElementIds.Contains(strElementId));
                                }
                            }
                        }
                    }
                }
            }
            return bIsLocal;
        }
        /// <summary>
        /// A check to see if this element is an external element in any way in the association. The reference Id
        /// passed in should be the reference the element resides in.
        /// </summary>
        /// <param name="strLBProjectId">The ID of the open Lightbox project</param>
        /// <param name="assoc">The association object to query</param>
        /// <param name="strElementId">The element id</param>
        /// <param name="referenceId">The reference Id of the model the element is in, cannot be -1 for this
        /// method, unless the reference id used corresponds to the one used for the local project.</param>
        /// <returns>true if this element is in an external way in the association, false otherwise.</returns>
        public static bool ElementIsExternalInAssociation(string strLBProjectId, Association assoc, string strElementId, int referenceId)
        {
            // Unlike the local check, the reference is never compared with the association's side.
            // Any existing reference is accepted, and group membership is tested without checking
            // the group's ReferenceId.
            bool bIsExternal = false;
            if (!string.IsNullOrEmpty(strLBProjectId) && assoc != null && !string.IsNullOrEmpty(strElementId) && null != ReferencesRepoHelper.FindReference(strLBProjectId, referenceId))
            {
                    if (!assoc.IsExternalGroup)
                    {
                        // simple check of ID fields
                        bIsExternal = (strElementId == assoc.ExternalId);
                    }
                    else
                    {
                        // get the elements group for given id
                        // then check if the element is inside
                        var grpRep = Engine.GetElementsGroupsRepository(strLBProjectId);
                        if (null != grpRep)
                        {
                            int nGrpId = int.Parse(assoc.ExternalId);
                            var grp = grpRep.FindByGroupId(nGrpId);
                            if (null != grp)
                            {
                                bIsExternal = (null != grp.ElementIds && grp.ElementIds.Contains(strElementId));
                            }
                        }
                    }
            }
            return bIsExternal;
        }

        /// <summary>
        /// For the given element Id and reference Id, find out which ElementsGroup represents that element if
        /// anywhere inside of the given association. Return its row id, else -1.
        /// </summary>
        /// <param name="strLBProjectId">The ID of the open Lightbox project</param>
        /// <param name="assoc">The association involved with the element.</param>
        /// <param name="strElementId">The string unique id of the element</param>
        /// <param name="referenceId">The reference id of the reference model the element is in</param>
        /// <returns>Returns the ElementsGroup row id if a group containing this element is represented in the 
        /// association object, or -1 otherwise.</returns>
        public static int ElementsGroupForElementInAssociation(string strLBProjectId, Association assoc, string strElementId, int referenceId)
        {
            // Stays -1 when no group of this reference holds the element, or when the association
            // does not point to such a group.
            int retval = -1;
            if (!string.IsNullOrEmpty(strLBProjectId) && assoc != null && !string.IsNullOrEmpty(strElementId) && null != ReferencesRepoHelper.FindReference(strLBProjectId, referenceId))
            {
                var grpRep = Engine.GetElementsGroupsRepository(strLBProjectId);
                if (null != grpRep)
                {
                    // This only acts as a gate. The list found here is not compared with the
                    // association's group id; the group is fetched again by id further down.
                    var found = grpRep.FindByElemIdAndRefId(strElementId, referenceId);
                    if(null != found && found.Any<ElementsGroup>())
                    {
                        // see if either assoc id refers to one of these
                        int nPotentialGrpId = -1;
                        ElementsGroup grp = null;
                        // The external side is checked first. When both sides are groups, the
                        // local group is never examined.
                        if(assoc.IsExternalGroup)
                        {
                            nPotentialGrpId = int.Parse(assoc.ExternalId);
                        }
                        else if(assoc.IsLocalGroup)
                        {
                            int localRef = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);
                            // The local group id is only taken when the element's reference is the
                            // local project reference.
                            if(localRef == referenceId)
                            {
                                nPotentialGrpId = int.Parse(assoc.LocalId);
                            }
                        }
                        if(nPotentialGrpId > -1)
                        {
                            // see if its health wrt the found elememtgroups
                            grp = grpRep.FindByGroupId(nPotentialGrpId);
                        }
                        // This check stands in for comparing against the found list. The group
                        // must match the reference and actually contain the element.
                        if (null != grp && grp.ReferenceId == referenceId && null != grp.ElementIds && grp.ElementIds.Contains(strElementId))
                        {
                            retval = grp.Id;
                        }
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// This method wraps the add method for Associations in the Lightbox Data Engine (which uses the IQueryable collection to add it)
        /// but this method also includes a check to make sure the LocalReferenceId for the project is created BEFORE adding the association.
        /// If this method cannot create the reference id for the local project, it will return null (this could also have to do with setting
        /// the Engine.ProjectId yet).
        /// </summary>
        /// <param name="strLBProjectId">The ID of the open Lightbox project</param>
        /// <param name="assoc">The association object to add</param>
        /// <returns>returns null if the local references id could not be found or created, or if the add method responded with nullll, retuns
        /// the inserted association with a valid row ID otherwise</returns>
        public static Association AddAssociation(string strLBProjectId, Association assoc)
        {
            // Stays null if the local reference row cannot be found or created, or if the
            // repository is missing. The association is then not stored.
            Association retAssoc = null;

            int nLocalRefId = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);
            // The local reference row must exist before the add, so it is created on demand the
            // first time.
            Reference found = ReferencesRepoHelper.FindReference(strLBProjectId, nLocalRefId);
            if(null == found)
            {
                found = ReferencesRepoHelper.AddReferenceForLocalProject(strLBProjectId);
            }

            if(null != found)
            {
                IAssociationsRepository assocRep = Engine.GetAssociationsRepository(strLBProjectId);
                if (null != assocRep)
                {
                    retAssoc = assocRep.Add(assoc);
                }
            }
            return retAssoc;
        }
    }
}
