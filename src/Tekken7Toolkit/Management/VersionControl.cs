using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Reflection;

namespace Tekken7Toolkit.Management
{
    public static class VersionControl
    {
        /// <summary>
        /// The text there holds the newest version on its first line and its changelog below.
        /// </summary>
        public static string UpdateUrl = ConfigurationManager.AppSettings["UpdateUrl"];
        public static string ServerVersion { get; private set; }
        public static string Changelog { get; private set; }

        /// <summary>
        /// Returns true when the update server has a newer version than the running one.
        /// </summary>
        public static bool CheckForUpdate()
        {
            string[] lines;
            try
            {
                using (var client = new WebClient())
                {
                    lines = client.DownloadString(UpdateUrl).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
                }
            }
            catch (WebException ex)
            {
                Debug.PrefixLog("VersionControl", "The update server can't be reached: " + ex.Message);
                return false;
            }

            string firstLine = lines[0].Trim();
            Version version;
            if (!Version.TryParse(firstLine, out version))
            {
                Debug.PrefixLog("VersionControl", "The update server gave no version: " + firstLine);
                return false;
            }

            ServerVersion = firstLine;
            Changelog = string.Join(Environment.NewLine, lines.Skip(1)).Trim();
            return version > Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
