/*
 * Supplies three sets of credential settings, loaded lazily from top-level application
 * configuration. Every public getter calls Initialize before returning its backing field. As a
 * result, the first property read in the process triggers one pass that reads all eight settings
 * at once. After that pass the _isInitialized flag short-circuits later calls, so the values are
 * cached for the life of the process and later configuration changes are not picked up. Initialize
 * is public, so callers can also load everything up front rather than on first access.
 */
using VelviRa.Common;

namespace WebServiceHelper.Common
{
    public static class SystemConfiguration
    {
        //--------------------------------------------------------------------
        /// <summary> UserInfoUserName </summary>
        public static string UserInfoUserName
        {
            get
            {
                Initialize();
                return _userInfoUserName;
            }
        }

        //--------------------------------------------------------------------
        /// <summary> UserId </summary>
        public static string UserId
        {
            get
            {
                Initialize();
                return _userId;
            }
        }

        //--------------------------------------------------------------------
        /// <summary> Password </summary>
        public static string Password
        {
            get
            {
                Initialize();
                return _password;
            }
        }

        //--------------------------------------------------------------------
        /// <summary> UserInfoUserName_FindV11 </summary>
        public static string UserInfoUserName_FindV11
        {
            get
            {
                Initialize();
                return _userInfoUserName_FindV11;
            }
        }

        //--------------------------------------------------------------------
        /// <summary> UserId_FindV11 </summary>
        public static string UserId_FindV11
        {
            get
            {
                Initialize();
                return _userId_FindV11;
            }
        }

        //--------------------------------------------------------------------
        /// <summary> Password_FindV11 </summary>
        public static string Password_FindV11
        {
            get
            {
                Initialize();
                return _password_FindV11;
            }
        }

        //--------------------------------------------------------------------
        private static string _userInfoUserName = string.Empty;
        private static string _userId = string.Empty;
        private static string _password = string.Empty;
        private static string _userInfoUserName_FindV11 = string.Empty;
        private static string _userId_FindV11 = string.Empty;
        private static string _password_FindV11 = string.Empty;
        /// <summary>
        /// Guards Initialize. It is only ever set to true and never reset, so this class offers no
        /// way to reload the settings.
        /// </summary>
        private static bool _isInitialized = false;
        private static string _userId_SMV = string.Empty;
        private static string _password_SMV = string.Empty;

        //--------------------------------------------------------------------
        /// <summary>Initialize method</summary>
        public static void Initialize()
        {
            // The flag is checked before any configuration read, so once loading has finished each
            // getter call costs only this comparison.
            if (_isInitialized)
            {
                // only do this once for each server
                return;
            }

            // Each setting is read by key with an empty string as the second argument, and the
            // field holds whatever GetTopLevelSetting returns for that key.
            _userInfoUserName = AppConfigAccessor.GetTopLevelSetting("UserInfoUserName", "");
            _userId = AppConfigAccessor.GetTopLevelSetting("UserId", "");
            _password = AppConfigAccessor.GetTopLevelSetting("Password", "");

            _userInfoUserName_FindV11 = AppConfigAccessor.GetTopLevelSetting("UserInfoUserName_FindV11", "");
            _userId_FindV11 = AppConfigAccessor.GetTopLevelSetting("UserId_FindV11", "");
            _password_FindV11 = AppConfigAccessor.GetTopLevelSetting("Password_FindV11", "");

            // The configuration keys for this pair are SMV_UserId and SMV_Password, which differ
            // in order from the field and property names, so keys in configuration must match
            // these strings exactly.
            _userId_SMV = AppConfigAccessor.GetTopLevelSetting("SMV_UserId", "");
            _password_SMV = AppConfigAccessor.GetTopLevelSetting("SMV_Password", "");

            // The flag is set only after all eight reads complete. If any read throws, it stays
            // false and the next getter call retries the whole load.
            _isInitialized = true;
        }

        //--------------------------------------------------------------------
        /// <summary> UserId_SMV </summary>
        public static string UserId_SMV
        {
            get
            {
                Initialize();
                return _userId_SMV;
            }
        }

        //--------------------------------------------------------------------
        /// <summary> Password_SMV </summary>
        public static string Password_SMV
        {
            get
            {
                Initialize();
                return _password_SMV;
            }
        }
    }
}
