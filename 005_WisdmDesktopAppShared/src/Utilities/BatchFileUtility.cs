using VelviRa.Common;

namespace WisdmDesktopAppShared.Utilites
{
    public static class BatchFileUtility
    {
        /// <summary>
        /// The column separator to use when a file's lines show neither commas nor semicolons:
        /// the first character of the appSetting BatchFile.DefaultSeparationChar, else a comma.
        /// </summary>
        public static char GetConfigurationDefaultSeparationChar()
        {
            string setting = AppConfigAccessor.GetTopLevelSetting("BatchFile.DefaultSeparationChar", ",");
            return setting.IsNullOrEmpty() ? ',' : setting[0];
        }
    }
}
