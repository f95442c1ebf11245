/*
 * Keeps the validation rules for every Sltd field and uses them to check a value and to describe
 * the rules to a user. Every rule lookup goes through one list that is built on first use and kept
 * in a static field. GetSltdFieldRequirementRecord searches that list by field id, and the
 * description and validation methods read the record it returns. Validation checks, in order, that
 * a record exists, whether an empty value is allowed, and then the type's own rule, and it returns
 * the first failure as a translated message.
 */
using System.Collections.Generic;
using VelviRa.Common;
using System.Text;
using WisdmDesktopAppShared.Utilities;

namespace WismdDesktopAppWF.Utilities
{
    public static class SltdFieldRequirements
    {
        /// <summary>
        /// Null until the first call to GetSltdFieldRequirementsList, then the one shared list for
        /// the rest of the process. Its records are the same objects handed to callers, so a change
        /// a caller makes to one alters later validation and descriptions.
        /// </summary>
        static List<SltdFieldRequirementRecord> _sltdFieldRequirementsList;

        /// <summary>
        /// Builds a translated sentence describing a field's rules: first the required or optional
        /// sentence, then one detail based on field type. For DocumentNumber (Text, Min 5, Max 15,
        /// required), the result is the required-field message followed by the length-range message
        /// filled with 5 and 15.
        /// </summary>
        public static string GetSltdFieldRequirementDescription(SltdFieldRequirementRecord.eSltdField fieldId)
        {
            SltdFieldRequirementRecord f = SltdFieldRequirements.GetSltdFieldRequirementRecord(fieldId);
            // A field with no record, such as Unknown, yields an empty string rather than an error
            // message.
            if (f == null) return string.Empty;

            StringBuilder buf = new StringBuilder();

            // The type is shown by its raw enum identifier, such as IpsgDate or Lookup, and that
            // identifier is not translated.
            string fieldTypeName = System.Enum.GetName(typeof(SltdFieldRequirementRecord.eFieldType), f.FieldType);

            string fmt;

            // Both format strings take the display name as {0} and the type name as {1}; the
            // display name follows the current UI culture.
            if (f.Required)
            {
                fmt = TextMessageTranslator.GetMessageByKey("FieldReqDescIsRequiredField");

                buf.AppendFormat(fmt, f.DisplayName, fieldTypeName);
            }
            else
            {
                fmt = TextMessageTranslator.GetMessageByKey("FieldReqDescIsOptionalField");

                buf.AppendFormat(fmt, f.DisplayName, fieldTypeName);
            }

            // Each detail below starts with a space so it reads as a second sentence after the
            // required or optional one. Field types other than these three add no detail.
            if (f.FieldType == SltdFieldRequirementRecord.eFieldType.Text)
            {
                // The range message is used only when both bounds are positive, since zero counts
                // as no bound. NationalReference (Min 0, Max 25) skips it and gets only the
                // maximum message, and a field with both bounds at zero gets no length text.
                if ( (f.Min > 0) && (f.Max > 0))
                {
                    fmt = " " + TextMessageTranslator.GetMessageByKey("FieldReqDescLengthRange");

                    buf.AppendFormat(fmt, f.Min, f.Max);
                }
                else
                {
                    // With only one bound positive, exactly that bound's message is appended,
                    // because the min and max checks are independent.
                    if (f.Min > 0)
                    {
                        fmt = " " + TextMessageTranslator.GetMessageByKey("FieldReqDescLengthMin");

                        buf.AppendFormat(fmt, f.Min);
                    }
                    if (f.Max > 0)
                    {
                        fmt = " " + TextMessageTranslator.GetMessageByKey("FieldReqDescLengthMax");

                        buf.AppendFormat(fmt, f.Max);
                    }
                }
            }
            else if (f.FieldType == SltdFieldRequirementRecord.eFieldType.IpsgDate)
            {
                // Appended without formatting, so the message is used exactly as translated.
                fmt = " " + TextMessageTranslator.GetMessageByKey("FieldReqDescDateFormat");

                buf.Append(fmt);
            }
            else if (f.FieldType == SltdFieldRequirementRecord.eFieldType.Lookup)
            {
                // The lookup table name is shown as stored, for example IPSGT_Document_Type for
                // DocumentType.
                fmt = " " + TextMessageTranslator.GetMessageByKey("FieldReqDescLookupTbl");

                buf.AppendFormat(fmt, f.LookupTableName);
            }

            return buf.ToString();
        }

        
        /// <summary>
        /// Searches the cached list in order and returns the first record whose FieldId matches, or
        /// null if none does. Each field except Unknown has one record, so null means Unknown or an
        /// id outside the enum.
        /// </summary>
        public static SltdFieldRequirementRecord GetSltdFieldRequirementRecord(SltdFieldRequirementRecord.eSltdField fieldId)
        {
            // This call builds the shared list if no earlier call has.
            foreach (SltdFieldRequirementRecord f in GetSltdFieldRequirementsList())
            {
                if (f.FieldId == fieldId) return f;
            }

            return null;
        }

