namespace WebServiceHelper.Wisdm.SMV.Parameters
{
    /// <summary>
    /// Request parameters to change the retention (review) date of a stored vehicle.
    /// </summary>
    public class ChangeRetentionDateParameter
    {
        public string VehicleItemId { get; set; }
        public string RetentionDate { get; set; }
        public string ExtensionReason { get; set; }
    }
}
