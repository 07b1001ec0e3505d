using System;
using System.Runtime.InteropServices;

namespace Robin
{
    /// <summary>
    /// COM binding for a single point load. The Guid and every DispId must match the engine's type
    /// library, because late-bound callers dispatch by id; renumbering or reordering members breaks
    /// calls from both sides. Load-specific members start at DispId 11, while 1 to 10 keep the same
    /// ids as the other geometry objects such as IGeoRebar.
    /// </summary>
    [ComImport]
    [Guid("1B03DB5A-88CE-4F99-BCB3-BF584FDF9076")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoPointLoad : IGeoObject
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
        /// Type of object. Implements IGeoObjectType.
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
        #region LoadNature
        /// <summary>
        /// Load nature
        /// </summary>
        [DispId(11)]
        IGeoLoadNature Nature { [DispId(11)]get; [DispId(11)]set; }
        #endregion
        #region Point
        /// <summary>
        /// Point of load
        /// </summary>
        [DispId(12)]
        IGeoPoint Point { [return: MarshalAs(UnmanagedType.Interface)][DispId(12)]get; }
        #endregion
        #region Value
        /// <summary>
        /// Load value [kN/m] or [kN/m2].
        /// </summary>
        [DispId(13)]
        double Value { [DispId(13)]get; [DispId(13)]set; }
        #endregion
        #region GlobalId
        /// <summary>
        /// Global Id of element used in CAE applications (IFC GlobalId).
        /// </summary>
        [DispId(14)]
        string GlobalId { [return: MarshalAs(UnmanagedType.BStr)][DispId(14)]get; [DispId(14)]set; }
        #endregion
        #region UniqueNumber
        /// <summary>
        /// Unique number
        /// </summary>
        [DispId(15)]
        int UniqueNumber { [DispId(15)]get; }
        #endregion
        #region Parent
        /// <summary>
        /// Parent element - SpaceId if load came from Roof or Slab
        /// </summary>
        [DispId(16)]
        IGeoObject Parent { [return: MarshalAs(UnmanagedType.Interface)][DispId(16)]get; [DispId(16)]set; }
        #endregion
        #region Subnature
        /// <summary>
        /// Case insensitive load's subnature identifier.
        /// </summary>
        [DispId(17)]
        string Subnature { [return: MarshalAs(UnmanagedType.BStr)][DispId(17)]get; [DispId(17)]set; }
        #endregion
        #region CaseName
        /// <summary>
        /// Case insensitive case name identifier.
        /// </summary>
        [DispId(18)]
        string CaseName { [return: MarshalAs(UnmanagedType.BStr)][DispId(18)]get; [DispId(18)]set; }
        #endregion
        #region RevitId
        /// <summary>
        /// Revit Id of element (0 if it doesn't come from Revit).
        /// </summary>
        [DispId(19)]
        int RevitId { [DispId(19)]get; [DispId(19)]set; }
        #endregion
        #region Direction
        /// <summary>
        /// Load direction vector
        /// </summary>
        [DispId(20)]
        IGeoVector Direction { [return: MarshalAs(UnmanagedType.Interface)][DispId(20)]get; [DispId(20)]set; }
        #endregion
        #region GeoLoadDirectionType
        /// <summary>
        /// Load direction type (BuildingCoordinateSystem, LocalCoordinateSystem, DirectedToCenter)
        /// </summary>
        [DispId(21)]
        IGeoLoadDirectionType DirectionType { [DispId(21)]get; [DispId(21)]set; }
        #endregion
    }
}
