using System;
using System.Collections.Generic;
using System.Linq;

namespace LightboxCore.Model
{
    public interface IChangesFilter
    {
        bool Passes(ChangeInfo ci);
    }

    /// <summary>
    /// Accumulated change state for one reference since LastKnownVersion; elements are keyed by
    /// external id and each sits in at most one of the three sets.
    /// </summary>
    public class ChangesStatus
    {
        public int ReferenceId { get; set; }
        public int LastKnownVersion { get; set; }

        // Somewhat unconventionally, I'm using public variables here instead of the usual model with getters/setters.
        // Mainly since it is just an in-memory datatype with no issues to break anything inside.
        public Dictionary<string, ChangeInfo> DeletedElements = new Dictionary<string, ChangeInfo>();
        public HashSet<string> AddedElements = new HashSet<string>();
        public Dictionary<string, ChangeInfo> ModifiedElements = new Dictionary<string, ChangeInfo>();

        public ChangesStatus(int nReferenceId, int nLastKnownVersion)
        {
            ReferenceId = nReferenceId;
            LastKnownVersion = nLastKnownVersion;
        }

        /// <summary>
        /// The sets are new, but ChangeInfo values are shared with the source, so merging into a
        /// copy's modified entry also changes the original.
        /// </summary>
        public ChangesStatus Copy()
        {
            return new ChangesStatus(ReferenceId, LastKnownVersion)
                { 
                AddedElements = new HashSet<string>(AddedElements), 
                ModifiedElements = new Dictionary<string, ChangeInfo>(ModifiedElements), 
                DeletedElements = new Dictionary<string, ChangeInfo>(DeletedElements) };
        }

        /// <summary>
        /// Applies a batch only when it belongs to this reference and starts exactly at
        /// LastKnownVersion; otherwise nothing changes and false is returned. The result is true
        /// on success.
        /// </summary>
        public bool Merge(Changes moreChanges)
        {
            bool bRetVal = false;
            if (ReferenceId != moreChanges.ReferenceId)
                return false;
            if (LastKnownVersion != moreChanges.PreviousVersion)
                return false;

            foreach(var ei in moreChanges.ElementChanges)
            {
                switch (ei.ChangeType)
                {
                    // If it is present in Added or Modified sets, that should be removed.
                    case ChangeTypeEnum.ElementDeleted:
                        // An element added and deleted within the pending window vanishes
                        // entirely; only previously known elements are recorded as deleted. A
                        // second delete of the same id throws because Dictionary.Add rejects
                        // duplicates.
                        if (!AddedElements.Remove(ei.ExternalId))
                        {
                            ModifiedElements.Remove(ei.ExternalId);
                            DeletedElements.Add(ei.ExternalId, ei);
                        }
                        break;

                    case ChangeTypeEnum.ElementAdded:
                        // Duplicate adds are ignored by the set.
                        AddedElements.Add(ei.ExternalId);
                        break;

                    case ChangeTypeEnum.ElementModified:
                        {
                            // No need to modify elements that are in the Added (but not yet acknowledged) set.
                            if (!AddedElements.Contains(ei.ExternalId))
                            {
                                ChangeInfo existingCI;
                                // Repeated modifications fold into the first ChangeInfo object,
                                // which is shared with the batch that supplied it, so merging
                                // mutates that batch's entry.
                                if (ModifiedElements.TryGetValue(ei.ExternalId, out existingCI))
                                {
                                    existingCI.Merge(ei);
                                }
                                else
                                {
                                    ModifiedElements.Add(ei.ExternalId, ei);
                                }
                            }
                        }
                        break;
                }
            }

            // Advancing the version after the loop means the next batch must chain from
            // CurrentVersion, e.g. 5 to 7 then 7 to 9.
            LastKnownVersion = moreChanges.CurrentVersion;
            bRetVal = true;
            return bRetVal;
        }
        
        public bool IsNextVersion(string strCurrentVersion, string strOtherVersion)
        {
            return true;
        }
    }
}
