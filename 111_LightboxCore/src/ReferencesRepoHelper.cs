using System.Linq;
using LightboxCore.Model;
using LightboxCore.Repository;

namespace LightboxCore
{
    /// <summary>
    /// Helpers for the references table. A reference id below zero always means that no reference
    /// exists.
    /// </summary>
    public static class ReferencesRepoHelper
    {
        /// <summary>
        /// convenience method for adding the reference object for the local project. This method will first use the row id = 0 to see if the reference already
        /// exists in the Lightbox project and just return that if it is found in the current project.
        /// </summary>
        /// <param name="strLBProjectId">The ID of the open Lightbox project</param>
        /// <returns>The inserted reference object with id == 0 and project id and lineage id as the empty string, or null if it couldn't be found or created</returns>
        public static Reference AddReferenceForLocalProject(string strLBProjectId)
        {
            // This makes the call idempotent: when the local reference already exists, it is
            // returned and no second row is added.
            Reference added = ReferencesRepoHelper.FindReference(strLBProjectId, ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId));
            if(null == added)
            {
                IReferencesRepository refRepo = Engine.GetReferencesRepository(strLBProjectId);
                if (null != refRepo)
                {
                    // The local project reference is the one row with empty ProjectId and
                    // LineageId.
                    added = refRepo.Add(new Reference()
                    {
                        ProjectId = "", // the project model
                        LineageId = ""  // the lineage file for the project
                    });
                    if(null != added)
                    {
                        // A non-negative row id means the insert succeeded. Anything at -1 or
                        // below is reported as null.
                        if(added.Id <= -1)
                        {
                            added = null;
                        }
                    }
                }
            }
            return added;
        }
        /// <summary>
        /// convenience method for getting the row id of the local project, which should always = 0, but this method will use the
        /// reference repository for the currently open project rather than hardcoding.
        /// Make sure the engine object's Current Project Id has been set before calling, or this method will not do anything.
        /// </summary>
        /// <param name="strLBProjectId">The ID of the open Lightbox project</param>
        /// <returns>The row id of the local project reference, or -1 if no references repository was found</returns>
        public static int GetLocalProjectReferenceId(string strLBProjectId)
        {
            IReferencesRepository refRepo = Engine.GetReferencesRepository(strLBProjectId);
            if (null != refRepo)
            {
                return refRepo.GetLocalReferenceId();
            }
            // The -1 returned here makes FindReference return null, which is how every caller
            // detects a missing repository.
            return -1;
        }
        /// <summary>
        /// Convenience method for finding a Reference given a row id from the Lightbox references repository table.
        /// </summary>
        /// <param name="strLBProjectId">The ID of the open Lightbox project</param>
        /// <param name="referenceId">The row id of the object (not the project-provided external id)</param>
        /// <returns>The matching Reference object or null</returns>
        public static Reference FindReference(string strLBProjectId, int referenceId)
        {
            IReferencesRepository refRepo = Engine.GetReferencesRepository(strLBProjectId);
            if (null != refRepo)
            {
                // Negative ids are never looked up, so -1 stands for "no reference" throughout.
                if (referenceId > -1)
                {
                    return refRepo.FindById(referenceId);                
                }
            }
            return null;
        }

    }
}