        /// <summary>
        /// Public form of the check. On failure it wraps the field id and message in a new
        /// SltdFieldValidationError; on success the out value is null, so callers should test the
        /// return value before reading it.
        /// </summary>
        public static bool IsValidFieldValue(SltdFieldRequirementRecord.eSltdField fieldId, string fieldValue, out SltdFieldValidationError fieldValidationError)
        {
            string errMsg = string.Empty;

            // errMsg is overwritten through the out parameter, so its empty starting value never
            // reaches the caller.
            if (!IsValidFieldValue2(fieldId, fieldValue, out errMsg))
            {
                fieldValidationError = new SltdFieldValidationError() { FieldId = fieldId, ErrorMessage = errMsg };
                return false;
            }

            fieldValidationError = null;
            return true;
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure. A record must exist;
        /// then an empty value passes or fails on Required alone; only then does the field type's
        /// own rule apply. errorMessage is empty whenever the result is true.
        /// </summary>
        static bool IsValidFieldValue2(SltdFieldRequirementRecord.eSltdField fieldId, string fieldValue, out string errorMessage)
        {
            SltdFieldRequirementRecord fieldRec = SltdFieldRequirements.GetSltdFieldRequirementRecord(fieldId);

            if (fieldRec == null)
            {
                // With no record there is no DisplayName, so the enum identifier names the field
                // instead.
                string fieldName = System.Enum.GetName(typeof(SltdFieldRequirementRecord.eSltdField), fieldId);
                // The English text itself serves as the translation key here, unlike the
                // GetMessageByKey calls, which use named keys.
                string text = TextMessageTranslator.TranslateText("No requirements found for field");
                // For Unknown, this gives the translated text followed by 'Unknown' in quotes and
                // a period.
                errorMessage = string.Format("{0} '{1}'.", text, fieldName);
                return false;
            }

            // Null and empty are handled together; a value made only of spaces is not empty and
            // goes on to the type checks.
            if (string.IsNullOrEmpty(fieldValue))
            {
                if (fieldRec.Required)
                {
                    string text = TextMessageTranslator.TranslateText("is required");
                    // Puts the culture-dependent display name in quotes before the translated
                    // phrase.
                    errorMessage = string.Format("'{0}' {1}.", fieldRec.DisplayName, text);
                    return false;
                }
                else
                {
                    // An optional empty value is valid without any type check, so an empty
                    // optional date never meets the eight-digit rule.
                    errorMessage = string.Empty;
                    return true;
                }
            }

            string fmt;

            // Min and Max are read only for Text fields; date fields are checked by pattern and
            // lookup fields are not checked at all.
            switch (fieldRec.FieldType)
            {
                case SltdFieldRequirementRecord.eFieldType.Text:
                    // The maximum is tested before the minimum, so only one length error is
                    // reported. For DocumentNumber (5 to 15), a 3-character value fails the
                    // minimum and a 16-character value fails the maximum.
                    if ((fieldRec.Max > 0) && (fieldValue.Length > fieldRec.Max))
                    {
                        // The format is translated first and then filled, so a translation must
                        // keep the {0} name and {1} limit placeholders.
                        fmt = TextMessageTranslator.TranslateText("'{0}' can not be more than {1} characters in length.");

                        errorMessage = string.Format(fmt, fieldRec.DisplayName, fieldRec.Max);
                        return false;
                    }
                    else if ((fieldRec.Min > 0) && (fieldValue.Length < fieldRec.Min))
                    {
                        fmt = TextMessageTranslator.TranslateText("'{0}' must be at least {1} characters in length.");

                        errorMessage = string.Format(fmt, fieldRec.DisplayName, fieldRec.Min);
                        return false;
                    }
                    break;

                case SltdFieldRequirementRecord.eFieldType.IpsgDate:
                    // The value must be exactly eight ASCII digits: 12345678 passes, while 1234567
                    // or a value containing dashes fails. Only this digit pattern is checked here.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(fieldValue, "^[0-9]{8}$"))
                    {
                        // This message uses only the {0} placeholder, which receives the display
                        // name.
                        fmt = TextMessageTranslator.TranslateText("'{0}' must be of the form 'YYYYMMDD'");

                        errorMessage = string.Format(fmt, fieldRec.DisplayName);
                        return false;
                    }
                    break;
                // Any non-empty value is accepted, and it is not compared against the lookup table
                // here.
                case SltdFieldRequirementRecord.eFieldType.Lookup:
                    //Nothing to specifically check.
                    break;

                // Reached for Unknown or any other type without a case; the keyed message receives
                // the display name as {0}.
                default:
                    string msgFmt = TextMessageTranslator.GetMessageByKey("StrFormatFieldHasUnsupportedFieldType");
                    errorMessage = string.Format(msgFmt, fieldRec.DisplayName);
                    return false;

            }

            errorMessage = string.Empty;
            return true;
        }


        /// <summary>
        /// Returns the same instance on every later call, so the records and their display names
        /// are built once.
        /// </summary>
        public static List<SltdFieldRequirementRecord> GetSltdFieldRequirementsList()
        {
            if (_sltdFieldRequirementsList == null)
            {
                _sltdFieldRequirementsList = BuildSltdFieldRequirementsList();
            }

            return _sltdFieldRequirementsList;
        }

        /// <summary>
        /// Builds one record for each eSltdField value except Unknown, thirteen in all, with names
        /// in all four languages taken from the GetDisplayName methods. Text records carry the
        /// length limits that validation checks, and Lookup records name their lookup table. A new
        /// enum value needs a record here and a case in each name method; otherwise it falls to the
        /// enum-name default.
        /// </summary>
        static List<SltdFieldRequirementRecord> BuildSltdFieldRequirementsList()
        {
            List<SltdFieldRequirementRecord> reqList = new List<SltdFieldRequirementRecord>() {

                new SltdFieldRequirementRecord() { DisplayNameEnglish=GetDisplayNameEnglish(SltdFieldRequirementRecord.eSltdField.DocumentNumber)
    , DisplayNameFrench=GetDisplayNameFrench(SltdFieldRequirementRecord.eSltdField.DocumentNumber)
    , DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.DocumentNumber)
    , DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.DocumentNumber)
    , FieldId=SltdFieldRequirementRecord.eSltdField.DocumentNumber
                    , FieldType=SltdFieldRequirementRecord.eFieldType.Text
                    , Min = 5
                    , Max = 15
                    , Required=true
                },
                new SltdFieldRequirementRecord() { DisplayNameEnglish=GetDisplayNameEnglish(SltdFieldRequirementRecord.eSltdField.DocumentType),
    DisplayNameFrench=GetDisplayNameFrench(SltdFieldRequirementRecord.eSltdField.DocumentType),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.DocumentType),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.DocumentType),
    FieldId=SltdFieldRequirementRecord.eSltdField.DocumentType,
                    FieldType=SltdFieldRequirementRecord.eFieldType.Lookup,
                    Min = 1,
                    Max = 5,
                    Required=true,
                    LookupTableName="IPSGT_Document_Type"
                },
                new SltdFieldRequirementRecord() {DisplayNameEnglish=GetDisplayNameEnglish( SltdFieldRequirementRecord.eSltdField.TheftType),
    DisplayNameFrench=GetDisplayNameFrench( SltdFieldRequirementRecord.eSltdField.TheftType),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.TheftType),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.TheftType),
    FieldId=SltdFieldRequirementRecord.eSltdField.TheftType,
                    FieldType=SltdFieldRequirementRecord.eFieldType.Lookup,
                    Required=true,
                    LookupTableName="IPSGT_Theft_Type"
                },
                new SltdFieldRequirementRecord() {DisplayNameEnglish=GetDisplayNameEnglish( SltdFieldRequirementRecord.eSltdField.TheftCountry),
    DisplayNameFrench=GetDisplayNameFrench( SltdFieldRequirementRecord.eSltdField.TheftCountry),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.TheftCountry),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.TheftCountry),

    FieldId=SltdFieldRequirementRecord.eSltdField.TheftCountry,
                    FieldType=SltdFieldRequirementRecord.eFieldType.Lookup,
                    Required=false,
                    LookupTableName="IPSGT_ICPO_Countries"
                },
                new SltdFieldRequirementRecord() {DisplayNameEnglish=GetDisplayNameEnglish(SltdFieldRequirementRecord.eSltdField.TheftDate),
    DisplayNameFrench=GetDisplayNameFrench(SltdFieldRequirementRecord.eSltdField.TheftDate),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.TheftDate),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.TheftDate),

    FieldId=SltdFieldRequirementRecord.eSltdField.TheftDate,
                    FieldType=SltdFieldRequirementRecord.eFieldType.IpsgDate,
                    Min=0,
                    Max=8,
                    Required=false
                },

                new SltdFieldRequirementRecord() {DisplayNameEnglish=GetDisplayNameEnglish(SltdFieldRequirementRecord.eSltdField.IssuedDate),
    DisplayNameFrench=GetDisplayNameFrench(SltdFieldRequirementRecord.eSltdField.IssuedDate),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.IssuedDate),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.IssuedDate),

    FieldId=SltdFieldRequirementRecord.eSltdField.IssuedDate,
                    FieldType=SltdFieldRequirementRecord.eFieldType.IpsgDate,
                    Min=0,
                    Max=8,
                    Required=false
                },
                new SltdFieldRequirementRecord() {DisplayNameEnglish=GetDisplayNameEnglish( SltdFieldRequirementRecord.eSltdField.ExpirationDate),
    DisplayNameFrench=GetDisplayNameFrench( SltdFieldRequirementRecord.eSltdField.ExpirationDate),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.ExpirationDate),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.ExpirationDate),
    FieldId=SltdFieldRequirementRecord.eSltdField.ExpirationDate,
                    FieldType=SltdFieldRequirementRecord.eFieldType.IpsgDate,
                    Min=0,
                    Max=8,
                    Required=false
                },
                new SltdFieldRequirementRecord() {DisplayNameEnglish=GetDisplayNameEnglish( SltdFieldRequirementRecord.eSltdField.RetentionDate),
    DisplayNameFrench=GetDisplayNameFrench( SltdFieldRequirementRecord.eSltdField.RetentionDate),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.RetentionDate),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.RetentionDate),
    FieldId=SltdFieldRequirementRecord.eSltdField.RetentionDate,
                    FieldType=SltdFieldRequirementRecord.eFieldType.IpsgDate,
                    Min=0,
                    Max=8,
                    Required=false
                },
                new SltdFieldRequirementRecord() {DisplayNameEnglish=GetDisplayNameEnglish( SltdFieldRequirementRecord.eSltdField.RetentionReason),
    DisplayNameFrench=GetDisplayNameFrench( SltdFieldRequirementRecord.eSltdField.RetentionReason),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.RetentionReason),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.RetentionReason),
    FieldId=SltdFieldRequirementRecord.eSltdField.RetentionReason,
                    FieldType=SltdFieldRequirementRecord.eFieldType.Text,
                    Min=0,
                    Max=25,
                    Required=false
                },

                new SltdFieldRequirementRecord() { DisplayNameEnglish=GetDisplayNameEnglish(SltdFieldRequirementRecord.eSltdField.NationalReference),
    DisplayNameFrench=GetDisplayNameFrench(SltdFieldRequirementRecord.eSltdField.NationalReference),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.NationalReference),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.NationalReference),
    FieldId=SltdFieldRequirementRecord.eSltdField.NationalReference
    , FieldType=SltdFieldRequirementRecord.eFieldType.Text
    , Min=0, Max=25, Required=false
    },

                new SltdFieldRequirementRecord() { DisplayNameEnglish=GetDisplayNameEnglish(SltdFieldRequirementRecord.eSltdField.OfficeReference),
    DisplayNameFrench=GetDisplayNameFrench(SltdFieldRequirementRecord.eSltdField.OfficeReference),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.OfficeReference),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.OfficeReference),

    FieldId=SltdFieldRequirementRecord.eSltdField.OfficeReference
    , FieldType=SltdFieldRequirementRecord.eFieldType.Text
    , Min=0, Max=25, Required=false
    },

                new SltdFieldRequirementRecord() { DisplayNameEnglish=GetDisplayNameEnglish(SltdFieldRequirementRecord.eSltdField.TheftAddInfo),
    DisplayNameFrench=GetDisplayNameFrench(SltdFieldRequirementRecord.eSltdField.TheftAddInfo),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.TheftAddInfo),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.TheftAddInfo),
    FieldId=SltdFieldRequirementRecord.eSltdField.TheftAddInfo
    , FieldType=SltdFieldRequirementRecord.eFieldType.Text
    , Min=0, Max=40, Required=false
    },

    new SltdFieldRequirementRecord() { DisplayNameEnglish=GetDisplayNameEnglish(SltdFieldRequirementRecord.eSltdField.DocumentItemId),
    DisplayNameFrench=GetDisplayNameFrench(SltdFieldRequirementRecord.eSltdField.DocumentItemId),
    DisplayNameSpanish = GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField.DocumentItemId),
    DisplayNameArabic = GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField.DocumentItemId),
    FieldId=SltdFieldRequirementRecord.eSltdField.DocumentItemId
                    , FieldType=SltdFieldRequirementRecord.eFieldType.Text
                    , Min = 5
                    , Max = 15
                    , Required = true
    }
            };

            // GetSltdFieldRequirementsList stores this list, so it is built once per process.
            return reqList;
        }

        /// <summary>
        /// English names, used when the UI language is en or any unlisted language. The default
        /// returns the enum identifier, for example "Unknown" for Unknown.
        /// </summary>
        private static string GetDisplayNameEnglish(SltdFieldRequirementRecord.eSltdField sltdField)
        {
            switch (sltdField)
            {
                case SltdFieldRequirementRecord.eSltdField.DocumentNumber:
                    return "Document Number";
                case SltdFieldRequirementRecord.eSltdField.DocumentType:
                    return "Type of Document";
                case SltdFieldRequirementRecord.eSltdField.TheftType:
                    return "Type of Theft";
                case SltdFieldRequirementRecord.eSltdField.TheftDate:
                    return "Date of Theft";
                case SltdFieldRequirementRecord.eSltdField.TheftCountry:
                    return "Country of Theft";
                case SltdFieldRequirementRecord.eSltdField.TheftAddInfo:
                    return "Additional Information";
                case SltdFieldRequirementRecord.eSltdField.IssuedDate:
                    return "Date of Issuance";
                case SltdFieldRequirementRecord.eSltdField.ExpirationDate:
                    return "Date of Expiration";
                case SltdFieldRequirementRecord.eSltdField.NationalReference:
                    return "National Reference";
                case SltdFieldRequirementRecord.eSltdField.OfficeReference:
                    return "Office Reference";
                case SltdFieldRequirementRecord.eSltdField.RetentionDate:
                    return "Retention Date";
                case SltdFieldRequirementRecord.eSltdField.RetentionReason:
                    return "Retention Reason";
                case SltdFieldRequirementRecord.eSltdField.DocumentItemId:
                    return "WISDM Document ID";
                default:
                    return System.Enum.GetName(typeof(SltdFieldRequirementRecord.eSltdField), sltdField);
            }
        }
        /// <summary>
        /// French names, chosen when the UI language code is fr; unmatched values fall back to the
        /// enum identifier.
        /// </summary>
        private static string GetDisplayNameFrench(SltdFieldRequirementRecord.eSltdField sltdField)
        {
            switch (sltdField)
            {
                case SltdFieldRequirementRecord.eSltdField.DocumentNumber:
                    return "Numéro du document";
                case SltdFieldRequirementRecord.eSltdField.DocumentType:
                    return "Type de document";
                case SltdFieldRequirementRecord.eSltdField.TheftType:
                    return "Type de vol";
                case SltdFieldRequirementRecord.eSltdField.TheftDate:
                    return "Date du vol";
                case SltdFieldRequirementRecord.eSltdField.TheftCountry:
                    return "Pays de vol";
                case SltdFieldRequirementRecord.eSltdField.TheftAddInfo:
                    return "Informations supplémentaires";
                case SltdFieldRequirementRecord.eSltdField.IssuedDate:
                    return "Date d’émission";
                case SltdFieldRequirementRecord.eSltdField.ExpirationDate:
                    return "Date d’expiration";
                case SltdFieldRequirementRecord.eSltdField.NationalReference:
                    return "Référence nationale";
                case SltdFieldRequirementRecord.eSltdField.OfficeReference:
                    return "Référence du bureau";
                case SltdFieldRequirementRecord.eSltdField.RetentionDate:
                    return "Date de conservation";
                case SltdFieldRequirementRecord.eSltdField.RetentionReason:
                    return "Raison de conservation";
                case SltdFieldRequirementRecord.eSltdField.DocumentItemId:
                    return "WISDM Document ID";
                default:
                    return System.Enum.GetName(typeof(SltdFieldRequirementRecord.eSltdField), sltdField);
            }
        }
        /// <summary>
        /// Spanish names for the es language code, with the same enum-identifier fallback.
        /// </summary>
        private static string GetDisplayNameSpanish(SltdFieldRequirementRecord.eSltdField sltdField)
        {
            switch (sltdField)
            {
                case SltdFieldRequirementRecord.eSltdField.DocumentNumber:
                    return "Número de documento";
                case SltdFieldRequirementRecord.eSltdField.DocumentType:
                    return "Tipo de documento";
                case SltdFieldRequirementRecord.eSltdField.TheftType:
                    return "Tipo de robo";
                case SltdFieldRequirementRecord.eSltdField.TheftDate:
                    return "Fecha del robo";
                case SltdFieldRequirementRecord.eSltdField.TheftCountry:
                    return "País del robo";
                case SltdFieldRequirementRecord.eSltdField.TheftAddInfo:
                    return "Información adicional";
                case SltdFieldRequirementRecord.eSltdField.IssuedDate:
                    return "Fecha de emisión";
                case SltdFieldRequirementRecord.eSltdField.ExpirationDate:
                    return "Fecha de vencimiento";
                case SltdFieldRequirementRecord.eSltdField.NationalReference:
                    return "Referencia Nacional";
                case SltdFieldRequirementRecord.eSltdField.OfficeReference:
                    return "Referencia de la oficina";
                case SltdFieldRequirementRecord.eSltdField.RetentionDate:
                    return "Fecha de retención";
                case SltdFieldRequirementRecord.eSltdField.RetentionReason:
                    return "Motivo de retención";
                case SltdFieldRequirementRecord.eSltdField.DocumentItemId:
                    return "ID de documento WISDM";
                default:
                    return System.Enum.GetName(typeof(SltdFieldRequirementRecord.eSltdField), sltdField);
            }
        }
        /// <summary>
        /// Arabic names for the ar language code. The cases mirror the other three methods, so a
        /// new field needs a case in each of them.
        /// </summary>
        private static string GetDisplayNameArabic(SltdFieldRequirementRecord.eSltdField sltdField)
        {
            switch (sltdField)
            {
                case SltdFieldRequirementRecord.eSltdField.DocumentNumber:
                    return "رقم الوثيقة";
                case SltdFieldRequirementRecord.eSltdField.DocumentType:
                    return "نوع الوثيقة";
                case SltdFieldRequirementRecord.eSltdField.TheftType:
                    return "نوع السرقة";
                case SltdFieldRequirementRecord.eSltdField.TheftDate:
                    return "تاريخ السرقة";
                case SltdFieldRequirementRecord.eSltdField.TheftCountry:
                    return "بلد السرقة";
                case SltdFieldRequirementRecord.eSltdField.TheftAddInfo:
                    return "معلومات إضافية";
                case SltdFieldRequirementRecord.eSltdField.IssuedDate:
                    return "تاريخ الإصدار";
                case SltdFieldRequirementRecord.eSltdField.ExpirationDate:
                    return "تاريخ انتهاء الصلاحية";
                case SltdFieldRequirementRecord.eSltdField.NationalReference:
                    return "المرجع الوطني";
                case SltdFieldRequirementRecord.eSltdField.OfficeReference:
                    return "مرجع المكتب";
                case SltdFieldRequirementRecord.eSltdField.RetentionDate:
                    return "تاريخ الاحتفاظ";
                case SltdFieldRequirementRecord.eSltdField.RetentionReason:
                    return "سبب الاحتفاظ";
                case SltdFieldRequirementRecord.eSltdField.DocumentItemId:
                    return "معرف مستند WISDM";
                default:
                    return System.Enum.GetName(typeof(SltdFieldRequirementRecord.eSltdField), sltdField);
            }
        }
    }
}
