using System;
using System.Configuration;
using LightboxCore.Client;
using LightboxCore.Repository;
using LightboxCore.Services;
using LightboxCore.Model;

namespace LightboxCore
{
    /// <summary>
    /// Static service locator. LightboxDataEngine must be set before any repository access, or
    /// GetRepository throws.
    /// </summary>
    public class Engine
    {
        public static IChangesTracker ChangesTracker { get; set; }

        /// <summary>
        /// This is an interface for getting external information like the local false color of a file.
        /// </summary>
        public static ILightboxClient Client { get; set; }

        public static IRulesManager RulesManager { get; set; }

        public static IRulesExecutor RulesExecutor { get; set; }
        
        //You normally don't need to touch this property
        internal static ILightboxDataEngine LightboxDataEngine { get; set; }

        /// <summary>
        /// This gets other generic repository object of type T (you need to specify) for a given 
        /// project id.
        /// </summary>
        /// <typeparam name="T">The Type associated with the desired interface IRepository
        /// that is registered inside this Lightbox project's Data Engine</typeparam>
        /// <param name="strLightboxProjectId">The ID of the open Lightbox project</param>
        public static IRepository<T> GetRepository<T>(string strLightboxProjectId)
        {
            // A blank project id throws here instead of returning null. The Get*Repository
            // wrappers pass that exception on to the caller.
            if (string.IsNullOrWhiteSpace(strLightboxProjectId))
            {
                throw new ArgumentException("Invalid project name.");
            }

            if (LightboxDataEngine != null)
            {
                return LightboxDataEngine.GetRepository<T>(strLightboxProjectId);
            }

            // A missing data engine is reported as a configuration error. It never comes back as a
            // null repository.
            throw new ConfigurationErrorsException(
                "Invalid configuration for required object: IRepositoryContext, configuration string: ");
        }
        /// <summary>
        /// Closes this Lightbox project inside the Lightbox Data Engine,
        /// causing any remaining pending transactions to be fully committed
        /// </summary>
        /// <param name="strLightboxProjectId">The ID of the open Lightbox project</param>
        public static void CloseProject(string strLightboxProjectId) 
        {
            // A blank id throws just as in GetRepository. A missing engine is quietly ignored
            // here.
            if (string.IsNullOrWhiteSpace(strLightboxProjectId))
            {
                throw new ArgumentException("Invalid project name.");
            }

            if (LightboxDataEngine != null)
            {
                LightboxDataEngine.CloseProject(strLightboxProjectId);
            }
        }

        #region convenience methods

        /// <summary>
        /// Convenience method for accessing the references repository inside the data engine
        /// </summary>
        /// <param name="strLightboxProjectId">The ID of the open Lightbox project</param>
        /// <returns>The IReferencesRepository interface or null if one was not found for this project</returns>
        public static IReferencesRepository GetReferencesRepository(string strLightboxProjectId)
        {
            // The "as" cast gives null when the registered repository does not implement the
            // specific interface.
            return GetRepository<Reference>(strLightboxProjectId) as IReferencesRepository;
        }
        /// <summary>
        /// Convenience method for accessing the Associations repository inside the data engine
        /// </summary>
        /// <param name="strLightboxProjectId">The ID of the open Lightbox project</param>
        /// <returns>The IAssociationsRepository interface or null if one was not found for this project</returns>
        public static IAssociationsRepository GetAssociationsRepository(string strLightboxProjectId)
        {
            return GetRepository<Association>(strLightboxProjectId) as IAssociationsRepository;
        }
        /// <summary>
        /// Convenience method for accessing the Rules Sets repository inside the data engine
        /// </summary>
        /// <param name="strLightboxProjectId">The ID of the open Lightbox project</param>
        /// <returns>The IRulesSetsRepository interface or null if one was not found for this project</returns>
        public static IRulesSetsRepository GetRulesSetRepository(string strLightboxProjectId)
        {
            return GetRepository<RulesSet>(strLightboxProjectId) as IRulesSetsRepository;
        }
        /// <summary>
        /// Convenience method for accessing the Changes repository inside the data engine
        /// </summary>
        /// <param name="strLightboxProjectId">The ID of the open Lightbox project</param>
        /// <returns>The IChangesRepository interface or null if one was not found for this project</returns>
        public static IChangesRepository GetChangesRepository(string strLightboxProjectId)
        {
            return GetRepository<ChangeInfo>(strLightboxProjectId) as IChangesRepository;
        }
        /// <summary>
        /// Convenience method for accessing the Elements Groups repository inside the data engine
        /// </summary>
        /// <param name="strLightboxProjectId">The ID of the open Lightbox project</param>
        /// <returns>The IElementsGroupsRepository interface or null if one was not found for this project</returns>
        public static IElementsGroupsRepository GetElementsGroupsRepository(string strLightboxProjectId)
        {
            return GetRepository<ElementsGroup>(strLightboxProjectId) as IElementsGroupsRepository;
        }
        #endregion

    }
}
