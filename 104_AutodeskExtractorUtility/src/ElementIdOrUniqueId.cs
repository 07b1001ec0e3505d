/*
 * Wraps a Revit element identifier held as either a long ElementId or a string UniqueId, with
 * equality and hashing that keep the two kinds apart.
 */
namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// A wrapper class that stores either the uniqueId or an ElementId for Revit.
    /// </summary>
    public class ElementIdOrUniqueId
    {
        public ElementIdOrUniqueId(long id)
        {
            Id = id;
        }

        public ElementIdOrUniqueId(string id)
        {
            Id = id;
        }

        public object Id { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}", Id);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            // A string id equals only an equal string. A long id equals only a long with the same
            // value, so "5" never equals 5.
            if (Id is string)
            {
                return object.Equals(Id, (obj as ElementIdOrUniqueId).Id);
            }
            else
            {
                object otherId = (obj as ElementIdOrUniqueId).Id;
                return otherId is long && ((long)Id) == ((long)otherId);
            }
        }
        
        public override int GetHashCode()
        {
            // A type prefix keeps equal-looking ids apart in hashing; e.g. "string:5" and
            // "Int64:5" are hashed.
            if (Id is string)
            {
                return string.Format("string:{0}", Id).GetHashCode();
            }
            else
            {
                return string.Format("Int64:{0}", Id).GetHashCode();
            }
        }
    }
}
