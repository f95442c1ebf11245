/*
 * Collects the details of a document theft record (document number and type, theft type, country
 * and date, issue and expiry dates, national and office references, extra information), checks
 * them against per-field requirements, and sends them to the web service through a
 * BackgroundWorker. OnLoad fills the three combo boxes, and each field's Enter handler shows its
 * instructions in the message pane. The OK handler builds the record on the UI thread, validates
 * it, highlights failing fields in coral and, if all pass, disables input and starts the worker.
 * The completion handler re-enables input, reports the result, archives the record and closes the
 * dialog only on success.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using WismdDesktopAppWF.Utilities;
using WisdmDesktopAppShared.DAL;
using WismdDesktopAppWF.DAL;
using WebServiceHelper.Wisdm.Parameters;
using WebServiceHelper.Wisdm;
using WisdmDesktopAppShared.Utilities;
using System.Drawing;

namespace WismdDesktopAppWF
{
    public partial class CreateSltdForm : Form
    {
        public CreateSltdForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The amended title is also used as the caption of every message box this form shows.
            this.Text = WisdmDesktopAppShared.Utilities.FormUtilities.AmmendDialogTitle(this.Text);
            // Document type is preselected to the "PAS" entry and theft type to "STL" when those
            // values exist; the country list starts with nothing selected.
            InitializeSelectionsForDocumentType();
            InitializeSelectionsForTheftType();
            InitializeSelectionsForTheftCountry();
        }

        private void InitializeSelectionsForTheftCountry()
        {
            List<LookupTableRecord> theftCountrySelections = SltdRecordLookupTablesAccessor.GetIcpoCountriesLookups();
            // A blank entry at index 0 lets the user go back to "no country"; choosing it gives
            // the same empty string as having no selection at all.
            theftCountrySelections.Insert(0, new LookupTableRecord("", ""));
            comboBoxTheftCountry.Items.AddRange(theftCountrySelections.ToArray());
        }

        private void InitializeSelectionsForTheftType()
        {
            List<LookupTableRecord> theftTypeSelections = SltdRecordLookupTablesAccessor.GetTheftTypeLookups();
            comboBoxTheftType.Items.AddRange(theftTypeSelections.ToArray());

            LookupTableRecord sltdTheftType = null;
            // The loop does not break, so if several records share the value "STL" the last one is
            // selected; if none matches, nothing is selected and validation receives an empty
            // string.
            foreach (LookupTableRecord theftType in theftTypeSelections)
            {
                if (theftType.value == "STL")
                {
                    sltdTheftType = theftType;
                }
            }
            if (sltdTheftType != null)
            {
                comboBoxTheftType.SelectedItem = sltdTheftType;
            }
        }

        private void InitializeSelectionsForDocumentType()
        {
            List<LookupTableRecord> documentTypeSelections = SltdRecordLookupTablesAccessor.GetDocumentTypeLookups();
            comboBoxDocType.Items.AddRange(documentTypeSelections.ToArray());

            LookupTableRecord passportDocumentType = null;
            // Same search as for theft type: the last "PAS" match wins, and no match leaves the
            // combo box without a selection.
            foreach (LookupTableRecord documenType in documentTypeSelections)
            {
                if (documenType.value == "PAS")
                {
                    passportDocumentType = documenType;
                }
            }
            if (passportDocumentType != null)
            {
                comboBoxDocType.SelectedItem = passportDocumentType;
            }
        }

        /// <summary>
        /// The OK button sets no DialogResult in the designer: under Mono a DialogResult set by the
        /// button closes this modal dialog even when the handler resets it to None. Every path here
        /// keeps it open, and only a NO_ERROR answer in backgroundWorker1_RunWorkerCompleted closes it.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Nothing is validated or sent until the settings have passed validation.
            if (!WisdmDesktopAppShared.DAL.Settings.WereValidated)
            {
                string msg = TextMessageTranslator.GetMessageByKey("WisdmSettingsAreBad_GoFixThem");
                MessageBox.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                SettingsDialog dlg = new SettingsDialog();
                dlg.ShowDialog(this);
                // The submission is not retried after the settings dialog closes; the user has to
                // press OK again.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The record is read from the controls here, on the UI thread, because the worker
            // thread must not touch controls and only receives this object.
            SltdRecordParameter sltdRecord = new SltdRecordParameter()
            {
                DateOfIssuance = FormUtilities.GetIpsgDateValue(dateTimePicker_DateOfIssue),
                DocumentNR = textBoxDocNo.Text,
                DocumentTypeId = GetSelectedItemAsText(comboBoxDocType),
                ExpiryDate = FormUtilities.GetIpsgDateValue(dateTimePicker_DateOfExipiration),
                NationalReference = textBoxNationalReference.Text,
                OfficeReference = textBoxOfficeReference.Text,
                TheftAddInfo = textBoxTheftAddInfo.Text,
                TheftCountryId = GetSelectedItemAsText(comboBoxTheftCountry),
                TheftDate = FormUtilities.GetIpsgDateValue(dateTimePicker_TheftDate),
                TheftTypeId = GetSelectedItemAsText(comboBoxTheftType)
            };

            // Highlights are cleared first so that fields corrected since the previous attempt
            // lose their coral background.
            RemoveAllFieldHighlights();
            List<SltdFieldValidationError> errorMessages = ValidateEntries(sltdRecord);
            // ValidateEntries returns null rather than an empty list when every field passes, so
            // both cases are checked.
            if (errorMessages != null && errorMessages.Count > 0)
            {
                string fieldValueErrors = BuildValidationErrorsMessage(errorMessages);
                label_MessagesPane.Text = fieldValueErrors;
                HighlightFieldsWithErrors(errorMessages);

                MessageBox.Show(this, fieldValueErrors, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.None;
                return;
            }

            StartProgressBar();
            // Disabling OK keeps a second click from calling RunWorkerAsync while the worker is
            // still busy, which would throw InvalidOperationException.
            EnableDisableControls(false);
            // The record becomes e.Argument in backgroundWorker1_DoWork.
            backgroundWorker1.RunWorkerAsync(sltdRecord);
            this.DialogResult = DialogResult.None;
            return;
        }

        /// <summary>
        /// The Cancel button is not in this list, so it stays usable while the request runs.
        /// </summary>
        private void EnableDisableControls(bool enable)
        {
            textBoxDocNo.Enabled = enable;
            comboBoxDocType.Enabled = enable;
            textBoxNationalReference.Enabled = enable;
            textBoxOfficeReference.Enabled = enable;
            textBoxTheftAddInfo.Enabled = enable;
            comboBoxTheftCountry.Enabled = enable;
            comboBoxTheftType.Enabled = enable;
            dateTimePicker_DateOfExipiration.Enabled = enable;
            dateTimePicker_DateOfIssue.Enabled = enable;
            dateTimePicker_TheftDate.Enabled = enable;
            buttonOK.Enabled = enable;
        }

        private void RemoveAllFieldHighlights()
        {
            // Every enum value is visited; values that GetFieldFromFieldId maps to no control
            // return null and are skipped by UnhighlightField.
            foreach (SltdFieldRequirementRecord.eSltdField fieldId in Enum.GetValues(typeof(SltdFieldRequirementRecord.eSltdField)))
            {
                UnhighlightField(fieldId);
            }
        }

        private void UnhighlightField(SltdFieldRequirementRecord.eSltdField fieldTypeId)
        {
            Control control = GetFieldFromFieldId(fieldTypeId);
            if (control != null)
            {
                control.BackColor = SystemColors.Window;
            }
        }

        private void HighlightFieldsWithErrors(List<SltdFieldValidationError> validationErrors)
        {
            if (validationErrors == null)
            {
                return;
            }

            foreach (SltdFieldValidationError validationError in validationErrors)
            {
                HighlightFieldWithError(validationError.FieldId);
            }
        }

        private void HighlightFieldWithError(SltdFieldRequirementRecord.eSltdField fieldId)
        {
            HighlightControlWithError(GetFieldFromFieldId(fieldId));
        }

        private void HighlightControlWithError(Control control)
        {
            if (control != null)
            {
                // This is the same coral that SetMessageTextNoError uses for error text in the
                // message pane.
                control.BackColor = Color.FromName(KnownColor.LightCoral.ToString());
            }
        }

        /// <summary>
        /// Maps each validated field to the control that edits it; any other enum value yields
        /// null, which every caller checks before touching the control.
        /// </summary>
        private Control GetFieldFromFieldId(SltdFieldRequirementRecord.eSltdField fieldId)
        {
            switch (fieldId)
            {
                case SltdFieldRequirementRecord.eSltdField.DocumentNumber:
                    return textBoxDocNo;
                case SltdFieldRequirementRecord.eSltdField.DocumentType:
                    return comboBoxDocType;
                case SltdFieldRequirementRecord.eSltdField.TheftType:
                    return comboBoxTheftType;
                case SltdFieldRequirementRecord.eSltdField.TheftDate:
                    return dateTimePicker_TheftDate;
                case SltdFieldRequirementRecord.eSltdField.TheftCountry:
                    return comboBoxTheftCountry;
                case SltdFieldRequirementRecord.eSltdField.TheftAddInfo:
                    return textBoxTheftAddInfo;
                case SltdFieldRequirementRecord.eSltdField.IssuedDate:
                    return dateTimePicker_DateOfIssue;
                case SltdFieldRequirementRecord.eSltdField.ExpirationDate:
                    return dateTimePicker_DateOfExipiration;
                case SltdFieldRequirementRecord.eSltdField.NationalReference:
                    return textBoxNationalReference;
                case SltdFieldRequirementRecord.eSltdField.OfficeReference:
                    return textBoxOfficeReference;
                default:
                    return null;
            }
        }

        private List<SltdFieldValidationError> ValidateEntries(SltdRecordParameter sltdRecord)
        {
            // One variable receives the out error of every check; it is only read right after a
            // check has failed.
            List<SltdFieldValidationError> errorMessages = new List<SltdFieldValidationError>();
            SltdFieldValidationError validationError = null;

            // Every check runs even after a failure, so all errors are collected at once, and the
            // order of these checks sets the order of lines in the error message.
            if ( !SltdFieldRequirements.IsValidFieldValue(SltdFieldRequirementRecord.eSltdField.DocumentNumber, sltdRecord.DocumentNR, out validationError) )
                errorMessages.Add(validationError);

            if (!SltdFieldRequirements.IsValidFieldValue(SltdFieldRequirementRecord.eSltdField.DocumentType, sltdRecord.DocumentTypeId, out validationError))
                errorMessages.Add(validationError);

            if (!SltdFieldRequirements.IsValidFieldValue(SltdFieldRequirementRecord.eSltdField.TheftType, sltdRecord.TheftTypeId, out validationError))
                errorMessages.Add(validationError);

            if (!SltdFieldRequirements.IsValidFieldValue(SltdFieldRequirementRecord.eSltdField.TheftCountry, sltdRecord.TheftCountryId, out validationError))
                errorMessages.Add(validationError);

            if (!SltdFieldRequirements.IsValidFieldValue(SltdFieldRequirementRecord.eSltdField.TheftDate, sltdRecord.TheftDate, out validationError))
                errorMessages.Add(validationError);

            if (!SltdFieldRequirements.IsValidFieldValue(SltdFieldRequirementRecord.eSltdField.IssuedDate, sltdRecord.DateOfIssuance, out validationError))
                errorMessages.Add(validationError);

            if (!SltdFieldRequirements.IsValidFieldValue(SltdFieldRequirementRecord.eSltdField.ExpirationDate, sltdRecord.ExpiryDate, out validationError))
                errorMessages.Add(validationError);

            if (!SltdFieldRequirements.IsValidFieldValue(SltdFieldRequirementRecord.eSltdField.NationalReference, sltdRecord.NationalReference, out validationError))
                errorMessages.Add(validationError);

            if (!SltdFieldRequirements.IsValidFieldValue(SltdFieldRequirementRecord.eSltdField.OfficeReference, sltdRecord.OfficeReference, out validationError))
                errorMessages.Add(validationError);
     
            if (!SltdFieldRequirements.IsValidFieldValue(SltdFieldRequirementRecord.eSltdField.TheftAddInfo, sltdRecord.TheftAddInfo, out validationError))
                errorMessages.Add(validationError);

            // An empty list is turned into null, which is the "no errors" signal that
            // buttonOK_Click tests for.
            return (errorMessages.Count > 0) ? errorMessages : null;
        }

        private string BuildValidationErrorsMessage(List<SltdFieldValidationError> validationErrorMessages)
        {
            StringBuilder sb = new StringBuilder();
            // With two errors A and B the result is "Validation Errors:", A and B on three lines,
            // each ending with Environment.NewLine.
            sb.AppendLine("Validation Errors:");
            foreach (SltdFieldValidationError validationError in validationErrorMessages)
            {
                sb.AppendLine(validationError.ErrorMessage);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Called for all three combo boxes. The cast requires every
        /// item to be a LookupTableRecord, and no selection yields an empty string.
        /// </summary>
        private string GetSelectedItemAsText(ComboBox comboBox)
        {
            object selectedItem = comboBox.SelectedItem;
            if (selectedItem != null) return ((LookupTableRecord)selectedItem).value;
            return string.Empty;
        }

        /// <summary>
        /// The handler is empty because closing comes from the button's DialogResult.Cancel, which
        /// the form also uses as its CancelButton, so Escape closes the dialog as well.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Despite the name, passing isErrorMsg as true paints the pane coral; the default false
        /// restores the normal control color.
        /// </summary>
        private void SetMessageTextNoError(string messageText, bool isErrorMsg=false)
        {
            label_MessagesPane.Text = messageText;
            if (isErrorMsg)
            {
                label_MessagesPane.BackColor = Color.FromName(KnownColor.LightCoral.ToString());                    
            }
            else
            {
                label_MessagesPane.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Each Enter handler below replaces the pane text with the instructions for its own field
        /// and resets the background, which also clears an earlier error message.
        /// </summary>
        private void textBoxDocNo_Enter(object sender, EventArgs e)
        {
            SetMessageTextNoError(GetFieldInstructions(SltdFieldRequirementRecord.eSltdField.DocumentNumber));
        }

        private void comboBoxDocType_Enter(object sender, EventArgs e)
        {
            SetMessageTextNoError(GetFieldInstructions(SltdFieldRequirementRecord.eSltdField.DocumentType));
        }

        private void comboBoxTheftType_Enter(object sender, EventArgs e)
        {
            SetMessageTextNoError(GetFieldInstructions(SltdFieldRequirementRecord.eSltdField.TheftType));
        }

        private void dateTimePicker_TheftDate_Enter(object sender, EventArgs e)
        {
            SetMessageTextNoError(GetFieldInstructions(SltdFieldRequirementRecord.eSltdField.TheftDate));
        }

        private void comboBoxTheftCountry_Enter(object sender, EventArgs e)
        {
            SetMessageTextNoError(GetFieldInstructions(SltdFieldRequirementRecord.eSltdField.TheftCountry));
        }

        private void dateTimePicker_DateOfIssue_Enter(object sender, EventArgs e)
        {
            SetMessageTextNoError(GetFieldInstructions(SltdFieldRequirementRecord.eSltdField.IssuedDate));
        }

        private void dateTimePicker_DateOfExipiration_Enter(object sender, EventArgs e)
        {
            SetMessageTextNoError(GetFieldInstructions(SltdFieldRequirementRecord.eSltdField.ExpirationDate));
        }

        private void textBoxNationalReference_Enter(object sender, EventArgs e)
        {
            SetMessageTextNoError(GetFieldInstructions(SltdFieldRequirementRecord.eSltdField.NationalReference));
        }

        private void textBoxOfficeReference_Enter(object sender, EventArgs e)
        {
            SetMessageTextNoError(GetFieldInstructions(SltdFieldRequirementRecord.eSltdField.OfficeReference));
        }

        private void textBoxTheftAddInfo_Enter(object sender, EventArgs e)
        {
            SetMessageTextNoError(GetFieldInstructions(SltdFieldRequirementRecord.eSltdField.TheftAddInfo));
        }


        private string GetFieldInstructions(SltdFieldRequirementRecord.eSltdField fieldId)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(SltdFieldRequirements.GetSltdFieldRequirementDescription(fieldId));
            // Fields of type IpsgDate get an extra instruction line; the three date pickers show a
            // check box and start unchecked.
            if (SltdFieldRequirements.GetSltdFieldRequirementRecord(fieldId).FieldType == SltdFieldRequirementRecord.eFieldType.IpsgDate)
            {
                sb.AppendLine(WisdmDesktopAppShared.Utilities.TextMessageTranslator.GetMessageByKey("DateFieldCheckboxInstructions"));
            }
            return sb.ToString();
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread, so it reads only the record passed as the argument and
            // touches no controls.
            SltdRecordParameter sltdRecord = (SltdRecordParameter)e.Argument;

            string exceptionMessage = string.Empty;
            WebServiceHelper.Wisdm.Results.CreateOrUpdateSltdRecordAnswer receivedAnswer = null;
            // Every exception is caught, so e.Result is always set; after an exception Answer
            // stays null and only ExceptionMessage carries the outcome.
            try
            {
                receivedAnswer = WebServiceHelper.Wisdm.SltdServiceHelper.CreateSLTDRecord(WisdmDesktopAppShared.Utilities.HelperFunctions.GetIpsgServiceSettings(), sltdRecord, true);
            }
            catch (Exception ex)
            {
                exceptionMessage = ex.Message;
            }
            e.Result = new CreateSltdRecordResult()
                       {
                            Record = sltdRecord,
                            Answer = receivedAnswer,
                            ExceptionMessage = exceptionMessage
                       };
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The cast relies on DoWork always assigning e.Result; this handler runs on the UI
            // thread, so the controls below can be updated directly.
            CreateSltdRecordResult sltdResult = (CreateSltdRecordResult)e.Result;
            string exceptionMessage = sltdResult.ExceptionMessage;
            WebServiceHelper.Wisdm.Results.CreateOrUpdateSltdRecordAnswer receivedAnswer = sltdResult.Answer;
            SltdRecordParameter sltdRecord = sltdResult.Record;

            // The progress bar is stopped and input re-enabled before any message box, so the form
            // is usable again whatever the outcome.
            StopProgressBar();
            EnableDisableControls(true);

            // This branch must return, because after an exception receivedAnswer is null and the
            // ResultCode check below would fail.
            if (!string.IsNullOrEmpty(exceptionMessage))
            {
                MessageBox.Show(this, exceptionMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetMessageTextNoError(exceptionMessage, true);
                this.DialogResult = DialogResult.None;
                return;
            }

            // The record is archived only when the service reports NO_ERROR, and setting
            // DialogResult then closes the modal dialog.
            if (receivedAnswer.ResultCode == WebServiceHelper.Wisdm.WisdmSltdServiceRef.Result.NO_ERROR )
            {
                // its all okay, set return value to OK and close dialog
                WisdmSltdOperationsArchiveHelper.ArchiveCreateOrUpdateSltdRecord(sltdRecord, receivedAnswer);
                string msg = TextMessageTranslator.GetMessageByKey("RecordCreateWasSuccessful");
                MessageBox.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
            }
            else // any other result code is an error the user is shown
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Whenever the service returns error infos, the document number field is
                // highlighted, whichever detail the infos name.
                if (receivedAnswer.HasErrorInfos())
                {
                    sb.AppendLine("Errors:");
                    foreach (VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos.infosInfo errorInfo in receivedAnswer.ErrorInfos.info)
                    {
                        foreach (VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos.infosInfoI errorInfoDetail in errorInfo.i)
                        {
                            sb.AppendLine(errorInfoDetail.Value);
                        }
                    }
                    HighlightFieldWithError(SltdFieldRequirementRecord.eSltdField.DocumentNumber);
                }
                if (receivedAnswer.HasErrorMessage())
                    sb.AppendLine(receivedAnswer.ErrorMessage);
                // Fallback when the service gave neither infos nor a message: for ResultOtherCode
                // 7 the text is "Other error: Code '7'".
                if (sb.Length == 0)
                {
                    sb.AppendFormat("Other error: Code '{0}'", receivedAnswer.ResultOtherCode);
                    sb.AppendLine();
                }
                string errorMessage = sb.ToString();
                // DialogResult is not set here, so the dialog stays open and the user can correct
                // the entries and press OK again.
                SetMessageTextNoError(errorMessage, true);
                MessageBox.Show(this, errorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Lets StopProgressBar re-run itself on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void StopProgressBarCallback();

        /// <summary>
        /// The bar uses Marquee style, so it only animates to show activity; the worker reports no
        /// progress.
        /// </summary>
        private void StartProgressBar()
        {
            progressBar1.Visible = true;
            progressBar1.Enabled = true;
            progressBar1.Value = 0;
        }

        private void StopProgressBar()
        {
            // Off the UI thread the call is marshalled through Invoke; from RunWorkerCompleted,
            // which runs on the UI thread, the direct branch is taken.
            if (progressBar1.InvokeRequired)
            {
                StopProgressBarCallback stopProgressBarCallback = new StopProgressBarCallback(StopProgressBar);
                this.Invoke(stopProgressBarCallback, new object[] { progressBar1 });
            }
            else
            {
                progressBar1.Visible = false;
                progressBar1.Enabled = false;
            }
        }
    }
}
