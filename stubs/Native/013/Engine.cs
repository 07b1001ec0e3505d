// Stands in for the coordination engine's managed namespace that part 013 imports
// (Autodesk.Navisworks.CoreEngine); the part calls none of its members.
namespace Autodesk.Navisworks.CoreEngine
{
}
