// Stand-in for the engine's script runtime contracts that its libraries import: the library attributes of
// Autodesk.DesignScript.Runtime, the render contracts of Autodesk.DesignScript.Interfaces (IGraphicItem,
// IRenderPackage, TessellationParameters, instancing), the warning events of DynamoServices and the
// VMDataBridge namespace. Only the members the parts use.
using System;

namespace Autodesk.DesignScript.Runtime
{
    /// <summary>Keeps a class or member out of the engine's library.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class SupressImportIntoVMAttribute : Attribute { }

    /// <summary>The script text of a parameter's default value.</summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class DefaultArgumentAttribute : Attribute
    {
        public DefaultArgumentAttribute(string argument) { ArgumentExpression = argument; }
        public string ArgumentExpression { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class IsVisibleInDynamoLibraryAttribute : Attribute
    {
        public IsVisibleInDynamoLibraryAttribute(bool visible) { Visible = visible; }
        public bool Visible { get; }
    }

    /// <summary>A method whose one-item list result is given as the item.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class AllowRankReductionAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class IsObsoleteAttribute : Attribute
    {
        public IsObsoleteAttribute(string message) { Message = message; }
        public string Message { get; }
    }

    /// <summary>How a length-like value scales with the document's working range.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.ReturnValue)]
    public sealed class Scaling : Attribute
    {
        public enum ScalingDimensionEnum { Linear, Length, Distance, InverseLength, Area, Volume }
        public Scaling(ScalingDimensionEnum dimension) { Dimension = dimension; }
        public ScalingDimensionEnum Dimension { get; }
    }
}

namespace Autodesk.DesignScript.Interfaces
{
    public class TessellationParameters
    {
        public double ScaleFactor { get; set; } = 1.0;
        public bool ShowEdges { get; set; }
        public int MaxTessellationDivisions { get; set; } = 128;
    }

    /// <summary>A buffer of render data (points, lines, triangles) that a graphic item fills.</summary>
    public interface IRenderPackage { }

    public interface IInstancingRenderPackage { }

    public interface IGraphicItem
    {
        void Tessellate(IRenderPackage package, TessellationParameters parameters);
    }

    public interface IInstanceableGraphicItem
    {
        Guid BaseTessellationGuid { get; }
        bool InstanceInfoAvailable { get; }
        void AddBaseTessellation(IInstancingRenderPackage package, TessellationParameters parameters);
        void AddInstance(IInstancingRenderPackage package, TessellationParameters parameters, string labelKey);
    }
}

namespace DynamoServices
{
    /// <summary>Warnings a library raises while the engine runs one of its functions.</summary>
    public static class LogWarningMessageEvents
    {
        public static event Action<string> LogWarningMessage;
        public static void OnLogWarningMessage(string message) { LogWarningMessage?.Invoke(message); }
    }
}

namespace VMDataBridge
{
    /// <summary>The engine's bridge for passing run data to the UI; no member is called here.</summary>
    public class DataBridge { }
}
