using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Jalrono.Net
{
    /// <summary>
    /// Base for self-serializing types. The serializer is built for XmlSerializableType, not
    /// GetType(), so a deriving class passes itself as the type argument.
    /// </summary>
    public class XmlSerializable<XmlSerializableType>
    {
        public XmlSerializable()
        {
        }

        /// <summary>
        /// Serialize this instance into XML.
        /// </summary>
        /// <returns>The XML string representation of this type.</returns>
        public string ToXmlString()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(XmlSerializableType));
            // Serializing into a StringWriter makes the XML declaration state utf-16 as the
            // encoding.
            TextWriter textWriter = new StringWriter();
            xmlSerializer.Serialize(textWriter, this);
            string res = textWriter.ToString();
            textWriter.Close();
            return res;
        }

        /// <summary>
        /// Serializes this instance into an XML document.
        /// </summary>
        /// <returns>The XML document representation of this type.</returns>
        public XmlDocument ToXmlDocument()
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(ToXmlString());
            return xmlDocument;
        }

        /// <summary>
        /// Deserialize an XML string.
        /// </summary>
        /// <param name="xmlString">XML string representation of the serializable type.</param>
        /// <returns>An instance of the serializable type.</returns>
        public static XmlSerializableType FromXmlString(string xmlString)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(XmlSerializableType));
            TextReader textReader = new StringReader(xmlString);
            XmlSerializableType res = 
                (XmlSerializableType)xmlSerializer.Deserialize(textReader);
            textReader.Close();
            return res;
        }

        /// <summary>
        /// Deserialize an XML document.
        /// </summary>
        /// <param name="xmlDocument">XML document representation of the serializable type.</param>
        /// <returns>An instance of the serializable type.</returns>
        public static XmlSerializableType FromXmlDocument(XmlDocument xmlDocument)
        {
            StringWriter stringWriter = new StringWriter();
            XmlWriter xmlWriter = XmlWriter.Create(stringWriter);
            xmlDocument.WriteTo(xmlWriter);
            // Flush pushes the XmlWriter's buffered output into the StringWriter before its buffer
            // is read.
            xmlWriter.Flush();
            XmlSerializableType object_ = FromXmlString(stringWriter.GetStringBuilder().ToString());
            xmlWriter = null;
            return object_;
        }

        /// <summary>
        /// Deserialize an XML file.
        /// </summary>
        /// <param name="sFile">XML file to be deserialized.</param>
        /// <returns>An instance of the serializable type.</returns>
        public static XmlSerializableType FromXmlDocument(string sFile)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // Without a resolver, Load does not fetch external DTDs or entities that the file
            // references.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(sFile);
            return FromXmlDocument(xmlDocument);
        }
    }
}
