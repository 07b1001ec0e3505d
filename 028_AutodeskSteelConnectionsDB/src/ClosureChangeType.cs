/*
 * Kinds of change given to closure builders: new, deleted or modified object.
 */
namespace Autodesk.SteelConnectionsDB;

internal enum ClosureChangeType
{
    kNewObject,
    kDeletedObject,
    kModifiedObject
};
