/*
 * Enumerates two serialization contexts with the explicit values 1 and 2.
 */
namespace REX.Common.Steel.Connections
{
    public enum ESerializeContext
    {
        Connection = +1,
        Additional = +2
    }
}
