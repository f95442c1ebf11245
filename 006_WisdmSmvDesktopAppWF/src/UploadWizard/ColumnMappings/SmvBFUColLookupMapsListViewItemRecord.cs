namespace WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings
{
    /// <summary>
    /// One row of the lookup mappings page: a distinct value of the file column, how often it
    /// occurs and the value it is mapped to.
    /// </summary>
    public class SmvBFUColLookupMapsListViewItemRecord
    {
        /// <summary>
        /// Position of the value in the file column's list of repeating values, from 1.
        /// </summary>
        public int RowNumber { get; set; }
        public string FileValue { get; set; }
        public int NumberOfOccurancesInFile { get; set; }
        /// <summary>
        /// Empty while the value is not mapped.
        /// </summary>
        public string MappedValue { get; set; }
    }
}
