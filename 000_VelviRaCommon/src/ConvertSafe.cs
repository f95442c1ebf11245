namespace VelviRa.Common
{
    public static class ConvertSafe
    {
        /// <summary>The number in the string, or 0 when it holds none.</summary>
        public static int ToInt(string value)
        {
            int result;
            return int.TryParse(value, out result) ? result : 0;
        }
    }
}
