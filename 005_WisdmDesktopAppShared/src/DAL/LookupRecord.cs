namespace WisdmDesktopAppShared.DAL
{
    /// <summary>
    /// One code of an IPSG lookup table with its texts in the four languages and its extra data.
    /// Every text defaults to "", so matching code can upper-case it without a null check.
    /// </summary>
    public class LookupRecord
    {
        public string Value { get; set; } = "";
        public string English { get; set; } = "";
        public string French { get; set; } = "";
        public string Spanish { get; set; } = "";
        public string Arabic { get; set; } = "";
        public string AddInfo { get; set; } = "";
        public string Father { get; set; } = "";
    }
}
