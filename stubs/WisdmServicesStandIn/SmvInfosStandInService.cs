// Part of the stand-in for the WISDM services (see Program.cs): the SMV infos service, serving
// the schema files it is given by key: the key of a WisdmSchemas file SMV_<key>.xml is <key>
// (smv_record, review_date_smv ...). An unknown key answers nothing.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Xml;
using WebServiceHelper.Wisdm.SMV.WisdmSmvInfosServiceRef;

namespace WisdmServicesStandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class SmvInfosStandInService : infosSoap
    {
        private readonly Dictionary<string, string> _schemaFilesByKey;

        /// <summary>Serves the SMV_*.xml files of the folder; none when it is null or missing.</summary>
        public SmvInfosStandInService(string schemaFolder)
        {
            _schemaFilesByKey = schemaFolder == null || !Directory.Exists(schemaFolder) ? new Dictionary<string, string>()
                : Directory.GetFiles(schemaFolder, "SMV_*.xml").ToDictionary(f => Path.GetFileNameWithoutExtension(f).Substring("SMV_".Length));
        }

        public ListOfSchemaResponse ListOfSchema(ListOfSchemaRequest request)
        {
            return new ListOfSchemaResponse(_schemaFilesByKey.Select(p => new SChemaDesc { Key = p.Key, Description = Path.GetFileName(p.Value) }).ToArray());
        }

        public GetHtmlSchemaResponse GetHtmlSchema(GetHtmlSchemaRequest request)
        {
            string path;
            return new GetHtmlSchemaResponse(_schemaFilesByKey.TryGetValue(request.key ?? "", out path)
                ? "<html><body><pre>" + WebUtility.HtmlEncode(File.ReadAllText(path)) + "</pre></body></html>" : null);
        }

        public GetSchemaResponse GetSchema(GetSchemaRequest request)
        {
            return new GetSchemaResponse(Load(request.key, true));
        }

        public GetSMVActionsSchemaResponse GetSMVActionsSchema(GetSMVActionsSchemaRequest request)
        {
            return new GetSMVActionsSchemaResponse(new Answer { xmlData = Load("actions_smv", request.includeDocumentation) });
        }

        public GetSMVRecordSchemaResponse GetSMVRecordSchema(GetSMVRecordSchemaRequest request)
        {
            return new GetSMVRecordSchemaResponse(new Answer { xmlData = Load("smv_record", request.includeDocumentation) });
        }

        public GetSMVReviewDateSchemaResponse GetSMVReviewDateSchema(GetSMVReviewDateSchemaRequest request)
        {
            return new GetSMVReviewDateSchemaResponse(new Answer { xmlData = Load("review_date_smv", request.includeDocumentation) });
        }

        public GetSMVSearchResultSchemaResponse GetSMVSearchResultSchema(GetSMVSearchResultSchemaRequest request)
        {
            return new GetSMVSearchResultSchemaResponse(new Answer { xmlData = Load("search_result_smv", request.includeDocumentation) });
        }

        public GetSMVStatisticsSchemaResponse GetSMVStatisticsSchema(GetSMVStatisticsSchemaRequest request)
        {
            return new GetSMVStatisticsSchemaResponse(new Answer { xmlData = Load("statistics_smv", request.includeDocumentation) });
        }

        /// <summary>
        /// The root element of the key's file, without its xs:annotation elements unless
        /// includeDocumentation; null for an unknown key.
        /// </summary>
        private XmlElement Load(string key, bool includeDocumentation)
        {
            string path;
            if (!_schemaFilesByKey.TryGetValue(key ?? "", out path))
            {
                return null;
            }
            XmlDocument schema = new XmlDocument();
            schema.Load(path);
            if (!includeDocumentation)
            {
                foreach (XmlNode annotation in schema.GetElementsByTagName("annotation", "http://www.w3.org/2001/XMLSchema").Cast<XmlNode>().ToList())
                {
                    annotation.ParentNode.RemoveChild(annotation);
                }
            }
            return schema.DocumentElement;
        }
    }
}
