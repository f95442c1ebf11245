/*
 * WinForms helpers that move values between controls and IPSG forms. Combo boxes hold
 * LookupTableRecord items whose value field is the code. A DateTimePicker's checkbox marks whether
 * a YYYYMMDD date is present, with the conversion done by IpsgValuesTranslator.
 */
using System;
using System.Windows.Forms;

using VelviRa.Common;

using WisdmDesktopAppShared.DAL;
using WebServiceHelper.Wisdm;

namespace WisdmDesktopAppShared.Utilities
{
	public static class FormUtilities
	{
		/// <summary>
		/// The selected item must be a LookupTableRecord or the cast throws; no selection gives an
		/// empty string.
		/// </summary>
		public static string GetSelectedItemAsTextForLookupTableCombobox(ComboBox comboBoxDocType)
		{
			object selectedItem = comboBoxDocType.SelectedItem;
			if (selectedItem != null)
			{
				return ((LookupTableRecord)selectedItem).value;
			}
			return string.Empty;			
		}
   
        /// <summary>
        /// Dropdown name (just for displaying to user in the dropdown list)
        /// </summary>
        public static string BuildLookupTableDropDownName(string name, string value)
        {
            // An empty value gives an empty display name even when name is set; otherwise name
            // "France" and value "FR" give "France (FR)".
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            try
            {
                return string.Format("{0} ({1})", name, value);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
            return name;
        }

		/// <summary>
		/// Input that IsValidDate rejects comes back unchanged; valid input becomes a short date in
		/// the current culture.
		/// </summary>
		public static string BuildFormattedDateFromIpsgDate(string ipsgDateString)
		{
			if (IpsgValuesTranslator.IsValidDate(ipsgDateString) == false)
			{
				return ipsgDateString;
			}
			return IpsgValuesTranslator.GetDatetimeFromIspgDate(ipsgDateString).ToShortDateString();
		}

		/// <summary>
		/// An unchecked picker means no date and gives an empty string, not a zero.
		/// </summary>
		public static string GetIpsgDateValue(DateTimePicker dateTimePicker)
		{
		  if (dateTimePicker.Checked == false)
		  {
		    return string.Empty;
		  }
			return IpsgValuesTranslator.GetIspgIntDateFromDatetime(dateTimePicker.Value).ToString();
		}

	  /// <summary>
	  /// An empty or invalid value unchecks the picker and leaves its Value as it was.
	  /// </summary>
	  public static void SetDateTimePickerValue(DateTimePicker control, string value)
    {
      if (string.IsNullOrEmpty(value) || !IpsgValuesTranslator.IsValidDate(value))
      {
        control.Checked = false;
        return;
      }
      control.Checked = true;

      DateTime dtDb = IpsgValuesTranslator.GetDatetimeFromIspgIntDate(ConvertSafe.ToInt(value));
      control.Value = dtDb;
    }

		public static string GetSelectedCodeFromLookupCombobox(ComboBox comboBoxDocType)
		{
			object selectedItem = comboBoxDocType.SelectedItem;
			if (selectedItem != null)
			{
				return ((LookupTableRecord)selectedItem).value;
			}
			return string.Empty;
		}
    
    public static void SetComboboxSelection(ComboBox comboBox, string value)
		{
      if (string.IsNullOrEmpty(value))
      {
        return;
      }
      LookupTableRecord newRecord = null;
      // Every item must be a LookupTableRecord. The loop does not stop at a match, so with
      // duplicate values the last one is selected, and no match keeps the current selection.
      foreach (LookupTableRecord record in comboBox.Items)
			{
				if (record.value == value)
				{
          newRecord = record;
				}
			}
      if (newRecord != null)
      {
        comboBox.SelectedItem = newRecord;
      }
		}

    public static string AmmendDialogTitle(string originalTitle)
    {
      string appTitle = Application.ProductName;
      return originalTitle + " (" + appTitle + ")";
    }
	}
}
