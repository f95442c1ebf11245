/*
 * Keeps a fixed table of SMV field requirements and uses it both to describe each field's rules in
 * prose and to check a value entered for a field. The table is built on first use and cached in a
 * static field. Each lookup goes through GetSmvFieldRequirementRecord, which scans the table for
 * the first record with a matching id. IsValidFieldValue wraps the private validator and turns its
 * message into an SmvFieldValidationError. GetSmvFieldRequirementDescription reads the same record
 * to compose its text. A field with no record gives an empty description, or fails validation with
 * a message naming the field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace WisdmSmvDesktopAppWF.Utilities
{
    public static class SmvFieldRequirements
    {

        #region Private Fields ---------------------------------------

        /// <summary>
        /// Stays null until GetSmvFieldRequirementsList first runs, which fills it with
        /// BuildSmvFieldRequirementsList; later calls reuse the same list.
        /// </summary>
        private static List<SmvFieldRequirementRecord> _fieldRequirementsList;

        #endregion


        #region Public Methods --------------------------------

        /// <summary>
        ///     Builds a description of the field requirements for the field with the
        ///     specified id. If not rquirements can be found, an empty string is returned.
        /// </summary>
        public static string GetSmvFieldRequirementDescription(SmvFieldRequirementRecord.eSmvField fieldId)
        {
            // Every eSmvField value except Unknown has a record in the built list, so only
            // Unknown, or a value outside the enum, returns null here.
            SmvFieldRequirementRecord record = GetSmvFieldRequirementRecord(fieldId);

            if (record == null)
                return string.Empty;


            StringBuilder description = new StringBuilder();
            // The raw enum name goes into the text, so a date field reads as "IpsgDate" and not as
            // a friendlier label.
            string fieldTypeName = Enum.GetName(typeof(SmvFieldRequirementRecord.eFieldType), record.FieldType);

            // Describe
            if (record.Required)
            {
                // For VIN this gives "VIN is a required Text field." The length sentence for Text
                // fields is appended after it.
                description.AppendFormat("{0} is a required {1} field.", record.DisplayName, fieldTypeName);
            }
            else
            {
                description.AppendFormat("{0} is an optional {1} field.", record.DisplayName, fieldTypeName);
            }

            // Add details
            if (record.FieldType == SmvFieldRequirementRecord.eFieldType.Text)
            {
                // A limit of zero is treated as absent. VIN (5, 30) gets "between 5 and 30", while
                // Make (0, 30) falls to the else branch and gets only "at most 30".
                if (record.Min > 0 && record.Max > 0)
                {
                    description.AppendFormat(" It must be between {0} and {1} characters in length.", record.Min, record.Max);
                }
                else
                {
                    // Either limit alone adds its own sentence. Vehicle Number Sequence (Min 0,
                    // Max 2) adds only " It can be at most 2 characters in length."
                    if (record.Min > 0)
                        description.AppendFormat(" It must be at least {0} characters in length.", record.Min);

                    if (record.Max > 0)
                        description.AppendFormat(" It can be at most {0} characters in length.", record.Max);

                }
            }
            else if (record.FieldType == SmvFieldRequirementRecord.eFieldType.IpsgDate)
            {
                // Date fields get this fixed sentence, and their Min and Max are not described.
                description.Append(" It must be a valid date of the format 'YYYYMMDD'");
            }
            else if(record.FieldType == SmvFieldRequirementRecord.eFieldType.Lookup)
            {
                // For Color this reads "It must be a valid IPSG code in the IPSGT_Colors lookup
                // table."; the table name is taken from the record as it stands.
                description.AppendFormat(" It must be a valid IPSG code in the {0} lookup table.", record.LookupTableName);
            }


            return description.ToString();
        }

        /// <summary>
        /// Linear search that returns the first record whose FieldId matches, or null if none does.
        /// Callers here treat null as "no requirements".
        /// </summary>
        public static SmvFieldRequirementRecord GetSmvFieldRequirementRecord(SmvFieldRequirementRecord.eSmvField fieldId)
        {
            SmvFieldRequirementRecord result = null;

            List<SmvFieldRequirementRecord> allRecords = GetSmvFieldRequirementsList();
            foreach (SmvFieldRequirementRecord currRecord in allRecords)
            {
                if (currRecord.FieldId == fieldId)
                {
                    result = currRecord;
                    break;
                }
            }

            return result;
        }


        /// <summary>
        /// Public entry point for validation. It returns true with a null fieldValidationError, or
        /// false with an error that carries the field id and the message from IsValidFieldValue2.
        /// Callers should check the result before reading the out value.
        /// </summary>
        public static bool IsValidFieldValue(SmvFieldRequirementRecord.eSmvField fieldId, 
                                                 string fieldValue, 
                                                 out SmvFieldValidationError fieldValidationError)
        {
            string errorMessage = string.Empty;
            bool fieldValueIsValid = IsValidFieldValue2(fieldId, fieldValue, out errorMessage);
            if (!fieldValueIsValid)
            {
                // Only failures allocate an error object, so a caller can collect these for the
                // fields that fail.
                fieldValidationError = new SmvFieldValidationError
                {
                    FieldId = fieldId,
                    ErrorMessage = errorMessage
                };
                return false;
            }

            fieldValidationError = null;
            return true;
        }

        #endregion


        #region Private functions ---------------------------

        /// <summary>
        /// Checks one value against its field's record and always assigns errorMessage, as an empty
        /// string on success. The order matters: first a missing record, then an empty value judged
        /// by Required, and only then the type-specific rules. The type checks can therefore assume
        /// a non-null, non-empty string.
        /// </summary>
        private static bool IsValidFieldValue2(SmvFieldRequirementRecord.eSmvField fieldId,
                                                 string fieldValue, 
                                                 out string errorMessage)
        {
            SmvFieldRequirementRecord record = GetSmvFieldRequirementRecord(fieldId);

            if (record == null)
            {
                // Enum.GetName returns null for a value outside eSmvField, and string.Format
                // prints null as nothing, so such an id yields an empty name inside the quotes.
                string fieldIdName = Enum.GetName(typeof(SmvFieldRequirementRecord.eSmvField), fieldId);
                errorMessage = string.Format("No requirements found for field '{0}'.", fieldIdName);
                return false;
            }

            // Only null or "" count as missing; whitespace is a real value. " " for Vehicle Number
            // Sequence (required, Min 0, Max 2) passes, while " " for VIN fails the 5-character
            // minimum.
            if (string.IsNullOrEmpty(fieldValue))
            {
                // Field value missing.

                // If missing field value is okay, stop validationg.
                if (!record.Required)
                {
                    // An optional field left empty passes without any type check, so an empty Date
                    // of Theft is valid.
                    errorMessage = string.Empty;
                    return true;
                }

                // If field is required
                else
                {
                    // Uses the display name, so a missing ItemId reports "'WISDM Vehicle ID' is
                    // required."
                    errorMessage = string.Format("'{0}' is required.",
                                                    record.DisplayName);
                    return false;
                }
            }

            // Else field value
            switch (record.FieldType)
            {
                case SmvFieldRequirementRecord.eFieldType.Text:
                    // Max is checked before Min, and zero turns a check off. For VIN (5 to 30), a
                    // 31-character value fails here and a 3-character value fails the next check.
                    if (record.Max > 0 && fieldValue.Length > record.Max)
                    {
                        errorMessage = string.Format("'{0}' can not be more than {1} characters in length.",
                                                        record.DisplayName,
                                                       record.Max);
                        return false;
                    }
                    if (record.Min > 0 && fieldValue.Length < record.Min)
                    {
                        errorMessage = string.Format("'{0}' must be at least {1} characters in length.",
                                                        record.DisplayName,
                                                        record.Min);
                        return false;
                    }
                    // A Text value within both limits, or in a field with no limits, passes with
                    // no content check.
                    errorMessage = string.Empty;
                    return true;

                case SmvFieldRequirementRecord.eFieldType.IpsgDate:
                    // The value must be exactly eight ASCII digits. [0-9] does not match other
                    // Unicode digits the way \d would, so "1234567" fails. It must also be a real
                    // date, so "20231301" fails.
                    if (!Regex.IsMatch(fieldValue, @"^[0-9]{8}$") || !WisdmDesktopAppShared.Utilities.IpsgValuesTranslator.IsValidDate(fieldValue))
                    {
                        // The same message covers both the wrong shape and a well-formed but
                        // impossible date.
                        errorMessage = string.Format("'{0}' must be of the form 'YYYYMMDD'",
                                                      record.DisplayName);
                        return false;
                    }
                    errorMessage = string.Empty;
                    return true;

                case SmvFieldRequirementRecord.eFieldType.Lookup:
                    errorMessage = string.Empty;
                    return true;

                // No record in the built list has eFieldType.Unknown, which is also the default
                // when FieldType is left unset. This branch is reached only if such a record is
                // added.
                default:
                    errorMessage = string.Format("'{0}' has an unsupported field type.",
                                                    record.DisplayName);
                    return false;
            }
        }

        #endregion

        #region Create SMV fields list -----------------------
        /// <summary>
        /// Returns the cached list itself, not a copy, so a change a caller makes to it is seen by
        /// every later lookup, description and validation.
        /// </summary>
        public static List<SmvFieldRequirementRecord> GetSmvFieldRequirementsList()
        {
            // The null check makes the build happen only once; after that the same instance comes
            // back.
            if (_fieldRequirementsList == null)
            {
                _fieldRequirementsList = BuildSmvFieldRequirementsList();
            }

            return _fieldRequirementsList;
        }

        /// <summary>
        /// Builds the table. Each eSmvField except Unknown appears exactly once, so the first-match
        /// search in GetSmvFieldRequirementRecord finds each field's single record.
        /// </summary>
        private static List<SmvFieldRequirementRecord> BuildSmvFieldRequirementsList()
        {
            List<SmvFieldRequirementRecord> list = new List<SmvFieldRequirementRecord>
            {

                #region Add all SMV fields

                new SmvFieldRequirementRecord
                {
                    // Records may leave Min, Max and LookupTableName unset, and then they hold 0
                    // or null. Lookup fields such as Theft Country do so without effect, because
                    // validation reads length limits only for Text.
                    DisplayName="VIN",
                    FieldId=SmvFieldRequirementRecord.eSmvField.VIN,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Text,
                    Min=5,
                    Max=30,
                    Required = true
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Color",
                    FieldId=SmvFieldRequirementRecord.eSmvField.Color,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Lookup,
                    Min=1,
                    Max=5,
                    Required = false,
                    LookupTableName="IPSGT_Colors"
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Make",
                    FieldId=SmvFieldRequirementRecord.eSmvField.Make,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Text,
                    Min=0,
                    Max=30,
                    Required = false,
                    LookupTableName=""
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Model",
                    FieldId=SmvFieldRequirementRecord.eSmvField.Model,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Text,
                    Min=0,
                    Max=30,
                    Required = false,
                    LookupTableName=""
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Theft Country",
                    FieldId=SmvFieldRequirementRecord.eSmvField.TheftCountry,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Lookup,
                    Required = false,
                    LookupTableName="IPSGT_ICPO_Countries"
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Registration Country",
                    FieldId=SmvFieldRequirementRecord.eSmvField.RegistrationCountry,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Lookup,
                    Required = false,
                    LookupTableName="IPSGT_ICPO_Countries"
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Date of Theft",
                    FieldId=SmvFieldRequirementRecord.eSmvField.TheftDate,
                    FieldType = SmvFieldRequirementRecord.eFieldType.IpsgDate,
                    Min=0,
                    Max=8,
                    Required = false
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Retention Date",
                    FieldId=SmvFieldRequirementRecord.eSmvField.RetentionDate,
                    FieldType = SmvFieldRequirementRecord.eFieldType.IpsgDate,
                    Min=0,
                    Max=8,
                    Required = false
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Retention Reason",
                    FieldId=SmvFieldRequirementRecord.eSmvField.RetentionReason,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Text,
                    Min=0,
                    Max=25,
                    Required = false,
                    LookupTableName="IPSGT_Extension_Reason"
                },
                
                new SmvFieldRequirementRecord
                {
                    DisplayName="National Reference",
                    FieldId=SmvFieldRequirementRecord.eSmvField.NationalReference,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Text,
                    Min=0,
                    Max=25,
                    Required = false
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Office Reference",
                    FieldId=SmvFieldRequirementRecord.eSmvField.OfficeReference,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Text,
                    Min=0,
                    Max=25,
                    Required = false
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="WISDM Vehicle ID",
                    FieldId=SmvFieldRequirementRecord.eSmvField.ItemId,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Text,
                    Min=5,
                    Max=15,
                    Required = true
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Registration Mark",
                    FieldId=SmvFieldRequirementRecord.eSmvField.RegistrationMark,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Text,
                    Min=0,
                    Max=10,
                    Required = false
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Vehicle Number",
                    FieldId=SmvFieldRequirementRecord.eSmvField.Number,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Text,
                    Min=5,
                    Max=30,
                    Required = true
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Vehicle Number Type",
                    FieldId=SmvFieldRequirementRecord.eSmvField.Number_Type,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Lookup,
                    Required = true,
                    LookupTableName="IPSGT_Vehicle_Number_Type"
                },

                new SmvFieldRequirementRecord
                {
                    DisplayName="Vehicle Number Sequence",
                    FieldId=SmvFieldRequirementRecord.eSmvField.Number_Sequence,
                    FieldType = SmvFieldRequirementRecord.eFieldType.Text,
                    Min=0,
                    Max=2,
                    Required = true
                }

                #endregion
            };

            // The list's order only affects how soon the linear search finds a field, not the
            // result.
            return list;
        }
        #endregion

    }
}
