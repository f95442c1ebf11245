using System.Collections.Generic;
using System.Xml.Serialization;

namespace WebServiceHelper.Wisdm.SMV.Parameters
{
    /// <summary>
    /// Request parameters for one vehicle, sent as the vehicle element of CreateOrUpdateSMVRecord.
    /// Every value is a string passed through as text; item_id is set only to update a stored vehicle.
    /// The numbers list is created with the record, so callers add to it.
    /// </summary>
    [XmlType(Namespace = SmvRecordParameter.VehicleNamespace)]
    [XmlRoot("vehicle", Namespace = SmvRecordParameter.VehicleNamespace, IsNullable = false)]
    public class SmvRecordParameter
    {
        public const string VehicleNamespace = "urn:interpol:ws:smv:vehicle";

        [XmlAttribute]
        public string item_id { get; set; }
        public string vin { get; set; }
        public string make { get; set; }
        public string model { get; set; }
        public string registration_mark { get; set; }
        public string registration_country_id { get; set; }
        public string color_id { get; set; }
        public string theft_country_id { get; set; }
        public string theft_date { get; set; }
        public string office_reference { get; set; }
        public string national_reference { get; set; }

        [XmlArray("numbers")]
        [XmlArrayItem("number")]
        public List<SmvVehicleNumberParameter> numbers { get; } = new List<SmvVehicleNumberParameter>();
    }
}
