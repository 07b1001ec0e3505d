/*
 * Kinds of element change; NotDefined is zero, the default value.
 */
namespace LightboxCore.Model
{
    public enum ChangeTypeEnum
    {
        NotDefined = 0,
        ElementAdded,
        ElementModified,
        ElementDeleted
    }
}
