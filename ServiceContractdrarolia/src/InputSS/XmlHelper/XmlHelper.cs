/*
 * Validates an XML file against one XSD by reading it to the end through a validating XmlReader.
 * Validation errors are gathered into one message instead of stopping at the first error.
 */
using System.Xml;
using System.Xml.Schema;

namespace ServiceContract.drarolia.InputSS.XmlHelper
{
    public static class XmlHelper
    {
        /// <summary>
        /// 按 XSD 校验 XML 文件；不通过时 errorMessage 带回全部错误（每条一行）
        /// </summary>
        public static bool ValidateXml(string xsdFile, string xmlFile, ref string errorMessage)
        {
            var messages = new System.Text.StringBuilder();
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            // A null namespace argument takes the target namespace from the schema itself. A
            // missing or invalid XSD throws here, before any XML is read.
            settings.Schemas.Add(null, xsdFile);
            // With a handler attached, schema errors are reported here instead of being thrown, so
            // reading carries on and every error is collected. e.Exception can be null, which
            // leaves the line number blank.
            settings.ValidationEventHandler += (sender, e) =>
                messages.AppendLine($"第{e.Exception?.LineNumber}行：{e.Message}");
            using (var reader = XmlReader.Create(xmlFile, settings))
            {
                // Reading every node drives the validation. A file that is not well-formed still
                // throws XmlException here rather than being added to errorMessage.
                while (reader.Read())
                {
                }
            }
            errorMessage = messages.ToString();
            // Returns true only when the handler recorded no message. errorMessage is overwritten
            // on every call that reaches this line.
            return errorMessage.Length == 0;
        }
    }
}
