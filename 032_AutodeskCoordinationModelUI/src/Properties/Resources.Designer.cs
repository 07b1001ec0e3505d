using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Autodesk.CoordinationModelUI.Properties
{
  [DebuggerNonUserCode]
  [CompilerGenerated]
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1651:DoNotUsePlaceholderElements", Justification = "Generated code.")]
  public class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static ResourceManager ResourceManager
    {
      get
      {
        if (Resources.resourceMan == null)
          Resources.resourceMan = new ResourceManager("Autodesk.CoordinationModelUI.Properties.Resources", typeof (Resources).Assembly);
        return Resources.resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static CultureInfo Culture
    {
      get
      {
        return Resources.resourceCulture;
      }
      set
      {
        Resources.resourceCulture = value;
      }
    }

    public static string String_AbsolutePathTypeText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_AbsolutePathTypeText", Resources.resourceCulture);
      }
    }

    public static string String_AddButtonText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_AddButtonText", Resources.resourceCulture);
      }
    }

    public static string String_AddCommand
    {
      get
      {
        return Resources.ResourceManager.GetString("String_AddCommand", Resources.resourceCulture);
      }
    }

    public static string String_ApplyButtonText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_ApplyButtonText", Resources.resourceCulture);
      }
    }

    public static string String_CancelButtonText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_CancelButtonText", Resources.resourceCulture);
      }
    }

    public static string String_CoordinationModelManagement
    {
      get
      {
        return Resources.ResourceManager.GetString("String_CoordinationModelManagement", Resources.resourceCulture);
      }
    }

    public static string String_ErrorDialogTitle
    {
      get
      {
        return Resources.ResourceManager.GetString("String_ErrorDialogTitle", Resources.resourceCulture);
      }
    }

    public static string String_ExternalDataBrowserTitle
    {
      get
      {
        return Resources.ResourceManager.GetString("String_ExternalDataBrowserTitle", Resources.resourceCulture);
      }
    }

    public static string String_ExternalDataStatusLoaded
    {
      get
      {
        return Resources.ResourceManager.GetString("String_ExternalDataStatusLoaded", Resources.resourceCulture);
      }
    }

    public static string String_ExternalDataStatusNotLoaded
    {
      get
      {
        return Resources.ResourceManager.GetString("String_ExternalDataStatusNotLoaded", Resources.resourceCulture);
      }
    }

    public static string String_FailedToOpenErrorMessagePart1
    {
      get
      {
        return Resources.ResourceManager.GetString("String_FailedToOpenErrorMessagePart1", Resources.resourceCulture);
      }
    }

    public static string String_FailedToOpenErrorMessagePart2
    {
      get
      {
        return Resources.ResourceManager.GetString("String_FailedToOpenErrorMessagePart2", Resources.resourceCulture);
      }
    }

    public static string String_HelpHyperlinkText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_HelpHyperlinkText", Resources.resourceCulture);
      }
    }

    public static string String_InstancesCountText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_InstancesCountText", Resources.resourceCulture);
      }
    }

    public static string String_LinkNameColumnHeaderText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_LinkNameColumnHeaderText", Resources.resourceCulture);
      }
    }

    public static string String_LinksManagementWindowTitle
    {
      get
      {
        return Resources.ResourceManager.GetString("String_LinksManagementWindowTitle", Resources.resourceCulture);
      }
    }

    public static string String_LinkStatusErrorOpening
    {
      get
      {
        return Resources.ResourceManager.GetString("String_LinkStatusErrorOpening", Resources.resourceCulture);
      }
    }

    public static string String_LinkStatusFound
    {
      get
      {
        return Resources.ResourceManager.GetString("String_LinkStatusFound", Resources.resourceCulture);
      }
    }

    public static string String_LinkStatusLoaded
    {
      get
      {
        return Resources.ResourceManager.GetString("String_LinkStatusLoaded", Resources.resourceCulture);
      }
    }

    public static string String_LinkStatusNotFound
    {
      get
      {
        return Resources.ResourceManager.GetString("String_LinkStatusNotFound", Resources.resourceCulture);
      }
    }

    public static string String_LinkStatusUnloaded
    {
      get
      {
        return Resources.ResourceManager.GetString("String_LinkStatusUnloaded", Resources.resourceCulture);
      }
    }

    public static string String_Megabytes
    {
      get
      {
        return Resources.ResourceManager.GetString("String_Megabytes", Resources.resourceCulture);
      }
    }

    public static string String_NavisworksFileFilter
    {
      get
      {
        return Resources.ResourceManager.GetString("String_NavisworksFileFilter", Resources.resourceCulture);
      }
    }

    public static string String_OKButtonText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_OKButtonText", Resources.resourceCulture);
      }
    }

    public static string String_OriginToOriginPositioningText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_OriginToOriginPositioningText", Resources.resourceCulture);
      }
    }

    public static string String_PathTypeColumnHeaderText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_PathTypeColumnHeaderText", Resources.resourceCulture);
      }
    }

    public static string String_PlaceInstanceButtonText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_PlaceInstanceButtonText", Resources.resourceCulture);
      }
    }

    public static string String_PlaceInstanceCommand
    {
      get
      {
        return Resources.ResourceManager.GetString("String_PlaceInstanceCommand", Resources.resourceCulture);
      }
    }

    public static string String_PositioningText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_PositioningText", Resources.resourceCulture);
      }
    }

    public static string String_RelativePathTypeText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_RelativePathTypeText", Resources.resourceCulture);
      }
    }

    public static string String_ReloadButtonText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_ReloadButtonText", Resources.resourceCulture);
      }
    }

    public static string String_ReloadCommand
    {
      get
      {
        return Resources.ResourceManager.GetString("String_ReloadCommand", Resources.resourceCulture);
      }
    }

    public static string String_ReloadFromButtonText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_ReloadFromButtonText", Resources.resourceCulture);
      }
    }

    public static string String_ReloadFromCommand
    {
      get
      {
        return Resources.ResourceManager.GetString("String_ReloadFromCommand", Resources.resourceCulture);
      }
    }

    public static string String_RemoveButtonText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_RemoveButtonText", Resources.resourceCulture);
      }
    }

    public static string String_RemoveCommand
    {
      get
      {
        return Resources.ResourceManager.GetString("String_RemoveCommand", Resources.resourceCulture);
      }
    }

    public static string String_SavedPathColumnHeaderText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_SavedPathColumnHeaderText", Resources.resourceCulture);
      }
    }

    public static string String_SharedPositioningText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_SharedPositioningText", Resources.resourceCulture);
      }
    }

    public static string String_SizeColumnHeaderText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_SizeColumnHeaderText", Resources.resourceCulture);
      }
    }

    public static string String_StatusColumnHeaderText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_StatusColumnHeaderText", Resources.resourceCulture);
      }
    }

    public static string String_UnloadButtonText
    {
      get
      {
        return Resources.ResourceManager.GetString("String_UnloadButtonText", Resources.resourceCulture);
      }
    }

    public static string String_UnloadCommand
    {
      get
      {
        return Resources.ResourceManager.GetString("String_UnloadCommand", Resources.resourceCulture);
      }
    }
  }
}
