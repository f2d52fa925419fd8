using System.Configuration;

namespace LORVETRO.GenericBL
{
    /// <summary>
    /// The research site's app settings from Web.config.
    /// </summary>
    public static class ConfigManager
    {
        public static readonly string CONST_NETNET_CONTENT_URL = ConfigurationManager.AppSettings["CONST_NETNET_CONTENT_URL"];
        public static readonly string CONST_NETNET_CONTENT_TITLE = ConfigurationManager.AppSettings["CONST_NETNET_CONTENT_TITLE"];
    }
}
