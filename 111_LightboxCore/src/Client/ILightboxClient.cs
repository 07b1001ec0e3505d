/*
 * Exposes the API configuration a client carries, through one read-only property.
 */
namespace LightboxCore.Client
{
    public interface ILightboxClient
    {
        IForgeApiConfiguration ForgeAPIConfiguration { get; }
    }
}
