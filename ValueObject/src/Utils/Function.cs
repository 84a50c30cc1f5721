using System;
using System.Diagnostics;
using System.Security;

namespace Utils
{
    public static class Function
    {
        /// <summary>
        /// Opens url in the default browser; under Mono on Linux through xdg-open, which Mono's
        /// own shell execution does not reach.
        /// </summary>
        public static void OpenBrowser(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + url + "\"");
            }
            else
            {
                Process.Start(url);
            }
        }

        public static string GenerateId()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// True when ext is one whole item of a "|"-separated list, case ignored.
        /// </summary>
        public static bool InString(string ext, string list)
        {
            foreach (string item in list.Split('|'))
            {
                if (string.Equals(item, ext, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        public static string XmlEscape(string text)
        {
            return SecurityElement.Escape(text);
        }
    }
}
