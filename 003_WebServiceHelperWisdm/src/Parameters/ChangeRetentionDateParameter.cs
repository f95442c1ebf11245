namespace WebServiceHelper.Wisdm.Parameters
{
    /// <summary>
    /// Request parameters for a change of a record's retention date; the archive reads them through
    /// reflection.
    /// </summary>
    public class ChangeRetentionDateParameter
    {
        public string DocumentItemId { get; set; }
        public string RetentionDate { get; set; }
    }
}
