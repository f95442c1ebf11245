/*
 * Describes one Sltd field's validation rules and its name in four languages. The name is chosen
 * by the current thread's UI culture each time DisplayName is read.
 */
using VelviRa.Common;
using System.Threading;

namespace WismdDesktopAppWF.Utilities
{
    public class SltdFieldRequirementRecord
    {
        /// <summary>
        /// Computed on each read, so a culture change on the thread shows up without rebuilding the
        /// record.
        /// </summary>
        public string DisplayName
        {
            get { return GetDisplayName(); }
        }

        public string DisplayNameEnglish { get; set; }
        public string DisplayNameFrench { get; set; }
        public string DisplayNameSpanish { get; set; }
        public string DisplayNameArabic { get; set; }

        
        public bool Required { get; set; }

        public eSltdField FieldId { get; set; }
        public eFieldType FieldType { get; set; }

        //For strings;
        public int Max { get; set; }
        /// <summary>
        /// SltdFieldRequirements treats zero as no bound and reads Min and Max only for Text
        /// fields.
        /// </summary>
        public int Min { get; set; }

        public string LookupTableName { get; set; }

        /// <summary>
        /// Unknown is the default value and has no entry in the requirements list.
        /// </summary>
        public enum eSltdField
        {
            Unknown = 0
            , DocumentNumber
            , DocumentType
            , TheftType
            , TheftDate
            , TheftCountry
            , TheftAddInfo
            , IssuedDate
            , ExpirationDate
            , NationalReference
            , OfficeReference
            , RetentionDate
            , RetentionReason
            , DocumentItemId
        }

        public enum eFieldType
        {
            Unknown = 0
            , IpsgDate
            , Text
            , Lookup
        }

        /// <summary>
        /// Matches on the two-letter language code. A UI culture of fr-CA gives fr and the French
        /// name, while an unlisted language such as de gets the English name.
        /// </summary>
        string GetDisplayName()
        {
            string strName;
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName)
            {
                case "ar":
                    strName = DisplayNameArabic;
                    break;
                case "fr":
                    strName = DisplayNameFrench;
                    break;
                case "es":
                    strName = DisplayNameSpanish;
                    break;
                case "en":
                default:
                    strName = DisplayNameEnglish;
                    break;
            }

            // Falls back to a fixed placeholder when the chosen language's name is missing.
            if (strName.IsNullOrEmpty()) strName = "Unknown-Field";

            return strName;
        }
    }
}
