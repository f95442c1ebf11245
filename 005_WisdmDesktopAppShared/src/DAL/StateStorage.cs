using VelviRa.Common;
using System.Collections.Generic;

namespace WisdmDesktopAppShared.DAL
{
    /// <summary>
    /// Used to tuck away simple string values for an object of any type
    /// This is used to store radio button and checkbox states
    /// </summary>
    public static class StateStorage
    {
        /// <summary>
        /// Returns an empty string, never null, for a key that was not set.
        /// </summary>
        public static string Get(object owner, string key)
        {
            string valueKey = BuildFullKey(owner, key);
            
            string value = "";
            if (_values.TryGetValue(valueKey, out value))
            {
                return value;
            }

            return "";
        }

        public static void Set(object owner, string key, string value)
        {
            string valueKey = BuildFullKey(owner, key);
            // Overwrites any earlier value for the same owner type and key.
            _values[valueKey] = value;
        }

        private static string BuildFullKey(object owner, string valueKey)
        {
            // Keyed by the owner's type name, not the instance, so all instances of one class
            // share values, as do classes with the same name in different namespaces. Owner must
            // not be null.
            return string.Format("{0}:{1}", owner.GetType().Name, valueKey);
        }

        /// <summary>
        /// Plain Dictionary with no locking, meant for use from the UI thread.
        /// </summary>
        static Dictionary<string, string> _values = new Dictionary<string, string>();
    }
}
