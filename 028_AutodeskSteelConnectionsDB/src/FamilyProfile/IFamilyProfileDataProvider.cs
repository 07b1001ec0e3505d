/*
 * Single-method contract for anything able to produce an ObjectData.
 */
namespace Autodesk.SteelConnectionsDB.FamilyProfile;


internal interface IFamilyProfileDataProvider
{
    ObjectData GetObjectData();
}
