using System;
using System.Configuration;

namespace RouteAnalysisDB.Calculation
{
    class Settings
    {
        /// <summary>
        /// The file is re-read on every access; nothing is cached.
        /// </summary>
        public static bool SaveTestBitmaps
        {
            get
            {
                // Always attempt to read from App.config; default to false
                var value = TryRead<bool>("SaveTestBitmaps", false);
                return value;
            }
        }

        private static T TryRead<T>( string key, T defaultValue )
        {
            try
            {
                var assemblyPath = typeof( Settings ).Assembly.Location;

                // Try with the assembly location (works when hosted by .exe or plugin .dll with .config)
                var config = ConfigurationManager.OpenExeConfiguration( assemblyPath );
                if( config != null )
                {
                    var kv = config.AppSettings.Settings[ key ];
                    if( kv != null )
                    {
                        var s = kv.Value;
                        // Convert for bool and common primitives
                        return ( T )Convert.ChangeType( s, typeof( T ) );
                    }
                }

                return defaultValue;
            }
            catch
            {
                // Any failure, including conversion, yields the default rather than stopping the
                // calculation.
                return defaultValue;
            }
        }
    }
}
