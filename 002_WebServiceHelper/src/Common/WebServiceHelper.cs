/*
 * Holds state for the current user, the B2B login and the enquiry context. Because the fields are
 * static, each holds one value shared by all code in the assembly. The values start empty or false
 * until other code assigns them.
 */
namespace WebServiceHelper.Common
{
    internal static class WebServiceHelper
    {
        #region Current Values
        //--------------------------------------------------------
        // CurrentB2BUser
        internal static string CurrentB2BUser = string.Empty;

        //--------------------------------------------------------
        // CurrentB2BPassword
        internal static string CurrentB2BPassword = string.Empty;

        //--------------------------------------------------------
        // CurrentUser
        internal static string CurrentUser = string.Empty;
        #endregion

        #region Service Values and Methods
        //--------------------------------------------------------
        // Service values
        internal static bool CurrentInvestigation = false;

        /// <summary>
        /// As with the other fields, a write here is seen by every later reader.
        /// </summary>
        internal static string CurrentEnquiriesRef = string.Empty;
        #endregion
    }
}
