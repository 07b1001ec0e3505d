/*
 * Static helpers for a steel connections add-in that links a Revit document to an Advance Steel
 * model. Most of the code is a hand-built binary format. SaveTo extension methods append geometry,
 * parameter values, load efforts and filer items to a MemoryStream. Matching Deserialize methods
 * read them back from a byte array, moving a shared index passed by ref, so reads must follow the
 * exact order and widths the writes used. Other helpers walk Advance Steel driver and owner chains
 * to find a subelement's parent, map between handles, Guids and Revit ids through the document's
 * attachment data, hash model files into Guids with MD5, and run Revit work inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.Runtime.Serialization;

using Autodesk.Revit.DB;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DotNetRoots.Units;
using Autodesk.AdvanceSteel.DocumentManagement;
using Document = Autodesk.Revit.DB.Document;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.StructuralAnalysis;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Connection;

using Autodesk.SteelConnectionsDB.Tasks;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Structure.StructuralSections;
using RevitElement = Autodesk.Revit.DB.Element;
using RevitSolid = Autodesk.Revit.DB.Solid;
using ASElement = Autodesk.AdvanceSteel.Modelling;
using DataType = Autodesk.AdvanceSteel.Modelling.DataType;
using System.Runtime.Serialization.Formatters.Binary;

namespace Autodesk.SteelConnectionsDB.Utils
{
    /// <summary>
    /// Holds no instance state; the only static field is the flag below, which every caller in the
    /// process shares.
    /// </summary>
    static class SteelModelUtilities
    {
        #region Data Hashing

        /// <summary>
        /// Compares data hash lists for equality
        /// </summary>
        /// <param name="hash1"> list of ints</param>
        /// <param name="hash2">list of ints</param>
        /// <returns></returns>
        internal static bool AreHashesIdentical(IList<int> hash1, IList<int> hash2)
        {
            // The comparison is element by element and depends on order, so [1, 2] against [2, 1]
            // gives false. If either list is null the result is false, even when both are null.
            // Two empty lists give true.
            bool bEqual = false;
            if (hash1 != null && hash2 != null)
            {
                int nCount = hash1.Count;
                if (nCount == hash2.Count)
                {
                    bEqual = true;
                    for (int ih = 0; ih < nCount; ih++)
                    {
                        if (hash1[ih] != hash2[ih])
                        {
                            bEqual = false;
                            break;
                        }
                    }
                }
            }
            return bEqual;
        }

        #endregion

        #region Revit viewport/wedges handling

        /// <summary>
        /// This is a mutable static flag. It starts false and is shared by every document in the
        /// process.
        /// </summary>
        internal static bool IsAsyncChangesPropagationEnabled = false;

        #endregion

        #region Serialize to file

        /// <summary>
        /// Serailaze Transform object (origin + 3 basis)
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="ms"></param>
        internal static void SaveTo(this Autodesk.Revit.DB.Transform transform, MemoryStream ms)
        {
            // The four vectors are written in the order BasisX, BasisY, BasisZ, Origin, and
            // DeserializeTrf reads them back in that same order. Reordering either side would swap
            // the axes on load.
            XYZ basisX = transform.BasisX;
            XYZ basisY = transform.BasisY;
            XYZ basisZ = transform.BasisZ;
            XYZ origin = transform.Origin;
            // 96 bytes
            basisX.SaveTo(ms);
            basisY.SaveTo(ms);
            basisZ.SaveTo(ms);
            origin.SaveTo(ms);
        }

        /// <summary>
        /// Serailaze XYZ object
        /// </summary>
        /// <param name="pnt"></param>
        /// <param name="ms"></param>
        internal static void SaveTo(this XYZ pnt, MemoryStream ms)
        {
            // 24bytes
            ms.Write(BitConverter.GetBytes(pnt.X), 0, sizeof(double));
            // BitConverter uses the machine's byte order, so the stream can only be read back by
            // code running with the same endianness.
            ms.Write(BitConverter.GetBytes(pnt.Y), 0, sizeof(double));
            ms.Write(BitConverter.GetBytes(pnt.Z), 0, sizeof(double));
        }

        internal static void SaveTo(this Point3d pnt, MemoryStream ms)
        {
            // 24bytes
            ms.Write(BitConverter.GetBytes(pnt.x), 0, sizeof(double));
            ms.Write(BitConverter.GetBytes(pnt.y), 0, sizeof(double));
            ms.Write(BitConverter.GetBytes(pnt.z), 0, sizeof(double));
        }

        internal static void SaveTo(this Vector3d vec, MemoryStream ms)
        {
            // 24bytes
            ms.Write(BitConverter.GetBytes(vec.x), 0, sizeof(double));
            ms.Write(BitConverter.GetBytes(vec.y), 0, sizeof(double));
            ms.Write(BitConverter.GetBytes(vec.z), 0, sizeof(double));
        }

        internal static void SaveTo(this Polyline3d poly, MemoryStream ms)
        {
            // The layout is an int vertex count, then for each vertex 24 bytes of point and an int
            // vertex-type tag. Only arc vertices add a further 56 bytes (radius 8, center 24,
            // normal 24). A three-vertex polyline with one arc therefore takes 4 + 3 × 28 + 56 =
            // 144 bytes.
            int vertexCount = poly.VertexCount;
            ms.Write(BitConverter.GetBytes(vertexCount), 0, sizeof(int));
            for (int jj = 0; jj < vertexCount; jj++)
            {
                Point3d vertex = null;
                poly.GetVertexAt(jj, out vertex);
                VertexInfo vInfo = null;
                poly.GetVertexInfoAt(jj, out vInfo);
                VertexInfo.VertexInfoType eType = VertexInfo.VertexInfoType.iInvalid;
                // A missing vertex info is recorded as iInvalid. On read this is not iArc, so no
                // arc data is expected.
                if (vInfo != null)
                {
                    eType = vInfo.Type;
                }
                if (vertex != null)
                {
                    vertex.SaveTo(ms);
                    ms.Write(BitConverter.GetBytes((int)eType), 0, sizeof(int));
                    // The arc data is written only for iArc, and DeserializePolyline3d tests the
                    // same tag before reading it. Both sides must agree on which types carry extra
                    // data.
                    if (eType == VertexInfo.VertexInfoType.iArc)
                    {
                        vInfo.SaveTo(ms);
                    }
                }
            }
        }

        internal static void SaveTo(this VertexInfo vInfo, MemoryStream ms)
        {
            // The order is radius, then center, then normal, which is the order
            // DeserializeVertexInfo reads them in.
            ms.Write(BitConverter.GetBytes(vInfo.Radius), 0, sizeof(double));
            vInfo.Center.SaveTo(ms);
            vInfo.Normal.SaveTo(ms);
        }

        internal static void SaveTo(this ParameterValue value, MemoryStream  ms)
        {
            // Each value starts with an int eDataType tag, followed by its payload. The payload is
            // 4 bytes for an int, 8 for a double, 4 for an element id, or an int byte length plus
            // UTF-16 bytes for a string. DeserializeParamValue switches on the same tag.
            if (value is IntegerParameterValue)
            {
                IntegerParameterValue val = value as IntegerParameterValue;
                ms.Write(BitConverter.GetBytes((int)eDataType.kInteger), 0, sizeof(int));
                ms.Write(BitConverter.GetBytes(val.Value), 0, sizeof(int));
            }
            else if (value is DoubleParameterValue)
            {
                DoubleParameterValue val1 = value as DoubleParameterValue;
                ms.Write(BitConverter.GetBytes((int)eDataType.kDouble), 0, sizeof(int));
                ms.Write(BitConverter.GetBytes(val1.Value), 0, sizeof(double));
            }
            else if (value is ElementIdParameterValue)
            {
                ElementIdParameterValue val2 = value as ElementIdParameterValue;
                ms.Write(BitConverter.GetBytes((int)eDataType.kElementId), 0, sizeof(int));
                // The element id is stored through IntegerValue, so only its 32-bit integer form
                // goes into the stream.
                ms.Write(BitConverter.GetBytes(val2.Value.IntegerValue), 0, sizeof(int));
            }
            else if (value is StringParameterValue)
            {
                StringParameterValue val3 = value as StringParameterValue;
                ms.Write(BitConverter.GetBytes((int)eDataType.kString), 0, sizeof(int));
                // Encoding.Unicode is UTF-16 little-endian, two bytes per basic character: "AB"
                // gives a 4-byte buffer, written after a length prefix of 4.
                byte[] buff = System.Text.Encoding.Unicode.GetBytes(val3.Value);
                int cnt = buff.Count();
                ms.Write(BitConverter.GetBytes(cnt), 0, sizeof(int));
                ms.Write(buff, 0, cnt);
            }
            else
            {
                // An unrecognised subtype writes nothing at all, not even a tag, after the
                // assertion.
                SCAssert.Assert(false, "SaveTo paramValue: Unexpected param value");
            }
        }

        internal static void SaveTo(this Effort effort, MemoryStream ms)
        {
            // An effort takes a length-prefixed UTF-16 load case name, then the F and M vectors
            // (24 bytes each), then six doubles. With the name "LC1" that is 4 + 6 + 24 + 24 + 48
            // = 106 bytes, read back in the same order by DeserializeEffort.
            byte[] strBuff = System.Text.Encoding.Unicode.GetBytes(effort.LoadCaseName);
            int strBuffSize = strBuff.Count();
            ms.Write(BitConverter.GetBytes(strBuffSize), 0, sizeof(int));
            ms.Write(strBuff, 0, strBuffSize);
            effort.F.SaveTo(ms);
            effort.M.SaveTo(ms);
            ms.Write(BitConverter.GetBytes(effort.Fx), 0, sizeof(double));
            ms.Write(BitConverter.GetBytes(effort.Fy), 0, sizeof(double));
            ms.Write(BitConverter.GetBytes(effort.Fz), 0, sizeof(double));
            ms.Write(BitConverter.GetBytes(effort.Mx), 0, sizeof(double));
            ms.Write(BitConverter.GetBytes(effort.My), 0, sizeof(double));
            ms.Write(BitConverter.GetBytes(effort.Mz), 0, sizeof(double));
        }

        internal static void SaveTo(this Effort[] efforts, MemoryStream ms)
        {
            // The array length is written first, so DeserializeEfforts can size its array before
            // reading each element.
            ms.Write(BitConverter.GetBytes(efforts.Length), 0, sizeof(int));
            for (int ii = 0; ii < efforts.Length; ii++)
            {
                efforts[ii].SaveTo(ms);
            }
        }

        internal static void SaveTo(this IFiler filer, MemoryStream ms)
        {
            // The layout is an int version, an int item count, and then for each item a
            // length-prefixed UTF-16 key, an eDataType tag and the value. DeserializeFiler
            // rebuilds a Filer from exactly this sequence.
            int nVersion = filer.ReadVersion();
            ms.Write(BitConverter.GetBytes(nVersion), 0, sizeof(int));
            int nItemsCount = 0;
            Dictionary<string, object> Items = filer.GetItems();
            // A null item dictionary is written as a count of zero, so a reader still sees a
            // valid, empty filer.
            if (Items != null)
            {
                nItemsCount = Items.Count;
            }
            ms.Write(BitConverter.GetBytes(nItemsCount), 0, sizeof(int));
            if (nItemsCount > 0)
            {
                foreach (KeyValuePair<string, object> pair in Items)
                {
                    byte[] strBuff = System.Text.Encoding.Unicode.GetBytes(pair.Key);
                    int strBuffSize = strBuff.Count();
                    ms.Write(BitConverter.GetBytes(strBuffSize), 0, sizeof(int));
                    ms.Write(strBuff, 0, strBuffSize);
                    // Values are matched on their exact runtime type. Only int, double and string
                    // get a tag and payload here; the element-id tag is never used for filer
                    // items.
                    Type tt = pair.Value.GetType();
                    if (tt == typeof(int))
                    {
                        ms.Write(BitConverter.GetBytes((int)eDataType.kInteger), 0, sizeof(int));
                        ms.Write(BitConverter.GetBytes((int)pair.Value), 0, sizeof(int));
                    }
                    else if (tt == typeof(double))
                    {
                        ms.Write(BitConverter.GetBytes((int)eDataType.kDouble), 0, sizeof(int));
                        ms.Write(BitConverter.GetBytes((double)pair.Value), 0, sizeof(double));
                    }
                    else if (tt == typeof(string))
                    {
                        ms.Write(BitConverter.GetBytes((int)eDataType.kString), 0, sizeof(int));
                        byte[] strBuff1 = System.Text.Encoding.Unicode.GetBytes((string)pair.Value);
                        strBuffSize = strBuff1.Count();
                        ms.Write(BitConverter.GetBytes(strBuffSize), 0, sizeof(int));
                        ms.Write(strBuff1, 0, strBuffSize);
                    }
                }
            }
        }

        internal static IFiler DeserializeFiler(byte[] buff, ref int nIdx)
        {
            Filer filer = new Filer();
            // Each read advances nIdx by the size of the field it consumed: 4 for an int, 8 for a
            // double, and the byte length for a string. This leaves the index on the next field
            // for the caller.
            int nVersion = BitConverter.ToInt32(buff, nIdx);
            filer.WriteVersion(nVersion);
            nIdx += 4;
            int nItemsCount = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            // Each item goes back into the new Filer under its original key through WriteItem.
            // Because of this, the item order in the stream is kept only as far as WriteItem keeps
            // it.
            for (int ii = 0; ii < nItemsCount; ii++)
            {
                int strBuffSize = BitConverter.ToInt32(buff, nIdx);
                nIdx += 4;
                string key = System.Text.Encoding.Unicode.GetString(buff, nIdx, strBuffSize);
                nIdx += strBuffSize;
                // An unknown tag matches no case. The switch then reads no value and moves on to
                // the next key.
                eDataType dataType = (eDataType)(BitConverter.ToInt32(buff, nIdx));
                nIdx += 4;
                switch (dataType)
                {
                    case eDataType.kInteger:
                        {
                            int val = BitConverter.ToInt32(buff, nIdx);
                            nIdx += 4;
                            filer.WriteItem(val, key);
                        }
                        break;
                    case eDataType.kDouble:
                        {
                            double val = BitConverter.ToDouble(buff, nIdx);
                            nIdx += 8;
                            filer.WriteItem(val, key);
                        }
                        break;
                    case eDataType.kString:
                        {
                            strBuffSize = BitConverter.ToInt32(buff, nIdx);
                            nIdx += 4;
                            string val = System.Text.Encoding.Unicode.GetString(buff, nIdx, strBuffSize);
                            nIdx += strBuffSize;
                            filer.WriteItem(val, key);
                        }
                        break;
                }
            }
            return filer;
        }

        internal static Effort[] DeserializeEfforts(byte[] buff, ref int nIdx)
        {
            // The count prefix sets the array size. Each element is filled by DeserializeEffort,
            // which moves the same shared index forward.
            int count = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            Effort[] efforts = new Effort[count];

            for (int ii = 0; ii < count; ii++)
            {
                efforts[ii] = (DeserializeEffort(buff, ref nIdx));
            }

            return efforts;
        }

        internal static Effort DeserializeEffort(byte[] buff, ref int nIdx)
        {
            // The fields are read in the exact order that SaveTo(Effort) wrote them, so the two
            // methods must change together.
            Effort effort = new Effort();

            int strBuffSize = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            effort.LoadCaseName = System.Text.Encoding.Unicode.GetString(buff, nIdx, strBuffSize);
            nIdx += strBuffSize;

            effort.F = DeserializeVector3d(buff, ref nIdx);
            effort.M = DeserializeVector3d(buff, ref nIdx);
            effort.Fx = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            effort.Fy = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            effort.Fz = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            effort.Mx = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            effort.My = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            effort.Mz = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;

            return effort;
        }

        internal static ParameterValue DeserializeParamValue(byte[] buff, ref int nIdx)
        {
            ParameterValue value = null;
            // The tag selects which ParameterValue subtype is built. An unknown tag leaves value
            // null after consuming only the 4 tag bytes.
            eDataType eType = (eDataType)(BitConverter.ToInt32(buff, nIdx));
            nIdx += 4;
            switch (eType)
            {
                case eDataType.kInteger:
                    {
                        value = new IntegerParameterValue();
                        (value as IntegerParameterValue).Value = BitConverter.ToInt32(buff, nIdx);
                        nIdx += 4;
                    }
                    break;
                case eDataType.kDouble:
                    {
                        value = new DoubleParameterValue();
                        (value as DoubleParameterValue).Value = BitConverter.ToDouble(buff, nIdx);
                        nIdx += 8;
                    }
                    break;
                case eDataType.kElementId:
                    {
                        value = new ElementIdParameterValue();
                        (value as ElementIdParameterValue).Value = new ElementId(BitConverter.ToInt32(buff, nIdx));
                        nIdx += 4;
                    }
                    break;
                case eDataType.kString:
                    {
                        value = new StringParameterValue();
                        int strBuffSize = BitConverter.ToInt32(buff, nIdx);
                        nIdx += 4;
                        (value as StringParameterValue).Value = System.Text.Encoding.Unicode.GetString(buff, nIdx, strBuffSize);
                        nIdx += strBuffSize;
                    }
                    break;
            }
            return value;
        }

        internal static XYZ DeserializeXYZ(byte[] buff, ref int nIdx)
        {
            // The first XYZ created is replaced below; the result is built from the three doubles
            // read in x, y, z order.
            XYZ pn = new XYZ();
            double x = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            double y = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            double z = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            pn = new XYZ(x, y, z);
            return pn;
        }

        internal static Point3d DeserializePoint3d(byte[] buff, ref int nIdx)
        {
            double x = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            double y = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            double z = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            Point3d pn = new Point3d(x, y, z);
            return pn;
        }

        internal static Vector3d DeserializeVector3d(byte[] buff, ref int nIdx)
        {
            double x = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            double y = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            double z = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            Vector3d pn = new Vector3d(x, y, z);
            return pn;
        }

        internal static Polyline3d DeserializePolyline3d(byte[] buff, ref int nIdx)
        {
            Polyline3d poly3d = new Polyline3d();
            // Each vertex is read as a point plus a type tag, and arc data is read only for iArc,
            // mirroring SaveTo(Polyline3d).
            int vertexCount = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            for (int ii = 0; ii < vertexCount; ii++)
            {
                Point3d vertex = DeserializePoint3d(buff, ref nIdx);
                VertexInfo.VertexInfoType infoType = (VertexInfo.VertexInfoType)BitConverter.ToInt32(buff, nIdx);
                nIdx += 4;
                // Vertices that are not arcs are appended with VertexInfo.kNone, so any type other
                // than iArc becomes a straight segment on load.
                VertexInfo vInfo = VertexInfo.kNone;
                if (infoType == VertexInfo.VertexInfoType.iArc)
                {
                    vInfo = DeserializeVertexInfo(buff, ref nIdx);
                }
                // Vertices are appended with the final argument false, and Reinitialize is called
                // once after the loop so the polyline is rebuilt a single time over all the
                // vertices.
                poly3d.Append(vertex, vInfo, false);
            }
            poly3d.Reinitialize();
            return poly3d;
        }

        internal static VertexInfo DeserializeVertexInfo(byte[] buff, ref int nIdx)
        {
            // The reads follow the order of SaveTo(VertexInfo): radius, center point, normal.
            double fRadius = BitConverter.ToDouble(buff, nIdx);
            nIdx += 8;
            Point3d vrtx = DeserializePoint3d(buff, ref nIdx);
            Vector3d norm = DeserializeVector3d(buff, ref nIdx);
            VertexInfo vInfo = new VertexInfo(fRadius, vrtx, norm);
            return vInfo;
        }

        internal static Transform DeserializeTrf(byte[] buff, ref int nIdx)
        {
            // The properties are assigned in the same BasisX, BasisY, BasisZ, Origin order that
            // SaveTo(Transform) wrote, 96 bytes in all.
            Transform trf = new Transform();
            trf.BasisX = DeserializeXYZ(buff, ref nIdx);
            trf.BasisY = DeserializeXYZ(buff, ref nIdx);
            trf.BasisZ = DeserializeXYZ(buff, ref nIdx);
            trf.Origin = DeserializeXYZ(buff, ref nIdx);

            return trf;
        }

        internal static void SaveTo(this Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection ss, MemoryStream ms)
        {
            // The section is serialized with BinaryFormatter into its own stream first, so its
            // byte size is known and can be written as a prefix. That lets readers skip or slice
            // exactly that blob.
            MemoryStream tempStream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(tempStream, ss);
            int nDataSize = (int)tempStream.Length;
            ms.Write(BitConverter.GetBytes(nDataSize), 0, sizeof(int));
            // GetBuffer may return an array longer than the data written, so only nDataSize bytes
            // are copied, not the whole buffer.
            ms.Write(tempStream.GetBuffer(), 0 /*index*/, nDataSize /*bytes*/);
        }

        internal static Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection DeserializeStructuralSection(byte[] buff, ref int nIdx)
        {
            // The size prefix marks out the blob, which is copied into a separate stream so the
            // formatter cannot read past it into the next field.
            int nDataSize = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            MemoryStream temoStream = new MemoryStream();
            temoStream.Write(buff, nIdx, nDataSize);
            // The stream position is reset to 0 after Write; otherwise Deserialize would start at
            // the end and find no data.
            temoStream.Seek(0, SeekOrigin.Begin);
            // The shared index is moved past the blob from the prefix alone, before deserializing,
            // so it stays correct whatever the formatter consumes.
            nIdx += nDataSize;
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder limits which types the formatter will create from this data; any type it
            // rejects ends deserialization with a SerializationException.
            formatter.Binder = new StructuralSectionBinder();
            Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection ss = (Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection)formatter.Deserialize(temoStream);
            return ss;
        }

        /// <summary>
        /// Restricts deserialized section data to types of the section library and plain data and collection types of the core library
        /// </summary>
        private sealed class StructuralSectionBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only two assemblies are considered: the one defining StructuralSection and the
                // core library that defines object.
                Assembly sectionAssembly = typeof(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection).Assembly;
                Assembly coreAssembly = typeof(object).Assembly;
                // Only the simple assembly name is compared, so version, culture and public key
                // token in the stored name do not affect the match.
                string requestedName = new AssemblyName(assemblyName).Name;
                Type type = null;
                // Any type found in the section assembly is accepted without further checks.
                if (requestedName == sectionAssembly.GetName().Name)
                {
                    type = sectionAssembly.GetType(typeName, false);
                }
                else if (requestedName == coreAssembly.GetName().Name)
                {
                    type = coreAssembly.GetType(typeName, false);
                    // Core library types must also pass IsPermittedType. A type that resolves but
                    // is not permitted is treated as unresolved.
                    if (type != null && !IsPermittedType(type, sectionAssembly, coreAssembly))
                    {
                        type = null;
                    }
                }
                // Unknown assemblies, names that do not resolve and rejected core types all end up
                // here and stop deserialization.
                if (type == null)
                {
                    throw new SerializationException("Unexpected type in structural section data: " + typeName);
                }
                return type;
            }

            private static bool IsPermittedType(Type type, Assembly sectionAssembly, Assembly coreAssembly)
            {
                // Arrays are judged by their element type, so double[] passes and an array of
                // delegates does not.
                if (type.IsArray)
                {
                    return IsPermittedType(type.GetElementType(), sectionAssembly, coreAssembly);
                }
                if (type.Assembly == sectionAssembly)
                {
                    return true;
                }
                // Delegates are rejected before the generic and namespace checks, so a delegate
                // type never reaches the final rule.
                if (type.Assembly != coreAssembly || typeof(Delegate).IsAssignableFrom(type))
                {
                    return false;
                }
                // Every generic argument must pass as well. List<double> passes (core assembly,
                // value-type argument, System.Collections.Generic namespace), but a generic type
                // with a delegate argument fails.
                if (type.IsGenericType)
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsPermittedType(argument, sectionAssembly, coreAssembly))
                        {
                            return false;
                        }
                    }
                }
                // Once the other checks pass, the core type must be string, any value type, or a
                // type in System.Collections or System.Collections.Generic.
                return type == typeof(string)
                    || type.IsValueType
                    || type.Namespace == "System.Collections"
                    || type.Namespace == "System.Collections.Generic";
            }
        }

        #endregion

        #region Helper functions

        internal static T To<T>(this object o) where T : class
        {
            // Returns null both for a null input and for an object of another type, so callers
            // cannot tell the two cases apart.
            if (o == null)
                return null;
            if (!(o is T))
                return null;
            else
                return (T)o;
        }

        internal static IList<T> GetAttributeOf<T>(this MethodInfo info) where T : System.Attribute
        {
            if (info == null)
                return new List<T>();
            List<T> temp = new List<T>();
            // Passing false means attributes inherited from overridden base methods are not
            // collected. A null MethodInfo gives an empty list, not null.
            var attributes = info.GetCustomAttributes(typeof(T), false);
            foreach (var a in attributes)
            {
                T element = a.To<T>();
                if (element != null)
                    temp.Add(element);
            }
            return temp;
        }

        internal static bool RestoreModelFromData(byte[] buff, Guid arrModelDataHash, string strFullPath)
        {
            bool bSuccess = false;
            // The buffer is written as-is to strFullPath, creating the file or overwriting it. Any
            // exception is asserted and reported as false, not thrown.
            if (buff != null)
            {
                // save to file
                try
                {
                    // FileMode.Create truncates an existing file, so the whole previous file
                    // content is replaced by buff.
                    FileStream fs = new FileStream(strFullPath, FileMode.Create, FileAccess.Write);
                    BinaryWriter writer = new BinaryWriter(fs);
                    fs.Write(buff, 0, buff.Length);
                    fs.Flush();
                    fs.Close();
                    writer.Close();
                    bSuccess = true;
                }
                catch (Exception ex)
                {
                    bSuccess = false;
                    SCAssert.Assert(false, "Failed to restore attachment", ex);
                }
            }
            else
            {
                SCAssert.Assert(false, "Failed to restore attachment");
            }
            return bSuccess;
        }

        internal static bool GetModelDataFromFile(string strFullFilePath, out byte[] buff, out Guid dataHash)
        {
            bool bSuccess = false;
            buff = null;
            dataHash = Guid.Empty;
            // A null, empty or whitespace path returns false with no assertion. The outputs stay
            // null and Guid.Empty.
            if (!string.IsNullOrWhiteSpace(strFullFilePath))
            {
                try
                {
                    FileStream fs = new FileStream(strFullFilePath, FileMode.Open, FileAccess.Read);
                    BinaryReader reader = new BinaryReader(fs);
                    //get the total bytes of the file
                    FileInfo fi = new FileInfo(strFullFilePath);
                    // The file length is cast to int, so the whole file is read into one array in
                    // a single ReadBytes call.
                    int nLength = (int)fi.Length;
                    buff = reader.ReadBytes(nLength);
                    fs.Close();
                    reader.Close();
                    if (buff != null)
                    {
                        byte[] hash = null;
                        // MD5 yields 16 bytes, which is exactly the size a Guid takes, so the
                        // digest can be stored as the data hash Guid.
                        using (MD5 md5 = MD5.Create())
                        {
                            hash = md5.ComputeHash(buff);
                            bSuccess = true;
                        }

                        SCAssert.Assert(hash.Length == 16, "Bad assumption about hash");
                        // Success is reported once the hash is computed. Any IO or hashing
                        // exception is asserted and leaves the method returning false.
                        dataHash = new Guid(hash);
                    }
                }
                catch (Exception ex)
                {
                    SCAssert.Assert(false, "Failed to read binary data from the file", ex);
                }
            }
            return bSuccess;
        }

        internal static Guid GetLocalFileHash(string strFileFullPath)
        {
            Guid dataHash = Guid.Empty;

            // This hashes the file stream with MD5 in the same way GetModelDataFromFile hashes the
            // bytes, so both give the same Guid for identical content. Exceptions from opening the
            // file are not caught here and reach the caller.
            using (MD5 md5 = MD5.Create())
            {
                using (FileStream fs = File.OpenRead(strFileFullPath))
                {
                    byte[] hash = md5.ComputeHash(fs);

                    SCAssert.Assert(hash.Length == 16, "Bad assumption about hash");
                    if (hash != null)
                    {
                        dataHash = new Guid(hash);
                    }
                }
            }
            return dataHash;
        }

        internal static FilerObject GetIndependentDriver(FilerObject fo)
        {
            // Follows driver links down to the object that nothing else drives. Returns null when
            // fo itself has no driver of the kinds handled here.
            FilerObject foIndependentDriver = null;
            if (null != fo)
            {
                // The FeatureObject branch is tried first. Other construction elements are handled
                // by the else branch.
                FeatureObject ft = fo as FeatureObject;
                if (null != ft)
                {
                    PassiveConstructionObject pcoDriving = ((ConstructionElement)ft).DrivingPassiveConstructionObject;
                    ConnectionConstructionObject ccObj = pcoDriving as ConnectionConstructionObject;
                    // For a connection-driven feature, the connection's first means (index 0) is
                    // taken as the next link in the chain.
                    if (null != ccObj)
                    {
                        Autodesk.AdvanceSteel.Connection.Connection cnObj = ccObj.GetConnection();
                        if (null != cnObj)
                        {
                            AtomicElement aeObj = cnObj.getMeans(0);
                            if (null != aeObj)
                            {
                                // The result of the recursion is preferred. If the means has no
                                // driver of its own, the means itself is the answer.
                                foIndependentDriver = GetIndependentDriver(aeObj);
                                if (null == foIndependentDriver)
                                {
                                    foIndependentDriver = aeObj;
                                }
                            }
                        }
                    }
                    else if (pcoDriving is AutoConstructionObject)
                    {
                        // An auto construction object driver is followed the same way: the deepest
                        // driver wins, otherwise the driver itself is returned.
                        foIndependentDriver = GetIndependentDriver(pcoDriving);
                        if (null == foIndependentDriver)
                        {
                            foIndependentDriver = pcoDriving;
                        }
                    }
                }
                else
                {
                    // Non-feature elements follow their driving passive construction object only
                    // when HasDrivingPassiveConstructionObject reports one.
                    ConstructionElement ub = fo as ConstructionElement;
                    if (ub != null)
                    {
                        if (ub.HasDrivingPassiveConstructionObject)
                        {
                            PassiveConstructionObject ub1 = ub.DrivingPassiveConstructionObject;
                            if (null != ub1)
                            {
                                foIndependentDriver = GetIndependentDriver(ub1);
                                if (null == foIndependentDriver)
                                {
                                    foIndependentDriver = ub1;
                                }
                            }
                        }
                    }
                }
            }
            return foIndependentDriver;
        }

        internal static void GetSubelementOwner(FilerObject fo, ref FilerObject foOwner)
        {
            // foOwner is only written when an owner is found, so callers must set it beforehand
            // (IsSubelement passes null). If nothing is found, their value stays unchanged.
            FilerObject foSubelOwner = null;
            if (null != fo)
            {
                // A UserAutoConstructionObject takes its direct driver as owner, while other
                // construction elements go through GetIndependentDriver to the end of their driver
                // chain.
                if (fo is UserAutoConstructionObject)
                {
                    UserAutoConstructionObject pobj = fo as UserAutoConstructionObject;
                    if (pobj.HasDrivingPassiveConstructionObject)
                    {
                        foSubelOwner = pobj.DrivingPassiveConstructionObject;
                    }
                }
                else if (fo is ConstructionElement)
                {
                    ConstructionElement ub = fo as ConstructionElement;
                    if (ub.HasDrivingPassiveConstructionObject)
                    {
                        PassiveConstructionObject ub1 = ub.DrivingPassiveConstructionObject;
                        if (null != ub1)
                        {
                            foSubelOwner = GetIndependentDriver(ub1);
                            if (null == foSubelOwner)
                            {
                                foSubelOwner = ub1;
                            }
                        }
                    }
                }
            }
            if (foSubelOwner != null) // subelements of subelements are not allowed
            {
                // Each owner found overwrites foOwner before the recursion, so after the chain
                // ends foOwner holds the last, topmost owner.
                foOwner = foSubelOwner;
                GetSubelementOwner(foSubelOwner, ref foOwner);
            }
        }

        internal static ElementId GetParentForSubelement(Document doc, Guid subelementUid)
        {
            // The subelement is looked up by its Advance Steel Guid. A failed lookup is asserted
            // and reported as InvalidElementId.
            FilerObject fo = SteelModelManager.Instance.GetASObject(doc, subelementUid);

            if (fo == null)
            {
                SCAssert.Assert(false, "Can't open AS object");
                return ElementId.InvalidElementId;
            }

            Guid parentUid;
            // Objects that are not subelements give InvalidElementId, not an error.
            if (!IsSubelement(fo, out parentUid))
            {
                return ElementId.InvalidElementId;
            }
            // When the document has no attachment data the method returns null, not
            // InvalidElementId, so callers see two different "no parent" values.
            SteelAttDocument SchemaEntityInstance = SteelModelManager.Instance.GetAttachments(doc);
            if (SchemaEntityInstance != null)
            {
                return SchemaEntityInstance.RevitLink.GetRevitId(parentUid);
            }
            return null;
        }

        internal static bool IsSubelement(FilerObject fo, out Guid parentUid)
        {
            // A feature whose driver is not an auto construction object always counts as a
            // subelement of its owner. Any other object counts only if GetSubelementOwner finds an
            // owner for it.
            bool bIsSubelement = false;
            parentUid = Guid.Empty;
            if (null != fo)
            {
                AutoConstructionObject drvngConstrObj = null;
                FeatureObject ft = fo as FeatureObject;
                if (ft != null)
                {
                    drvngConstrObj = ft.DrivingPassiveConstructionObject as AutoConstructionObject;
                }
                if (fo is FeatureObject && null == drvngConstrObj)
                {
                    FilerObject fObj = ((FeatureObject)fo).GetOwner();
                    FilerObject pCtrlObj = null;
                    // The owner's own owner chain is walked; if it has none, the feature's direct
                    // owner becomes the parent.
                    GetSubelementOwner(fObj, ref pCtrlObj);
                    if (null != pCtrlObj)
                    {
                        parentUid = pCtrlObj.GetUniqueId();
                    }
                    else
                    {
                        parentUid = fObj.GetUniqueId();
                    }
                    bIsSubelement = true;
                }
                else
                {
                    // pObj starts null so that a null after the call means no owner was found.
                    FilerObject pObj = null;
                    GetSubelementOwner(fo, ref pObj);
                    if (null != pObj)
                    {
                        parentUid = pObj.GetUniqueId();
                        bIsSubelement = true;
                    }
                }
            }
            return bIsSubelement;
        }

        internal static Subelement GetRvtSubelementFromASObjHandle(Document doc, string strHandle)
        {
            Subelement rvtSubelement = null;
            SteelAttDocument SchemaEntityInstance = SteelModelManager.Instance.GetAttachments(doc);
            if (SchemaEntityInstance != null)
            {
                RvtExtLink rel = SchemaEntityInstance.RevitLink;
                if (rel != null)
                {
                    // The Advance Steel handle is turned into its Guid through the Revit link,
                    // then resolved as in GetRvtSubelementFromASGuid.
                    Guid asUid = rel.GetExtUniqueId(strHandle);
                    rvtSubelement = GetRvtSubelementFromASGuid(doc, asUid);
                }
            }
            return rvtSubelement;
        }

        internal static Subelement GetRvtSubelementFromASGuid(Document doc, Guid elemUid)
        {
            Subelement subElem = null;
            SteelAttDocument SchemaEntityInstance = SteelModelManager.Instance.GetAttachments(doc);
            if (SchemaEntityInstance != null)
            {
                RvtExtLink rel = SchemaEntityInstance.RevitLink;
                if (rel != null)
                {
                    try
                    {
                        // An element whose main element is itself is a main element, not a
                        // subelement, so no Revit subelement is returned for it.
                        Guid mainUid = SchemaEntityInstance.SubelementsInfo.GetMainElement(elemUid);
                        if (mainUid != elemUid)
                        {
                            ElementId revid = rel.GetRevitId(mainUid);
                            if (revid != ElementId.InvalidElementId)
                            {
                                int nSubelementID = SchemaEntityInstance.SubelementsInfo.GetRvtSubelementId(elemUid);
                                // -1 marks a subelement without a Revit subelement id; in that
                                // case the result stays null.
                                if (-1 != nSubelementID)
                                {
                                    subElem = doc.GetSubelement(revid, nSubelementID);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the lookup is asserted and gives null rather than an
                        // exception.
                        SCAssert.Assert(false, "Failed to get subelement: ", ex);
                    }
                }
            }
            return subElem;
        }

        internal static int GetASCodeCheckStatus(Document doc, ElementId connectionId)
        {
            // The status is returned as an int built from the Revit enum. A null document, invalid
            // id or missing element all give NoStatus.
            if (doc == null || connectionId == ElementId.InvalidElementId)
            {
                return (int)StructuralConnectionCodeCheckingStatus.NoStatus;
            }

            RevitElement revitElement = doc.GetElement(connectionId);
            if (revitElement == null)
            {
                return (int)StructuralConnectionCodeCheckingStatus.NoStatus;
            }

            StructuralConnectionCodeCheckingStatus status = StructuralConnectionCodeCheckingStatus.NoStatus;

            SteelAttDocument SchemaEntityInstance = SteelModelManager.Instance.GetAttachments(doc);
            if (SchemaEntityInstance != null)
            {
                RvtExtLink rel = SchemaEntityInstance.RevitLink;
                // The Advance Steel object is read inside a read-only fabrication transaction,
                // which is disposed by the using block whatever the outcome.
                using (FabricationReadOnlyTransaction readonlyTrans = new FabricationReadOnlyTransaction(doc))
                {
                    FilerObject foASConnection = FilerObject.GetFilerObjectByHandle(rel.GetExtHandle(connectionId));
                    if (null != foASConnection)
                    {
                        UserAutoConstructionObject uacoASConnection = foASConnection as UserAutoConstructionObject;
                        if (null != uacoASConnection)
                        {
                            // Only CriticalRedlight and Redlight are mapped. Any other check
                            // status, or an object that is not a UserAutoConstructionObject, keeps
                            // NoStatus.
                            if (uacoASConnection.CheckStatus == UserAutoConstructionObject.NodeStatus.CriticalRedlight)
                            {
                                status = StructuralConnectionCodeCheckingStatus.CriticalRedlight;
                            }
                            else if (uacoASConnection.CheckStatus == UserAutoConstructionObject.NodeStatus.Redlight)
                            {
                                status = StructuralConnectionCodeCheckingStatus.Redlight;
                            }
                        }
                    }
                }
            }

            return (int)status;
        }

        internal static void ForceGraphicsRegen(Document doc, RvtExtLink rel, HashSet<string> elems)
        {
            // Handles that have no Revit id in the link are skipped without notice.
            foreach (string strHandle in elems)
            {
                ElementId id = rel.GetRevitId(strHandle);
                if (ElementId.InvalidElementId != id)
                {
                    RevitElement elem = doc.GetElement(id);
                    Autodesk.Revit.DB.Steel.SteelElementProperties secp = Autodesk.Revit.DB.Steel.SteelElementProperties.GetSteelElementProperties(elem);

                    if (secp != null)
                    {
                        // The element is marked with a Signature change so Revit regenerates its
                        // steel graphics. Elements without steel properties are only asserted.
                        secp.SetChanged(SteelElementRegenChangeType.Signature);
                    }
                    else
                    {
                        SCAssert.Assert(false, "AS associated object without cell?");
                    }
                }
            }
        }

        #endregion

        #region Sync helpers

        internal static View Get3dView(Document doc)
        {
            // Returns the first view that is 3D, valid, printable and not a template, or null if
            // none qualifies.
            View view = null;
            FilteredElementCollector col1 = new FilteredElementCollector(doc);
            ElementClassFilter viewstFilter = new ElementClassFilter(typeof(View));
            col1.WherePasses(viewstFilter);
            List<RevitElement> viewsRev = col1.ToElements() as List<RevitElement>;
            // The active view is placed first so it wins when it qualifies, even though it may
            // appear again later in the collected list.
            viewsRev.Insert(0, doc.ActiveView);
            foreach (RevitElement elem in viewsRev)
            {
                View tmpRef = elem as View;
                // The as-cast gives null for a null active view, so that entry is skipped without
                // an exception.
                if (tmpRef != null && tmpRef.ViewType == ViewType.ThreeD && tmpRef.IsValidObject && tmpRef.CanBePrinted && !tmpRef.IsTemplate)
                {
                    view = tmpRef;
                    break;
                }
            }
            return view;
        }

        internal static bool IsAnyTaskInProgress(Document document, bool bCheckChangeRequests = false)
        {
            // A null document or missing attachment data gives false.
            bool bTasksInQueue = false;
            if (document == null)
            {
                return bTasksInQueue;
            }

            SteelAttDocument SchemaEntityInstance = SteelModelManager.Instance.GetAttachments(document);
            if (SchemaEntityInstance != null)
            {
                TasksQueue tasks = SchemaEntityInstance.Tasks;

                if (tasks != null)
                {
                    // The task queue is checked first. Revit change requests and pending undo
                    // tasks are checked only when bCheckChangeRequests is true and the queue is
                    // empty.
                    bTasksInQueue = tasks.Any();
                }
                if (!bTasksInQueue && bCheckChangeRequests)
                {
                    bTasksInQueue = SchemaEntityInstance.RevitChanges.Any();
                    if (!bTasksInQueue)
                    {
                        // Pending tasks kept in the undo info also count as work in progress.
                        UndoInfo undoInfo = SchemaEntityInstance.GetUndoInfo();
                        if (undoInfo != null)
                        {
                            List<IASTask> pendingTasks = undoInfo.GetPendingTasks();
                            if (pendingTasks.Any())
                            {
                                bTasksInQueue = true;
                            }
                        }
                    }
                }
            }

            return bTasksInQueue;
        }

        #endregion


        #region Revit API helpers
        /// <summary>
        /// Execute function within a transaction (if document is not in transaction at the moment)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="function"></param>
        /// <param name="preprocessor"></param>
        /// <returns></returns>
        internal static T StartAndCommit<T>(Document doc, string name, Func<T> function, IFailuresPreprocessor preprocessor = null)
        {
            // default(T) is returned when the function is not run or an exception is caught.
            T res = default(T);

            Transaction internalTransaction = null;

            try
            {
                // Create a transaction if one is not supplied
                if (!doc.IsModifiable && !doc.IsReadOnly)
                {
                    // A transaction is opened only when the document is not already modifiable and
                    // not read-only. Inside a caller's transaction the function runs directly in
                    // it.
                    internalTransaction = new Transaction(doc, name);
                    internalTransaction.Start();
                }

                // Don't need a transaction to change geomety
                // Failures will be handled via internal transaction
                if (doc.IsModifiable && !doc.IsReadOnly)
                {
                    // In a read-only document the function is not invoked at all.
                    res = function.Invoke();
                }

                // Commit internal transaction
                if (internalTransaction != null)
                {
                    // The failure preprocessor is attached only to a transaction opened here, just
                    // before Commit. Inside a caller's transaction it is ignored.
                    if (preprocessor != null)
                    {
                        FailureHandlingOptions options = internalTransaction.GetFailureHandlingOptions();
                        options.SetFailuresPreprocessor(preprocessor);
                        internalTransaction.SetFailureHandlingOptions(options);
                    }
                    internalTransaction.Commit();
                }
            }
            catch (Exception e)
            {
                // Only a transaction started by this method is rolled back. The exception is
                // asserted and not rethrown, so callers receive default(T).
                if (internalTransaction != null && internalTransaction.HasStarted())
                {
                    internalTransaction.RollBack();
                    internalTransaction.Dispose();
                }
                SCAssert.Assert(false, e);
            }

            return res;
        }

        internal static Autodesk.Revit.DB.Structure.StructuralConnectionHandlerType LoadConnType(Document doc, string ruleRunName)
        {
            Autodesk.Revit.DB.Structure.StructuralConnectionHandlerType structuralConnectionHandlerType = null;

            // Without palette data for the rule name the method returns null and creates nothing.
            PaletteItem paletteTypeInfo = ConnectionTypesContainer.Instance.GetStructuralConnectionData(ruleRunName);
            if (paletteTypeInfo != null)
            {
                List<Autodesk.Revit.DB.Structure.StructuralConnectionHandlerType> existingStructConnTypes = new List<Autodesk.Revit.DB.Structure.StructuralConnectionHandlerType>();
                FilteredElementCollector elemsCollector = new FilteredElementCollector(doc);
                elemsCollector.OfClass(typeof(Autodesk.Revit.DB.Structure.StructuralConnectionHandlerType));

                if (elemsCollector.Count() > 0)
                {
                    existingStructConnTypes = elemsCollector.Cast<Autodesk.Revit.DB.Structure.StructuralConnectionHandlerType>().ToList();
                }

                // An existing handler type whose ConnectionGuid equals the palette TypeId is
                // reused, so repeated calls do not create duplicate types.
                structuralConnectionHandlerType = existingStructConnTypes.Where(x => x.ConnectionGuid.Equals(paletteTypeInfo.TypeId)).FirstOrDefault();
                if (structuralConnectionHandlerType == null)
                {
                    //API required input points names and types to create new StructuralConnectionHandlerType
                    List<Autodesk.Revit.DB.Structure.ConnectionInputPointInfo> inputPointsListAPI = new List<Autodesk.Revit.DB.Structure.ConnectionInputPointInfo>();
                    // Each palette input point becomes a Revit ConnectionInputPointInfo carrying
                    // its prompt text, member index and restriction type.
                    foreach (InputPointInfo inputPointInfoRun in paletteTypeInfo.InputPointsInfo)
                    {
                        inputPointsListAPI.Add(new Autodesk.Revit.DB.Structure.ConnectionInputPointInfo(inputPointInfoRun.PointSelectionText, inputPointInfoRun.InputPointRestriction.InputMemberIndex, inputPointInfoRun.InputPointRestriction.RestrictionType));
                    }

                    // Creating an element modifies the document, so this path needs a transaction
                    // to be open, for example through StartAndCommit.
                    structuralConnectionHandlerType =
                        Autodesk.Revit.DB.Structure.StructuralConnectionHandlerType.Create(doc, paletteTypeInfo.Description, //user input
                            paletteTypeInfo.TypeId, //type id
                            paletteTypeInfo.Description, //user input
                            new ElementId(paletteTypeInfo.GetRvtCategory()), //user input, eg Wood framing
                            inputPointsListAPI); //calculated
                }
            }
            return structuralConnectionHandlerType;
        }

        internal static void SaveParametersToType(Document doc, StructuralConnectionHandler connRvt)
        {
            // The document needs Advance Steel attachment data; without it nothing is saved.
            SteelAttDocument SchemaEntityInstance = SteelModelManager.Instance.GetAttachments(doc);
            if(SchemaEntityInstance == null)
            {
                //all operation need AS data files
                return;
            }

            // save parameters to structural connection types
            IntPtr buffer1 = System.IntPtr.Zero;
            // The callback fills a native buffer and returns its size. Only a positive size leads
            // to copying into the type and freeing the buffer.
            int retSize = SteelModelManager.Instance.ExtModelCallback.GetDetailedParametersBuffer(doc, connRvt.Id, out buffer1);
            if (retSize > 0)
            {
                Autodesk.Revit.DB.Structure.StructuralConnectionHandlerType structuralConnectionHandlerType = doc.GetElement(connRvt.GetTypeId()) as Autodesk.Revit.DB.Structure.StructuralConnectionHandlerType;
                if (null != structuralConnectionHandlerType)
                {
                    structuralConnectionHandlerType.SetDetailedParameters(buffer1, retSize, false);
                }
                // The buffer is freed even when the connection's type is not a
                // StructuralConnectionHandlerType.
                MarshalBufferManager.Free(buffer1);
            }
        }

        internal static IEnumerable<Solid> GetSolidsFromGeometryElem(this GeometryElement geometryElem)
        {
            // A null geometry element gives an empty list, never null.
            List<Solid> lst = new List<Solid>();
            if (geometryElem == null)
            {
                return lst;
            }

            IEnumerable<Solid> solids = geometryElem.OfType<Solid>();
            if (solids == null)
            {
                return lst;
            }

            foreach (Solid sl in solids)
            {
                // Solids without faces or with zero volume are dropped.
                if (!sl.Faces.IsEmpty && sl.Volume > 0)
                {
                    lst.Add(sl);
                }
            }

            IEnumerable<GeometryInstance> instances = geometryElem.OfType<GeometryInstance>();
            if (instances == null)
            {
                return lst;
            }
            foreach (GeometryInstance gi in instances)
            {
                // Nested instances are flattened recursively through their instance geometry, so
                // solids at every nesting depth are collected.
                lst.AddRange(GetSolidsFromGeometryElem(gi.GetInstanceGeometry()));
            }

            return lst;
        }
        #endregion

        #region Parameters enums
        /// <summary>
        /// These values are written as int tags in the stream (kInteger 0, kDouble 1, kString 2,
        /// kElementId 3). Reordering or inserting members would change how stored data is read.
        /// </summary>
        internal enum eDataType
        {
            kInteger,
            kDouble,
            kString,
            kElementId
        }
        #endregion
    }
}
