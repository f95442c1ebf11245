/*
 * Describes the rules for one SMV field: its display name, whether a value is required, its value
 * type, its length limits and, for lookup fields, its table name. SmvFieldRequirements keeps one
 * record per field and reads them to describe and validate values.
 */
using System.Linq;

namespace WisdmSmvDesktopAppWF.Utilities
{
    public class SmvFieldRequirementRecord
    {
        public string DisplayName { get; set; }
        public bool Required { get; set; }
        public eSmvField FieldId { get; set; }
        public eFieldType FieldType { get; set; }
        /// <summary>
        /// Max and Min are character-length limits that validation and description use only for
        /// Text fields; zero means no limit on that side.
        /// </summary>
        public int Max { get; set; }
        public int Min { get; set; }
        public string LookupTableName { get; set; }


      
        public enum eSmvField
        {
            Unknown = 0,
            ItemId,
            VIN,
            Make,
            Model,
            RegistrationMark,
            RegistrationCountry,
            Color,
            TheftCountry,
            TheftDate,
            OfficeReference,
            NationalReference,
            Number,
            Number_Type,
            Number_Sequence,
            RetentionDate,
            RetentionReason
        };

        public enum eFieldType
        {
            Unknown = 0,
            IpsgDate,
            Text,
            Lookup
        }
    }
}
