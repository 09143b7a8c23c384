/*
 * Converts between Version and text.
 */
using System;

namespace Toolbox.General.Tools
{
    public static class VersionTools
    {
        public static String VersionToText(Version version)
        {
            return version.ToString();
        }

        public static Version TextToVersion(String versionText)
        {
            // Null or empty text yields version 1.0.
            if (string.IsNullOrEmpty(versionText))
                return new Version(1, 0);
            Version result;
            // Text that cannot be parsed leaves result null, so callers can receive null.
            Version.TryParse(versionText, out result);
            return result;
        }
    }
}
