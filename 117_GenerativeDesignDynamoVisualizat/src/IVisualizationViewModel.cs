/*
 * Shared shape of visualization view models: status, layer order, identifier string and frozen
 * flag.
 */
using GenerativeDesign.Dynamo.GraphModel.Enums;

namespace GenerativeDesign.Dynamo.Visualization
{
    public interface IVisualizationViewModel
    {
        NodeStatus Status { get; set; }
        double ZIndex { get; set; }
        string GUID { get; }
        bool Frozen { get; }
    }
}
