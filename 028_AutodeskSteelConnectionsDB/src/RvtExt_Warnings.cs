/*
 * Collects warnings in memory and later applies them to a Revit document. Each warning targets
 * either a Revit element id or an external GUID, and separate sets record ids and GUIDs whose
 * existing warnings must be cleared. The whole state round-trips through a flat byte array:
 * GetBinaryData writes it and the byte[] constructor reads the same layout back. Post first clears
 * and flushes warnings for the removal sets, then posts the new warnings. A GUID is resolved to a
 * Revit id through the steel attachments, falling back to its main element's id when it has no
 * Revit id of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.AdvanceSteel.CADLink.Database;

namespace Autodesk.SteelConnectionsDB
{
	/// <summary>
	/// AddWarning fills only one target and sets the other to InvalidElementId or Guid.Empty.
	/// Decoded warnings keep both values exactly as they were stored.
	/// </summary>
	internal class Warning
	{
		internal ElementId _targetId;
		internal Guid _asUid;
		internal FailureDefinitionId _failId;
	} //class Warning

	internal class MemoryWarningsList
	{
		/// <summary>
		/// Stays null until the first AddWarning or until a decode with a positive count, so every
		/// reader checks for null.
		/// </summary>
		internal List<Warning> Warnings { get; set; }
		/// <summary>
		/// These are sets, so clearing the same id or GUID twice stores it once.
		/// </summary>
		private HashSet<ElementId> _elemsRemovedWarnings = new HashSet<ElementId>();
		private HashSet<Guid> _uidsRemovedWarnings = new HashSet<Guid>();

		internal MemoryWarningsList()
		{
		}

		/// <summary>
		/// The copy gets its own sets and list, but the Warning objects inside are shared with mwl
		/// because Warning is a class.
		/// </summary>
		internal MemoryWarningsList(MemoryWarningsList mwl)
		{
			_elemsRemovedWarnings = new HashSet<ElementId>(mwl._elemsRemovedWarnings);
			_uidsRemovedWarnings = new HashSet<Guid>(mwl._uidsRemovedWarnings);
			if (null != mwl.Warnings)
			{
				Warnings = new List<Warning>(mwl.Warnings);
			}
			else
			{
				Warnings = null;
			}
		}

		/// <summary>
		/// The layout is an int count, then per warning a 16-byte failure GUID, a 16-byte uid and a
		/// 4-byte element id. Next come an int count with 4-byte removed element ids, then an int
		/// count with 16-byte removed GUIDs. Arrays of 3 bytes or fewer leave everything empty and
		/// Warnings null.
		/// </summary>
		internal MemoryWarningsList(byte[] data)
		{
			if (3 < data.Length)
			{
				int index = 0;
				int numWarnings = BitConverter.ToInt32(data, index);
				index += 4;
				// A count of zero or less leaves Warnings null, and reading continues with the
				// removed-element section.
				if (0 < numWarnings)
				{
					Warnings = new List<Warning>(numWarnings);
					for (int i = 0; i < numWarnings; ++i)
					{
						byte[] failIdGuidBytes = new byte[16];
						Array.Copy(data, index, failIdGuidBytes, 0, 16);
						index += 16;
						byte[] uidBytes = new byte[16];
						Array.Copy(data, index, uidBytes, 0, 16);
						index += 16;
						int targetIdIntVal = BitConverter.ToInt32(data, index);
						index += 4;
						Warning warn = new Warning()
						{
							_targetId = new ElementId(targetIdIntVal),
							_asUid = new Guid(uidBytes),
							_failId = new FailureDefinitionId(new Guid(failIdGuidBytes)),
						};
						Warnings.Add(warn);
					}
				} //if 0 < numWarnings
				int numRemElems = BitConverter.ToInt32(data, index);
				index += 4;
				for (int i = 0; i < numRemElems; ++i)
				{
					int elemIdIntVal = BitConverter.ToInt32(data, index);
					index += 4;
					_elemsRemovedWarnings.Add(new ElementId(elemIdIntVal));
				}
				int numRemUids = BitConverter.ToInt32(data, index);
				index += 4;
				for (int i = 0; i < numRemUids; ++i)
				{
					byte[] uidBytes = new byte[16];
					Array.Copy(data, index, uidBytes, 0, 16);
					index += 16;
					_uidsRemovedWarnings.Add(new Guid(uidBytes));
				}
			} //if 3 < data.Length
		}

		/// <summary>
		/// This only records the id; warnings are actually cleared later in Post or read through
		/// GetElemIdsToRemoveWarnings.
		/// </summary>
		internal void ClearWarnings(ElementId id)
		{
			_elemsRemovedWarnings.Add(id);
		}

		internal void ClearWarnings(Guid uid)
		{
			_uidsRemovedWarnings.Add(uid);
		}

		internal void AddWarning(ElementId id, FailureDefinitionId failId)
		{
			if (Warnings == null)
			{
				Warnings = new List<Warning>();
			}
			Warnings.Add(new Warning() { _targetId = id, _asUid = Guid.Empty, _failId = failId });
		}

		internal void AddWarning(Guid uid, FailureDefinitionId failId)
		{
			if (Warnings == null)
			{
				Warnings = new List<Warning>();
			}
			Warnings.Add(new Warning() { _targetId = ElementId.InvalidElementId, _asUid = uid, _failId = failId });
		}

		/// <summary>
		/// A warning counts once if its element id matches id or its uid matches asUid. Sentinel
		/// values never match. For example, with warnings (5, empty) and (invalid, G),
		/// CountWarningsFor(5, G) returns 2.
		/// </summary>
		internal int CountWarningsFor(ElementId id, Guid asUid)
		{
			int numFIDs = 0;
			if (null != Warnings)
			{
				foreach (Warning wrn in Warnings)
				{
					if ((ElementId.InvalidElementId != wrn._targetId && wrn._targetId == id)
						|| (Guid.Empty != wrn._asUid && wrn._asUid == asUid))
					{
						++numFIDs;
					}
				}
			}
			return numFIDs;
		}

		public byte[] GetBinaryData()
		{
			int numWarns = (null != Warnings) ? Warnings.Count : 0;
			int numRemEls = _elemsRemovedWarnings.Count;
			int numRemUids = _uidsRemovedWarnings.Count;
			// For example, 2 warnings, 1 removed element and 0 removed GUIDs give 4 + 2*36 + 4 + 4
			// + 4 + 0 = 88 bytes.
			int byteMemberLength = sizeof(int) + numWarns * (16 + 16 + sizeof(int)) + sizeof(int) + numRemEls * sizeof(int) + sizeof(int) + numRemUids * 16;
			byte[] data = new byte[byteMemberLength];
			// The stream wraps the fixed-size buffer and cannot grow, so the writes below must
			// total exactly byteMemberLength and keep the order the byte[] constructor reads.
			MemoryStream ms = new MemoryStream(data, true);
			ms.Write(BitConverter.GetBytes(numWarns), 0, sizeof(int));
			if (0 < numWarns)
			{
				foreach (Warning wrn in Warnings)
				{
					ms.Write(wrn._failId.Guid.ToByteArray(), 0, 16);
					ms.Write(wrn._asUid.ToByteArray(), 0, 16);
					// Only the 32-bit IntegerValue is stored, matching the ToInt32 read in the
					// constructor.
					ms.Write(BitConverter.GetBytes(wrn._targetId.IntegerValue), 0, sizeof(int));
				}
			}
			ms.Write(BitConverter.GetBytes(numRemEls), 0, sizeof(int));
			foreach (ElementId removedElId in _elemsRemovedWarnings)
			{
				ms.Write(BitConverter.GetBytes(removedElId.IntegerValue), 0, sizeof(int));
			}
			ms.Write(BitConverter.GetBytes(numRemUids), 0, sizeof(int));
			foreach (Guid removedUid in _uidsRemovedWarnings)
			{
				ms.Write(removedUid.ToByteArray(), 0, 16);
			}
			return data;
		}

		internal void Post(Document doc)
		{
			SteelAttDocument steelAttDoc = SteelModelManager.Instance.GetAttachments(doc);
			//first remove all existing warnings that might shouldn't be there anymore
			foreach (ElementId remId in _elemsRemovedWarnings)
			{
				// Clearing comes before posting, so a warning that is both removed and re-added
				// ends up posted.
				RvtExtWarnings.ClearWarnings(doc, remId);
				RvtExtWarnings.FlushWarnings(doc, remId);
			}
			if (null != steelAttDoc)
			{
				foreach (Guid remUid in _uidsRemovedWarnings)
				{
					// If the GUID has no Revit id, it may be a subelement, so the main element's
					// Revit id is used instead. GUIDs that resolve to nothing are skipped.
					ElementId remId = steelAttDoc.RevitLink.GetRevitId(remUid);
					if (ElementId.InvalidElementId == remId)
					{
						Guid mainElemUid = steelAttDoc.SubelementsInfo.GetMainElement(remUid);
						if (Guid.Empty != mainElemUid)
						{
							remId = steelAttDoc.RevitLink.GetRevitId(mainElemUid);
						}
					}
					if (ElementId.InvalidElementId != remId)
					{
						RvtExtWarnings.ClearWarnings(doc, remId);
						RvtExtWarnings.FlushWarnings(doc, remId);
					}
				}
			}
			//then post new warnings
			if (null != Warnings)
			{
				foreach (Warning wrn in Warnings)
				{
					// Warnings aimed at an element id are posted even without steel attachments.
					// Warnings aimed at a GUID need the attachments to resolve an id.
					if (ElementId.InvalidElementId != wrn._targetId)
					{
						RvtExtWarnings.PostWarning(doc, wrn._targetId, wrn._failId);
					}
					else if (null != steelAttDoc)
					{
						ElementId id = steelAttDoc.RevitLink.GetRevitId(wrn._asUid);
						if (ElementId.InvalidElementId == id)
						{
							Guid mainElementUid = steelAttDoc.SubelementsInfo.GetMainElement(wrn._asUid);
							if (Guid.Empty != mainElementUid)
							{
								id = steelAttDoc.RevitLink.GetRevitId(mainElementUid);
							}
						}
						if (ElementId.InvalidElementId != id)
						{
							RvtExtWarnings.PostWarning(doc, id, wrn._failId);
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the same GUID-to-main-element resolution as Post and returns all ids whose warnings
		/// would be cleared, without changing any warnings.
		/// </summary>
		internal HashSet<ElementId> GetElemIdsToRemoveWarnings(Document doc)
		{
			HashSet<ElementId> elemIds = new HashSet<ElementId>();
			elemIds.UnionWith(_elemsRemovedWarnings);
			SteelAttDocument steelAttDoc = SteelModelManager.Instance.GetAttachments(doc);
			if (null != steelAttDoc)
			{
				foreach (Guid remUid in _uidsRemovedWarnings)
				{
					ElementId remId = steelAttDoc.RevitLink.GetRevitId(remUid);
					if (ElementId.InvalidElementId == remId)
					{
						Guid mainElemUid = steelAttDoc.SubelementsInfo.GetMainElement(remUid);
						if (Guid.Empty != mainElemUid)
						{
							remId = steelAttDoc.RevitLink.GetRevitId(mainElemUid);
						}
					}
					if (ElementId.InvalidElementId != remId)
					{
						elemIds.Add(remId);
					}
				}
			}
			return elemIds;
		}
	} //class MemoryWarningsList
}
