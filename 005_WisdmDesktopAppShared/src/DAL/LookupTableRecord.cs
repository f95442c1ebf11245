using WisdmDesktopAppShared.Utilities;

namespace WisdmDesktopAppShared.DAL
{
    /// <summary>
    /// A lookup code and its display name, as an item of a combo box.
    /// </summary>
    public class LookupTableRecord
    {
        public LookupTableRecord()
        {
        }

        public LookupTableRecord(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public string name { get; set; }
        public string value { get; set; }

        /// <summary>
        /// The text a combo box shows, e.g. "Passport (PAS)", or "" for the blank row.
        /// </summary>
        public override string ToString()
        {
            return FormUtilities.BuildLookupTableDropDownName(name, value);
        }
    }
}
