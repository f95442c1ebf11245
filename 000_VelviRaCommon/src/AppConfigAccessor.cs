/*
 * Reads single appSettings entries and substitutes the caller's default when a key is absent.
 */
using System.Configuration;

namespace VelviRa.Common
{
    /// <summary>
    /// Reads the appSettings of the running program's .config file.
    /// </summary>
    public static class AppConfigAccessor
    {
        public static string GetTopLevelSetting(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        public static int GetTopLevelSettingAsInteger(string key, int defaultValue)
        {
            int value;
            // Text that TryParse rejects, such as "12a" or "99999999999", also yields the default.
            return int.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : defaultValue;
        }
    }
}
