// Stands in for the host's native proxy runtime that part 100 builds on: the argument-passing
// parameter and its option (named both as global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter
// and, in Module1, without namespace: one type), the proxy exceptions, the bridge-creator map, the
// base of the external-server wrappers, and the managed proxies that 100's converters and proxies
// name but the part does not define (element, element type, API object, document, ids, geometry,
// failure resolution, service data of connections, sections and framing profiles, enums).
global using ManagedProxyToNativeParameter = Autodesk.Revit.Proxy.ManagedProxyToNativeParameter;
global using ManagedProxyToNativeOption = Autodesk.Revit.Proxy.ManagedProxyToNativeOption;
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.Proxy
{
  internal enum ManagedProxyToNativeOption
  {
    Default_ReturnZeroValue
  }

  internal class ManagedProxyToNativeParameter
  {
    internal ManagedProxyToNativeParameter(string argName, ManagedProxyToNativeOption option)
    {
      ArgName = argName;
      Option = option;
    }

    internal string ArgName { get; private set; }

    internal ManagedProxyToNativeOption Option { get; private set; }

    public override string ToString()
    {
      return ArgName;
    }
  }
}

namespace Autodesk.Revit.Proxy.UI
{
}

namespace Autodesk.Revit.Proxy.Exceptions
{
  internal class FunctionIdProxy
  {
    internal FunctionIdProxy(string file, int line, string function)
    {
      File = file;
      Line = line;
      Function = function;
    }

    internal string File { get; private set; }

    internal int Line { get; private set; }

    internal string Function { get; private set; }
  }

  internal class ArgumentNullExceptionProxy : ArgumentNullException
  {
    internal ArgumentNullExceptionProxy(FunctionIdProxy functionId, string paramName, string message) : base(paramName, message)
    {
      FunctionId = functionId;
    }

    internal ArgumentNullExceptionProxy(FunctionIdProxy functionId, string paramName) : base(paramName)
    {
      FunctionId = functionId;
    }

    internal FunctionIdProxy FunctionId { get; private set; }
  }
}

namespace Autodesk.Revit.Proxy.DB
{
  internal class InterfaceBridgeCreator
  {
  }

  internal static class MapOfBridgeCreators
  {
    static readonly Dictionary<Type, InterfaceBridgeCreator> s_creators = new Dictionary<Type, InterfaceBridgeCreator>();

    internal static void add(Type interfaceType, InterfaceBridgeCreator creator)
    {
      lock (s_creators)
      {
        s_creators[interfaceType] = creator;
      }
    }
  }

  internal unsafe class APIObjectProxy : IDisposable
  {
    protected void* m_pNativeObject;

    internal APIObjectProxy()
    {
    }

    internal APIObjectProxy(void* nativeObject, bool owned)
    {
      m_pNativeObject = nativeObject;
    }

    internal void* NativeObject
    {
      get { return m_pNativeObject; }
    }

    protected virtual void Dispose(bool disposing)
    {
      m_pNativeObject = null;
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  internal unsafe class ElementProxy : APIObjectProxy
  {
    internal ElementProxy()
    {
    }

    internal ElementProxy(Element* nativeObject, bool owned) : base(nativeObject, owned)
    {
    }

    internal Element* getNativeObjectAsElement()
    {
      return (Element*)m_pNativeObject;
    }
  }

  internal unsafe class ElementTypeProxy : ElementProxy
  {
    internal ElementTypeProxy()
    {
    }

    internal ElementTypeProxy(Element* nativeObject, bool owned) : base(nativeObject, owned)
    {
    }
  }

  internal unsafe class BeamSystemTypeProxy : ElementTypeProxy
  {
    internal BeamSystemTypeProxy(JoistSystemAttr* nativeObject, bool owned) : base((Element*)nativeObject, owned)
    {
    }
  }

  internal class FailureResolutionProxy : APIObjectProxy
  {
  }

  internal unsafe class DocumentProxy : APIObjectProxy
  {
    internal ControlledConstDocAccess* getNativeObjectAsControlledConstDocAccess()
    {
      return (ControlledConstDocAccess*)m_pNativeObject;
    }
  }

  internal class ElementIdProxy
  {
  }

  internal class FailureDefinitionIdProxy
  {
  }

  internal unsafe class CurveProxy : APIObjectProxy
  {
    internal CurveProxy(GCurve* nativeObject, bool owned) : base(nativeObject, owned)
    {
    }

    internal GCurve* getNativeObjectAsConstGCurve()
    {
      return (GCurve*)m_pNativeObject;
    }
  }

  internal class XYZProxy
  {
  }

  internal unsafe class LevelProxy : ElementProxy
  {
    internal Level* getNativeObjectAsLevel()
    {
      return (Level*)m_pNativeObject;
    }
  }

  internal unsafe class ReferenceProxy : APIObjectProxy
  {
    internal Pick* getNativeObjectAsConstPick()
    {
      return (Pick*)m_pNativeObject;
    }

    internal Pick* getNativeObjectAsPick()
    {
      return (Pick*)m_pNativeObject;
    }
  }

  internal unsafe class SketchPlaneProxy : ElementProxy
  {
    internal SketchPlane* getNativeObjectAsSketchPlane()
    {
      return (SketchPlane*)m_pNativeObject;
    }
  }

  internal unsafe class SubelementProxy : APIObjectProxy
  {
    internal Subelement* getNativeObjectAsSubelement()
    {
      return (Subelement*)m_pNativeObject;
    }
  }

  internal unsafe class FamilyInstanceProxy : ElementProxy
  {
  }
}

namespace Autodesk.Revit.Proxy.DB.ExternalService
{
  internal class IExternalServerNativeWrapper : IDisposable
  {
    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}

namespace Autodesk.Revit.Proxy.DB.Structure
{
  internal interface IStructuralSectionsServerBase
  {
  }

