/*
 * Generic repository contract: enumerable and disposable, with add, range add, remove, range
 * remove and update, plus events raised for additions, removals and modifications.
 */
using System;
using System.Collections.Generic;


namespace LightboxCore.Repository
{
    public class RepositoryModifiedEventArgs<T> : System.EventArgs
    {
        /// <summary>
        /// Holds the given list itself, not a copy, so handlers see exactly the list the raiser
        /// passed in.
        /// </summary>
        public IList<T> Entities { get; private set; }

        public RepositoryModifiedEventArgs( IList<T> entities )
        {
            Entities = entities;
        }
    }

    public class RepositoryEntityModifiedArgs<T> : System.EventArgs
    {
        /// <summary>
        /// Carries the entity both before and after a change, for handlers of EntitiesModified.
        /// </summary>
        public T oldEntity { get; private set; }
        public T newEntity { get; private set; }

        public RepositoryEntityModifiedArgs(T oldEntity, T newEntity)
        {
            this.oldEntity = oldEntity;
            this.newEntity = newEntity;
        }
    }

    public interface IRepository<T> : IDisposable, IEnumerable<T>
    {
        event EventHandler<RepositoryModifiedEventArgs<T>> EntitiesAdded;
        event EventHandler<RepositoryModifiedEventArgs<T>> EntitiesRemoved;
        event EventHandler<RepositoryEntityModifiedArgs<T>> EntitiesModified;

        /// <summary>
        /// Add returns the entity, while Remove and Update report success as a bool.
        /// </summary>
        T Add(T entity);

        void AddRange(IEnumerable<T> entities);

        bool Remove(T entity);

        void RemoveRange(IEnumerable<T> entities);

        bool Update(T entity);
    }
}
