/*
 * Stores and restores two kinds of per-object binary data as named XData entries on a FilerObject:
 * a geometry-generation history and a map of subelement ids. AsyncRvtDataSerializer is the entry
 * point. It maps each XDataType to an XData name and, on save, turns objects into bytes through
 * GraphicalDataSerializer or SubelementsInfoSerializer before writing; on load it reads the bytes
 * and hands them back to those serializers. Both formats are fixed-width layouts written with
 * BitConverter, so they use the machine's byte order. GraphicsGenerationDataHistory holds the
 * decoded geometry data, and its Version decides whether each tag entry carries a body index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.SteelConnections.ASRvtModeler;

namespace Autodesk.SteelConnectionsDB.Utils
{
	internal class AsyncRvtDataSerializer
	{
		/// <summary>
		/// XData entry names per data type. Only the two types listed here can be saved or loaded;
		/// any other XDataType value would throw from the dictionary indexer in SaveData and
		/// LoadData.
		/// </summary>
		private static Dictionary<XDataType, string> mapXDataTypeToString = new Dictionary<XDataType, string>
		{
			{
				XDataType.GraphicalData,
				"RvtGeometryGenereationHistoryData"
			},
			{
				XDataType.SubelementsIds,
				"RvtSubelementsIdsData"
			}
		};

		/// <summary>
		/// Writes the bytes under the mapped name. With a null object or null data nothing is
		/// written.
		/// </summary>
		private static void SaveData(byte[] data, XDataType dataType, FilerObject fo)
		{
			if (null != fo && data != null)
			{
				fo.setXData(mapXDataTypeToString[dataType], data);
			}
		}

		/// <summary>
		/// Returns null when the object is null; otherwise it returns whatever getXData gives for
		/// the mapped name.
		/// </summary>
		private static byte[] LoadData(FilerObject fo, XDataType dataType)
		{
			byte[] result = null;
			if (null != fo)
			{
				result = fo.getXData(mapXDataTypeToString[dataType]);
			}
			return result;
		}

		/// <summary>
		/// Null or empty bytes give null without calling the serializer. A malformed buffer also
		/// gives null, because GraphicalDataSerializer.Load returns null when a length check fails.
		/// </summary>
		internal static GraphicsGenerationDataHistory LoadGraphicalData(byte[] graphicalBytes)
		{
			GraphicsGenerationDataHistory result = null;
			GraphicalDataSerializer graphicalDataSerializer = new GraphicalDataSerializer();
			if (graphicalBytes != null && graphicalBytes.Count() > 0)
			{
				result = graphicalDataSerializer.Load(graphicalBytes);
			}
			return result;
		}

		internal static GraphicsGenerationDataHistory LoadGraphicalData(FilerObject fo)
		{
			byte[] graphicalBytes = LoadData(fo, XDataType.GraphicalData);
			return LoadGraphicalData(graphicalBytes);
		}

        /// <summary>
        /// Raw form of the graphical XData, for callers that move the bytes without decoding them;
        /// pairs with the byte-array overload of SaveGraphicalData.
        /// </summary>
        internal static byte[] GetGraphicalDataBytes(FilerObject fo)
        {
            return LoadData(fo, XDataType.GraphicalData);
        }


        /// <summary>
        /// Nothing is written when either argument is null, so any earlier XData under the same
        /// name is left as it was.
        /// </summary>
        internal static void SaveGraphicalData(FilerObject fo, GraphicsGenerationDataHistory gdh)
		{
			if (gdh != null && null != fo)
			{
				GraphicalDataSerializer graphicalDataSerializer = new GraphicalDataSerializer();
				byte[] data = graphicalDataSerializer.Save(gdh);
				if (data != null)
				{
					SaveData(data, XDataType.GraphicalData, fo);
				}
			}
		}

		/// <summary>
		/// An empty array is skipped like a null one, so a zero-length entry is never stored
		/// through this overload.
		/// </summary>
		internal static void SaveGraphicalData(FilerObject fo, byte[] graphicsBytes)
		{
			if (null != fo && graphicsBytes != null && graphicsBytes.Count() > 0)
			{
				SaveData(graphicsBytes, XDataType.GraphicalData, fo);
			}
		}

		/// <summary>
		/// Missing XData, or a null object, gives an empty dictionary rather than null, because
		/// SubelementsInfoSerializer.Load always returns a dictionary.
		/// </summary>
		internal static IDictionary<Guid, SubelementsInfo.SubelementInfo> LoadSubelementsData(FilerObject fo)
		{
			byte[] buffer = LoadData(fo, XDataType.SubelementsIds);
			IDictionary<Guid, SubelementsInfo.SubelementInfo> result = SubelementsInfoSerializer.Load(buffer);
			return result;
		}

		internal static void SaveSubelementsData(FilerObject fo, IDictionary<Guid, SubelementsInfo.SubelementInfo> subelementsIds)
		{
			if (subelementsIds != null && null != fo)
			{
				byte[] data = SubelementsInfoSerializer.Save(subelementsIds);
				if (data != null)
				{
					SaveData(data, XDataType.SubelementsIds, fo);
				}
			}
		}
	}
	/// <summary>
	/// Binary layout: ushort version, int fine length and fine bytes, int medium length and medium
	/// bytes, int next solid tag, int tag count, then one entry per tag. Each entry is a 16-byte
	/// guid and an int tag (20 bytes) for version below 2, with an int body index between them (24
	/// bytes) from version 2 on.
	/// </summary>
	internal class GraphicalDataSerializer
	{
		public GraphicsGenerationDataHistory Load(byte[] buffer)
		{
			GraphicsGenerationDataHistory history = null;
			if (buffer != null)
			{
				int offset = 0;
				// Every read is preceded by a bounds check, and any short buffer makes the whole
				// load return null, never a partial history.
				if (!HasBytes(buffer, offset, 2 + 4))
				{
					return null;
				}
				ushort version = BitConverter.ToUInt16(buffer, offset);
				offset += 2;
				int fineLength = BitConverter.ToInt32(buffer, offset);
				offset += 4;
				if (!HasBytes(buffer, offset, fineLength))
				{
					return null;
				}
				byte[] fineBytes = new byte[fineLength];
				Array.Copy(buffer, offset, fineBytes, 0, fineLength);
				offset += fineLength;
				if (!HasBytes(buffer, offset, 4))
				{
					return null;
				}
				int mediumLength = BitConverter.ToInt32(buffer, offset);
				offset += 4;
				if (!HasBytes(buffer, offset, mediumLength))
				{
					return null;
				}
				byte[] mediumBytes = new byte[mediumLength];
				Array.Copy(buffer, offset, mediumBytes, 0, mediumLength);
				offset += mediumLength;
				if (!HasBytes(buffer, offset, 4 + 4))
				{
					return null;
				}
				int nextSolidTag = BitConverter.ToInt32(buffer, offset);
				offset += 4;
				Dictionary<SolidBodyGenerationData, int> solid2Tag = new Dictionary<SolidBodyGenerationData, int>();
				int tagCount = BitConverter.ToInt32(buffer, offset);
				offset += 4;
				// The version read from the buffer, not the current class version, picks the entry
				// size, so older data still decodes.
				int entrySize = ((version < 2) ? 20 : 24);
				// The count is checked against the bytes left before looping. This keeps the loops
				// below from reading past the end and rejects a negative count. Example: with 50
				// bytes left and version 2, at most 50 / 24 = 2 entries are accepted.
				if (tagCount < 0 || tagCount > (buffer.Length - offset) / entrySize)
				{
					return null;
				}
				if (version < 2)
				{
					for (int i = 0; i < tagCount; i++)
					{
						byte[] guidBytes = new byte[16];
						Array.Copy(buffer, offset, guidBytes, 0, 16);
						offset += 16;
						Guid guid = new Guid(guidBytes);
						int tag = BitConverter.ToInt32(buffer, offset);
						offset += 4;
						// Old entries have no body index, so each one is keyed as body 0.
						SolidBodyGenerationData key = new SolidBodyGenerationData(guid, 0);
						// Assigning with the indexer means a repeated key keeps the last tag
						// instead of throwing.
						solid2Tag[key] = tag;
					}
				}
				else
				{
					for (int j = 0; j < tagCount; j++)
					{
						byte[] guidBytes = new byte[16];
						Array.Copy(buffer, offset, guidBytes, 0, 16);
						offset += 16;
						Guid uid = new Guid(guidBytes);
						int bodyIndex = BitConverter.ToInt32(buffer, offset);
						offset += 4;
						int value = BitConverter.ToInt32(buffer, offset);
						offset += 4;
						SolidBodyGenerationData key = new SolidBodyGenerationData(uid, bodyIndex);
						solid2Tag[key] = value;
					}
				}
				history = new GraphicsGenerationDataHistory();
				history.Version = version;
				// A zero length leaves the array null, so a saved empty array comes back as null.
				if (fineLength > 0)
				{
					history.FineGeom = new byte[fineLength];
					if (fineBytes != null)
					{
						Array.Copy(fineBytes, history.FineGeom, fineLength);
					}
				}
				if (mediumLength > 0)
				{
					history.MediumGeom = new byte[mediumLength];
					if (mediumBytes != null)
					{
						Array.Copy(mediumBytes, history.MediumGeom, mediumLength);
					}
				}
				history.NextSolidTag = nextSolidTag;
				history.Solid2Tag = solid2Tag;
			}
			return history;
		}

		/// <summary>
		/// Compares count with the remaining length instead of adding offset and count, which
		/// avoids int overflow when a corrupt length is near int.MaxValue.
		/// </summary>
		private static bool HasBytes(byte[] buffer, int offset, int count)
		{
			return count >= 0 && offset >= 0 && offset <= buffer.Length && count <= buffer.Length - offset;
		}

		/// <summary>
		/// The result array is sized exactly by GetByteCount, and the MemoryStream writes into that
		/// fixed array. Any mismatch between the two methods would therefore make a Write throw or
		/// leave trailing zeros. Example: version 2, 10 fine bytes, no medium, 3 tags gives
		/// 2+4+10+4+0+4+4+3*24 = 100 bytes.
		/// </summary>
		public byte[] Save(GraphicsGenerationDataHistory gdh)
		{
			int byteCount = GetByteCount(gdh);
			byte[] result = new byte[byteCount];
			MemoryStream memoryStream = new MemoryStream(result, writable: true);
			ushort version = gdh.Version;
			memoryStream.Write(BitConverter.GetBytes(version), 0, 2);
			int fineLength = ((gdh.FineGeom != null) ? gdh.FineGeom.Count() : 0);
			memoryStream.Write(BitConverter.GetBytes(fineLength), 0, 4);
			if (gdh.FineGeom != null)
			{
				memoryStream.Write(gdh.FineGeom, 0, fineLength);
			}
			int mediumLength = ((gdh.MediumGeom != null) ? gdh.MediumGeom.Count() : 0);
			memoryStream.Write(BitConverter.GetBytes(mediumLength), 0, 4);
			if (gdh.MediumGeom != null)
			{
				memoryStream.Write(gdh.MediumGeom, 0, mediumLength);
			}
			int nextSolidTag = gdh.NextSolidTag;
			memoryStream.Write(BitConverter.GetBytes(nextSolidTag), 0, 4);
			int tagCount = ((gdh.Solid2Tag != null) ? gdh.Solid2Tag.Count() : 0);
			memoryStream.Write(BitConverter.GetBytes(tagCount), 0, 4);
			if (gdh.Solid2Tag != null)
			{
				int written = 0;
				foreach (KeyValuePair<SolidBodyGenerationData, int> item in gdh.Solid2Tag)
				{
					SolidBodyGenerationData key = item.Key;
					Guid uid = key._uid;
					int bodyIndex = key._bodyIndex;
					int value = item.Value;
					byte[] guidBytes = uid.ToByteArray();
					SCAssert.Assert(guidBytes != null && guidBytes.Count() == 16, "Invalid guid!", null, "Steel Connections", "", 280);
					memoryStream.Write(guidBytes, 0, 16);
					// Must match the entry size used in GetByteCount and Load. Below version 2 the
					// body index is dropped, so bodies other than 0 do not survive a round trip.
					if (version >= 2)
					{
						memoryStream.Write(BitConverter.GetBytes(bodyIndex), 0, 4);
					}
					memoryStream.Write(BitConverter.GetBytes(value), 0, 4);
					written++;
				}
				SCAssert.Assert(written == tagCount, "Invalid geom data!", null, "Steel Connections", "", 291);
			}
			return result;
		}

		private int GetByteCount(GraphicsGenerationDataHistory gdh)
		{
			if (gdh == null)
			{
				return 0;
			}
			int size = 0;
			size += 2;
			size += 4;
			if (gdh.FineGeom != null)
			{
				size += gdh.FineGeom.Count();
			}
			size += 4;
			if (gdh.MediumGeom != null)
			{
				size += gdh.MediumGeom.Count();
			}
			size += 4;
			size += 4;
			if (gdh.Solid2Tag != null)
			{
				int entrySize = -1;
				// Same 20/24 rule as Load, decided by the history's own Version.
				entrySize = ((gdh.Version < 2) ? 20 : 24);
				size += gdh.Solid2Tag.Count() * entrySize;
			}
			return size;
		}
	}
	internal class SubelementsInfoSerializer
	{
		/// <summary>
		/// Only this version is written, and Load accepts only this version.
		/// </summary>
		private static ushort s_nVersion = 1;

		/// <summary>
		/// Layout: ushort version, int count, then per entry a 16-byte key guid, an int Revit sub
		/// id and a 16-byte parent guid (36 bytes). A wrong version or a buffer shorter than the
		/// header gives an empty dictionary. A negative count reads nothing.
		/// </summary>
		internal static IDictionary<Guid, SubelementsInfo.SubelementInfo> Load(byte[] buffer)
		{
			Dictionary<Guid, SubelementsInfo.SubelementInfo> dictionary = new Dictionary<Guid, SubelementsInfo.SubelementInfo>();
			int length = ((buffer != null) ? buffer.Length : 0);
			if (buffer != null && length >= 2)
			{
				int offset = 0;
				ushort version = BitConverter.ToUInt16(buffer, offset);
				offset += 2;
				if (version == 1 && offset + 4 <= length)
				{
					int count = BitConverter.ToInt32(buffer, offset);
					offset += 4;
					for (int i = 0; i < count; i++)
					{
						// A truncated entry triggers the assert and stops the loop, and the
						// entries read so far are still returned.
						if (offset + 36 <= length)
						{
							byte[] guidBytes = new byte[16];
							Array.Copy(buffer, offset, guidBytes, 0, 16);
							offset += 16;
							Guid subId = new Guid(guidBytes);
							int rvtSubId = BitConverter.ToInt32(buffer, offset);
							offset += 4;
							// Reuses the same 16-byte array for the parent guid; this is fine
							// because the first Guid has already been built from it.
							Array.Copy(buffer, offset, guidBytes, 0, 16);
							offset += 16;
							Guid directParentId = new Guid(guidBytes);
							// Dictionary.Add throws on a repeated subId in the buffer.
							dictionary.Add(subId, new SubelementsInfo.SubelementInfo
							{
								subId = subId,
								rvtSubId = rvtSubId,
								directParentId = directParentId
							});
							continue;
						}
						SCAssert.Assert(condition: false, "invalid subelements info");
						break;
					}
				}
			}
			return dictionary;
		}

		/// <summary>
		/// A null dictionary gives a zero-length array, and the written counter still matches the
		/// zero byte count. Example: two entries give 2 + 4 + 2*36 = 78 bytes.
		/// </summary>
		internal static byte[] Save(IDictionary<Guid, SubelementsInfo.SubelementInfo> subelementsKeys)
		{
			int byteCount = GetByteCount(subelementsKeys);
			byte[] result = new byte[byteCount];
			int written = 0;
			if (subelementsKeys != null)
			{
				MemoryStream memoryStream = new MemoryStream(result, writable: true);
				memoryStream.Write(BitConverter.GetBytes(s_nVersion), 0, 2);
				written += 2;
				int count = subelementsKeys.Count;
				memoryStream.Write(BitConverter.GetBytes(count), 0, 4);
				written += 4;
				foreach (KeyValuePair<Guid, SubelementsInfo.SubelementInfo> subelementsKey in subelementsKeys)
				{
					// The dictionary key is written as the id, not Value.subId; Load then sets
					// subId from that key.
					memoryStream.Write(subelementsKey.Key.ToByteArray(), 0, 16);
					memoryStream.Write(BitConverter.GetBytes(subelementsKey.Value.rvtSubId), 0, 4);
					memoryStream.Write(subelementsKey.Value.directParentId.ToByteArray(), 0, 16);
					written += 36;
				}
			}
			SCAssert.Assert(written == byteCount, "Incorrect bytes count for saving subelements info xdata");
			return result;
		}

		private static int GetByteCount(IDictionary<Guid, SubelementsInfo.SubelementInfo> dict)
		{
			if (dict == null)
			{
				return 0;
			}
			int count = dict.Count;
			return 2 + 4 + 36 * count;
		}
	}
	/// <summary>
	/// In-memory form of the graphical XData. Fine and medium geometry are opaque byte arrays here,
	/// and Solid2Tag maps each solid body to an int tag.
	/// </summary>
	internal class GraphicsGenerationDataHistory
	{
		/// <summary>
		/// Class-level version value. Version starts at 0 in the constructor, so it is not applied
		/// to a new instance automatically.
		/// </summary>
		public static ushort s_nVersion = 2;

		private ushort m_version;

		private byte[] m_fineGeom;

		private byte[] m_mediumGeom;

		private int m_nextSolidTag;

		private Dictionary<SolidBodyGenerationData, int> m_solid2Tag;

		internal ushort Version
		{
			get
			{
				return m_version;
			}
			set
			{
				m_version = value;
			}
		}

		internal byte[] FineGeom
		{
			get
			{
				return m_fineGeom;
			}
			set
			{
				m_fineGeom = value;
			}
		}

		internal byte[] MediumGeom
		{
			get
			{
				return m_mediumGeom;
			}
			set
			{
				m_mediumGeom = value;
			}
		}

		internal int NextSolidTag
		{
			get
			{
				return m_nextSolidTag;
			}
			set
			{
				m_nextSolidTag = value;
			}
		}

		internal Dictionary<SolidBodyGenerationData, int> Solid2Tag
		{
			get
			{
				return m_solid2Tag;
			}
			set
			{
				m_solid2Tag = value;
			}
		}

		internal GraphicsGenerationDataHistory()
		{
			// -1 marks "no next tag"; IsAnyData treats any value of 0 or more as data.
			m_nextSolidTag = -1;
			m_version = 0;
		}

		/// <summary>
		/// Deep-copies both geometry arrays and builds a new dictionary from the source map, so
		/// later changes to either dictionary do not affect the other. Empty source arrays become
		/// null, and a negative source tag becomes 0.
		/// </summary>
		internal void SetFrom(GraphicsGenerationDataHistory ggdh)
		{
			m_version = ggdh.m_version;
			m_fineGeom = null;
			int fineLength = ((ggdh.m_fineGeom != null) ? ggdh.m_fineGeom.Count() : 0);
			if (fineLength > 0)
			{
				m_fineGeom = new byte[fineLength];
				Array.Copy(ggdh.m_fineGeom, m_fineGeom, fineLength);
			}
			m_mediumGeom = null;
			int mediumLength = ((ggdh.m_mediumGeom != null) ? ggdh.m_mediumGeom.Count() : 0);
			if (mediumLength > 0)
			{
				m_mediumGeom = new byte[mediumLength];
				Array.Copy(ggdh.m_mediumGeom, m_mediumGeom, mediumLength);
			}
			m_nextSolidTag = 0;
			if (ggdh.m_nextSolidTag >= 0)
			{
				m_nextSolidTag = ggdh.m_nextSolidTag;
			}
			if (ggdh.m_solid2Tag != null)
			{
				m_solid2Tag = new Dictionary<SolidBodyGenerationData, int>(ggdh.m_solid2Tag);
			}
			else
			{
				m_solid2Tag = new Dictionary<SolidBodyGenerationData, int>();
			}
		}

		internal bool IsAnyData()
		{
			if (m_fineGeom != null && m_fineGeom.Count() > 0)
			{
				return true;
			}
			if (m_mediumGeom != null && m_mediumGeom.Count() >= 0)
			{
				return true;
			}
			if (m_nextSolidTag >= 0)
			{
				return true;
			}
			if (m_solid2Tag != null && m_solid2Tag.Count() > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Rekeys each tag from an old object guid to a new one and keeps the body index. Entries
		/// whose guid is not in the map are dropped. If two old guids map to the same new guid with
		/// the same body index, Add throws. NextSolidTag and the geometry bytes are left unchanged.
		/// </summary>
		internal void Adapt(IDictionary<Guid, Guid> oldnewObjectsMap)
		{
			Dictionary<SolidBodyGenerationData, int> adapted = new Dictionary<SolidBodyGenerationData, int>();
			foreach (KeyValuePair<SolidBodyGenerationData, int> item in m_solid2Tag)
			{
				SolidBodyGenerationData key = item.Key;
				if (oldnewObjectsMap.TryGetValue(key._uid, out var newUid))
				{
					SolidBodyGenerationData newKey = new SolidBodyGenerationData(newUid, key._bodyIndex);
					adapted.Add(newKey, item.Value);
				}
			}
			m_solid2Tag = adapted;
		}
	}
}
