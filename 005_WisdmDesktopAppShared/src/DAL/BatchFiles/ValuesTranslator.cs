/*
 * Converts one source text value into its output form according to a ColumnMapping's
 * TranslationType, and checks whether a mapping is complete before it is used. Translation passes
 * text through, replaces it from the custom lookup table, or reformats dates through
 * IpsgValuesTranslator; date failures are logged and yield "ERROR". Validation checks a mapping in
 * order: source type, target column, then constants or file columns. For date translations it
 * tries the constant or the file column's sample value with the matching parser. Errors are
 * appended to an optional list the caller owns; a null list means the caller only wants the
 * boolean.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WisdmDesktopAppShared.Utilities;
using VelviRa.Common;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
    /// <summary>
    /// A set of methods that translate and validate values from source into destination formats.
    /// </summary>
    public static class ValuesTranslator
    {
        // TRANSLATIONS

        /// <summary>
        /// Translates a source value into a resulting value.
        /// </summary>
        public static string TranslateToString(ColumnMapping rule, string sourceValue)
        {
            // Copy, Undefined and every type not listed here return the input unchanged, so
            // Country_ISO3166_to_ICPO text passes through as-is.
            switch (rule.TranslationType)
            {
                case ColumnMapping.eTranslationType.Copy:
                    return sourceValue;

                case ColumnMapping.eTranslationType.IPSG_Date:
                    return TryTranslateIpsgDate(sourceValue);

                case ColumnMapping.eTranslationType.Date:
                    return TryTranslateDate(sourceValue);

                case ColumnMapping.eTranslationType.Lookup:
                    if (rule.CustomLookupValues != null)
                    {
                        // The comparison is exact ordinal string equality, and the first matching
                        // entry wins on duplicates. For example, with the entry "M" to "Male", "M"
                        // becomes "Male" but "m" is returned as "m"; unmatched values also pass
                        // through.
                        var replace = rule.CustomLookupValues.Where(r =>  r.SourceValue == sourceValue).FirstOrDefault();
                        if (replace != null)
                        {
                            return replace.TargetValue;
                        }
                        return sourceValue;
                    }
                    
                    return sourceValue;

                case ColumnMapping.eTranslationType.Undefined:
                    return sourceValue;

                default:
                    return sourceValue;
            }
        }

        /// <summary>
        /// Date uses DateTime.Parse under the current culture, which throws on unparsable or null
        /// input. IPSG_Date returns whatever the helper yields, which may be null. Any other
        /// translation type throws an exception naming that type.
        /// </summary>
        public static DateTime? TranslateToDate(ColumnMapping rule, string sourceValue)
        {
            switch (rule.TranslationType)
            {
                case ColumnMapping.eTranslationType.Date:
                    return DateTime.Parse(sourceValue);

                case ColumnMapping.eTranslationType.IPSG_Date:
                    return IpsgValuesTranslator.BuildDateTimeNullableFromYYYYMMDD(sourceValue);

                default:
                    {
                        // Enum.GetName gives null for a value outside the enum, which leaves the
                        // quoted name empty in the message.
                        var missing = Enum.GetName(typeof (ColumnMapping.eTranslationType), 
                                                   rule.TranslationType);
                        throw new Exception(
                            $"Can not translate column to Date from translation-type of '{missing}'");
                    }
            }
        }


        /// <summary>
        /// Parses YYYYMMDD text into a nullable date and renders it as an IPSG integer-date string.
        /// When the helper yields no date, the fixed string "99999999" is returned. Any exception
        /// is logged and turned into "ERROR" instead of propagating.
        /// </summary>
        private static string TryTranslateIpsgDate(string sourceValue)
        {
            try
            {
                var dto = IpsgValuesTranslator.BuildDateTimeNullableFromYYYYMMDD(sourceValue);
                if (dto.HasValue)
                {
                    return IpsgValuesTranslator.GetIspgIntDateFromDatetimeAsString(dto.Value);
                }
                else
                {
                    return "99999999";

                }
            }
            catch (Exception Exp)
            {
                Logger.WriteExceptionFormat(Exp, "Failed to translate '{0}' into Date using default DateTime.Parse()", sourceValue);
            }

            return "ERROR";
        }


        /// <summary>
        /// Parses with DateTime.Parse under the current culture and renders the result as an IPSG
        /// integer-date string. A parse failure, including null input, is logged and returns
        /// "ERROR".
        /// </summary>
        private static string TryTranslateDate(string sourceValue)
        {
            try
            {
                var dto = DateTime.Parse(sourceValue);
                return IpsgValuesTranslator.GetIspgIntDateFromDatetimeAsString(dto);
            }
            catch (Exception Exp)
            {
                Logger.WriteExceptionFormat(Exp, "Failed to translate '{0}' into Date using default DateTime.Parse()", sourceValue);
            }

            return "ERROR";
        }


        /// <summary>
        /// TryParse never throws and returns false for null or empty text, so an empty sample fails
        /// Date validation. TestIfCanTranslateIpsgDate below accepts an empty value instead.
        /// </summary>
        public static bool TestIfCanTranslateDate(string sourceValue)
        {
            return DateTime.TryParse(sourceValue, out _);
        }



        /// <summary>
        /// Mirrors TryTranslateIpsgDate. Input the helper can turn into a date passes. Input it
        /// cannot turn into a date passes only if it is empty, the case that translation maps to
        /// "99999999". An exception counts as failure.
        /// </summary>
        public static bool TestIfCanTranslateIpsgDate(string sourceValue)
        {
            try
            {
                var dt = IpsgValuesTranslator.BuildDateTimeNullableFromYYYYMMDD(sourceValue);
                if (dt.HasValue)
                {
                    return true;
                }

                // Non-empty text for which the helper returned no date is rejected here.
                return sourceValue.IsNullOrEmpty();
               

            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Requires the text to match dateParseFormat exactly, using the current culture's date
        /// symbols. It returns the date in the current culture's short date form. A failure is
        /// logged and gives "ERROR".
        /// </summary>
        private static string TryTranslateDateCustom(string sourceValue, string dateParseFormat, List<ValidationErrorMessage> errorMessages = null)
        {
            try
            {
                var dto = DateTime.ParseExact(sourceValue, dateParseFormat,
                                                              System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                           
             return dto.ToShortDateString();
            }
            catch (Exception Exp)
            {
                        Logger.WriteExceptionFormat(Exp, "Failed to translate '{0}' into Date using default DateTime.Parse()",
                                                                                       sourceValue);
            }

            return "ERROR";
        }









        /// <summary>
        /// Tests to see if a string looks like it can be translated into a valid date before
        /// actually translating it.
        /// </summary>
        public static bool LooksLikeDate(string value)
        {
            if (DateTime.TryParse(value, out _))
            {
                return true;
            }

            return false;
        }


        // VALIDATIONS


        /// <summary>
        /// Determines if a specific column mapping instance is properly and completely 
        /// defined and ready for use.  
        /// </summary>
        public static bool IsComplete(ColumnMapping columnMap, List<ValidationErrorMessage> errorMessages = null)
        {
            // Test to see if undefined and can not be undefined
            if (columnMap.SourceType == ColumnMapping.eSourceType.Undefined)
            {
                AddValidationError(errorMessages, columnMap, "The source must be defined.");
                return false;
            }

            // If there is no identified target column, then this can't be tested
            if (columnMap.TargetColumn == null)
            {
                // This returns false without adding any message, so callers can get a failed
                // result with no entry in the list.
                return false;
            }

            // Having to ignore a required column is bad
            if ((columnMap.SourceType == ColumnMapping.eSourceType.Ignore) && (columnMap.TargetColumn.Required))
            {
                // Ignoring a column that is not required falls through every later check and ends
                // as complete.
                AddValidationError(errorMessages, columnMap, "This column is required and can not be ignored.");
                return false;
            }


            // Consant
            if (columnMap.SourceType == ColumnMapping.eSourceType.Constant)
            {
                if (columnMap.ConstantValue.IsNullOrEmpty())
                {
                    AddValidationError(errorMessages, columnMap, "The constant value must be defined for this field.");
                    return false;
                }

                // The translation type should be matching

                if (columnMap.TranslationType == ColumnMapping.eTranslationType.Date)
                {
                    // For a constant source this returns the constant itself, so the exact value
                    // that will be written is tested.
                    var sampleValue = GetSampleValueOrConstant(columnMap);
                    if (!TestIfCanTranslateDate(sampleValue))
                    {
                        AddValidationError(errorMessages, columnMap,
                            $"The translation of constant value '{sampleValue}' to a date failed.");
                        return false;
                    }
                }
                else if (columnMap.TranslationType == ColumnMapping.eTranslationType.IPSG_Date)
                {
                    var sampleValue = GetSampleValueOrConstant(columnMap);
                    if (!TestIfCanTranslateIpsgDate(sampleValue))
                    {
                        AddValidationError(errorMessages, columnMap,
                            $"The translation of constant value '{sampleValue}' to a date failed.");
                        return false;
                    }
                }

                // Constants with any other translation type, Lookup included, are accepted once
                // the value is non-empty.
                return true;
            }


            // Source file
            if (columnMap.SourceType == ColumnMapping.eSourceType.File_Column)
            {
                return IsCompleteFileColumnMap(columnMap, errorMessages);
            }


            // All is ok
            return true;

        }

        private static void AddValidationError(List<ValidationErrorMessage> errorMessages, ColumnMapping columnMap,
            string errorMessage)
        {
            // The null-conditional call makes this a no-op when the caller passed no list.
            errorMessages?.Add(new ValidationErrorMessage
            {
                ColumnMapping = columnMap,
                ErrorMesage = errorMessage
            });
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, so at most one message is added
        /// per call. A file column must be selected before the translation type is considered.
        /// </summary>
        private static bool IsCompleteFileColumnMap(ColumnMapping columnMap,
            List<ValidationErrorMessage> errorMessages = null)
        {
            if (columnMap.SourceFileColumn == null)
            {
                AddValidationError(errorMessages, columnMap, "A source file column must be selected.");
                return false;
            }

            switch (columnMap.TranslationType)
            {
                case ColumnMapping.eTranslationType.Undefined:
                    AddValidationError(errorMessages, columnMap, "The translation type must be selected.");
                    return false;

                case ColumnMapping.eTranslationType.Copy:
                    return true;

                case ColumnMapping.eTranslationType.Date:
                    // The sample comes from the selected file column, or is empty if it has no
                    // sample, so an empty sample fails Date here but passes IPSG_Date below.
                    var sampleValue1 = GetSampleValueOrConstant(columnMap);
                    if (!TestIfCanTranslateDate(sampleValue1))
                    {
                        AddValidationError(errorMessages, columnMap,
                            $"The translation of '{sampleValue1}' to a date failed.");
                        return false;
                    }

                    return true;

                case ColumnMapping.eTranslationType.IPSG_Date:
                    var sampleValue2 = GetSampleValueOrConstant(columnMap);
                    if (!TestIfCanTranslateIpsgDate(sampleValue2))
                    {
                        AddValidationError(errorMessages, columnMap,
                            $"The translation of '{sampleValue2}' to a date failed.");
                        return false;
                    }

                    return true;

                case ColumnMapping.eTranslationType.Lookup:
                    return TestIfLookupIsComplete(columnMap, errorMessages);

                case ColumnMapping.eTranslationType.Country_ISO3166_to_ICPO:
                    // Country translation needs no further setup to count as complete.
                    return true;

                default:
                    // A translation type not listed here fails without adding any message.
                    return false;
            }
        }

        /// <summary>
        /// Gives the value validation should try to translate: the constant for constant sources,
        /// the file column's sample for file sources. Any other source, or a missing sample, gives
        /// an empty string.
        /// </summary>
        private static string GetSampleValueOrConstant(ColumnMapping columnMap)
        {
            switch (columnMap.SourceType)
            {
                case ColumnMapping.eSourceType.Constant:
                    return columnMap.ConstantValue;

                case ColumnMapping.eSourceType.File_Column:
                    return columnMap.SourceFileColumn?.SampleValue ?? string.Empty;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Checks the lookup setup in order: a selected source column, Lookup as the type, and a
        /// non-null, non-empty table. It then counts entries without a replacement. The first four
        /// failures all add the same message text.
        /// </summary>
        private static bool TestIfLookupIsComplete(ColumnMapping columnMap,
            List<ValidationErrorMessage> errorMessages = null)
        {
            if (columnMap.SourceFileColumn == null)
            {
                AddValidationError(errorMessages, columnMap, "The translation type must be selected.");
                return false;
            }

            if (columnMap.TranslationType != ColumnMapping.eTranslationType.Lookup)
            {
                AddValidationError(errorMessages, columnMap, "The translation type must be selected.");
                return false;
            }

            if (columnMap.CustomLookupValues == null)
            {
                AddValidationError(errorMessages, columnMap, "The translation type must be selected.");
                return false;
            }

            if (columnMap.CustomLookupValues.Count == 0)
            {
                AddValidationError(errorMessages, columnMap, "The translation type must be selected.");
                return false;
            }

            // Test to see if any of the values are undefined
            int incompleteCount = 0;
            foreach (var item in columnMap.CustomLookupValues)
            {
                if (!IsLookupComplete(item))
                {
                    incompleteCount++;
                }
            }

            // All incomplete entries are reported as a single message. For example, 3 entries of
            // which 2 lack targets give "There are 2 undefined lookup mapping replacements in this
            // column." and false.
            if (incompleteCount > 0)
            {
                var errorMessage =
                    $"There are {incompleteCount} undefined lookup mapping replacements in this column.";
                AddValidationError(errorMessages, columnMap, errorMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only TargetValue is tested, so an entry with an empty SourceValue still counts as
        /// complete.
        /// </summary>
        public static bool IsLookupComplete(CustomLookup lookup)
        {
            if (lookup.TargetValue.IsNullOrEmpty())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the same checks as TestIfLookupIsComplete but writes generic entries, labelled with
        /// the target column's Name, or its DisplayName when Name is empty. Unlike
        /// TestIfLookupIsComplete, it does not stop at the first incomplete entry: it adds one
        /// message for each and then returns false.
        /// </summary>
        public static bool IsLookupCompleteDetailed(ColumnMapping columnMap, List<ValidationErrorMessageGeneric> errorMessages)
        {
            var name = columnMap?.TargetColumn?.Name;
            if (name.IsNullOrEmpty())
            {
                name = columnMap?.TargetColumn?.DisplayName;
            }
            if (columnMap.SourceFileColumn == null)
            {
                AddValidationErrorGeneric(errorMessages, name, "No source file column was selected.");
                return false;
            }

            if (columnMap.TranslationType != ColumnMapping.eTranslationType.Lookup)
            {
                AddValidationErrorGeneric(errorMessages, name, "The translation type must be selected.");
                return false;
            }

            if (columnMap.CustomLookupValues == null)
            {
                AddValidationErrorGeneric(errorMessages, name, "No custom lookups were defined (null).");
                return false;
            }

            if (columnMap.CustomLookupValues.Count == 0)
            {
                AddValidationErrorGeneric(errorMessages, name, "No custom lookups were defined.");
                return false;
            }

            // Test to see if any of the values are undefined
            int incompleteCount = 0;
            foreach (var item in columnMap.CustomLookupValues)
            {
                if (!IsLookupComplete(item))
                {
                    incompleteCount++;
                    var errorMessage = $"Define a replacement for file value '{item.SourceValue}'.";
                    // Each entry is keyed by its source value, not the column name, so the list
                    // can gain many entries from one column. For example, two blank replacements
                    // for "X" and "Y" add two entries, named "X" and "Y".
                    AddValidationErrorGeneric(errorMessages, item.SourceValue, errorMessage);
                }
            }

            if (incompleteCount > 0)
            {
                return false;
            }

            return true;
        }

        private static void AddValidationErrorGeneric(List<ValidationErrorMessageGeneric> errorMessages, string name, string error)
        {
            // Without a list, the caller only gets the boolean result and errors are dropped.
            if (errorMessages == null)
            {
                return;
            }

            errorMessages.Add(new ValidationErrorMessageGeneric
            {
                ErrorMessage = error,
                Name = name
            });
        }
    }
}
