using System.Configuration;

namespace LORLARIA.WordReport.Properties
{
    /// <summary>
    /// Settings of the report library, read from the appSettings of the host's config file.
    /// </summary>
    public sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Root folder of the stored documents and images ("DocumentFileLocation").
        /// </summary>
        public string DocumentFileLocation
        {
            get { return ConfigurationManager.AppSettings["DocumentFileLocation"]; }
        }
    }
}
