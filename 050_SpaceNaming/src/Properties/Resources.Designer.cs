// Strings of the space naming add-in (missing from the part; the names are those its code reads).
namespace SpaceNaming.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SpaceNaming.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string SNUName {
            get { return ResourceManager.GetString("SNUName", resourceCulture); }
        }

        internal static string warning {
            get { return ResourceManager.GetString("warning", resourceCulture); }
        }

        internal static string invalidChose {
            get { return ResourceManager.GetString("invalidChose", resourceCulture); }
        }

        internal static string blankName {
            get { return ResourceManager.GetString("blankName", resourceCulture); }
        }

        internal static string Unoccupied {
            get { return ResourceManager.GetString("Unoccupied", resourceCulture); }
        }

        internal static string SpaceNumApplyFor {
            get { return ResourceManager.GetString("SpaceNumApplyFor", resourceCulture); }
        }

        internal static string SpaceName {
            get { return ResourceManager.GetString("SpaceName", resourceCulture); }
        }

        internal static string Space1 {
            get { return ResourceManager.GetString("Space1", resourceCulture); }
        }

        internal static string Space2 {
            get { return ResourceManager.GetString("Space2", resourceCulture); }
        }

        internal static string Space3 {
            get { return ResourceManager.GetString("Space3", resourceCulture); }
        }

        internal static string SpaceNum1 {
            get { return ResourceManager.GetString("SpaceNum1", resourceCulture); }
        }

        internal static string SpaceNum2 {
            get { return ResourceManager.GetString("SpaceNum2", resourceCulture); }
        }

        internal static string SpaceNum3 {
            get { return ResourceManager.GetString("SpaceNum3", resourceCulture); }
        }

        internal static string SpaceNum4 {
            get { return ResourceManager.GetString("SpaceNum4", resourceCulture); }
        }

        internal static string SpaceNum5 {
            get { return ResourceManager.GetString("SpaceNum5", resourceCulture); }
        }

        internal static string SpaceNum6 {
            get { return ResourceManager.GetString("SpaceNum6", resourceCulture); }
        }
    }
}
