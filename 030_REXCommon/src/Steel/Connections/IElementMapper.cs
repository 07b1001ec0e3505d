/*
 * Defines a contract that converts an array of connection elements from a source application
 * context to a destination one.
 */
using System.Windows.Forms;


using REX.API.Steel;

namespace REX.Common.Steel.Connections
{
    public interface IElementMapper
    {
        object[] MapElements(ESteelConnectionContext source, ESteelConnectionContext dest, object[] elements);
    }
}
