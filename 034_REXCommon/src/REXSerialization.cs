using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using Autodesk.REX.Framework;

namespace REX.Common
{
    /// <summary>
    /// ClassREXSerialization
    /// </summary>
    public class REXSerialization
    {
        /// <summary>
        /// maximum size of a single command message line
        /// </summary>
        public const int SaveToStringLimit = 2147483646;

        //Various API for Serialization handling

        /// <summary>
        /// Creates a binary reader for a data stream and returns the reader class instence.
        /// </summary>
        /// <returns>the reader object</returns>
        public static BinaryReader CreateBinaryReader(ref string[] FromString)
        {
            //calculate input element length
            int ElementCount = 0;
            for (int i = 0; i < FromString.Length; i++)
            {
                ElementCount += FromString[i].Length;
            }
            //create input char array
            List<char> Data2 = new List<char>();
            for (int i = 0; i < FromString.Length; i++)
            {
                List<char> Data3 = new List<char>(FromString[i]);
                Data2.AddRange(Data3);
            }
            //convert char array to base64 binary array (for memory stream)
            MemoryStream S = null;
            try
            {
                S = new MemoryStream(Convert.FromBase64CharArray(Data2.ToArray(), 0, Data2.Count));
            }
            catch
            {
                return null;
            }
            if (S == null) return null;
            BinaryReader Data = new BinaryReader(S);
            Data.BaseStream.Seek(0, SeekOrigin.Begin);
            return Data;
        }

        /// <summary>
        /// Creates a binary writer for a data stream and returns the writer class instence.
        /// </summary>
        /// <returns>the writer object</returns>
        public static BinaryWriter CreateBinaryWriter()
        {
            return new BinaryWriter(new MemoryStream());
        }

