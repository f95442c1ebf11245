using System;
using System.ServiceModel;
using System.Xml;
using VelviRa.Common.Serialization;
using WebServiceHelper.Wisdm.SMV.Parameters;
using WebServiceHelper.Wisdm.SMV.Results;
using WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef;

namespace WebServiceHelper.Wisdm.SMV
{
    /// <summary>
    /// Calls the SMV service at the settings' Url, signed with the settings' user id, password and
    /// user-information name. Faults and transport errors are thrown to the caller; a null answer
    /// from the service gives null.
    /// waitForAnswerNotRecieved: when true a call waits up to ten minutes for an answer not yet
    /// received, otherwise the binding's default of one minute.
    /// </summary>
    public static class SmvServiceHelper
    {
        /// <summary>
        /// Starts a full refresh: vehicles not sent again before FinalizeInit are removed by it.
        /// </summary>
        public static AnswerXml StartInit(IpsgServiceSettings settings, bool waitForAnswerNotRecieved)
        {
            return AnswerXml.FromServiceRefAnswer(
                Call(settings, waitForAnswerNotRecieved, client => client.StartInit(UserInformationFrom(settings), UsernameTokenFrom(settings))));
        }

        public static AnswerXml FinalizeInit(IpsgServiceSettings settings, bool waitForAnswerNotRecieved)
        {
            return AnswerXml.FromServiceRefAnswer(
                Call(settings, waitForAnswerNotRecieved, client => client.FinalizeInit(UserInformationFrom(settings), UsernameTokenFrom(settings))));
        }

        /// <summary>
        /// Creates the vehicle, or updates the stored one when record.item_id is set.
        /// </summary>
        public static CreateOrUpdateSmvRecordAnswer CreateOrUpdateSMVRecord(IpsgServiceSettings settings, SmvRecordParameter record, bool waitForAnswerNotRecieved)
        {
            XmlElement vehicle = XmlSerializationHelper.SerializeToXmlElement(record);

            return CreateOrUpdateSmvRecordAnswer.FromServiceRefAnswer(
                Call(settings, waitForAnswerNotRecieved, client => client.CreateOrUpdateSMVRecord(UserInformationFrom(settings), UsernameTokenFrom(settings), vehicle)));
        }

        /// <summary>
        /// Searches the vehicle by its vin, then updates the first one found by its item id (which is
        /// also set on the record). A failed search is returned as the answer; a search that finds
        /// no item id gives null.
        /// </summary>
        public static CreateOrUpdateSmvRecordAnswer FindAndUpdateSmvRecord(IpsgServiceSettings settings, SmvRecordParameter record, bool waitForAnswerNotRecieved)
        {
            XmlDocument criteria = new XmlDocument();
            XmlElement search = criteria.CreateElement("vehicle", SmvRecordParameter.VehicleNamespace);
            search.AppendChild(criteria.CreateElement("vin", SmvRecordParameter.VehicleNamespace)).InnerText = record.vin;

            Answer searchAnswer = Call(settings, waitForAnswerNotRecieved, client => client.SearchVehicle(UserInformationFrom(settings), UsernameTokenFrom(settings), search));
            if (searchAnswer == null)
            {
                return null;
            }

            if (searchAnswer.resultCode != Result.NO_ERROR)
            {
                return CreateOrUpdateSmvRecordAnswer.FromServiceRefAnswer(searchAnswer);
            }

            XmlElement found = searchAnswer.xmlData?.SelectSingleNode("*[@item_id]") as XmlElement;
            if (found == null)
            {
                return null;
            }

            record.item_id = found.GetAttribute("item_id");
            return CreateOrUpdateSMVRecord(settings, record, waitForAnswerNotRecieved);
        }

        #region - Client -
        private static Answer Call(IpsgServiceSettings settings, bool waitForAnswerNotRecieved, Func<WSSMVSoapClient, Answer> operation)
        {
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            if (waitForAnswerNotRecieved)
            {
                binding.SendTimeout = binding.ReceiveTimeout = TimeSpan.FromMinutes(10);
            }
            WSSMVSoapClient client = new WSSMVSoapClient(binding, new EndpointAddress(settings.Url));
            try
            {
                Answer answer = operation(client);
                client.Close();
                return answer;
            }
            catch
            {
                client.Abort();
                throw;
            }
        }

        private static UserInformation UserInformationFrom(IpsgServiceSettings settings)
        {
            return new UserInformation { Username = settings.UserInfoUserName };
        }

        private static UsernameToken UsernameTokenFrom(IpsgServiceSettings settings)
        {
            return new UsernameToken { Username = settings.UserId, Password = settings.Password };
        }
        #endregion
    }
}
