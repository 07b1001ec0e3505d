/*
 * Registers a single bridge creator for the beam-section extension interface in
 * MapOfBridgeCreators, keyed by the interface's base type.
 */
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit.Proxy.DB.Structure
{
	internal class IExtElemChangeBeamSectionBridgeCreator : InterfaceBridgeCreator
	{
		private static IExtElemChangeBeamSectionBridgeCreator s_bridgeCreator;

		public static void create()
		{
			// Each call builds a new creator, and its constructor registers it. The static field
			// keeps the most recent one alive.
			s_bridgeCreator = new IExtElemChangeBeamSectionBridgeCreator();
		}

		private IExtElemChangeBeamSectionBridgeCreator()
		{
			// The key is typeof(IExtElemChangeBeamSectionBase).
			MapOfBridgeCreators.add(typeof(IExtElemChangeBeamSectionBase), this);
		}
	}
}
