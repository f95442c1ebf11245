/*
 * Extension forms of string.IsNullOrEmpty, callable as value.IsNullOrEmpty() even when value is
 * null.
 */
namespace VelviRa.Common
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool NotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }
}
