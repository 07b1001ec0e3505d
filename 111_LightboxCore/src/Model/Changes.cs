/*
 * Groups the ChangeInfo entries for one reference between two versions; -1 marks a reference or
 * version that is not set, which the parameterless constructor keeps.
 */
using System;
using System.Collections.Generic;

namespace LightboxCore.Model
{
    [Serializable()]
    public class Changes
    {        
        public int ReferenceId { get; set; } = -1;
        public int CurrentVersion { get; set; } = -1;
        public int PreviousVersion { get; set; } = -1;
        public List<ChangeInfo> ElementChanges { get; set; } = new List<ChangeInfo>();

        public Changes()
        {
        }

        public Changes(int nReferenceId, int nCurrVersion, int nPrevVersion)
        {
            ReferenceId = nReferenceId;
            CurrentVersion = nCurrVersion;
            PreviousVersion = nPrevVersion;
        }
    }
}
