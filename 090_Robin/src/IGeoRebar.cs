using System;
using System.Runtime.InteropServices;

namespace Robin
{
    /// <summary>
    /// COM binding for a reinforcement bar. DispIds 1 to 10 mirror IGeoPointLoad, but GlobalId,
    /// UniqueNumber and RevitId are at 11 to 13 here, while IGeoPointLoad has them at 14, 15 and
    /// 19. Do not copy DispIds from one interface to the other. The Guid and all DispIds must match
    /// the engine's type library.
    /// </summary>
    [ComImport]
    [Guid("57E09A87-E9FD-49CD-B2E8-0A3F75104EE9")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoRebar : IGeoObject
    {
        #region Section
        /// <summary>
        /// Case insensitive section identifier, just section's name or Null if undefined.
        /// </summary>
        [DispId(1)]
        string Section { [return: MarshalAs(UnmanagedType.BStr)][DispId(1)]get; [DispId(1)]set; }
        #endregion
        #region Material
        /// <summary>
        /// Case insensitive material identifier, just material's name.
        /// </summary>
        [DispId(2)]
        string Material { [return: MarshalAs(UnmanagedType.BStr)][DispId(2)]get; [DispId(2)]set; }
        #endregion
        #region Type
        /// <summary>
        /// Type of rebar. Implements IGeoObjectType.
        /// </summary>
        [DispId(3)]
        IGeoObjectType Type { [DispId(3)]get; }
        #endregion
        #region Storey
        /// <summary>
        /// Storey index (-1 means not assigned to any storey).
        /// </summary>
        [DispId(4)]
        short Storey { [DispId(4)]get; [DispId(4)]set; }
        #endregion
        #region Volume
        /// <summary>
        /// Volume of element [m^3].
        /// </summary>
        [DispId(5)]
        double Volume { [DispId(5)]get; }
        #endregion
        #region Formwork
        /// <summary>
        /// Area of formwork [m^2]
        /// </summary>
        [DispId(6)]
        double Formwork { [DispId(6)]get; }
        #endregion
        #region Area
        /// <summary>
        /// Area of the element [m^2]
        /// </summary>
        [DispId(7)]
        double Area { [DispId(7)]get; }
        #endregion
        #region IsCarrying
        /// <summary>
        /// Define whether it's carrying or not
        /// </summary>
        [DispId(8)]
        bool IsCarrying { [DispId(8)]get; [DispId(8)]set; }
        #endregion
        #region Name
        /// <summary>
        /// Name
        /// </summary>
        [DispId(9)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)][DispId(9)]get; [DispId(9)]set; }
        #endregion
        #region AreaWithoutOpenings
        /// <summary>
        /// Area of element without openings [m^2]
        /// </summary>
        [DispId(10)]
        double AreaWithoutOpenings { [DispId(10)]get; }
        #endregion
        #region GlobalId
        /// <summary>
        /// Global Id of element used in CAE applications (IFC GlobalId).
        /// </summary>
        [DispId(11)]
        string GlobalId { [return: MarshalAs(UnmanagedType.BStr)][DispId(11)]get; [DispId(11)]set; }
        #endregion
        #region UniqueNumber
        /// <summary>
        /// Unique number
        /// </summary>
        [DispId(12)]
        int UniqueNumber { [DispId(12)]get; }
        #endregion
        #region RevitId
        /// <summary>
        /// Revit Id of element (0 if it doesn't come from Revit).
        /// </summary>
        [DispId(13)]
        int RevitId { [DispId(13)]get; [DispId(13)]set; }
        #endregion
    }
}
