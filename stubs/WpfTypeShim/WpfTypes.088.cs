// Tests only: the PresentationCore bitmap type that the REST runner (088) names in a method signature,
// so that its class can be reflected over under Mono (see WpfTypes.cs).
namespace System.Windows.Media.Imaging
{
    public class BitmapSource { }
}
