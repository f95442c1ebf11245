using VelviRa.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace WisdmDesktopAppShared.DAL
{
    /// <summary>
    /// Static cache of lookup tables read from schema files, keyed by schema and table name. A
    /// table is read from disk at most once per process and the same list instance is handed to
    /// every caller afterwards.
    /// </summary>
    public static class LookupTablesAccessor
    {
        /// <summary>
        /// Returns the records in a lookup table hard-coded in a WISDM schema XML file.
        /// The file to use is specified by the input parameter.
        /// We will search for a file of that name in:
        ///     <current executable directory>\WisdmSchemas\
        /// </summary>
        /// <param name="schemaName"></param>
        /// <returns></returns>
        public static List<LookupRecord> GetLookupTableRecords(string schemaName, string tableName)
        {
            if (IsInCache(schemaName, tableName))
            {
                return GetCachedValue(schemaName, tableName);
            }

            // Double-checked locking: the first check avoids the lock once a table is cached, and
            // the second stops two threads that both missed from reading and parsing the same file
            // twice.
            lock (_locker)
            {
                if (IsInCache(schemaName, tableName))
                {
                    return GetCachedValue(schemaName, tableName);
                }
                else
                {
                    // A missing file, a parse failure or a missing simpleType is cached as well,
                    // as an empty list or null, so it is not retried until the process restarts.
                    List<LookupRecord> lookupRecords = DoGetLookupTableRecords(schemaName, tableName);
                    SaveToCache(schemaName, tableName, lookupRecords);
                    return lookupRecords;
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the schema file is absent or empty, without trying to parse
        /// it.
        /// </summary>
        private static List<LookupRecord> DoGetLookupTableRecords(string schemaName, string tableName)
        {
            string schemaXml = GetSchemaXml(schemaName);
            if (schemaXml.IsNullOrEmpty())
            {
                return new List<LookupRecord>();
            }

            return GetLookupTableRecordsFromSchemaXml(schemaXml, tableName);
        }

        #region Cache stuff
        /// <summary>
        /// Saves the current record set to a cache table
        /// </summary>
        private static void SaveToCache(string schemaName, string tableName, List<LookupRecord> lookupRecords)
        {
            string key = BuildCacheKey(schemaName, tableName);

            // Only one thread adds inside the lock, so the first TryAdd is expected to succeed;
            // the loop stops after three attempts either way.
            int retryCount = 0, maxRetries = 3;
            bool didWork = false;
            while (!didWork && retryCount < maxRetries)
            {
                didWork = CacheOfTables.TryAdd(key, lookupRecords);
                retryCount++;
            }
        }

        /// <summary>
        /// Reads a record set from the cache table
        /// </summary>
        private static List<LookupRecord> GetCachedValue(string schemaName, string tableName)
        {
            string key = BuildCacheKey(schemaName, tableName);

            // Stays null if the key is never found, and null is returned to the caller.
            List<LookupRecord> results = null;
            int retryCount = 0, maxRetries = 3;
            bool didWork = false;
            while (!didWork && retryCount < maxRetries)
            {
                didWork = CacheOfTables.TryGetValue(key, out results);
                retryCount++;
            }

            return results;
        }

        /// <summary>
        /// Determines whether a given table is cached yet
        /// </summary>
        private static bool IsInCache(string schemaName, string tableName)
        {
            string key = BuildCacheKey(schemaName, tableName);
            return CacheOfTables.ContainsKey(key);
        }

        /// <summary>
        /// Given a schema name and a table name, composes a unique key to use in a dictionary
        /// </summary>
        /// <param name="schemaName"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static string BuildCacheKey(string schemaName, string tableName)
        {
            // The pipe separates the two parts, so "a|b" + "c" and "a" + "b|c" produce the same
            // key and would share one cache entry.
            return string.Format("{0}|{1}", schemaName, tableName);
        }
        #endregion

        #region Parsing WISDM schemas
        private static List<LookupRecord> GetLookupTableRecordsFromSchemaXml(string schemaXmlAsText, string tableName)
        {

            try
            {
                /* Builds the following object from the schema XML
                 * {
                 *   [0]{value="yyy"  english="zzz" ...}
                 *   [1]{value="yyy"  english="zzz" ...}
                 *   [2]{value="yyy"  english="zzz" ...}
                 *   ...
                 * }
                 */
                XmlDocument xmlResultDoc = new XmlDocument();
                // A null resolver stops the document from fetching external DTDs or entities while
                // loading.
                xmlResultDoc.XmlResolver = null;
                xmlResultDoc.LoadXml(schemaXmlAsText);
                return BuildLookupTableResult(xmlResultDoc.DocumentElement, tableName);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }

            return new List<LookupRecord>();
        }

        /// <summary>
        /// Creates a list of lookup records from the enumeration elements of the simpleType
        /// named after the table in a schema node.
        /// Each record holds the code value, the texts in Arabic, English, French and Spanish,
        /// and the addinfo and father attributes.
        /// </summary>
        /// <param name="answerXmlData"> </param>
        /// <param name="ipsgtTableName">
        /// Name of the ipsgt lookup table for which this function prepares the records.
        /// Must be equal to the value of one of the simpleType name attributes
        ///   as in:   <xs:simpleType name="IPSGT_MARITAL_STATUS">
        /// </param>
        private static List<LookupRecord> BuildLookupTableResult(XmlNode answerXmlData, string ipsgtTableName)
        {
            if (answerXmlData == null)
            {
                Logger.WriteError("The answerXmlData parameter can not be null");
                return null;
            }

            if (!(answerXmlData is XmlElement))
            {
                Logger.WriteErrorFormat(
                    "The answerXmlData parameter should be of type XmlElement but instead is of type '{0}", answerXmlData.GetType().Name);
                return null;
            }

            // Matches the qualified name literally, so the root must use the "xs" prefix; a schema
            // using another prefix is rejected.
            if (((XmlElement)answerXmlData).Name != "xs:schema")
            {
                Logger.WriteErrorFormat(
                    "The answerXmlData parameter should have name 'xs:schema' instead is of name '{0}", answerXmlData.Name);
                return null;
            }

            // The prefixes are bound to whatever URIs the root element declares for them, so the
            // XPath below follows the file's own namespace declarations.
            XmlNamespaceManager nsManager = new XmlNamespaceManager(answerXmlData.OwnerDocument.NameTable);

            string prefix;
            prefix = "xs";
            nsManager.AddNamespace(prefix, XmlNodeUtility.GetAttributeValueAsString(answerXmlData, "xmlns:" + prefix));
            prefix = "ipsgal";
            nsManager.AddNamespace(prefix, XmlNodeUtility.GetAttributeValueAsString(answerXmlData, "xmlns:" + prefix));
            prefix = "ipsgad";
            nsManager.AddNamespace(prefix, XmlNodeUtility.GetAttributeValueAsString(answerXmlData, "xmlns:" + prefix));

            // this is the Xpath for the <simpleType> element named after the table
            string ipsgtTableEnumerationXPath =
                string.Format("xs:simpleType[@name='{0}']", ipsgtTableName);

            XmlNode ipsgtTableEnumerationNode = answerXmlData.SelectSingleNode(ipsgtTableEnumerationXPath, nsManager);
            if (ipsgtTableEnumerationNode == null)
            {
                Logger.WriteError(string.Format(
                    "ProcessTable() could not find the simpleType node with name = '{0}'", ipsgtTableName));
                // Null here, unlike the empty list on read failures, means the schema loaded but
                // has no such table.
                return null;
            }

            XmlNodeList ipsgtTableCodeElements = 
                ipsgtTableEnumerationNode.SelectNodes("xs:restriction/xs:enumeration", nsManager);

            List<LookupRecord> results = new List<LookupRecord>();

            foreach (XmlNode tElementNode in ipsgtTableCodeElements)
            {
                LookupRecord curRecord = new LookupRecord();
                curRecord.Value = XmlNodeUtility.GetAttributeValueAsString(tElementNode, "value");
                curRecord.Arabic = XmlNodeUtility.GetAttributeValueAsString(tElementNode, "ipsgal:ar");
                curRecord.English = XmlNodeUtility.GetAttributeValueAsString(tElementNode, "ipsgal:en");
                curRecord.French = XmlNodeUtility.GetAttributeValueAsString(tElementNode, "ipsgal:fr");
                curRecord.Spanish = XmlNodeUtility.GetAttributeValueAsString(tElementNode, "ipsgal:es");
                curRecord.AddInfo = XmlNodeUtility.GetAttributeValueAsString(tElementNode, "ipsgad:addinfo");
                curRecord.Father = XmlNodeUtility.GetAttributeValueAsString(tElementNode, "ipsgad:father");
                // Enumerations without a value attribute are skipped; missing language or extra
                // attributes are kept as whatever the utility returns.
                if (curRecord != null && !curRecord.Value.IsNullOrEmpty())
                {
                    results.Add(curRecord);
                }
            }

            return results;
        }
        #endregion

        private static string GetSchemaXml(string schemaName)
        {
            string schemaFile = BuildSchemaFilePath(schemaName);
            if (File.Exists(schemaFile))
            {
                return File.ReadAllText(schemaFile);
            }

            return string.Empty;
        }
        private static string BuildSchemaFilePath(string schemaName)
        {
            string schemaFileName = string.Format("{0}.xml", schemaName);
            // Resolved against the executable's folder, e.g. schema "ipsgt" gives
            // <StartupPath>\WisdmSchemas\ipsgt.xml.
            return Path.Combine(Path.Combine(Application.StartupPath, "WisdmSchemas"), schemaFileName);
        }


        private static object _locker = new object();
        private static ConcurrentDictionary<string, List<LookupRecord>> CacheOfTables
                = new ConcurrentDictionary<string, List<LookupRecord>>();
    }


}
