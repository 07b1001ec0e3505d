// Stands in for the native half of part 106 (RVT2LMV): the property database and its tables
// (PropertyDb, the std map types), the geometry package writer's instance tree and node stack,
// and the Module1 helpers that free them. The tables are used only through pointers, so they are
// empty structs; the managed halves keep their data in managed collections.
using System;
using System.Runtime.InteropServices;

namespace PropertyDb
{
    public struct PropertyDatabase { }
    public struct PropertyTable { }
}

namespace std
{
    public struct TableBase { }
    public struct TableCore { }
    public struct TableCoreDeleter { }
    public struct IndexTable { }
    public struct KeyMapBase { }
    public struct KeyMapCore { }
    public struct KeyMapDeleter { }
    public struct PropertyKeyMap { }
    public struct DocMapBase { }
    public struct DocMapCore { }
    public struct DocMapDeleter { }
    public struct LinkedDocMap { }
    public struct FlagMapBase { }
    public struct FlagMapCore { }
    public struct FlagMapDeleter { }
    public struct ElementFlagMap { }
    public struct TypeFilePairMap { }
}

namespace autodesk.cloudplatform.package
{
    //! The geometry package being written (kept by the managed exporter).
    public struct Package { }
}

namespace RVT2LMV
{
    //! A node of the exported instance tree; carries the property database entity id.
    public struct InstanceTreeNode
    {
        public ulong entityId;
        public void setEntityId(ulong id) { entityId = id; }
    }

    //! The identifier of an exported view (viewable) in the property database.
    public struct ViewIdentifier
    {
        public long id;
    }

    //! The stack of current parent nodes (view, links) of the instance tree.
    public unsafe struct NodeStackContainer
    {
        public InstanceTreeNode* topNode;
        public int depth;
        public InstanceTreeNode* top() => topNode;
        public void pop() { if (depth > 0) depth--; }
        public void push(InstanceTreeNode* node) { topNode = node; depth++; }
    }
}

internal static unsafe class Module1
{
    // Property database: close, begin and commit a transaction, release a table.
    internal static void CloseDatabase(PropertyDb.PropertyDatabase* db) { }
    internal static void BeginDatabaseTransaction(PropertyDb.PropertyDatabase* db) { }
    internal static void CommitDatabaseTransaction(PropertyDb.PropertyDatabase* db) { }
    internal static void ReleasePropertyTable(PropertyDb.PropertyTable* table) { }
    // Clearing and releasing the std tables.
    internal static void ClearElementFlagMap(std.FlagMapBase* map) { }
    internal static void ClearLinkedDocMap(std.DocMapBase* map) { }
    internal static void ClearPropertyKeyMap(std.KeyMapBase* map) { }
    internal static void ClearIndexTable(std.TableBase* table) { }
    internal static void ReleaseElementFlagMap(std.FlagMapCore* map, std.FlagMapDeleter* deleter) { }
    internal static void ReleaseLinkedDocMap(std.DocMapCore* map, std.DocMapDeleter* deleter) { }
    internal static void ReleasePropertyKeyMap(std.KeyMapCore* map, std.KeyMapDeleter* deleter) { }
    internal static void ReleaseIndexTable(std.TableCore* table, std.TableCoreDeleter* deleter) { }
    //! operator delete: the blocks come from Marshal.AllocHGlobal.
    internal static void delete(void* ptr, ulong size) { if (ptr != null) Marshal.FreeHGlobal((IntPtr)ptr); }
}