  internal interface IHoleDefinitionServerBase
  {
  }

  internal interface IModifyConnectionParametersServerBase
  {
  }

  internal interface IModifyConnectionRangesServerBase
  {
  }

  internal interface IStructuralConnectionsProviderBase
  {
  }

  internal class IHoleDefinitionServerBridgeCreator : InterfaceBridgeCreator
  {
    static IHoleDefinitionServerBridgeCreator s_bridgeCreator;

    static public void create()
    {
      s_bridgeCreator = new IHoleDefinitionServerBridgeCreator();
      MapOfBridgeCreators.add(typeof(IHoleDefinitionServerBase), s_bridgeCreator);
    }
  }

  internal class IModifyConnectionParametersServerBridgeCreator : InterfaceBridgeCreator
  {
    static IModifyConnectionParametersServerBridgeCreator s_bridgeCreator;

    static public void create()
    {
      s_bridgeCreator = new IModifyConnectionParametersServerBridgeCreator();
      MapOfBridgeCreators.add(typeof(IModifyConnectionParametersServerBase), s_bridgeCreator);
    }
  }

  internal class IModifyConnectionRangesServerBridgeCreator : InterfaceBridgeCreator
  {
    static IModifyConnectionRangesServerBridgeCreator s_bridgeCreator;

    static public void create()
    {
      s_bridgeCreator = new IModifyConnectionRangesServerBridgeCreator();
      MapOfBridgeCreators.add(typeof(IModifyConnectionRangesServerBase), s_bridgeCreator);
    }
  }

  internal class IStructuralConnectionsProviderBridgeCreator : InterfaceBridgeCreator
  {
    static IStructuralConnectionsProviderBridgeCreator s_bridgeCreator;

    static public void create()
    {
      s_bridgeCreator = new IStructuralConnectionsProviderBridgeCreator();
      MapOfBridgeCreators.add(typeof(IStructuralConnectionsProviderBase), s_bridgeCreator);
    }
  }

  internal unsafe class LoadTypeBaseProxy : ElementTypeProxy
  {
    internal LoadTypeBaseProxy(LoadTypeBase* nativeObject, bool owned) : base((Element*)nativeObject, owned)
    {
    }
  }

  internal unsafe class LineLoadTypeProxy : ElementTypeProxy
  {
    internal LineLoadTypeProxy(LineLoadType* nativeObject, bool owned) : base((Element*)nativeObject, owned)
    {
    }
  }

  internal unsafe class PointLoadTypeProxy : ElementTypeProxy
  {
    internal PointLoadTypeProxy(PointLoadType* nativeObject, bool owned) : base((Element*)nativeObject, owned)
    {
    }
  }

  internal interface IExtElemChangeBeamSectionBase
  {
  }

  internal enum ConnectedElementOrderProxy
  {
  }

  internal enum LoadCaseCategoryProxy
  {
  }

  internal enum LoadCombinationStateProxy
  {
  }

  internal enum LoadCombinationTypeProxy
  {
  }

  internal enum LoadOrientToProxy
  {
  }

