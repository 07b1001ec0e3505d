using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace REX.UI.Resources.Other
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    [CompilerGenerated]
    internal class Images
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Images()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("REX.UI.Resources.Other.Images", typeof(Images).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap ERR_Critical => (Bitmap)ResourceManager.GetObject("ERR_Critical", resourceCulture);

        internal static Bitmap ERR_Error => (Bitmap)ResourceManager.GetObject("ERR_Error", resourceCulture);

        internal static Bitmap ERR_Info => (Bitmap)ResourceManager.GetObject("ERR_Info", resourceCulture);

        internal static Bitmap ERR_Warning => (Bitmap)ResourceManager.GetObject("ERR_Warning", resourceCulture);

        internal static Bitmap ICO_logo => (Bitmap)ResourceManager.GetObject("ICO_logo", resourceCulture);

        internal static Bitmap ICO_logo1 => (Bitmap)ResourceManager.GetObject("ICO_logo1", resourceCulture);

        internal static Bitmap TOOLBAR_save_as => (Bitmap)ResourceManager.GetObject("TOOLBAR_save_as", resourceCulture);
    }
}
