using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace REX.UI.Resources.Strings
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    [CompilerGenerated]
    internal class Texts
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Texts()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("REX.UI.Resources.Strings.Texts", typeof(Texts).Assembly);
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

        internal static string REXBreakDot => ResourceManager.GetString("REXBreakDot", resourceCulture);

        internal static string REXClose => ResourceManager.GetString("REXClose", resourceCulture);

        internal static string REXCopyrightInfo => ResourceManager.GetString("REXCopyrightInfo", resourceCulture);

        internal static string REXErrorFileFilter => ResourceManager.GetString("REXErrorFileFilter", resourceCulture);

        internal static string REXErrors => ResourceManager.GetString("REXErrors", resourceCulture);

        internal static string REXMessages => ResourceManager.GetString("REXMessages", resourceCulture);

        internal static string REXMessagesList => ResourceManager.GetString("REXMessagesList", resourceCulture);

        internal static string REXWarnings => ResourceManager.GetString("REXWarnings", resourceCulture);
    }
}
