/*
 * A modal wizard edits a copy of a column mapping one page at a time, placing each page over a
 * placeholder panel. Every page is built around the same ResultColumnMapping, so choices made on
 * one page decide which page Next shows. A stack of visited page types lets Previous walk back.
 * Reaching the Finished step sets DialogResult to OK, after which the caller reads
 * ResultColumnMapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WisdmDesktopAppShared.DAL.BatchFiles;
using static WisdmDesktopAppShared.DAL.BatchFiles.ColumnMapping;

namespace WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings {
    public partial class SmvBFUploadColumnMappingWizard : Form {
        /// <summary>
        /// None is only the value before the first page loads. Finished never gets a page instance;
        /// it only tells the Next handler to close the wizard.
        /// </summary>
        private enum eColumnMappingPage {
            None,
            SourceType,
            ConstantEnterValue,
            ConstantSelectValue,
            FileColumn,
            TranslationType,
            LookupMappings,
            Finished
        }

        public SmvBFUploadColumnMappingWizard(ColumnMapping columnMapping) { 
            InitializeComponent();
            // Pages edit this new instance built from the argument rather than the argument object
            // itself.
            this.ResultColumnMapping = new ColumnMapping(columnMapping);
        }
        public ColumnMapping ResultColumnMapping {
            get { return _resultColumnMapping; }
            private set { _resultColumnMapping = value; }
        }
        private ColumnMapping _resultColumnMapping = null;

        SmvBFUploadColMapWizardBasePage _currentPage = null;
        private eColumnMappingPage _currentPageType = eColumnMappingPage.None;

        /// <summary>
        /// Holds page types, not page instances, so a page reached through Previous is rebuilt from
        /// the current state of ResultColumnMapping.
        /// </summary>
        private Stack<eColumnMappingPage> PreviousPagesStack = new Stack<eColumnMappingPage> ();

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // The title is adjusted here rather than in the constructor, so the designer text set
            // by InitializeComponent is already in place.
            this.Text = WisdmDesktopAppShared.Utilities.FormUtilities.AmmendDialogTitle (this.Text);

            // Load initial page
            LoadPage (eColumnMappingPage.SourceType);
            // Must run after LoadPage, because both the button states and the Next text depend on
            // CurrentPageType.
            EnableNextPrevButtons ();
        }

        /// <summary>
        /// Builds a fresh page for the requested type and swaps it in for the current one. Finished
        /// yields no page, so the current page and CurrentPageType stay as they are. Unknown types
        /// fall back to the source type page.
        /// </summary>
        private void LoadPage(eColumnMappingPage pageToLoad) {
            SmvBFUploadColMapWizardBasePage pageToLoadInst = null;

            switch (pageToLoad) {
                case eColumnMappingPage.SourceType:
                    pageToLoadInst = new SmvBFUploadColMapSourceTypePage(ResultColumnMapping);
                    break;
                case eColumnMappingPage.ConstantEnterValue:
                    pageToLoadInst = new SmvBFUploadColMapConsantEnterValuePage(ResultColumnMapping);
                    break;
                case eColumnMappingPage.ConstantSelectValue:
                    pageToLoadInst = new SmvBFUploadColMapConsantSelectValuePage(ResultColumnMapping);
                    break;
                case eColumnMappingPage.FileColumn:
                    // The batch file settings are copied at creation, so the caller must set them
                    // before the user reaches this page.
                    pageToLoadInst = new SmvBFUploadColMapFileColumnPage(ResultColumnMapping) {
                        BatchFilePath = this.BatchFilePath,
                        BatchFileIsFirstLineHeaders = this.BatchFileIsFirstLineHeaders,
                        BatchFileSeparatorCharacter = this.BatchFileSeparatorCharacter,
                        FileColumns = this.FileColumns
                    };
                    break;
                case eColumnMappingPage.TranslationType:
                    pageToLoadInst = new SmvBFUploadColMapTranslationTypePage(ResultColumnMapping);
                    break;
                case eColumnMappingPage.LookupMappings:
                    pageToLoadInst = new SmvBFUploadColMapLookupMappingsPage(ResultColumnMapping);
                    break;
                case eColumnMappingPage.Finished:
                    pageToLoadInst = null;
                    break;
                default:
                    pageToLoadInst = new SmvBFUploadColMapSourceTypePage(ResultColumnMapping);
                    break;
            }

            if (pageToLoadInst != null) {
                if (CurrentPage != null) {
                    // Lets the outgoing page store its edits before it is hidden, detached and
                    // disposed. Without this, moving to another page would lose them.
                    CurrentPage.UpdateStateBeforeClose ();

                    CurrentPage.Visible = false;
                    CurrentPage.Parent = null;
                    CurrentPage.Dispose ();
                }

                // panel_Main only supplies the size and location. Once a real page exists, the
                // panel stays hidden.
                if (panel_Main.Visible) {
                    panel_Main.Visible = false;
                }

                pageToLoadInst.Parent = this;
                pageToLoadInst.Size = panel_Main.Size;
                pageToLoadInst.Location = panel_Main.Location;
                // The page uses the same four-side anchoring as the panel so it resizes with the
                // form.
                pageToLoadInst.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;

                CurrentPage = pageToLoadInst;
                CurrentPageType = pageToLoad;
            }
        }

        private SmvBFUploadColMapWizardBasePage CurrentPage {
            get { return _currentPage; }
            set { _currentPage = value; }
        }
        private eColumnMappingPage CurrentPageType {
            get { return _currentPageType; }
            set { _currentPageType = value; }
        }

        // Properties from batch file upload
        public List<FileColumn> FileColumns { get; set; }
        public char BatchFileSeparatorCharacter { get; set; }
        public string BatchFilePath { get; set; }
        public bool BatchFileIsFirstLineHeaders { get; set; }

        #region Button methods

        private void button_Prev_Click(object sender, EventArgs e) {
            eColumnMappingPage pg = GetPreviousPageType ();

            LoadPage (pg);
            EnableNextPrevButtons ();
        }

        /// <summary>
        /// With an empty stack the source type page is returned, which reloads the first page. The
        /// Prev button is normally disabled in that state anyway.
        /// </summary>
        private eColumnMappingPage GetPreviousPageType() {
            if (PreviousPagesStack == null || PreviousPagesStack.Count == 0)
                return eColumnMappingPage.SourceType;

            return PreviousPagesStack.Pop ();
        }

        private void button_Next_Click(object sender, EventArgs e) {
            if (CurrentPage != null) {
                // A false result from the page keeps the user where they are.
                if (CurrentPage.HandleNextButton ()) {
                    eColumnMappingPage newPageToLoad = GetNextPageType (ResultColumnMapping, CurrentPageType);

                    // An unchanged page type, for example an Undefined source type, makes Next do
                    // nothing.
                    if (newPageToLoad != CurrentPageType) {
                        // Save the previously displayed page.
                        if (newPageToLoad == eColumnMappingPage.Finished) {
                            // Close the Wizard
                            CurrentPage.UpdateStateBeforeClose ();
                            // Setting DialogResult on a modal form closes it. The page is not
                            // replaced, so its state is saved explicitly first.
                            DialogResult = DialogResult.OK;
                            return;
                        } else {
                            // The current type is pushed before loading so Previous can return to
                            // it.
                            PreviousPagesStack.Push (CurrentPageType);
                            LoadPage (newPageToLoad);
                            EnableNextPrevButtons ();
                        }
                    }
                }
            } else {
                // With no current page, Next just restores the first page.
                LoadPage (eColumnMappingPage.SourceType);
            }
        }

        /// <summary>
        /// Picks the next step from the current page and the mapping's present values. Example:
        /// Constant with a Bool target goes SourceType → ConstantSelectValue → Finished. Constant
        /// with another data type goes SourceType → ConstantEnterValue → TranslationType, then to
        /// LookupMappings → Finished if Lookup was chosen. Ignore finishes straight from the first
        /// page.
        /// </summary>
        private static eColumnMappingPage GetNextPageType(ColumnMapping colMap, eColumnMappingPage currentPageType) {
            eColumnMappingPage nextPg = currentPageType;

            switch (currentPageType) {
                case eColumnMappingPage.SourceType:
                    switch (colMap.SourceType) {
                        case ColumnMapping.eSourceType.Undefined:
                            nextPg = eColumnMappingPage.SourceType;
                            break;
                        case ColumnMapping.eSourceType.Ignore:
                            nextPg = eColumnMappingPage.Finished;
                            break;
                        case ColumnMapping.eSourceType.Constant:
                            // Bool constants are chosen from a fixed selection and skip
                            // translation entirely.
                            if (colMap.TargetColumn.DataType == RecordColumn.eDataType.Bool) {
                                nextPg = eColumnMappingPage.ConstantSelectValue;
                            } else {
                                nextPg = eColumnMappingPage.ConstantEnterValue;
                            }
                            break;
                        case ColumnMapping.eSourceType.File_Column:
                            nextPg = eColumnMappingPage.FileColumn;
                            break;
                    }
                    break;
                case eColumnMappingPage.ConstantEnterValue:
                    nextPg = eColumnMappingPage.TranslationType;
                    break;
                case eColumnMappingPage.ConstantSelectValue:
                    nextPg = eColumnMappingPage.Finished;
                    break;
                case eColumnMappingPage.FileColumn:
                    nextPg = eColumnMappingPage.TranslationType;
                    break;
                case eColumnMappingPage.TranslationType:
                    if (colMap.TranslationType == eTranslationType.Lookup) {
                        nextPg = eColumnMappingPage.LookupMappings;
                    } else {
                        nextPg = eColumnMappingPage.Finished;
                    }
                    break;
                case eColumnMappingPage.LookupMappings:
                    nextPg = eColumnMappingPage.Finished;
                    break;
                default:
                    nextPg = currentPageType;
                    break;
            }

            return nextPg;
        }

        /// <summary>
        /// Called after every page change. The labels are computed from the mapping as it stands
        /// when the page opens, not as the user edits it.
        /// </summary>
        private void EnableNextPrevButtons() {
            button_Prev.Enabled = (PreviousPagesStack != null && PreviousPagesStack.Count > 0);
            button_Next.Enabled = CurrentPageType != eColumnMappingPage.Finished;

            if (GetNextPageType (ResultColumnMapping, CurrentPageType) == eColumnMappingPage.Finished &&
                    CurrentPageType != eColumnMappingPage.TranslationType) {
                button_Next.Text = "Finish";
            } else {
                button_Next.Text = "Next";
            }
        }

        /// <summary>
        /// Clicking the button first applies its designer DialogResult of Cancel. Setting None here
        /// when the page refuses to cancel keeps the form open.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e) {
            if (CurrentPage != null) {
                if (CurrentPage.HandleCancel ()) {
                    this.DialogResult = DialogResult.Cancel;
                } else {
                    this.DialogResult = DialogResult.None;
                }
            } else {
                this.DialogResult = DialogResult.Cancel;
            }

        }
        #endregion
    }
}
