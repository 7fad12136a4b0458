using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace UploadServices
{
    /// <summary>
    /// Points the outside hosts the code names at a stand-in on this machine. When the running
    /// exe's .config sets the appSettings key OutsideHosts (e.g. http://127.0.0.1:8765), Map puts it
    /// in place of a URL's scheme, host and port and keeps the rest, format placeholders included;
    /// without the key, or for text with no scheme, the URL comes back unchanged.
    /// </summary>
    public static class OutsideHosts
    {
        // Read from the file, once: under Mono, the first use of System.Web's HttpUtility swaps the
        // settings ConfigurationManager serves in any AppDomain but the first.
        static readonly string standIn = Read(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

        static string Read(string config)
        {
            if (!File.Exists(config))
                return null;
            return XDocument.Load(config).Descendants("appSettings").Elements("add")
                .Where(add => (string)add.Attribute("key") == "OutsideHosts").Select(add => (string)add.Attribute("value")).FirstOrDefault();
        }

        public static string Map(string url)
        {
            int host = url.IndexOf("://");
            if (string.IsNullOrEmpty(standIn) || host < 0)
                return url;
            int path = url.IndexOf('/', host + 3);
            return standIn.TrimEnd('/') + (path < 0 ? "" : url.Substring(path));
        }
    }
}
