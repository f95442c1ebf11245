/*
 * Sends SLTD requests built from IpsgServiceSettings and turns each reply into a typed answer.
 * Every public method hands a lambda to Call, which creates a binding and a client for that one
 * call. The lambda both invokes the operation and wraps its Answer, so conversion finishes before
 * the client is disposed. FindAndUpdateSltdRecord chains a search and CreateSLTDRecord, and writes
 * the found id into the caller's record.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml;
using VelviRa.Common.Serialization;
using WebServiceHelper.Wisdm.Parameters;
using WebServiceHelper.Wisdm.Parameters.SltdRecord;
using WebServiceHelper.Wisdm.Results;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;

namespace WebServiceHelper.Wisdm
{
    /// <summary>
    /// Calls the SLTD service at settings.Url, with the settings' credentials in the UsernameToken
    /// and UserInformation headers, and wraps each Answer in its typed answer. A null return means
    /// the service gave no answer; an exception of the call reaches the caller.
    /// waitForAnswerNotRecieved: when true a call waits up to ten minutes for an answer not yet
    /// received, otherwise the binding's default of one minute.
    /// </summary>
    public static class SltdServiceHelper
    {
        public static AnswerXml StartInit(IpsgServiceSettings settings, bool waitForAnswerNotRecieved)
        {
            // When the response carries no Answer, ToAnswerXml returns null.
            return Call(settings, waitForAnswerNotRecieved, client => ToAnswerXml(client.StartInit(
                new StartInitRequest { UserInformation = UserInfo(settings), UsernameToken = Token(settings) }).StartInitResult));
        }

        public static AnswerXml FinalizeInit(IpsgServiceSettings settings, bool waitForAnswerNotRecieved)
        {
            return Call(settings, waitForAnswerNotRecieved, client => ToAnswerXml(client.FinalizeInit(
                new FinalizeInitRequest { UserInformation = UserInfo(settings), UsernameToken = Token(settings) }).FinalizeInitResult));
        }

        /// <summary>
        /// Sends the record as one document; with a DocumentItemId it updates that item, without one
        /// it creates a new item.
        /// </summary>
        public static CreateOrUpdateSltdRecordAnswer CreateSLTDRecord(IpsgServiceSettings settings, SltdRecordParameter record, bool waitForAnswerNotRecieved)
        {
            // The record becomes XML before any connection is made, so a serialization error is
            // thrown without contacting the service.
            XmlElement document = XmlSerializationHelper.SerializeToXmlElement(BuildDocument(record));
            // The captured element goes into XMLDatas. The reply is parsed for Document_Item_Id
            // unless it carries error infos.
            return Call(settings, waitForAnswerNotRecieved, client => CreateOrUpdateSltdRecordAnswer.FromServiceRefAnswer(client.CreateOrUpdateSLTDRecord(
                new CreateOrUpdateSLTDRecordRequest { UserInformation = UserInfo(settings), UsernameToken = Token(settings), XMLDatas = document }).CreateOrUpdateSLTDRecordResult));
        }

        /// <summary>
        /// Searches the document by number and type, then updates the item found with the record
        /// (record.DocumentItemId is set to it). Returns null when the search gives no item id;
        /// searchAnswer is always assigned.
        /// </summary>
        public static CreateOrUpdateSltdRecordAnswer FindAndUpdateSltdRecord(IpsgServiceSettings settings, SltdRecordParameter record, out SearchDocumentAnswer searchAnswer, bool waitForAnswerNotRecieved)
        {
            // Only the number and the type id go into the criteria. No theft, date or reference
            // field narrows the search.
            XmlElement criteria = XmlSerializationHelper.SerializeToXmlElement(new IPSG_document { nr = record.DocumentNR, type_id = record.DocumentTypeId });
            SearchDocumentAnswer answer = Call(settings, waitForAnswerNotRecieved, client => SearchDocumentAnswer.FromServiceRefAnswer(client.SearchDocument(
                new SearchDocumentRequest { UserInformation = UserInfo(settings), UsernameToken = Token(settings), XMLDatas = criteria }).SearchDocumentResult));
            searchAnswer = answer;

            // A result code other than NO_ERROR, or a reply without search results, returns here
            // before any update request is sent.
            if (answer == null || answer.ResultCode != Result.NO_ERROR || answer.SearchResults == null)
            {
                return null;
            }
            // Takes the first document of the first origin of the first search. The caller's
            // record keeps this id after the call returns.
            record.DocumentItemId = answer.SearchResults.search[0].origin[0].document[0].item_id;
            // This is a second, separate client call, and its answer, null or error, is returned
            // as this method's own.
            return CreateSLTDRecord(settings, record, waitForAnswerNotRecieved);
        }

        public static CreateOrUpdateSltdRecordAnswer DeleteSltdRecord(IpsgServiceSettings settings, string documentItemId, bool waitForAnswerNotRecieved)
        {
            // The id goes in as a bare string. The reply is read as a record answer, so an echoed
            // document still gives its item id.
            return Call(settings, waitForAnswerNotRecieved, client => CreateOrUpdateSltdRecordAnswer.FromServiceRefAnswer(client.DeleteSLTDRecord(
                new DeleteSLTDRecordRequest { UserInformation = UserInfo(settings), UsernameToken = Token(settings), DocumentId = documentItemId }).DeleteSLTDRecordResult));
        }

        public static StatisticsQueryAnswer GetStatistics(IpsgServiceSettings settings, bool waitForAnswerNotRecieved)
        {
            return Call(settings, waitForAnswerNotRecieved, client => StatisticsQueryAnswer.FromServiceRefAnswer(client.GetStatistics(
                new GetStatisticsRequest { UserInformation = UserInfo(settings), UsernameToken = Token(settings) }).GetStatisticsResult));
        }

        #region - Private -
        private static T Call<T>(IpsgServiceSettings settings, bool waitForAnswerNotRecieved, Func<WSSLTDSoapClient, T> call)
        {
            // Raising MaxReceivedMessageSize to int.MaxValue lets large replies such as long
            // search results through. The binding's default limit is 65536 bytes.
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            if (waitForAnswerNotRecieved)
            {
                // SendTimeout is the timeout that bounds a request-reply call on the client.
                binding.SendTimeout = binding.ReceiveTimeout = TimeSpan.FromMinutes(10);
            }
            // Creates a new client per call and disposes it when the lambda returns or throws.
            // Nothing is kept between calls.
            using (WSSLTDSoapClient client = new WSSLTDSoapClient(binding, new EndpointAddress(settings.Url)))
            {
                return call(client);
            }
        }

        private static UsernameToken Token(IpsgServiceSettings settings)
        {
            // Credentials come from UserId and Password. UserInfo below uses the separate
            // UserInfoUserName setting.
            return new UsernameToken { Username = settings.UserId, Password = settings.Password };
        }

        private static UserInformation UserInfo(IpsgServiceSettings settings)
        {
            return new UserInformation { Username = settings.UserInfoUserName };
        }

        private static AnswerXml ToAnswerXml(Answer serviceAnswer)
        {
            // A missing Answer stays null rather than becoming an empty AnswerXml.
            if (serviceAnswer == null)
            {
                return null;
            }
            AnswerXml answer = new AnswerXml();
            answer.IniailizeFromServiceRefAnswer(serviceAnswer);
            return answer;
        }

        private static IPSG_document BuildDocument(SltdRecordParameter record)
        {
            IPSG_theft theft = new IPSG_theft { country_id = record.TheftCountryId, date = record.TheftDate, type_id = record.TheftTypeId };
            // A null or empty add-info leaves add_info unset instead of sending an empty entry.
            if (!string.IsNullOrEmpty(record.TheftAddInfo))
            {
                theft.add_info = new List<IPSG_add_info> { new IPSG_add_info { value = record.TheftAddInfo } };
            }
            // The document always carries exactly one theft entry. An empty DocumentItemId is sent
            // as null, the same as having none.
            return new IPSG_document
            {
                item_id = string.IsNullOrEmpty(record.DocumentItemId) ? null : record.DocumentItemId,
                nr = record.DocumentNR,
                type_id = record.DocumentTypeId,
                date_of_issuance = record.DateOfIssuance,
                expiry_date = record.ExpiryDate,
                office_reference = record.OfficeReference,
                national_reference = record.NationalReference,
                batch_id = record.StolenBatchId,
                theft = new List<IPSG_theft> { theft },
            };
        }
        #endregion
    }
}