  internal enum SteelElementRegenChangeTypeProxy
  {
  }

  internal enum StructuralConnectionApplyToProxy
  {
  }

  internal enum StructuralConnectionCodeCheckingStatusProxy
  {
  }

  internal enum YJustificationProxy
  {
  }

  internal enum ZJustificationProxy
  {
  }

  internal unsafe class HoleDefinitionServiceDataProxy : APIObjectProxy
  {
    internal HoleDefinitionServiceDataProxy(Autodesk.Revit.DB.Structure.HoleDefinitionServiceData* nativeObject, bool owned) : base(nativeObject, owned)
    {
    }

    internal Autodesk.Revit.DB.Structure.HoleDefinitionServiceData* getNativeObjectAsHoleDefinitionServiceData()
    {
      return (Autodesk.Revit.DB.Structure.HoleDefinitionServiceData*)m_pNativeObject;
    }
  }

  internal unsafe class ModifyConnectionParametersServiceDataProxy : APIObjectProxy
  {
    internal ModifyConnectionParametersServiceDataProxy(Autodesk.Revit.DB.Structure.ModifyConnectionParametersServiceData* nativeObject, bool owned) : base(nativeObject, owned)
    {
    }

    internal Autodesk.Revit.DB.Structure.ModifyConnectionParametersServiceData* getNativeObjectAsModifyConnectionParametersServiceData()
    {
      return (Autodesk.Revit.DB.Structure.ModifyConnectionParametersServiceData*)m_pNativeObject;
    }
  }

  internal unsafe class ModifyConnectionRangesServiceDataProxy : APIObjectProxy
  {
    internal ModifyConnectionRangesServiceDataProxy(Autodesk.Revit.DB.Structure.ModifyConnectionRangesServiceData* nativeObject, bool owned) : base(nativeObject, owned)
    {
    }

    internal Autodesk.Revit.DB.Structure.ModifyConnectionRangesServiceData* getNativeObjectAsModifyConnectionRangesServiceData()
    {
      return (Autodesk.Revit.DB.Structure.ModifyConnectionRangesServiceData*)m_pNativeObject;
    }
  }

  internal unsafe class StructuralConnectionMatchTypeProxy : APIObjectProxy
  {
    internal StructuralConnectionMatchTypeProxy(StructuralConnectionMatchType* nativeObject, bool owned) : base(nativeObject, owned)
    {
    }

    internal StructuralConnectionMatchType* getNativeObjectAsStructuralConnectionMatchType()
    {
      return (StructuralConnectionMatchType*)m_pNativeObject;
    }
  }

  internal unsafe class TrussProxy : ElementProxy
  {
    internal TrussProxy(Autodesk.Revit.DB.Structure.TrussElement* nativeObject, bool owned) : base((Element*)nativeObject, owned)
    {
    }
  }
}

namespace Autodesk.Revit.Proxy.DB.Structure.StructuralSections
{
  internal enum StructuralSectionErrorCodeProxy
  {
  }

  internal unsafe class StructuralSectionProxy : APIObjectProxy
  {
    internal StructuralSectionProxy(void* nativeObject, bool owned) : base(nativeObject, owned)
    {
    }
  }

  internal unsafe class StructuralElementDefinitionDataProxy : APIObjectProxy
  {
    internal StructuralElementDefinitionDataProxy(Autodesk.Revit.DB.Structure.StructuralSections.StructuralElementDefinitionData* nativeObject, bool owned) : base(nativeObject, owned)
    {
    }
  }

  internal class StructuralSectionAnalysisParamsProxy : APIObjectProxy
  {
  }
}

namespace Autodesk.Revit.Proxy.DB.Steel
{
  internal enum GeomObjectTypeProxy
  {
  }

  internal unsafe class FramingProfileServiceDataProxy : APIObjectProxy
  {
    internal FramingProfileServiceDataProxy(Autodesk.Revit.DB.Steel.FramingProfileServiceData* nativeObject, bool owned) : base(nativeObject, owned)
    {
    }
  }

  internal interface IFramingProfileServerBase
  {
  }

  internal class IFramingProfileServerBridgeCreator : InterfaceBridgeCreator
  {
    static IFramingProfileServerBridgeCreator s_bridgeCreator;

    static public void create()
    {
      s_bridgeCreator = new IFramingProfileServerBridgeCreator();
      MapOfBridgeCreators.add(typeof(IFramingProfileServerBase), s_bridgeCreator);
    }
  }
}
