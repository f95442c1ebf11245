/*
 * Keeps one settings record for the whole process, loaded on first use from an XML file in the
 * machine-wide application data folder or, when that file is missing, from app config defaults.
 * Every public getter calls InitailizeSettings first, so whichever is read first triggers the
 * load. CurrentSettings returns a copy, so callers can edit it freely until they pass it to
 * SaveSettings, which writes the file and then makes that record the cached one. On disk the
 * password is stored only in a form encrypted for the current Windows user.
 */
using VelviRa.Common;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace WisdmDesktopAppShared.DAL
{
    public static class Settings
    {
        #region Initialization Stuff
        private static SettingsRecord _settings;

        /// <summary>
        /// Loads only while nothing is cached; after the first load or a SaveSettings call, the
        /// cached record is kept and the file is not read again.
        /// </summary>
        private static void InitailizeSettings()
        {
            if (_settings == null)
            {
                _settings = FetchSettings();
            }
        }
        #endregion

        public static SettingsRecord CurrentSettings
        {
            get 
            {
                InitailizeSettings();
                return new SettingsRecord(_settings);
            }
        }

        /// <summary>
        /// 1. Checks for presence of the settings file, if present reads it, deserializes it into a SettingsRecord
        /// 2. Otherwise builds a SettingsRecord from the app config settings
        /// </summary>
        private static SettingsRecord FetchSettings()
        {
            string settingsFile = GetFilePath();
            // A file that is not valid XML for SettingsRecord makes Deserialize throw, and that
            // exception reaches the caller of whichever getter started the load.
            if (File.Exists(settingsFile))
            {
                using (StreamReader sr = new StreamReader(settingsFile))
                using (TextReader txtReader = sr)
                {
                    XmlSerializer ser = new XmlSerializer(typeof(SettingsRecord));
                    object settingsObject = ser.Deserialize(txtReader);
                    if (settingsObject is SettingsRecord)
                    {
                        return (SettingsRecord)settingsObject;
                    }
                    else
                    {
                        // Fallback with every string null and WereValidated false.
                        return new SettingsRecord();
                    }
                }
            }
            else
            {
                // These defaults are not written to disk, so each run rebuilds them from app
                // config until SaveSettings creates the file.
                return new SettingsRecord
                {
                    WebServiceUrl = AppConfigAccessor.GetTopLevelSetting("Settings.Default.WebServiceUrl", ""),
                    WebServiceUserId = AppConfigAccessor.GetTopLevelSetting("Settings.Default.WebServiceUserId", ""),
                    WebServicePassword = AppConfigAccessor.GetTopLevelSetting("Settings.Default.WebServicePassword", ""),
                    WebServiceUserInfoUserName = AppConfigAccessor.GetTopLevelSetting("Settings.Default.WebServiceUserInfoUserName", ""),
                    CountryCode = AppConfigAccessor.GetTopLevelSetting("Settings.Default.CountryCode", ""),
                    WereValidated = false
                };
            }
        }

        public static void SaveSettings(SettingsRecord newSettings)
        {
            // Overwrites any existing file; if writing throws, _settings still holds the old
            // record.
            using (StreamWriter sw = new StreamWriter(GetFilePath()))
            using (TextWriter textWriter = sw)
            {
                XmlSerializer ser = new XmlSerializer(typeof(SettingsRecord));
                ser.Serialize(textWriter, newSettings);
            }

            // The caller's object itself becomes the cached record, so later changes to it show up
            // in the static getters.
            _settings = newSettings;
        }

        private static string GetFilePath()
        {
            string settingsFile = "UserDefinedSettings.xml";
            return Path.Combine(Application.CommonAppDataPath, settingsFile);
        }

        #region Property getters
        public static string WebServiceUrl { get { InitailizeSettings(); return _settings.WebServiceUrl; } }
        public static string WebServiceUserId { get { InitailizeSettings(); return _settings.WebServiceUserId; } }
        public static string WebServicePassword { get { InitailizeSettings(); return _settings.WebServicePassword; } }
        public static string WebServiceUserInfoUserName { get { InitailizeSettings(); return _settings.WebServiceUserInfoUserName; } }
        public static string CountryCode { get { InitailizeSettings(); return _settings.CountryCode; } }
        public static bool WereValidated { get { InitailizeSettings(); return _settings.WereValidated; } }
        #endregion

    }

    public class SettingsRecord
    {
        public SettingsRecord() { }
        /// <summary>
        /// Copies the six stored properties; ProtectedWebServicePassword is computed from
        /// WebServicePassword, so it needs no separate copy.
        /// </summary>
        public SettingsRecord(SettingsRecord copy)
        {
            this.WebServicePassword = copy.WebServicePassword;
            this.WebServiceUrl = copy.WebServiceUrl;
            this.WebServiceUserId = copy.WebServiceUserId;
            this.WebServiceUserInfoUserName = copy.WebServiceUserInfoUserName;
            this.CountryCode = copy.CountryCode;
            this.WereValidated = copy.WereValidated;
        }
        public string WebServiceUrl { get; set; }
        public string WebServiceUserId { get; set; }
        /// <summary>
        /// Read from a settings file saved with the password as plain text; never written, so a
        /// save writes ProtectedWebServicePassword instead.
        /// </summary>
        public string WebServicePassword { get; set; }
        /// <summary>
        /// XmlSerializer finds this method by its name and leaves the plain password out when
        /// writing, while reading still accepts it.
        /// </summary>
        public bool ShouldSerializeWebServicePassword() { return false; }
        /// <summary>
        /// The password as the settings file holds it: encrypted for the current Windows user
        /// (DPAPI), since the file lies in a folder all users of the machine can read. A file saved
        /// by another user gives no password, which must then be entered again.
        /// </summary>
        public string ProtectedWebServicePassword
        {
            // A null password gives null, so nothing is encrypted; otherwise the UTF-8 bytes are
            // protected and Base64-encoded each time this is read.
            get { return WebServicePassword == null ? null : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(WebServicePassword), null, DataProtectionScope.CurrentUser)); }
            set
            {
                // Only CryptographicException is caught here; text that is not valid Base64 throws
                // FormatException, which leaves this setter and the deserializer.
                try { WebServicePassword = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser)); }
                catch (CryptographicException) { WebServicePassword = null; }
            }
        }
        public string WebServiceUserInfoUserName { get; set; }
        public string CountryCode { get; set; }
        public bool WereValidated { get; set; }
    }
}
