/*
 * Groups the element ids, profile names and filer data needed to reverse a model-change increment.
 * Each collection starts empty, so a reader needs no null check unless a setter assigns null.
 */
using Autodesk.AdvanceSteel.ExternalDb;
using Autodesk.AdvanceSteel.Profiles;
using System;
using System.Collections.Generic;

namespace Autodesk.SteelConnectionsDB
{
    internal class SteelModelChangesIncrementInverse
    {
        /// <summary>
        /// Hash sets store each guid once, so recording the same id twice has no extra effect.
        /// </summary>
        internal HashSet<Guid> New2Add { get; set; } = new HashSet<Guid>();

        internal HashSet<Guid> Erase2Changed { get; set; } = new HashSet<Guid>();

        internal HashSet<Guid> Erase2Remove { get; set; } = new HashSet<Guid>();

        internal HashSet<Guid> Changed2Remove { get; set; } = new HashSet<Guid>();

        internal HashSet<Guid> New2Remove { get; set; } = new HashSet<Guid>();

        // profiles support
        internal Dictionary<string, ProfileType> Profiles2Restore { get; set; } = new Dictionary<string, ProfileType>();
        /// <summary>
        /// Profile names to drop, next to the dictionary above that maps names to the profile types
        /// to put back.
        /// </summary>
        internal HashSet<string> Profiles2Remove { get; set; } = new HashSet<string>();

        // filer data support
        internal Dictionary<Guid, FilerObjectSaveDescriptor> FilerData2Restore { get; set; } = new Dictionary<Guid, FilerObjectSaveDescriptor>();
        /// <summary>
        /// Filer data is undone in two ways: saved descriptors keyed by guid are restored, and ids
        /// in this set are removed.
        /// </summary>
        internal HashSet<Guid> FilerData2Remove { get; set; } = new HashSet<Guid>();
    }
}
