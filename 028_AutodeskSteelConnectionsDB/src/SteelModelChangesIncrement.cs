/*
 * Records one batch of steel model edits as three sets of object ids (erased, changed and new),
 * together with captured object data and dynamic profile definitions, and carries that batch from
 * one document to another. Increments are built empty, from id lists, from a SteelModelChanges
 * record or from bytes. AddChanges folds later batches into one increment, while
 * CalculateInverseChanges and AddInverseChanges let an undo be replayed onto the merged result.
 * ResolveChanges runs on the source document to fill the object and profile data, GetBinaryData
 * serializes it, and SetFromBinaryData rebuilds it elsewhere. ApplyTo then erases, adds and
 * updates the objects in a target database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Autodesk.Revit.DB;
using Autodesk.AdvanceSteel.DocumentManagement;
using Document = Autodesk.Revit.DB.Document;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ExternalDb;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.Profiles;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Owns disposable object descriptors and profile types, so an instance should be disposed once
    /// it has been applied or serialized. After Dispose every collection is null, and the public
    /// set properties return null.
    /// </summary>
    class SteelModelChangesIncrement : IDisposable
    {
        /// <summary>
        /// Format version written as the first two bytes of GetBinaryData. SetFromBinaryData reads
        /// the profile section only above version 5 and skips a trailing id for version 7.
        /// </summary>
        private static ushort nsVersion = 8;

        /// <summary>
        /// Identity of the increment, serialized right after the version. The copy constructor and
        /// the byte reader carry it over, while the other constructors draw a fresh one.
        /// </summary>
        private Guid _incrementId = Guid.Empty;

        /// <summary>
        /// Changes identifier (GUID).
        /// </summary>
        internal Guid Id
        {
            get { return _incrementId; }
        }

        /// <summary>
        /// Changed items.
        /// </summary>
        internal HashSet<Guid> ChangedItems { get => _changedItems; }

        /// <summary>
        /// New items.
        /// </summary>
        internal HashSet<Guid> NewItems { get => _newItems; }

        /// <summary>
        /// Erased items.
        /// </summary>
        internal HashSet<Guid> ErasedItems { get => _erasedItems; }

        /// <summary>
        /// AddChanges keeps these sets apart: an id erased after being new vanishes entirely, and
        /// an erased id leaves the changed set.
        /// </summary>
        private HashSet<Guid> _changedItems;
        private HashSet<Guid> _newItems;
        private HashSet<Guid> _erasedItems;

        /// <summary>
        /// Captured object state keyed by object id. ResolveChanges fills it for every changed and
        /// new id, plus any resolved dependencies, and ApplyImpl reads it to add or update objects.
        /// </summary>
        private Dictionary<Guid, FilerObjectSaveDescriptor> _objectsData;

        // any new profile or modified one that is part of the increment
        private Dictionary<string, ProfileType> _profilesData;


        /// <summary>
        /// Initializes an empty increment.
        /// </summary>
        internal SteelModelChangesIncrement()
        {
            _incrementId = Guid.NewGuid();
            _changedItems = new HashSet<Guid>();
            _newItems = new HashSet<Guid>();
            _erasedItems = new HashSet<Guid>();
            _objectsData = new Dictionary<Guid, FilerObjectSaveDescriptor>();
            _profilesData = new Dictionary<string, ProfileType>();
        }

        /// <summary>
        /// Builds an increment for a list of new objects.
        /// </summary>
        /// <param name="newIds">Collection of new objects</param>
        internal SteelModelChangesIncrement(IEnumerable<Guid> newIds)
        {
            _incrementId = Guid.NewGuid();
            _changedItems = new HashSet<Guid>();
            // Duplicates in newIds collapse into one entry in the set.
            _newItems = new HashSet<Guid>(newIds);
            _erasedItems = new HashSet<Guid>();
            _objectsData = new Dictionary<Guid, FilerObjectSaveDescriptor>();
            _profilesData = new Dictionary<string, ProfileType>();

            // The empty id is dropped, so it never reaches ResolveChanges or the serialized new-id
            // list.
            _newItems.Remove(System.Guid.Empty);
        }

        /// <summary>
        /// Initializes the increment from other one (copy constructor).
        /// </summary>
        /// <param name="other"></param>
        internal SteelModelChangesIncrement(SteelModelChangesIncrement other)
        {
            // A null source yields an empty increment with a fresh id instead of throwing.
            if (other != null)
            {
                // The copy keeps the same id as the source. Its id sets and maps are new
                // containers, so adding or removing entries in one increment does not affect the
                // other.
                _incrementId = other._incrementId;
                _changedItems = new HashSet<Guid>(other._changedItems);
                _newItems = new HashSet<Guid>(other._newItems);
                _erasedItems = new HashSet<Guid>(other._erasedItems);
                _objectsData = new Dictionary<Guid, FilerObjectSaveDescriptor>(other._objectsData);
                _profilesData = new Dictionary<string, ProfileType>(other._profilesData);
            }
            else
            {
                _incrementId = Guid.NewGuid();
                _changedItems = new HashSet<Guid>();
                _newItems = new HashSet<Guid>();
                _erasedItems = new HashSet<Guid>();
                _objectsData = new Dictionary<Guid, FilerObjectSaveDescriptor>();
                _profilesData = new Dictionary<string, ProfileType>();
            }
        }

        /// <summary>
        /// Initializes the increment from modifications.
        /// </summary>
        /// <param name="emc"></param>
        internal SteelModelChangesIncrement(SteelModelChanges emc)
        {
            _incrementId = Guid.NewGuid();
            // Normalize is called on emc before the values of its ChangedItems, NewItems and
            // ErasedItems are copied. Object and profile data start empty until ResolveChanges
            // runs.
            emc.Normalize();
            _changedItems = new HashSet<Guid>(emc.ChangedItems.Values);
            _newItems = new HashSet<Guid>(emc.NewItems.Values);
            _erasedItems = new HashSet<Guid>(emc.ErasedItems.Values);
            _objectsData = new Dictionary<Guid, FilerObjectSaveDescriptor>();
            _profilesData = new Dictionary<string, ProfileType>();
        }

        /// <summary>
        /// Initializes the increment from binary data.
        /// </summary>
        /// <param name="buff">Components that make the increment.</param>
        internal SteelModelChangesIncrement(byte[] buff)
        {
            // SetFromBinaryData assigns every field, including the id, which is read from the
            // buffer or freshly generated when buff is null.
            SetFromBinaryData(buff);
        }

        /// <summary>
        /// Builds the buckets that AddInverseChanges needs to take moreChanges back out of an
        /// increment that already merged it. Each bucket is chosen by comparing moreChanges with
        /// the earlier state.
        /// </summary>
        internal static SteelModelChangesIncrementInverse CalculateInverseChanges(
            SteelModelChangesIncrement initialState, SteelModelChangesIncrement moreChanges)
        {
            SteelModelChangesIncrementInverse inv = new SteelModelChangesIncrementInverse();
            
            // restore erased
            foreach (Guid erasedId in moreChanges._erasedItems)
            {
                // initialState is read as the increment before moreChanges was merged into it, and
                // a null initialState treats every id as untouched before. Example: initial
                // new={A}, changed={B}, and moreChanges erases A, B and C. AddChanges makes A
                // vanish, moves B from changed to erased and adds C to erased. Here A goes to
                // New2Add, B to Erase2Changed and C to Erase2Remove, which AddInverseChanges turns
                // back into new={A}, changed={B} and an empty erased set.
                if (initialState != null && initialState._newItems.Contains(erasedId))
                {
                    inv.New2Add.Add(erasedId);
                }
                else if (initialState != null && initialState._changedItems.Contains(erasedId))
                {
                    inv.Erase2Changed.Add(erasedId);
                }
                else
                {
                    inv.Erase2Remove.Add(erasedId);
                }
            }

            // restore changed
            foreach (Guid changedId in moreChanges._changedItems)
            {
                // An id that was already new or changed in the initial state did not enter the
                // changed set through moreChanges, so the undo leaves it there.
                if (initialState != null && initialState._newItems.Contains(changedId))
                {
                    continue;
                }
                else if (initialState != null && initialState._changedItems.Contains(changedId))
                {
                    continue;
                }

                inv.Changed2Remove.Add(changedId);
            }

            // remove new
            inv.New2Remove.UnionWith(moreChanges._newItems);

            // restore profiles
            foreach (var profile in moreChanges._profilesData)
            {
                // A profile or object description that moreChanges overwrote gets its earlier
                // value back. One that moreChanges introduced is removed.
                if (initialState != null && initialState._profilesData.ContainsKey(profile.Key))
                {
                    inv.Profiles2Restore.Add(profile.Key, initialState._profilesData[profile.Key]);
                }
                else
                {
                    inv.Profiles2Remove.Add(profile.Key);
                }
            }

            // restore filer data
            foreach (KeyValuePair<Guid, FilerObjectSaveDescriptor> p in moreChanges._objectsData)
            {
                if (initialState != null && initialState._objectsData.ContainsKey(p.Key))
                {
                    inv.FilerData2Restore.Add(p.Key, initialState._objectsData[p.Key]);
                }
                else
                {
                    inv.FilerData2Remove.Add(p.Key);
                }
            }

            return inv;
        }

        /// <summary>
        /// Modifies this increment to reflect an undo operation as if it was done on the DB.
        /// </summary>
        /// <param name="moreChanges">The result of undo, previously calculated using CalculateInverseChanges.</param>
        internal void AddInverseChanges(SteelModelChangesIncrementInverse moreChanges)
        {
            // Applies the inverse buckets in a fixed order. Each assert checks that the increment
            // is in the state the inverse was computed against, so applying the same inverse
            // twice, or one computed from another pair of increments, fires them.
            if (moreChanges != null)
            {
                // remove new
                foreach (var i in moreChanges.New2Remove)
                {
                    SCAssert.Assert(_newItems.Contains(i), "Logic error - undo operation potential failure");
                    _newItems.Remove(i);
                }

                // restore new
                foreach (var i in moreChanges.New2Add)
                {
                    SCAssert.Assert(!_newItems.Contains(i), "Logic error - undo operation potential failure");
                    _newItems.Add(i);
                }

                // remove changed
                foreach (var i in moreChanges.Changed2Remove)
                {
                    SCAssert.Assert(_changedItems.Contains(i), "Logic error - undo operation potential failure");
                    _changedItems.Remove(i);
                }

                // restore back changed from erased
                foreach (var i in moreChanges.Erase2Changed)
                {
                    // Erased ids that were changed before the undone step move back to the changed
                    // set, which keeps the three sets disjoint.
                    SCAssert.Assert(_erasedItems.Contains(i), "Logic error - undo operation potential failure");
                    SCAssert.Assert(!_changedItems.Contains(i), "Logic error - undo operation potential failure");
                    _erasedItems.Remove(i);
                    _changedItems.Add(i);
                }

                // restore back from erased
                foreach (var i in moreChanges.Erase2Remove)
                {
                    SCAssert.Assert(_erasedItems.Contains(i), "Logic error - undo operation potential failure");
                    _erasedItems.Remove(i);
                }

                // remove profiles
                foreach (var profile in moreChanges.Profiles2Remove)
                {
                    SCAssert.Assert(_profilesData.ContainsKey(profile), "Logic error - undo operation potential failure");
                    _profilesData.Remove(profile);
                }

                // restore profile data
                foreach (var profile in moreChanges.Profiles2Restore)
                {
                    SCAssert.Assert(
                        _profilesData.ContainsKey(profile.Key),
                        "Logic error - undo operation potential failure");

                    // These entries existed in the initial state, so they are replaced with the
                    // value captured before the undone step rather than removed.
                    _profilesData[profile.Key] = profile.Value;
                }

                // remove filer data
                foreach (var id in moreChanges.FilerData2Remove)
                {
                    SCAssert.Assert(_objectsData.ContainsKey(id), "Logic error - undo operation potential failure");
                    _objectsData.Remove(id);
                }

                // restore back filer data
                foreach (var id_desc in moreChanges.FilerData2Restore)
                {
                    SCAssert.Assert(
                        _objectsData.ContainsKey(id_desc.Key),
                        "Logic error - undo operation potential failure");

                    _objectsData[id_desc.Key] = id_desc.Value;
                }
            }
        }

        /// <summary>
        /// Addition of new changes to an existing increment.
        /// </summary>
        /// <param name="moreChanges">New changes.</param>
        internal void AddChanges(SteelModelChangesIncrement moreChanges)
        {
            // A null moreChanges leaves the increment untouched. Erasures are merged first, then
            // changes, then new ids, so the sets describe the combined effect relative to the
            // state before this increment.
            if (moreChanges != null)
            {
                foreach (var erasedId in moreChanges._erasedItems)
                {
                    // An object created inside this increment and then erased nets out to nothing,
                    // so it is only dropped from the new set. Any other erased id leaves the
                    // changed set and joins the erased set.
                    if (!_newItems.Remove(erasedId))
                    {
                        _changedItems.Remove(erasedId);
                        _erasedItems.Add(erasedId);
                    }
                }

                foreach (var changedId in moreChanges._changedItems)
                {
                    // A change to an object that is still new here adds nothing, because new ids
                    // are resolved and applied with their full data anyway.
                    if (_newItems.Contains(changedId))
                    {
                        continue;
                    }
                    else if (_erasedItems.Contains(changedId))
                    {
                        // Changing an object this increment already erased is reported through the
                        // assert, and the id is not added to the changed set.
                        SCAssert.Assert(false, "Logic error - object modified after being erased");
                    }
                    else
                    {
                        _changedItems.Add(changedId);
                    }
                }

                _newItems.UnionWith(moreChanges._newItems);

                foreach (var profileData in moreChanges._profilesData)
                {
                    // For the same key, the later profile and object data replace the earlier
                    // data.
                    _profilesData[profileData.Key] = profileData.Value;
                }

                foreach (var objData in moreChanges._objectsData)
                {
                    _objectsData[objData.Key] = objData.Value;
                }
            }
        }

        internal void AddChanges(SteelModelChanges moreChanges)
        {
            // The temporary increment's own id is discarded. Only its id sets are merged, since
            // its object and profile maps are empty.
            AddChanges(new SteelModelChangesIncrement(moreChanges));
        }

        /// <summary>
        /// Returns the size in bytes of this increment,
        /// needed for work-sharing in blobs.
        /// </summary>
        /// <returns></returns>
        internal virtual Int32 GetNumBytes()
        {
            // Counts the fixed header, 16 bytes per id and each descriptor's own size. Example: 1
            // erased, 2 changed, 0 new ids and no descriptors give 2 + 16 + 12 + 16 + 32 + 4 + 4 =
            // 86 bytes. Profile bytes are not counted here; GetBinaryData adds them after
            // serializing the profiles.
            Int32 bytesCount = 0;
            bytesCount += 2; // nsVersion
            bytesCount += 16; // change id
            bytesCount += 12; // array sizes (erased, changed, new)
            bytesCount += _erasedItems.Count * 16;
            bytesCount += _changedItems.Count * 16;
            bytesCount += _newItems.Count * 16;

            bytesCount += 4; // _objectsData.Count
            foreach (var o in _objectsData.Values)
            {
                bytesCount += o.GetNumBytes();
            }

            bytesCount += 4; // profile data count
            return bytesCount;
        }

        /// <summary>
        /// Returns true only if this item has modifications stored.
        /// </summary>
        internal Boolean AnyChanges()
        {
            // Only the id sets count, so profile or object data alone does not make an increment
            // serialize or apply.
            return _erasedItems.Count > 0 || _changedItems.Count > 0 || _newItems.Count > 0;
        }

        /// <summary>
        /// Get changes as a sequence of bytes.
        /// </summary>
        /// <returns></returns>
        internal virtual byte[] GetBinaryData()
        {
            // Returns null, not an empty array, when AnyChanges is false, even if profile or
            // object data are present.
            byte[] buffOut = null;
            if (AnyChanges())
            {
                Int32 numBytes = GetNumBytes();

                // Profiles are serialized into a scratch stream first, because their size is only
                // known after writing.
                MemoryStream xprofstr = new MemoryStream();

                foreach (var profileData in _profilesData.Values)
                {
                    profileData.SaveTo(xprofstr);
                }

                // GetBuffer can return an array longer than the written data, so the stream
                // position, not the buffer length, gives the byte count copied below.
                var buffProfiles = xprofstr.GetBuffer();
                var xprofSize = xprofstr.Position;
                SCAssert.Assert(xprofSize < Int32.MaxValue, "Writing too much data");
                numBytes += (Int32)xprofSize;

                // The output array is sized exactly. A MemoryStream over a fixed array cannot
                // grow, so a descriptor that writes more than its GetNumBytes reported makes Write
                // throw.
                buffOut = new Byte[numBytes];
                MemoryStream ms = new MemoryStream(buffOut, true);

                // Layout: version, increment id, the count-prefixed erased, changed and new id
                // lists, the count-prefixed descriptors, then the profile count followed by the
                // profile bytes. Integers go through BitConverter, so they are in the machine's
                // byte order.
                ms.Write(BitConverter.GetBytes(nsVersion), 0, 2);
                var buff = _incrementId.ToByteArray();
                ms.Write(buff, 0, 16);

                ms.Write(BitConverter.GetBytes(_erasedItems.Count), 0, 4);
                foreach (var id in _erasedItems)
                {
                    ms.Write(id.ToByteArray(), 0, 16);
                }

                ms.Write(BitConverter.GetBytes(_changedItems.Count), 0, 4);
                foreach (var id in _changedItems)
                {
                    ms.Write(id.ToByteArray(), 0, 16);
                }

                ms.Write(BitConverter.GetBytes(_newItems.Count), 0, 4);
                foreach (var id in _newItems)
                {
                    ms.Write(id.ToByteArray(), 0, 16);
                }

                ms.Write(BitConverter.GetBytes(_objectsData.Count), 0, 4);
                foreach (var o in _objectsData.Values)
                {
                    o.SaveTo(ms);
                }

                // The profile count is written just before the prebuilt profile bytes, in the
                // order SetFromBinaryData reads them.
                ms.Write(BitConverter.GetBytes(_profilesData.Count), 0, 4);
                ms.Write(buffProfiles, 0, (int)xprofSize);
            }

            return buffOut;
        }

        /// <summary>
        /// Replaces the whole state: the id sets and profiles are reset, and both branches below
        /// rebuild the object map. curPos is the authoritative read offset, and the stream xstr is
        /// kept in step with it for the parts that parse themselves.
        /// </summary>
        internal void SetFromBinaryData(byte[] buff)
        {
            _changedItems = new HashSet<Guid>();
            _newItems = new HashSet<Guid>();
            _erasedItems = new HashSet<Guid>();
            _profilesData = new Dictionary<string, ProfileType>();

            if (null != buff)
            {
                Int32 curPos = 0;

                UInt16 intVersion = BitConverter.ToUInt16(buff, curPos);
                curPos += (Int32)sizeof(UInt16);

                // A version newer than nsVersion is reported by the assert, but reading continues
                // with this layout.
                SCAssert.Assert(intVersion <= nsVersion, "Bad model increment version");

                // One 16-byte scratch array serves every id. new Guid copies its bytes, so the
                // array can be refilled for the next id.
                byte[] idByteBuff = new byte[16];
                System.Array.Copy(buff, curPos, idByteBuff, 0, 16);
                curPos += 16;
                _incrementId = new Guid(idByteBuff);

                Int32 erasedCount = BitConverter.ToInt32(buff, curPos);
                curPos += 4;
                for (int i = 0; i < erasedCount; i++)
                {
                    System.Array.Copy(buff, curPos, idByteBuff, 0, 16);
                    curPos += 16;
                    _erasedItems.Add(new Guid(idByteBuff));
                }

                Int32 changedCount = BitConverter.ToInt32(buff, curPos);
                curPos += 4;
                for (int i = 0; i < changedCount; i++)
                {
                    System.Array.Copy(buff, curPos, idByteBuff, 0, 16);
                    curPos += 16;
                    _changedItems.Add(new Guid(idByteBuff));
                }

                Int32 newCount = BitConverter.ToInt32(buff, curPos);
                curPos += 4;
                for (int i = 0; i < newCount; i++)
                {
                    System.Array.Copy(buff, curPos, idByteBuff, 0, 16);
                    curPos += 16;
                    _newItems.Add(new Guid(idByteBuff));
                }

                Int32 objectsCount = BitConverter.ToInt32(buff, curPos);
                curPos += 4;
                // The stream wraps the same buffer read-only. Each descriptor reads itself from it
                // and reports how many bytes it consumed, so curPos advances by the same amount.
                MemoryStream xstr = new MemoryStream(buff, false);
                xstr.Position = curPos;
                _objectsData = new Dictionary<Guid, FilerObjectSaveDescriptor>(objectsCount);
                for (int i = 0; i < objectsCount; i++)
                {
                    FilerObjectSaveDescriptor foDesc = new FilerObjectSaveDescriptor();
                    // for skip
                    Int32 readSize = 0;

                    bool okRead = foDesc.LoadFrom(xstr, ref readSize);
                    SCAssert.Assert(okRead, "Error reading filer object data");
                    curPos += readSize;
                    // A duplicate descriptor id in the buffer makes Dictionary.Add throw.
                    _objectsData.Add(foDesc.Id, foDesc);
                }

                // profiles info
                if (intVersion > 5)
                {
                    // Profile data exists only from version 6 on; older buffers end after the
                    // descriptors. The stream is repositioned from curPos before the profiles are
                    // read.
                    Int32 profilesCount = BitConverter.ToInt32(buff, curPos);
                    curPos += 4;
                    xstr.Position = curPos;

                    for (int i = 0; i < profilesCount; i++)
                    {
                        Int32 readSize = 0;
                        ProfileType asProf = ProfileType.LoadFrom(xstr, out readSize);
                        curPos += readSize;
                        if (null != asProf)
                        {
                            // Profiles are keyed by InternalName, the same key GetObjectData uses
                            // when it captures them.
                            _profilesData.Add(asProf.InternalName, asProf);
                        }
                        else
                        {
                            SCAssert.Assert(false, "Error building AS (dynamic) profile");
                        }
                    }
                }

                // A version 7 buffer may carry an extra 16-byte id after the profiles. It is
                // skipped only when at least 16 bytes remain, so a version 7 buffer without it
                // still parses.
                if (intVersion < 8 && intVersion > 6 && buff.Length > curPos && buff.Length - curPos > 15)
                {
                    // skip a trailing 16 bytes GUID
                    curPos += 16;
                }

                // Every byte must have been consumed; a leftover or a shortfall means the layout
                // did not match the version.
                SCAssert.Assert(buff.Length == curPos, "Error reading increment");
            }
            else
            {
                // A null buffer yields an empty increment with a fresh id.
                _incrementId = Guid.NewGuid();
                _objectsData = new Dictionary<Guid, FilerObjectSaveDescriptor>();
            }
        }

        /// <summary>
        /// Acquires the object data of the changed and new items from the given document.
        /// </summary>
        /// <param name="doc">The Revit document to operate on.</param>
        /// <param name="bAutoResolveDependencies">Also acquire the data of dependent objects and add them as new.</param>
        internal void ResolveChanges(Document doc, bool bAutoResolveDependencies = false)
        {
            // Object data is captured again from scratch on each call, dropping earlier
            // descriptors. Profile data is kept and only added to.
            _objectsData = new Dictionary<Guid, FilerObjectSaveDescriptor>();

            SteelAttDocument attachs = SteelModelManager.Instance.GetAttachments(doc);
            if (null != attachs)
            {
                // Reading happens inside a FabricationReadOnlyTransaction on doc, which ends with
                // the using block.
                using (new FabricationReadOnlyTransaction(doc))
                {
                    RvtExtLink rel = attachs.RevitLink;
                    if (null != rel)
                    {
                        // A null set tells GetObjectData not to follow dependencies. A non-null
                        // set collects every dependency id found.
                        HashSet<Guid> dependencies = null;
                        if (bAutoResolveDependencies)
                        {
                            dependencies = new HashSet<Guid>();
                        }

                        // Changed ids are resolved before new ids, and each must produce exactly
                        // one descriptor, which the next assert checks by comparing counts.
                        foreach (var changedId in _changedItems)
                        {
                            GetObjectData(changedId, rel, dependencies);
                        }

                        SCAssert.Assert(_changedItems.Count == _objectsData.Count, "Changed items were not properly resolved");

                        if (null != dependencies)
                        {
                            // Dependencies found while resolving changed objects would still be
                            // merged into the new set below, and this assert flags that case.
                            SCAssert.Assert(dependencies.Count == 0, "Dependencies acquired for changed objects could lead to problems");
                        }

                        foreach (var newId in _newItems)
                        {
                            GetObjectData(newId, rel, dependencies);
                        }

                        if (null != dependencies)
                        {
                            // Collected dependencies become new items, so ApplyImpl sends them to
                            // the target together with the other new objects.
                            _newItems.UnionWith(dependencies);
                        }

                        // Example: new = {X}, where X is an atomic element whose connection C
                        // drives a passive object P with rule set R and rule Q. With dependencies
                        // on, descriptors for X, C, P, R and Q are captured, new grows to five
                        // ids, and the check 5 + 0 == 5 holds.
                        SCAssert.Assert(_newItems.Count + _changedItems.Count == _objectsData.Count, "New items were not properly resolved");
                    }
                    else
                    {
                        SCAssert.Assert(false, "Cannot get rvt id - we may fail to sync this change later");
                    }
                }
            }
        }

        /// <summary>
        /// Adds a rule parameter set as a dependency unless its id is already new, changed or
        /// captured, which also stops repeated visits through shared sets. dependencies must not be
        /// null; GetObjectData calls these helpers only when it is set.
        /// </summary>
        private void GetRuleParameterSetData(RuleParameterSet rps, RvtExtLink rel, HashSet<Guid> dependencies)
        {
            Guid guid = rps.GetUniqueId();
            if (!(_newItems.Contains(guid) || _changedItems.Contains(guid) || _objectsData.ContainsKey(guid)))
            {
                SCAssert.Assert(Guid.Empty != guid, "Rule parameter set has bad uid");
                SCAssert.Assert(!_erasedItems.Contains(guid), "Object depends on deleted rule parameter set");

                FilerObjectSaveDescriptor foDesc = new FilerObjectSaveDescriptor(rps, rel.ExtUidDictionary);
                _objectsData[guid] = foDesc;
                dependencies.Add(guid);
            }
        }

        /// <summary>
        /// Follows the same pattern as GetRuleParameterSetData, except that a null rule is allowed
        /// and ignored.
        /// </summary>
        private void GetConstructionRuleData(ConstructionRule cr, RvtExtLink rel, HashSet<Guid> dependencies)
        {
            if (null != cr)
            {
                Guid guid = cr.GetUniqueId();
                if (!(_newItems.Contains(guid) || _changedItems.Contains(guid) || _objectsData.ContainsKey(guid)))
                {
                    SCAssert.Assert(Guid.Empty != guid, "Construction rule has bad uid");
                    SCAssert.Assert(!_erasedItems.Contains(guid), "Object depends on deleted construction rule");

                    FilerObjectSaveDescriptor foDesc = new FilerObjectSaveDescriptor(cr, rel.ExtUidDictionary);
                    SCAssert.Assert(Guid.Empty != foDesc.Id, "Incorrect object data acquired for work-sharing");
                    _objectsData[guid] = foDesc;
                    dependencies.Add(guid);
                }
            }
        }

        /// <summary>
        /// Captures a passive construction object, then its parameter set and rule. The object is
        /// recorded before recursing, so a second path to it stops at the guard.
        /// </summary>
        private void GetPassConObjData(PassiveConstructionObject pco, RvtExtLink rel, HashSet<Guid> dependencies)
        {
            Guid guid = pco.GetUniqueId();
            if (!(_newItems.Contains(guid) || _changedItems.Contains(guid) || _objectsData.ContainsKey(guid)))
            {
                SCAssert.Assert(Guid.Empty != guid, "Pass conn obj has bad uid");
                SCAssert.Assert(!_erasedItems.Contains(guid), "Object depends on deleted passive construction object");

                FilerObjectSaveDescriptor foDesc = new FilerObjectSaveDescriptor(pco, rel.ExtUidDictionary);
                _objectsData[guid] = foDesc;
                dependencies.Add(guid);

                GetRuleParameterSetData(pco.ParameterSet, rel, dependencies);
                GetConstructionRuleData(pco.Rule, rel, dependencies);
            }
        }

        /// <summary>
        /// Captures a connection and every non-null passive object it drives; each of those in turn
        /// pulls in its parameter set and rule.
        /// </summary>
        private void GetConnectionData(Connection conn, RvtExtLink rel, HashSet<Guid> dependencies)
        {
            Guid guid = conn.GetUniqueId();
            if (!(_newItems.Contains(guid) || _changedItems.Contains(guid) || _objectsData.ContainsKey(guid)))
            {
                SCAssert.Assert(Guid.Empty != guid, "Rule parameter set has bad uid");
                SCAssert.Assert(!_erasedItems.Contains(guid), "Object depends on deleted connection");

                FilerObjectSaveDescriptor foDesc = new FilerObjectSaveDescriptor(conn, rel.ExtUidDictionary);
                _objectsData[guid] = foDesc;
                dependencies.Add(guid);

                int pascocount = conn.NumberOfDrivenConObj;
                for (int i = 0; i < pascocount; i++)
                {
                    PassiveConstructionObject pco = conn.GetDrivenConObj(i);
                    if (null != pco)
                    {
                        GetPassConObjData(pco, rel, dependencies);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the object through its external handle and stores its descriptor under uid,
        /// overwriting any descriptor an earlier dependency walk stored. It also captures the
        /// beam's profile when that profile is dynamic. A blank handle asserts; a handle whose
        /// object is not found adds nothing, which ResolveChanges then reports through its count
        /// asserts.
        /// </summary>
        private void GetObjectData(Guid uid, RvtExtLink rel, HashSet<Guid> dependencies)
        {
            string extHandler = rel.GetExtHandle(uid);
            if (!String.IsNullOrWhiteSpace(extHandler))
            {
                FilerObject fo = FilerObject.GetFilerObjectByHandle(extHandler);
                if (null != fo)
                {
                    FilerObjectSaveDescriptor foDesc = new FilerObjectSaveDescriptor(fo, rel.ExtUidDictionary);
                    _objectsData[uid] = foDesc;

                    // beams have profile
                    Beam beam = fo as Beam;
                    if (null != beam)
                    {
                        var prof = beam.GetProfType();
                        // Only dynamic profiles travel with the increment, and the first captured
                        // definition for a name is kept.
                        if (prof.IsDynamic)
                        {
                            var profName = prof.InternalName;
                            if (!_profilesData.ContainsKey(profName))
                            {
                                _profilesData.Add(profName, prof);
                            }
                        }
                    }

                    // Dependency walking: a passive object pulls in its parameter set and rule,
                    // while an atomic element pulls in its owning connection and everything that
                    // connection drives.
                    if (null != dependencies)
                    {
                        // Rule parameter sets and construction rules are RAD only known to ACS
                        // We need to handle this explicitly
                        ConstructionElement ce = fo as ConstructionElement;
                        if (null != ce)
                        {
                            PassiveConstructionObject pce = ce as PassiveConstructionObject;
                            if (null != pce)
                            {
                                GetRuleParameterSetData(pce.ParameterSet, rel, dependencies);
                                GetConstructionRuleData(pce.Rule, rel, dependencies);
                            }
                            else
                            {
                                AtomicElement ae = ce as AtomicElement;
                                if (null != ae)
                                {
                                    Connection conn = ae.GetConnection();
                                    if (null != conn)
                                    {
                                        GetConnectionData(conn, rel, dependencies);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                SCAssert.Assert(false, "Work-sharing: object data is missing");
            }
        }

        /// <summary>
        /// Applies the steps in a fixed order: register dynamic profiles, erase objects, add new
        /// objects, then update changed ones. Profiles are registered before any object that may
        /// refer to them is created or updated.
        /// </summary>
        private void ApplyImpl(UidDictionary asDict)
        {
            bool bDictDirty = false;

            // add missing profiles here
            foreach (var profTypeData in _profilesData.Values)
            {
                ProfilesManager.RegisterDynamic(profTypeData);
            }

            foreach (var eraseObjId in _erasedItems)
            {
                string asHandle = asDict.GetHandle(eraseObjId);
                if (!string.IsNullOrWhiteSpace(asHandle))
                {
                    FilerObject objErase = FilerObject.GetFilerObjectByHandle(asHandle);
                    if (null != objErase)
                    {
                        // SkipEraseEnvironment is set only for the duration of DelFromDb and then
                        // restored to its previous value.
                        Boolean bSkipOldERase = objErase.SkipEraseEnvironment;
                        objErase.SkipEraseEnvironment = true;
                        objErase.DelFromDb();
                        objErase.SkipEraseEnvironment = bSkipOldERase;

                        // Only erasures mark the uid dictionary dirty here. An erased id with no
                        // handle asserts, and a handle with no object is skipped.
                        bDictDirty = true;
                    }
                }
                else
                {
                    SCAssert.Assert(false, "Failed to erase needed object");
                }
            }

            // Adds and updates go through ASModelProxy, which is disposed at the end of the using
            // block.
            using (ASModelProxy db = new ASModelProxy(asDict))
            {
                if (_newItems.Count > 0 && null != _objectsData)
                {
                    List<FilerObjectSaveDescriptor> asObjsList = new List<FilerObjectSaveDescriptor>(_objectsData.Count);
                    // Each new id needs a captured descriptor. A missing one asserts, and that
                    // object is left out of the batch.
                    foreach (var u in _newItems)
                    {
                        FilerObjectSaveDescriptor foDescr;
                        if (_objectsData.TryGetValue(u, out foDescr))
                        {
                            asObjsList.Add(foDescr);
                        }
                        else
                        {
                            SCAssert.Assert(false, "Cannot add new object - object data is missing");
                        }
                    }

                    db.AddNewObjects(asObjsList);
                }

                if (_changedItems.Count > 0 && null != _objectsData)
                {
                    List<FilerObjectSaveDescriptor> asObjsList = new List<FilerObjectSaveDescriptor>(_objectsData.Count);
                    foreach (var u in _changedItems)
                    {
                        FilerObjectSaveDescriptor foDescr;
                        if (_objectsData.TryGetValue(u, out foDescr))
                        {
                            asObjsList.Add(foDescr);
                        }
                        else
                        {
                            SCAssert.Assert(false, "Cannot apply change - object data is missing");
                        }
                    }

                    db.UpdateObjects(asObjsList);
                }
            }

            if (bDictDirty)
            {
                asDict.SetDirty();
            }
        }

        /// <summary>
        /// Apply the increment to a DB.
        /// </summary>
        /// <param name="attachments">Attachments which can be the source or destination of this increment.</param>
        /// <returns></returns>
        internal Boolean ApplyTo(SteelAttDocument attachments)
        {
            // Always returns true. Nothing is applied when there are no id changes, or when
            // attachments, its database or the uid dictionary is null.
            Boolean bRet = true;

            if (!AnyChanges())
            {
                return bRet;
            }

            if (null != attachments && null != attachments.Db)
            {
                var asDict = attachments.Db.getUidDictionary();
                if (null != asDict)
                {
                    // When a Revit write transaction is already running, the changes go straight
                    // into it. Otherwise a writable low-level model access is opened and committed
                    // after ApplyImpl, and an exception inside ApplyImpl leaves it uncommitted.
                    bool bCanUseRvtTrans = FabricationOnlyTransaction.IsWriteTransactionStarted(attachments.RvtDoc);
                    if (bCanUseRvtTrans)
                    {
                        ApplyImpl(asDict);
                    }
                    else
                    {
                        using (var tr = SteelModelManager.Instance.GetASLowLevelModelAccess(attachments, false /*bReadOnly*/, false/*bPopulateDictionary*/))
                        {
                            ApplyImpl(asDict);
                            tr.Commit();
                        }
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Gets the Revit elements that must be redrawn.
        /// </summary>
        /// <returns>
        /// null <=> this method cannot operate on the given document and the whole model must be redrawn.
        /// Otherwise the returned Id collection will include all modified elements.
        /// </returns>
        /// <param name="doc">The Revit document to operate on.</param>
        public HashSet<ElementId> GetElementsToRedraw(Document doc)
        {
            // Returns null both when there are no changes and when doc has no steel attachments.
            if (!AnyChanges())
            {
                return null;
            }

            SteelAttDocument attachs = SteelModelManager.Instance.GetAttachments(doc);
            if (attachs == null)
            {
                return null;
            }

            // Only changed ids are mapped to Revit elements. New and erased ids add nothing, and
            // ids without a Revit element are dropped, so the result can be empty.
            HashSet<ElementId> retVal = new HashSet<ElementId>();

            if (_changedItems.Count > 0)
            {
                foreach (var sphId in _changedItems)
                {
                    ElementId changedE = attachs.RevitLink.GetRevitId(sphId);
                    if (changedE != ElementId.InvalidElementId)
                    {
                        retVal.Add(changedE);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets all modified objects from this change as Guids..
        /// </summary>
        /// <returns>
        /// null <=> operation not available.
        /// Otherwise the returned Id collection will include all modified elements.
        /// </returns>
        public HashSet<Guid> GetChangedItemsGuids()
        {
            // Returns the live changed set, not a copy, so a caller that edits it edits this
            // increment.
            if (!AnyChanges())
            {
                return null;
            }

            return _changedItems;
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// With disposing true, the captured descriptors and profile types are disposed. From the
        /// finalizer they are only let go by nulling the references. The flag makes later calls do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (null != _objectsData)
                    {
                        foreach (var fo in _objectsData.Values)
                        {
                            fo.Dispose();
                        }
                    }

                    if (null != _profilesData)
                    {
                        foreach (var p in _profilesData.Values)
                        {
                            p.Dispose();
                        }
                    }
                }

                _objectsData = null;
                _profilesData = null;
                _changedItems = null;
                _newItems = null;
                _erasedItems = null;

                disposedValue = true;
            }
        }

        ~SteelModelChangesIncrement()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose keeps the finalizer from running
            // Dispose(false) a second time.
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
