// Stands in for the host's native module as parts 094/029 reach it: the native structs that the
// proxies hold only through pointers (empty, in the global namespace as the code names them), the
// native allocation and lifetime helpers (NativeModule, Module1.delete, the discard hospice, the
// weak links of proxies), and the data the native external data manager command keeps.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal struct ExternalDataManagerCommand
{
}

internal struct ExternalDataManagerUtils
{
}

internal struct NativeExternalDataManagerUtilsWeakPtr
{
}

internal struct ProxyLink
{
}

internal struct LifetimeManager
{
}

internal unsafe struct DiscardedObjectsHospice
{
  internal struct CriticalBlock
  {
  }

  internal static DiscardedObjectsHospice* getHospice(AutoDiscardBase* discard) => null;

  /// <summary>The stand-in has no discard service: the object is freed at once.</summary>
  internal void addObjectToDiscard(void* obj)
  {
    Module1.delete(obj, 0UL);
  }
}

internal unsafe struct AutoDiscardBase
{
  /// <summary>The stand-in has no discard service.</summary>
  internal static AutoDiscardBase* getInstance() => null;
}

internal static class RevitSessionTerminatedHelper
{
  internal static bool isTerminated() => false;
}

internal static unsafe partial class NativeModule
{
  internal sealed class CommandData
  {
    internal string Name = "";
    internal Guid ServerId;
    internal bool ItemBased;
  }

  static readonly Dictionary<IntPtr, CommandData> s_commands = new Dictionary<IntPtr, CommandData>();

  internal static ExternalDataManagerCommand* createExternalDataManagerCommand()
  {
    ExternalDataManagerCommand* command = (ExternalDataManagerCommand*) Module1.allocate(48UL);
    lock (s_commands)
    {
      s_commands[(IntPtr) command] = new CommandData();
    }
    return command;
  }

  /// <summary>A new native command with the values of the other proxy's command.</summary>
  internal static ExternalDataManagerCommand* createExternalDataManagerCommand(Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy other)
  {
    ExternalDataManagerCommand* command = createExternalDataManagerCommand();
    CommandData from = other == null ? null : commandData(other.getNativeObjectAsExternalDataManagerCommand());
    if (from != null)
    {
      CommandData to = commandData(command);
      to.Name = from.Name;
      to.ServerId = from.ServerId;
      to.ItemBased = from.ItemBased;
    }
    return command;
  }

  internal static CommandData commandData(ExternalDataManagerCommand* command)
  {
    lock (s_commands)
    {
      CommandData data;
      return command != null && s_commands.TryGetValue((IntPtr) command, out data) ? data : null;
    }
  }

  internal static void destroyExternalDataManagerCommand(ExternalDataManagerCommand* command)
  {
    lock (s_commands)
    {
      s_commands.Remove((IntPtr) command);
    }
  }

  internal static void discardExternalDataManagerCommand(DiscardedObjectsHospice* hospice, ExternalDataManagerCommand* command)
  {
    destroyExternalDataManagerCommand(command);
    delete(command, 48UL);
  }

  internal static void delete(void* obj, ulong size) => Module1.delete(obj, size);

  /// <summary>The stand-in has no lifetime manager: objects are released at once.</summary>
  internal static LifetimeManager* getLifetimeManager() => null;

  internal static DiscardedObjectsHospice* getDiscardedObjectsHospice(LifetimeManager* manager) => null;

  internal static bool canReleaseImmediately() => true;

  internal static void validateManagedInstance(void* weakPtr)
  {
  }

  internal static void validateNativeInstance(void* obj)
  {
  }

  /// <summary>The stand-in's weak links point at nothing.</summary>
  internal static void* getLinkedObject(ProxyLink* link) => null;

  internal static void deleteExternalDataManagerUtilsWeakPtr(NativeExternalDataManagerUtilsWeakPtr* weakPtr, uint flags)
  {
  }
}

internal static unsafe partial class Module1
{
  static readonly HashSet<IntPtr> s_allocated = new HashSet<IntPtr>();

  /// <summary>Frees a native block this stand-in allocated; other pointers are left alone.</summary>
  internal static void delete(void* obj, ulong size)
  {
    if (obj == null)
    {
      return;
    }
    lock (s_allocated)
    {
      if (!s_allocated.Remove((IntPtr) obj))
      {
        return;
      }
    }
    Marshal.FreeHGlobal((IntPtr) obj);
  }

  internal static void* allocate(ulong size)
  {
    IntPtr block = Marshal.AllocHGlobal((IntPtr) (long) size);
    lock (s_allocated)
    {
      s_allocated.Add(block);
    }
    return (void*) block;
  }

  /// <summary>Destroys a native ExternalDataManagerUtils (it holds nothing in the stand-in).</summary>
  internal static void oqr(ExternalDataManagerUtils* utils)
  {
  }
}

namespace Autodesk.Revit
{
  internal unsafe partial class WeakExternalDataManagerUtilsReference
  {
    internal bool isValid() => m_weakPtr != null && getValidPtr() != null;
  }
}

namespace Autodesk.Revit.Proxy.DB
{
  // The hostings of a reference point: the stand-in's native point takes none.
  internal unsafe partial class PointOnPlaneProxy { internal override bool apply(ADocument* document, ReferencePoint* point) => false; }
  internal unsafe partial class PointOnEdgeProxy { internal override bool apply(ADocument* document, ReferencePoint* point) => false; }
  internal unsafe partial class PointOnFaceProxy { internal override bool apply(ADocument* document, ReferencePoint* point) => false; }
  internal unsafe partial class PointOnEdgeFaceIntersectionProxy { internal override bool apply(ADocument* document, ReferencePoint* point) => false; }
  internal unsafe partial class PointOnEdgeEdgeIntersectionProxy { internal override bool apply(ADocument* document, ReferencePoint* point) => false; }
  internal unsafe partial class PointRelativeToPointProxy { internal override bool apply(ADocument* document, ReferencePoint* point) => false; }
}

namespace Autodesk.Revit.Proxy.UI
{
  internal unsafe partial class ExternalDataManagerCommandProxy
  {
    NativeModule.CommandData Data => NativeModule.commandData(m_pOwnedObject);

    internal string Name
    {
      get { return Data.Name; }
      set { Data.Name = value ?? ""; }
    }

    internal Guid ServerId
    {
      get { return Data.ServerId; }
      set { Data.ServerId = value; }
    }

    internal bool ItemBased
    {
      get { return Data.ItemBased; }
      set { Data.ItemBased = value; }
    }

    public bool IsValidObject => m_pOwnedObject != null;
  }
}
