/*
 * Model role categories numbered from NotAssigned = 0, with each later member one more than the
 * previous, so Beam is 1, Plates is 2 and Dimension is 34.
 */
namespace Autodesk.SteelConnectionsDB;

internal enum ModelRoleObjectTypes
{
    NotAssigned = 0,
    Beam,
    Plates,
    Bolts,
    Holes,
    LevelSymbol,
    SpecialPart,
    CurvedBeam,
    ShearStuds,
    Mainparts,
    BoltHoles,
    ManualHoles,
    Grid,
    CompoundBeam,
    FoldedBeam,
    FoldedPlate,
    PolyBeam,
    Title,
    NC,
    Compass,
    Grating,
    Bending,
    ViewTitle,
    Externalobject,
    Wall,
    Slab,
    Concretebeam,
    Camera,
    TimberBeam,
    Concretefooting,
    Anchor,
    Curvedconcretebeam,
    Tapperedbeam,
    Numbering,
    Dimension,
}
