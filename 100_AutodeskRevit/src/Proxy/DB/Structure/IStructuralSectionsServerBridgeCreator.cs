/*
 * Registers one bridge creator for IStructuralSectionsServerBase: create builds the instance, its
 * private constructor adds it to MapOfBridgeCreators, and the static field keeps that instance
 * referenced.
 */
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;


namespace Autodesk.Revit.Proxy.DB.Structure
{
  internal class IStructuralSectionsServerBridgeCreator : InterfaceBridgeCreator
  {
    static public void create()
    {
      s_bridgeCreator = new IStructuralSectionsServerBridgeCreator();
    }
    static private IStructuralSectionsServerBridgeCreator s_bridgeCreator;
    
    private IStructuralSectionsServerBridgeCreator()
    {
      MapOfBridgeCreators.add( typeof(IStructuralSectionsServerBase), this );
    }
}
}
