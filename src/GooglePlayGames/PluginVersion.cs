namespace GooglePlayGames
{
    public class PluginVersion
    {
        /// <summary>
        /// These are compile-time constants, so referencing assemblies keep old values until they
        /// are rebuilt.
        /// </summary>
        public const int VersionInt = 2321;

        public const string VersionString = "0.9.11";

        /// <summary>
        /// The minimum valid google play services version code required.
        /// </summary>
        public const long MinGmsCoreVersionCode = 6111000L;
    }
}
