// Stand-in for the host API's failures (Autodesk.Revit.DB.FailureMessage, FailureDefinitionId,
// BuiltInFailures, Document.PostFailure): a posted failure is kept by the document and written to the
// console as the host's warning.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class FailureDefinitionId : IEquatable<FailureDefinitionId>
    {
        public FailureDefinitionId(Guid guid) { Guid = guid; }

        public Guid Guid { get; }

        public bool Equals(FailureDefinitionId other) => !(other is null) && other.Guid == Guid;
        public override bool Equals(object obj) => Equals(obj as FailureDefinitionId);
        public override int GetHashCode() => Guid.GetHashCode();

        public static bool operator ==(FailureDefinitionId a, FailureDefinitionId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(FailureDefinitionId a, FailureDefinitionId b) => !(a == b);
    }

    public static partial class BuiltInFailures
    {
        /// <summary>Failures of reading a keynote or assembly-code file. The ids are the stand-in's own.</summary>
        public static partial class KeyBasedTreeFileFailures
        {
            public static readonly FailureDefinitionId CannotOpenFileForRead = new FailureDefinitionId(new Guid("7c2e3f50-0003-4e0b-9d1a-000000000001"));
            public static readonly FailureDefinitionId FileReadError = new FailureDefinitionId(new Guid("7c2e3f50-0003-4e0b-9d1a-000000000002"));
            public static readonly FailureDefinitionId ParentKeyNotFound = new FailureDefinitionId(new Guid("7c2e3f50-0003-4e0b-9d1a-000000000003"));
        }
    }

    public partial class FailureMessage
    {
        private readonly FailureDefinitionId m_id;

        public FailureMessage(FailureDefinitionId id) { m_id = id; }

        internal string Description { get; private set; } = "";

        public FailureDefinitionId GetFailureDefinitionId() => m_id;

        public FailureMessage SetDescription(string description)
        {
            Description = description ?? "";
            return this;
        }
    }

    public partial class Document
    {
        internal readonly List<FailureMessage> PostedFailures = new List<FailureMessage>();

        /// <summary>Posts a failure: the host shows it as a warning.</summary>
        public void PostFailure(FailureMessage message)
        {
            PostedFailures.Add(message);
            Console.WriteLine("[Failure] " + message.Description);
        }
    }
}
