using System.IO;
using System.Threading.Tasks;
using System.Xml;

namespace WebServiceHelper.Common
{
    public static class ResultSaver
    {
        //--------------------------------------------------------------------------------------
        // Save XML data to a file
        //--------------------------------------------------------------------------------------
        /**
        * <summary>Saves the Xml in the XmlNode to the file with the specified name</summary>
        * <param name="xmlNode">XmlNode containing Xml</param>
        * <param name="fileName">Name and path of file to be created</param>
        * */
        public async static Task SaveDataAsXmlFile(XmlNode xmlNode, string fileName)
        {
            // The ".xml" extension is always appended, so the caller passes the name without an
            // extension; a name already ending in ".xml" becomes "x.xml.xml".
            string filePath = fileName + ".xml";
            // The synchronous write runs on a thread-pool thread so the caller is not blocked; an
            // I/O exception surfaces when the returned task is awaited.
            await Task.Run(() =>
            {
                // OuterXml includes the node's own element, not just its children; an existing
                // file is overwritten.
                File.WriteAllText(filePath, xmlNode.OuterXml);
            });
        }

        //--------------------------------------------------------------------------------------
        // Save Binary data to a file
        //--------------------------------------------------------------------------------------
        /**
        * <summary>Saves the binary data as a file</summary>
        * <param name="bytes">byte array</param>
        * <param name="fileName">Name and path of file to be created</param>
        * <param name="mimeType">the mime type</param>
        * */
        public async static Task SaveDataAsBinaryFile(byte[] bytes, string fileName, string mimeType)
        {
            // Unlike the XML variant, fileName is used exactly as given, so the caller must supply
            // the extension; mimeType is not used here.
            await Task.Run(() =>
            {
                File.WriteAllBytes(fileName, bytes);
            });
        }

        //--------------------------------------------------------------------------------------
        // Save text to a file
        //--------------------------------------------------------------------------------------
        /**
        * <summary>Saves the text as a file</summary>
        * <param name="xmlAsText">will work with any text but called this as we are saving Xml in it.</param>
        * <param name="filePath">Path of file to be created</param>
        * */
        public static void SaveStringToFile(string xmlAsText, string filePath)
        {
            // CreateText overwrites an existing file and writes UTF-8 without a byte order mark.
            using (StreamWriter sw = File.CreateText(filePath))
            {
                sw.Write(xmlAsText);
                sw.Close();
            }
        }
    }
}
