/*
 * Declares a contract for connection parts that return their solid geometry, plus bolt alignment
 * options.
 */
using REX.Common.Geometry;

namespace REX.Common.Revit.Steel.Connections
{
    public interface IConnectElement
    {
        REXSolid GetSolid();
    }

    /// <summary>
    /// EBoltAlign
    /// </summary>
    public enum EBoltAlign
    {
        Top = 0,
        Bottom = 1,
        Middle = 2
    }

}