        /// <summary>
        /// Serializes a class to a binary stream writer and returns the status information.
        /// </summary>
        /// <returns>
        /// true - serialization was a success!
        /// false - serialization was not successful.
        /// </returns>
        /// <param name="Data">Binary stream writer</param>
        /// <param name="obj">A class that is serializable</param>
        public static bool Serialize(BinaryWriter Data, ISerializable obj)
        {
            try
            {
                BinaryFormatter FMT = new BinaryFormatter();
                Stream Str = new MemoryStream();
                FMT.Serialize(Str, obj);
                Data.Write(Str.Length);
                if (Str.Length > 0)
                    Data.Write(((MemoryStream)Str).GetBuffer(), 0, (int)Str.Length);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Is deserializing a class from a binary stream reader and returns the class.
        /// </summary>
        /// <returns>if failed null is returned or a class instance is returned</returns>
        public static object Deserialize(BinaryReader Data)
        {
            try
            {
                long Length = Data.ReadInt64();
                if (Length > 0)
                {
                    byte[] ByteBuffer = Data.ReadBytes((int)Length);
                    IFormatter FMT = new BinaryFormatter();
                    FMT.Binder = new StoredDataBinder();
                    Stream newStream = new MemoryStream(ByteBuffer, 0, (int)Length);
                    return FMT.Deserialize(newStream);
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Binds only the types that stored data holds: data classes derived from REXExtensionDataSerializable,
        /// plain values, and arrays and generic collections of them. Any other type fails the deserialization.
        /// </summary>
        private sealed class StoredDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Assembly.Load(assemblyName).GetType(typeName);
                if (type == null || !IsStoredType(type))
                    throw new SerializationException("Type not allowed in stored data: " + typeName);
                return type;
            }

            private static bool IsStoredType(Type type)
            {
                if (type.IsArray)
                    return IsStoredType(type.GetElementType());
                if (type.IsGenericType && type.Namespace == "System.Collections.Generic" && type.Assembly == typeof(object).Assembly)
                    return Array.TrueForAll(type.GetGenericArguments(), IsStoredType);
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)
                    || typeof(REXExtensionDataSerializable).IsAssignableFrom(type);
            }
        }

        /// <summary>
        /// Saves to string.
        /// </summary>
        /// <param name="ToString">To string array.</param>
        /// <param name="ListData">Hash Data List</param>
        public static bool SaveToString(ref string[] ToString, ref Dictionary<int, string> ListData)
        {
            BinaryWriter Data = CreateBinaryWriter();
            if (ListData != null)
            {
                Data.Write(ListData.Count);
                foreach (int key in ListData.Keys)
                {
                    Data.Write(key);
                    Data.Write(ListData[key]);
                }
            }
            else
            {
                Data.Write(0);
            }
            bool Ret = REXSerialization.SaveToString(ref ToString, Data);
            Data.Close();
            return Ret;
        }

        /// <summary>
        /// Loads from string.
        /// </summary>
        /// <param name="FromString">From string array.</param>
        /// <param name="ListData">List of Hash Data</param>
        public static bool LoadFromString(ref string[] FromString, ref Dictionary<int, string> ListData)
        {
            if (ListData == null)
                ListData = new Dictionary<int, string>();
            //create input char array
            BinaryReader Data = CreateBinaryReader(ref FromString);
            if (Data == null)
                return true;

            int NoV = Data.ReadInt32();
            for (int v = 0; v < NoV; v++)
            {
                ListData.Add(Data.ReadInt32(), Data.ReadString());
            }
            Data.Close();
            return true;
        }

        public static bool SaveToString(ref string[] ToString, ref List<int> ListData)
        {
            BinaryWriter Data = CreateBinaryWriter();
            if (ListData != null)
            {
                Data.Write(ListData.Count);
                for (int i = 0; i < ListData.Count; i++)
                {
                    Data.Write(ListData[i]);
                }
            }
            else
            {
                Data.Write(0);
            }
            bool Ret = REXSerialization.SaveToString(ref ToString, Data);
            Data.Close();
            return Ret;
        }

        public static bool LoadFromString(ref string[] FromString, ref List<int> ListData)
        {
            if (ListData == null)
                ListData = new List<int>();
            //create input char array
            BinaryReader Data = CreateBinaryReader(ref FromString);
            if (Data == null)
                return true;

            int NoV = Data.ReadInt32();
            for (int v = 0; v < NoV; v++)
            {
                ListData.Add(Data.ReadInt32());
            }
            Data.Close();
            return true;
        }

        /// <summary>
        /// Saves a binary data stream to string.
        /// </summary>
        /// <returns>ToString data stream</returns>
        /// <param name="ToString">String to write to</param>
        /// <param name="Data">Binary stream writer</param>
        public static bool SaveToString(ref string[] ToString, BinaryWriter Data)
        {
            bool success = true;
            //create memory stream
            MemoryStream S = Data.BaseStream as MemoryStream;
            if (S == null) return false;
            List<string> tmp = new List<string>();
            if (success)
            {
                //convert data to base64 char array
                byte[] Da = S.ToArray();
                long MemLength = (long)((double)4 / 3 * Da.Length);
                if ((MemLength % 4) != 0)
                {
                    MemLength += 4 - (MemLength % 4);
                }
                char[] outa = null;
                try
                {
                    outa = new char[MemLength];
                    Convert.ToBase64CharArray(Da, 0, Da.Length, outa, 0);
                }
                catch
                {
                    return false;
                }
                if (outa == null) return false;
                //break down data into short command lines
                if (outa.Length > REXSerialization.SaveToStringLimit)
                {
                    int i = 0;
                    for (; (i + REXSerialization.SaveToStringLimit) < outa.Length; i += REXSerialization.SaveToStringLimit)
                    {
                        tmp.Add(new string(outa, i, REXSerialization.SaveToStringLimit));
                    }
                    if (i < outa.Length) tmp.Add(new string(outa, i, outa.Length - i));
                }
                else
                {
                    tmp.Add(new string(outa));
                }
            }
            ToString = tmp.ToArray();
            return success;
        }

        /// <summary>
        /// Loads a binary data stream from string.
        /// </summary>
        /// <param name="FromString">String to read from</param>
        /// <param name="Data">Binary stream reader</param>
        public static bool LoadFromString(ref string[] FromString, ref BinaryReader Data)
        {
            bool success = true;
            //calculate input element length
            int ElementCount = 0;
            for (int i = 0; i < FromString.Length; i++)
            {
                ElementCount += FromString[i].Length;
            }
            //create input char array
            List<char> TempChars = new List<char>();
            for (int i = 0; i < FromString.Length; i++)
            {
                List<char> TempChar = new List<char>(FromString[i]);
                TempChars.AddRange(TempChar);
            }
            //convert char array to base64 binary array (for memory stream)
            MemoryStream S = null;
            try
            {
                S = new MemoryStream(Convert.FromBase64CharArray(TempChars.ToArray(), 0, TempChars.Count));
            }
            catch
            {
                return false;
            }
            if (S == null) return false;
            Data = new BinaryReader(S);

            return success;
        }
    }
}
