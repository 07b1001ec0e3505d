/*
 * Describes a parameter slot, identified either by a ParameterType, whose enum name becomes Name,
 * or by a Guid with a free-form name.
 */
using System;


namespace REX.Common
{
    public class REXParameter
    {
        public enum ParameterType
        {
            Parameters,
            Extension,
            Id,
            Group,
            New,
            Data,
            Data1,
            Data2,
            Data3,
            Data4,
            Position,
            Extensions,
            Buffer,
            Buffer1,
            Buffer2,
            Buffer3,
            Buffer4,
            Buffer5,
            Buffer6,
            Buffer7,
            Buffer8,
            Buffer9,
            Tag,
            ViewId
        }

        public enum ParameterState
        {
            Missing,
            Ok,
            Copied,
            Other
        }

        /// <summary>
        /// These counts match the enum: Data through Data4 are five members, and Buffer through
        /// Buffer9 are ten.
        /// </summary>
        public const int MaxData = 5;
        public const int MaxBuffer = 10;

        public Guid Id;
        public string Name;
        public ParameterType Type;
        public object Object;

        /// <summary>
        /// Id stays Guid.Empty with this constructor.
        /// </summary>
        public REXParameter(ParameterType Type)
        {
            this.Type = Type;
            Name = Type.ToString();
        }

        /// <summary>
        /// Type keeps its default here, Parameters, because that is the enum's first member.
        /// </summary>
        public REXParameter(Guid Id, string Name)
        {
            this.Id = Id;
            this.Name = Name;
        }
    }
}
