/*
 * Two states: about to start a new loop, or already inside one.
 */
namespace Autodesk.SteelConnectionsDB.Draw;

enum State
{
    kStartNewLoop,
    kInLoop
}
