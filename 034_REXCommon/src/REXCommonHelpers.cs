// The common library's small helpers (REX.Common), missing from its sources: the wait cursor a module
// shows while it is created, GUIDs derived from a module's GUID (storage schema ids), and the direct
// access that fills a context from a building-model host command.
using System;
using System.Windows.Input;
using Autodesk.REX.Framework;

namespace REX.Common
{
    /// <summary>Shows the wait cursor from construction until Default is called.</summary>
    public class WaitCursor
    {
        private readonly Cursor Previous;

        public WaitCursor()
        {
            Previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        /// <summary>Puts back the cursor shown before.</summary>
        public void Default()
        {
            Mouse.OverrideCursor = Previous;
        }
    }

    public static class REXGuid
    {
        /// <summary>A new random GUID.</summary>
        public static Guid NewGuid()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// A GUID made from the given one with four numbers written into its last eight bytes (16 bits each,
        /// little-endian): the same inputs give the same GUID, other numbers another one.
        /// </summary>
        public static Guid SetDataToGuid(Guid Source, long Data1, long Data2, long Data3, long Data4)
        {
            byte[] Bytes = Source.ToByteArray();
            long[] Data = { Data1, Data2, Data3, Data4 };
            for (int i = 0; i < 4; i++)
            {
                Bytes[8 + 2 * i] = (byte)(Data[i] & 0xFF);
                Bytes[9 + 2 * i] = (byte)((Data[i] >> 8) & 0xFF);
            }
            return new Guid(Bytes);
        }
    }

    /// <summary>Direct access from a building-model host command.</summary>
    public class REXDirectRevitAccess : REXDirectAccess
    {
        /// <summary>
        /// Fills the context for a run from a host command: the engine version, the product type, and the
        /// command data, its active document and the elements as product objects ("CommandData",
        /// "Document", "Elements").
        /// </summary>
        public void PresetContext(ref Autodesk.Revit.UI.ExternalCommandData CommandData, ref string Message, ref Autodesk.Revit.DB.ElementSet Elements, ref REXContext Context)
        {
            PresetContext(ref Context);
            Context.Product.Type = REXInterfaceType.Revit;
            Context.Product.Objects["CommandData"] = CommandData;
            Context.Product.Objects["Elements"] = Elements;
            if (CommandData != null && CommandData.Application != null && CommandData.Application.ActiveUIDocument != null)
                Context.Product.Objects["Document"] = CommandData.Application.ActiveUIDocument.Document;
        }
    }
}
