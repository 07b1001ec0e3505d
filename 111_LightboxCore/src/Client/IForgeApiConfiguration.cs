/*
 * Read-only settings: access token, target service environment and timeout value.
 */
using System;

namespace LightboxCore.Client
{
    public interface IForgeApiConfiguration
    {
        string AccessToken { get; }
        ServiceEnvironment Environment { get; }
        double Timeout { get; }
    }
}
