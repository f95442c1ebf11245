/*
 * Wraps a SOAP schema service as static async methods that return its results directly. Each
 * method opens a client, sends the request with a cached username token, then unwraps the
 * response: the list, HTML and keyed-schema calls return the response property as is, and the four
 * SMV schema calls return the `xmlData` inside it. The token in `_usernameToken` is the only
 * shared state, built from SystemConfiguration on first use, so the SMV credentials must be
 * configured before any call.
 */
using System;
using System.Threading.Tasks;
using System.Xml;
using VelviRa.Common;
using WebServiceHelper.Common;
using WebServiceHelper.Wisdm.SMV.WisdmSmvInfosServiceRef;

namespace WebServiceHelper.Wisdm.SMV
{
    /// <summary>
    /// Every call builds its own infosSoapClient, closed when the call ends, and signs it with the
    /// shared MyUsernameToken. On any failure the error is logged and null or an empty string is
    /// returned, so callers must check the result rather than catch.
    /// </summary>
    public static class SmvInfosServiceHelper
    {
        /// <summary>
        /// Null until MyUsernameToken is first read. After that it is reused, so later changes to
        /// the configured SMV credentials are not picked up.
        /// </summary>
        private static UsernameToken _usernameToken;
        public static UsernameToken MyUsernameToken
        {
            get
            {
                // On the first read, the token is built from UserId_SMV and Password_SMV and
                // stored. Later reads return that same instance.
                return _usernameToken ??
                       (_usernameToken = new UsernameToken
                       {
                           Username = SystemConfiguration.UserId_SMV,
                           Password = SystemConfiguration.Password_SMV,
                       });
            }
        }

        /// <summary>  
        /// Gets the List of Schema.  
        /// </summary>  
        public static async Task<SChemaDesc[]> ListOfSchema()
        {
            try
            {
                // The using declaration disposes the client when the method exits, whether it
                // returns or an exception is caught.
                using var client = new infosSoapClient();
                var result = await client.ListOfSchemaAsync(MyUsernameToken);

                // A null response and a null payload both fall through to the null at the end,
                // just as a failure does.
                if (null != result && null != result.ListOfSchemaResult)
                {
                    return result.ListOfSchemaResult;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with an empty context text and then swallowed.
                Logger.WriteException(ex, "");
            }

            // Null means failure, no response or no payload, and the caller cannot tell which one
            // happened.
            return null;
        }

        /// <summary>  
        /// Gets HTML data of a given schema.  
        /// </summary>  
        public static async Task<string> GetHtmlSchema(string key)
        {
            try
            {
                using var client = new infosSoapClient();
                var result = await client.GetHtmlSchemaAsync(MyUsernameToken, key);

                if (null != result && null != result.GetHtmlSchemaResult)
                {
                    return result.GetHtmlSchemaResult;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex, "");
            }

            // This method returns an empty string instead of null, so callers should check with
            // string.IsNullOrEmpty rather than a null test.
            return string.Empty;
        }

        /// <summary>  
        /// Gets XmlNode Schema for a given key.  
        /// </summary>  
        public static async Task<XmlNode> GetSchema(string key)
        {
            try
            {
                using var client = new infosSoapClient();
                // The key is sent unchanged. A null or unknown key is handled however the service
                // handles it, and any fault ends up in the catch below.
                var result = await client.GetSchemaAsync(MyUsernameToken, key);

                if (null != result && null != result.GetSchemaResult)
                {
                    return result.GetSchemaResult;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex, "");
            }

            return null;
        }

        /// <summary>  
        /// Gets the SMV Actions Schema.  
        /// </summary>  
        public static async Task<XmlNode> GetSchema(bool includeDocumentation = true)
        {
            try
            {
                // Calling GetSchema() with no arguments binds to this overload, with
                // includeDocumentation true, because the string overload needs its key argument.
                using var client = new infosSoapClient();
                var result = await client.GetSMVActionsSchemaAsync(MyUsernameToken, includeDocumentation);

                if (null != result && null != result.GetSMVActionsSchemaResult)
                {
                    // Only the wrapper is checked for null. A wrapper whose xmlData is null also
                    // returns null, which looks the same as a failure.
                    return result.GetSMVActionsSchemaResult.xmlData;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex, "");
            }

            return null;
        }

        /// <summary>  
        /// Gets the SMV Record Schema.  
        /// </summary>  
        public static async Task<XmlNode> GetSMVRecordSchema(bool includeDocumentation = true)
        {
            try
            {
                using var client = new infosSoapClient();
                var result = await client.GetSMVRecordSchemaAsync(MyUsernameToken, includeDocumentation);

                if (null != result && null != result.GetSMVRecordSchemaResult)
                {
                    // Unwrapped the same way as the actions schema: xmlData from the result
                    // wrapper, or null.
                    return result.GetSMVRecordSchemaResult.xmlData;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex, "");
            }

            return null;
        }

        /// <summary>  
        /// Gets the SMV ReviewDate Schema.  
        /// </summary>  
        public static async Task<XmlNode> GetSMVReviewDateSchema(bool includeDocumentation = true)
        {
            try
            {
                using var client = new infosSoapClient();
                var result = await client.GetSMVReviewDateSchemaAsync(MyUsernameToken, includeDocumentation);

                if (null != result && null != result.GetSMVReviewDateSchemaResult)
                {
                    // Review date schema payload. A null xmlData inside a non-null wrapper is
                    // returned as null.
                    return result.GetSMVReviewDateSchemaResult.xmlData;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex, "");
            }

            return null;
        }

        /// <summary>  
        /// Gets the SMV SearchResult Schema.  
        /// </summary>  
        public static async Task<XmlNode> GetSMVSearchResultSchema(bool includeDocumentation = true)
        {
            try
            {
                using var client = new infosSoapClient();
                var result = await client.GetSMVSearchResultSchemaAsync(MyUsernameToken, includeDocumentation);

                if (null != result && null != result.GetSMVSearchResultSchemaResult)
                {
                    // Search result schema payload, unwrapped from xmlData like the other SMV
                    // schemas.
                    return result.GetSMVSearchResultSchemaResult.xmlData;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex, "");
            }

            return null;
        }

        /// <summary>  
        /// Gets the SMV Statistics Schema.  
        /// </summary>  
        public static async Task<XmlNode> GetSMVStatisticsSchemaAsync(bool includeDocumentation = true)
        {
            try
            {
                using var client = new infosSoapClient();
                // Same pattern as the other SMV schema calls. The includeDocumentation flag is
                // passed through, and it defaults to true.
                var result = await client.GetSMVStatisticsSchemaAsync(MyUsernameToken, includeDocumentation);

                if (null != result && null != result.GetSMVStatisticsSchemaResult)
                {
                    return result.GetSMVStatisticsSchemaResult.xmlData;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex, "");
            }

            // Reached after a logged exception or when the statistics response or its wrapper is
            // null.
            return null;
        }
    }
}
