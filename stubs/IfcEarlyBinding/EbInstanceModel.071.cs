// Stands in for the early-binding IFC instance model (EbInstanceModel): the base of every schema value,
// the STEP instance with its entity instance number (EIN), the primitive value wrappers and the
// in-memory store of the instances that one export run created.
using System.Collections.Generic;

namespace EbInstanceModel
{
    public abstract class BaseType { }

    /// <summary>An entity instance; it is numbered and stored in the instance model when created.</summary>
    public abstract class P21Instance : BaseType
    {
        protected P21Instance() { EIN = EarlyBindingInstanceModel.Add(this); }
        public uint EIN { get; }
        /// <summary>The instance stands for a derived attribute value (written as * in the file).</summary>
        public bool IsDerived { get; set; }
    }

    /// <summary>A value of a select type: one of the types the select lists.</summary>
    public abstract class SelectType : BaseType
    {
        protected SelectType() { }
        protected SelectType(object value) { Value = value; }
        public object Value { get; set; }
    }

    public class STRING : BaseType
    {
        public STRING() { }
        public STRING(string value) { Value = value; }
        public string Value { get; set; }
        public static explicit operator string(STRING value) => value?.Value;
        /// <summary>The value as a STEP physical file writes it: quoted, inner quotes doubled.</summary>
        public string GetP21String() => Value == null ? "$" : "'" + Value.Replace("'", "''") + "'";
    }
    public class BINARY : BaseType { public BINARY() { } public BINARY(byte[] value) { Value = value; } public byte[] Value { get; set; } }
    public class BOOLEAN : BaseType { public BOOLEAN() { } public BOOLEAN(bool value) { Value = value; } public bool Value { get; set; } }
    /// <summary>0 false, 1 true, anything else unknown.</summary>
    public class LOGICAL : BaseType { public LOGICAL() { } public LOGICAL(int value) { Value = value; } public int Value { get; set; } }
    public abstract class NUMBER : BaseType { public double Value { get; set; } }
    public class REAL : NUMBER
    {
        public REAL() { }
        public REAL(double value) { Value = value; }
        public static explicit operator double(REAL value) => value.Value;
    }
    public class INTEGER : NUMBER { public INTEGER() { } public INTEGER(int value) { Value = value; } public new int Value { get; set; } }

    /// <summary>The instances of the current run, numbered Interval, 2*Interval, ... up to Index.</summary>
    public static class EarlyBindingInstanceModel
    {
        private static readonly Dictionary<uint, P21Instance> s_instances = new Dictionary<uint, P21Instance>();
        public static uint Interval => 1;
        public static uint Index { get; private set; }

        internal static uint Add(P21Instance instance)
        {
            Index += Interval;
            s_instances[Index] = instance;
            return Index;
        }

        public static P21Instance Get(uint ein) => s_instances.TryGetValue(ein, out var instance) ? instance : null;

        public static void Reset()
        {
            s_instances.Clear();
            Index = 0;
        }
    }
}
