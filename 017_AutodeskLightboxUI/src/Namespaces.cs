// Namespaces that files of this add-in import; none of their classes is called.
namespace LightboxUI { }
namespace Autodesk.LightboxUI.Helpers { }
namespace Autodesk.LightboxUI.Forms { }
