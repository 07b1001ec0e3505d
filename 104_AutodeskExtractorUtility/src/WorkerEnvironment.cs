using System;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// Retrieves the worker type and credentials from the environment variables of the process.
    /// </summary>
    public static class WorkerEnvironment
    {
        /// <summary>
        /// Variables are read on every property access and never cached, so changes made at run
        /// time are seen.
        /// </summary>
        private const string CredentialKeyEnvVar = "rvt_extractor_key";
        private const string CredentialSecretEnvVar = "rvt_extractor_secret";
        /// <summary>
        /// An unset or empty fallback returns CredentialSecret, which may itself be null.
        /// </summary>
        private const string CredentialSecretFallbackEnvVar = "rvt_extractor_secret_fallback";
        private const string CurrentEnvironmentEnvVar = "WORKER.ENV";

        /// <summary>
        /// Gets the current environment code. If not specified in the variables, the function returns Staging.
        /// </summary>
        /// <value>The environment code.</value>
        public static EnvironmentCode CurrentEnvironmentCode
        {
            get
            {
                // Parsing ignores case and surrounding spaces, so " prod " gives Prod. Numeric
                // text also parses: "2" gives Prod, and "7" gives an undefined value. Unset or
                // unknown text gives Stg.
                var env = Environment.GetEnvironmentVariable(CurrentEnvironmentEnvVar);
                return !string.IsNullOrEmpty(env) && 
                       Enum.TryParse(env.Trim(), true, out EnvironmentCode environment)
                    ? environment
                    : EnvironmentCode.Stg;
            }
        }

        /// <summary>
        /// Gets the credential key.
        /// </summary>
        /// <value>The credential key.</value>
        public static string CredentialKey => Environment.GetEnvironmentVariable(CredentialKeyEnvVar);

        /// <summary>
        /// Gets the credential secret.
        /// </summary>
        /// <value>The credential secret.</value>
        public static string CredentialSecret => Environment.GetEnvironmentVariable(CredentialSecretEnvVar);

        /// <summary>
        /// Gets the fallback credential secret.
        /// </summary>
        /// <value>The fallback credential secret.</value>
        public static string CredentialSecretFallback =>
            !string.IsNullOrEmpty(Environment.GetEnvironmentVariable(CredentialSecretFallbackEnvVar)) ?
                Environment.GetEnvironmentVariable(CredentialSecretFallbackEnvVar) : CredentialSecret;
    }
}
