using System.Xml;
using WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef;

namespace WebServiceHelper.Wisdm.SMV.Results
{
    /// <summary>
    /// Answer to a create or update of a vehicle. The service echoes the vehicle element with its
    /// item_id and the flags already_exist and inconsistent_make_vin ("1" when set); each member stays
    /// null when the answer does not carry it.
    /// </summary>
    public class CreateOrUpdateSmvRecordAnswer : AnswerXml
    {
        public string Vehicle_Item_Id { get; set; }
        public string already_exist { get; set; }
        public string inconsistent_make_vin { get; set; }

        #region - Static constructors -
        /// <summary>
        /// A null reply gives null.
        /// </summary>
        public static new CreateOrUpdateSmvRecordAnswer FromServiceRefAnswer(Answer serviceAnswer)
        {
            if (serviceAnswer == null)
            {
                return null;
            }

            CreateOrUpdateSmvRecordAnswer retAnswer = new CreateOrUpdateSmvRecordAnswer();
            retAnswer.IniailizeFromServiceRefAnswer(serviceAnswer);
            return retAnswer;
        }
        #endregion

        #region - Methods -
        public override void IniailizeFromServiceRefAnswer(Answer serviceAnswer)
        {
            base.IniailizeFromServiceRefAnswer(serviceAnswer);

            XmlElement vehicle = serviceAnswer.xmlData;
            if (vehicle != null && vehicle.LocalName == "vehicle")
            {
                this.Vehicle_Item_Id = vehicle.GetAttributeNode("item_id")?.Value;
                this.already_exist = vehicle.GetAttributeNode("already_exist")?.Value;
                this.inconsistent_make_vin = vehicle.GetAttributeNode("inconsistent_make_vin")?.Value;
            }
        }
        #endregion
    }
}
