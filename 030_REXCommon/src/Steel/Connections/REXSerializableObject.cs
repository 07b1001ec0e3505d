using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using REX.API;

namespace REX.Common.Steel.Connections
{
    public abstract class REXSerializableObject
    {
        #region Serializacja
        /// <summary>
        /// Metoda zapisuje wszystkie pola (na liscie GetMembersStringList) do pliku. 
        /// 
        /// W odowidzie spodziewanych metod:
        /// - Double
        /// - Int
        /// - string
        /// - bool
        /// 
        /// Jesli w klasie pojawi sie jakies inny typ lub bardziej złozony (np. kolekcje), mozna przeslonic metodę (nie nalezy jednak wywoływać OnSave z klasy bazowej):
        /// SaveSpecialMember(string member, ref BinaryWriter Data, long Version)
        /// 
        /// Przesloniecie metody SaveSpecialMember do zapisu dowolnych danych.
        /// 
        /// </summary>
        public virtual bool OnSave(ref BinaryWriter Data, long Version)
        {
            // The field list depends on Version, so a reader must pass the same version the writer
            // used or the stream falls out of step.
            List<string> saveList = GetMembersStringList(Version);
            foreach (string fieldName in saveList)
            {
                // A subclass that handles the member itself returns true, and the reflective path
                // is skipped for that name.
                if (SaveSpecialMember(fieldName, ref Data, Version) == false)
                {
                    // Only public instance fields are found; a name with no such field is skipped
                    // silently, which writes nothing for it.
                    FieldInfo field = GetType().GetField(fieldName);
                    if (field != null)
                    {
                        object value = field.GetValue(this);
                        // Types outside these five write nothing; OnLoad also skips them, so the
                        // stream stays aligned only if both sides agree.
                        switch (field.FieldType.Name.ToLower())
                        {
                            case "double":
                                Data.Write(Convert.ToDouble(value));
                                break;
                            case "int32":
                                Data.Write(Convert.ToInt32(value));
                                break;
                            case "string":
                                // BinaryWriter throws on a null string, so string fields must be
                                // non-empty references before saving.
                                Data.Write(Convert.ToString(value));
                                break;
                            case "boolean":
                                Data.Write(Convert.ToBoolean(value));
                                break;
                            case "char":
                                Data.Write(Convert.ToChar(value));
                                break;
                        }
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Metoda wczytuje wszystkie pola (na liscie GetMembersStringList) do pliku. 
        /// 
        /// W odowidzie spodziewanych metod:
        /// - Double
        /// - Int
        /// - string
        /// - bool
        /// 
        /// Jesli w klasie pojawi sie jakies inny typ lub bardziej złozony (np. kolekcje), mozna przeslonic metodę (nie nalezy jednak wywoływać OnLoad z klasy bazowej):
        /// LoadSpecialMember(string member, ref BinaryReader Data, long Version)
        /// 
        /// Przesloniecie metody LoadSpecialMember do zapisu dowolnych danych.
        /// 
        /// </summary>
        public virtual bool OnLoad(ref BinaryReader Data, long Version)
        {
            // Must produce exactly the same names in the same order as OnSave did, because the
            // reader has no field markers.
            List<string> loadList = GetMembersStringList(Version);
            foreach (string fieldName in loadList)
            {
                // Must mirror SaveSpecialMember: if one side handles a member and the other does
                // not, every later value is read from the wrong position.
                if (LoadSpecialMember(fieldName, ref Data, Version) == false)
                {
                    FieldInfo field = GetType().GetField(fieldName);
                    if (field != null)
                    {
                        switch (field.FieldType.Name.ToLower())
                        {
                            case "double":
                                field.SetValue(this, Data.ReadDouble());
                                break;
                            case "int32":
                                field.SetValue(this, Data.ReadInt32());
                                break;
                            case "string":
                                field.SetValue(this, Data.ReadString());
                                break;
                            case "boolean":
                                field.SetValue(this, Data.ReadBoolean());
                                break;
                            case "char":
                                field.SetValue(this, Data.ReadChar());
                                break;
                        }
                    }
                }
            }
            return true;
        }


        protected virtual bool SaveSpecialMember(string member, ref BinaryWriter Data, long Version)
        {
            return false;
        }

        protected virtual bool LoadSpecialMember(string member, ref BinaryReader Data, long Version)
        {
            return false;
        }

        /// <summary>
        /// Empty by default, so a subclass that does not override it saves and loads nothing.
        /// </summary>
        protected virtual List<string> GetMembersStringList(long Version)
        {
            return new List<string>();
        }

        /// <summary>
        /// Writes the count as Int32 followed by the values; for 3 values that is 4 + 3×8 = 28
        /// bytes.
        /// </summary>
        public static void SaveDblList(List<double> l, ref BinaryWriter Data)
        {
            Data.Write(l.Count);
            foreach (double d in l)
            {
                Data.Write(d);
            }
        }

        public static List<double> LoadDblList(ref BinaryReader Data)
        {
            List<double> l = new List<double>();
            // A negative count from a damaged stream skips the loop and gives an empty list.
            int count = Data.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                l.Add(Data.ReadDouble());
            }
            return l;
        }

        public static void SaveIntList(List<int> l, ref BinaryWriter Data)
        {
            Data.Write(l.Count);
            foreach (int d in l)
            {
                Data.Write(d);
            }
        }

        public static List<int> LoadIntList(ref BinaryReader Data)
        {
            List<int> l = new List<int>();
            int count = Data.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                l.Add(Data.ReadInt32());
            }
            return l;
        }        

        #endregion
    }
}
