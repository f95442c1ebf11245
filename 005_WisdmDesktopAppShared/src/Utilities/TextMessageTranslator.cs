/*
 * Returns interface text in the current UI language, found either by its exact English wording or
 * by a key. Two static dictionaries, one keyed by English text and one by Key, share the same
 * records and are filled together on the first call to either public method. Initialize runs first
 * in each call, so callers need no setup. Arabic, French or Spanish is chosen from the thread's UI
 * culture, with English for every other language and wherever a translation is empty.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using VelviRa.Common;

namespace WisdmDesktopAppShared.Utilities
{
  public static class TextMessageTranslator
  {
    // not put into the database so we can see how it looks prior to translation process.
    private class MessageTranslationRecord
    {
      /// <summary>
      /// Lookup key for GetMessageByKey; it must be unique across all entries.
      /// </summary>
      public string Key { get; set; }
      /// <summary>
      /// Lookup text for TranslateText and the fallback when a translation is missing; it must also
      /// be unique.
      /// </summary>
      public string English { get; set; }
      public string French { get; set; }
      public string Spanish { get; set; }
      public string Arabic { get; set; }
    }

    /// <summary>
    /// Null until Initialize runs; its being non-null is the only sign that both tables are built.
    /// </summary>
    private static Dictionary<string, MessageTranslationRecord> _mappingsTableByText;

    /// <summary>
    /// Holds the same record objects as _mappingsTableByText, keyed by Key instead of English text.
    /// </summary>
    private static Dictionary<string, MessageTranslationRecord> _mappingsTableByKey;



    /// <summary>
    /// The match is exact and case-sensitive; unknown text comes back unchanged, and null makes
    /// TryGetValue throw ArgumentNullException.
    /// </summary>
    public static string TranslateText(string englishMessage)
    {
      Initialize();
      MessageTranslationRecord record;
      if (_mappingsTableByText.TryGetValue(englishMessage, out record))
      {
        return GetMessageForSelectedLanguage(record);
      }
      return englishMessage;
    }

    private static void AddMapping(MessageTranslationRecord record)
    {
      // Dictionary.Add throws ArgumentException on a repeated English text or Key. Initialize
      // would stop there with the tables already assigned, so later calls skip it and see only the
      // earlier entries.
      _mappingsTableByText.Add(record.English, record);
      _mappingsTableByKey.Add(record.Key, record);
    }

    /// <summary>
    /// usage:		var translatedString = TextMessageTranslator.GetMessageByKey("DateFieldCheckboxInstructions");
    /// </summary>
    public static string GetMessageByKey(string messageKey)
    {
      Initialize();

      MessageTranslationRecord record;
      if (_mappingsTableByKey.TryGetValue(messageKey, out record))
      {
        return GetMessageForSelectedLanguage(record);
      }
      // An unknown key is returned as-is, so callers see the key text rather than an empty string.
      return messageKey;
    }

    /// <summary>
    /// look at the current culture and deliver the appropriate value
    /// </summary>
    private static string GetMessageForSelectedLanguage(MessageTranslationRecord record)
    {
      string value;
      // Uses the calling thread's UI culture, so the same record can give different languages on
      // different threads; "de", for example, falls to the default branch and gets English.
      switch (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName)
      {
        case "ar":
          value = record.Arabic;
          break;
        case "fr":
          value = record.French;
          break;
        case "es":
          value = record.Spanish;
          break;
        case "en":
        default:
          value = record.English;
          break;
      }
      // A blank translation falls back to the English text.
      if (value.IsNullOrEmpty())
      {
        value = record.English;
      }
      return value;
    }
    
    private static void Initialize()
    {
      // Building happens once per process; the by-text table doubles as the built flag.
      if (_mappingsTableByText != null)
      {
        return;
      }
      _mappingsTableByText = new Dictionary<string, MessageTranslationRecord>();
      _mappingsTableByKey = new Dictionary<string, MessageTranslationRecord>();

      // Each record is entered under both its English text and its Key, so it can be found either
      // way.
      AddMapping(new MessageTranslationRecord()
      {
        Key= "WisdmSettingsAreBad_GoFixThem",
        English = "The WISDM service settings are not valid. Please open the Settings dialog to correct this.",
        French = "Les paramètres du service WISDM ne sont pas valides. Veuillez ouvrir la boîte de dialogue Paramètres pour corriger cela.",
        Spanish = "La configuración del servicio WISDM no es válida. Abra el cuadro de diálogo Configuración para corregir esto.",
        Arabic = "إعدادات خدمة WISDM غير صالحة. الرجاء فتح مربع حوار الإعدادات لتصحيح ذلك."
      });

      // The success messages for create, update and delete follow; they are plain sentences with
      // no placeholders.
      AddMapping(new MessageTranslationRecord()
      {
        Key = "RecordCreateWasSuccessful",
        English = "The record was created successfully",
        French = "L’enregistrement a été créé avec succès",
        Spanish = "El registro se creó correctamente",
        Arabic = "تم إنشاء السجل بنجاح",
      });

      AddMapping(new MessageTranslationRecord()
      {
        Key = "RecordUpdateWasSuccessful",
        English = "The record was updated successfully",
        French = "L’enregistrement a été mis à jour avec succès",
        Spanish = "El registro se actualizó correctamente",
        Arabic = "تم تحديث السجل بنجاح"
      });

      AddMapping(new MessageTranslationRecord()
      {
        Key = "RecordDeleteWasSuccessful",
        English = "The record was deleted successfully",
        French = "L’enregistrement a été supprimé avec succès",
        Spanish = "El registro se eliminó correctamente",
        Arabic = "تم حذف السجل بنجاح"
      });

      AddMapping(new MessageTranslationRecord()
      {
        Key = "DateFieldCheckboxInstructions",
        English = "Check the box to use the date field value. Uncheck the box to leave this field empty.",
        French = "Cochez la case pour utiliser la valeur du champ de date. Décochez la case pour laisser ce champ vide.",
        Spanish = "Marque la casilla para usar el valor del campo de fecha. Desmarque la casilla para dejar este campo vacío.",
        Arabic = "ضع علامة في المربع لاستخدام قيمة حقل التاريخ. ألغ تحديد المربع لترك هذا الحقل فارغا.",
      });

      // Every translation begins with ": ", so the text reads as a suffix to whatever the caller
      // puts before it.
      AddMapping(new MessageTranslationRecord()
      {
        Key = "ThisFieldCannotBeChangedMustRecreateIt",
        English = ": This field can not be changed. The SLTD record must be deleted and recreated.",
        French = ": Ce champ ne peut pas être modifié. L’enregistrement SLTD doit être supprimé et recréé.",
        Spanish = ": Este campo no se puede cambiar. El registro SLTD debe eliminarse y volver a crearse.",
        Arabic = ": لا يمكن تغيير هذا الحقل. يجب حذف سجل SLTD وإعادة إنشائه.",
      });

      // Validation messages

      AddMapping(new MessageTranslationRecord()
      {
        Key = "No requirements found for field",
        English = "No requirements found for field",
        French = "Aucune exigence n’a été trouvée pour le champ",
        Spanish = "No se encontraron requisitos para el campo",
        Arabic = "لم يتم العثور على متطلبات للحقل"
      });

      // Key and English are the same here, so TranslateText and GetMessageByKey both find this
      // entry by that text.
      AddMapping(new MessageTranslationRecord()
      {
        Key = "is required",
        English = "is required",
        French = "est obligatoire",
        Spanish = "es obligatorio",
        Arabic = "مطلوب"
      });

      // The {0} and {1} placeholders are left for the caller to fill with string.Format after the
      // lookup; every translation carries both, so the same arguments work in any language.
      AddMapping(new MessageTranslationRecord()
      {
        Key = "StrFormatFieldMaxLengthViolation",
        English = "'{0}' can not be more than {1} characters in length.",
        French = "'{0}' ne peut pas comporter plus de {1} caractères.",
        Spanish = "'{0}' no puede tener más de {1} caracteres de longitud.",
        Arabic = "لا يمكن أن يزيد طول {0} عن {1} حرفا"
      });

      // Takes the same two arguments, in the same order, as the maximum-length message above.
      AddMapping(new MessageTranslationRecord()
      {
        Key = "StrFormatFieldMinLengthViolation",
        English = "'{0}' must be at least {1} characters in length.",
        French = "{0} doit comporter au moins {1} caractères.",
        Spanish = "'{0}' debe tener al menos {1} caracteres de longitud.",
        Arabic = "يجب ألا يقل طول {0} عن {1} حرفا"
      });

      // Only {0} is used; the literal "YYYYMMDD" matches the form that
      // IpsgValuesTranslator.IsValidDate accepts.
      AddMapping(new MessageTranslationRecord()
      {
        Key = "StrFormatFieldDateRequiredFormat",
        English = "'{0}' must be of the form 'YYYYMMDD'",
        French = "'{0}' doivent être de la forme 'YYYYMMDD'",
        Spanish = "'{0}' deberá tener la forma 'YYYYMMDD'",
        Arabic = "يجب أن يكون {0} من النموذج 'YYYYMMDD''"
      });

      AddMapping(new MessageTranslationRecord()
      {
        Key = "StrFormatFieldHasUnsupportedFieldType",
        English = "'{0}' has an unsupported field type.",
        French = "'{0}' a un type de champ non pris en charge.",
        Spanish = "'{0}' tiene un tipo de campo no admitido.",
        Arabic = "يحتوي {0} على نوع حقل غير معتمد."
      });

      // Takes two arguments, like the optional-field message below, which uses the same order.
      AddMapping(new MessageTranslationRecord()
      {
        Key = "FieldReqDescIsRequiredField",
        English = "{0} is a required {1} field.",
        French = "{0} est un champ {1} obligatoire.",
        Spanish = "{0} es un campo {1} obligatorio.",
        Arabic = "{0} هو حقل {1} مطلوب."
      });

      AddMapping(new MessageTranslationRecord()
      {
        Key = "FieldReqDescIsOptionalField",
        English = "{0} is an optional {1} field.",
        French = "{0} s’agit d’un champ {1} facultatif.",
        Spanish = "{0} es un campo {1} opcional.",
        Arabic = "{0} هو حقل {1} اختياري."
      });

      // The range message takes the minimum as {0} and the maximum as {1}; the Min and Max entries
      // below each take a single {0}.
      AddMapping(new MessageTranslationRecord()
      {
        Key = "FieldReqDescLengthRange",
        English = "It must be between {0} and {1} characters in length.",
        French = "Il doit comporter entre {0} et {1} caractères.",
        Spanish = "Debe tener entre {0} y {1} caracteres de longitud.",
        Arabic = "يجب أن يتراوح طوله بين {0} و {1} حرفا."
      });

      AddMapping(new MessageTranslationRecord()
      {
        Key = "FieldReqDescLengthMin",
        English = "It must be at least {0} characters in length.",
        French = "Il doit comporter au moins {0} caractères.",
        Spanish = "Debe tener al menos {0} caracteres de longitud.",
        Arabic = "يجب أن يكون طوله {0} حرفا على الأقل."
      });

      AddMapping(new MessageTranslationRecord()
      {
        Key = "FieldReqDescLengthMax",
        English = "It can be at most {0} characters in length.",
        French = "Il peut être au plus {0} caractères de longueur.",
        Spanish = "Puede tener como máximo {0} caracteres de longitud.",
        Arabic = "يمكن أن يكون على الأكثر {0} حرفا في الطول."
      });

      // {0} is the lookup table name shown in the text.
      AddMapping(new MessageTranslationRecord()
      {
        Key = "FieldReqDescLookupTbl",
        English = "It must be a valid IPSG code in the {0} lookup table.",
        French = "Il doit s’agir d’un code IPSG valide dans la table de choix {0}.",
        Spanish = "Debe ser un código IPSG válido en la tabla de búsqueda {0}.",
        Arabic = "يجب أن يكون رمز IPSG صالحا في جدول البحث {0}"
      });

      // Has no placeholders, unlike StrFormatFieldDateRequiredFormat, which needs the field name.
      AddMapping(new MessageTranslationRecord()
      {
        Key = "FieldReqDescDateFormat",
        English = "It must be a valid date of the format 'YYYYMMDD'",
        French = "Il doit s’agir d’une date valide au format 'YYYYMMDD'",
        Spanish = "Debe ser una fecha válida del formato 'YYYYMMDD'",
        Arabic = "يجب أن يكون تاريخا صالحا للتنسيق 'YYYYMMDD''"
      });
    }
  }
}
