using LightboxCore.Model;
using System;
using System.Collections.Generic;


namespace LightboxCore.Repository
{
    /// <summary>
    /// Event data carrying a batch of entities that were added, updated or deleted together.
    /// </summary>
    public class RepositoryModifiedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// This is a collection of entities that were either Added, Updated, or Deleted in Lightbox.
        /// </summary>
        public IEnumerable<T> Entities { get; set; }
        public RepositoryModifiedEventArgs(IEnumerable<T> ents) 
            : base()
        {
            Entities = ents;
        }
    }

    /// <summary>
    /// Event data carrying the value of one entity before and after a change.
    /// </summary>
    public class RepositoryEntityModifiedArgs<T> : EventArgs
    {
        public T Old { get; set; }
        public T New { get; set; }

        public RepositoryEntityModifiedArgs(T oldValue, T newValue)
            : base()
        {
            Old = oldValue;
            New = newValue;
        }
    }
}
