/*
 * Implements IModelerFactory so each newModeler call creates a RevitModeler.
 */
using Autodesk.AdvanceSteel.Modeler;

namespace Autodesk.SteelConnections.ASRvtModeler
{
  public class RevitModelerFactory : IModelerFactory
  {
    public IModeler newModeler()
    {
      // A fresh instance every call; nothing is cached or shared.
      return new RevitModeler();
    }
  }
}
