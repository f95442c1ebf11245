/*
 * Checks the three ways ResultSaver writes data to disk, for an XML node, a byte array and a
 * string, each into a new random folder under the temp path.
 */
using System.IO;
using System.Text;
using System.Xml;
using WebServiceHelper.Common;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    public class ResultSaverTests
    {
        [Fact]
        public void WritesXmlBinaryAndTextFilesAsDocumented()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var document = new XmlDocument();
            document.LoadXml("<root><child a=\"1\">x</child></root>");

            string xmlName = Path.Combine(folder, "answer");
            // The XML and binary saves return tasks, so Wait makes sure the file is complete
            // before it is read. The text is expected to be the node's outer XML alone, with no
            // declaration, under the name plus ".xml", and no file is expected under the bare
            // name.
            ResultSaver.SaveDataAsXmlFile(document.DocumentElement.FirstChild, xmlName).Wait();
            Assert.Equal("<child a=\"1\">x</child>", File.ReadAllText(xmlName + ".xml"));
            Assert.False(File.Exists(xmlName));

            string binaryName = Path.Combine(folder, "photo.jpg");
            ResultSaver.SaveDataAsBinaryFile(new byte[] { 1, 0, 255 }, binaryName, "image/jpeg").Wait();
            Assert.Equal(new byte[] { 1, 0, 255 }, File.ReadAllBytes(binaryName));

            string textName = Path.Combine(folder, "text.xml");
            // The longer old content makes sure the file is replaced and not just partly
            // overwritten. The exact byte match also expects UTF-8 with no byte order mark.
            File.WriteAllText(textName, "an older and longer content");
            ResultSaver.SaveStringToFile("é<a/>", textName);
            Assert.Equal(Encoding.UTF8.GetBytes("é<a/>"), File.ReadAllBytes(textName));
            Directory.Delete(folder, true);
        }
    }
}
