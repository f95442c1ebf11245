using System.Xml.Serialization;

namespace WebServiceHelper.Wisdm.SMV.Parameters
{
    /// <summary>
    /// One number of a vehicle (type_id ABN, BEN, ENG, GBN, PRN or SEC), with its sequence.
    /// </summary>
    [XmlType(Namespace = SmvRecordParameter.VehicleNamespace)]
    public class SmvVehicleNumberParameter
    {
        public string number { get; set; }
        public string type_id { get; set; }
        public string sequence { get; set; }
    }
}
