// Stand-in for the engine's plain string input node (CoreNodeModels.Input.String).
namespace CoreNodeModels.Input
{
    public class String : BasicInteractive<string> { }
}
