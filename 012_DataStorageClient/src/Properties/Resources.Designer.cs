// Strongly typed access to the client's resources (Properties/Resources.resx), which ServerInfo reads
// as RSEnterpriseClient.Properties.Resources.
namespace RSEnterpriseClient.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RSEnterpriseClient.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Looks up a localized string similar to None.</summary>
        internal static string STR_NONE
        {
            get { return ResourceManager.GetString("STR_NONE", Culture); }
        }
    }
}
