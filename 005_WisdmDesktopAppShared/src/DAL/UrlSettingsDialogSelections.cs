/*
 * Holds the choices made in a URL settings dialog: which radio option was picked for the domain,
 * port and sub-URL, any custom text, and the assembled URL.
 */
using System.Windows.Forms;

namespace WisdmDesktopAppShared.DAL
{
    public class UrlSettingsDialogSelections
    {
        public int RadioSelectionDomainName { get; set; }
        public string CustomDomainName { get; set; }
        public int RadioSelectionPort { get; set; }
        public string CustomPort { get; set; }
        public int RadioSelectionSubUrl { get; set; }
        public string CustomSubUrl { get; set; }
        public string FullUrl { get; set; }
    }
}
