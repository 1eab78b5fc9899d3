/*
 * Gives a class XML round trips through an XmlSerializer built for the type argument, which
 * derived classes set to themselves, as CalibCamera does with XmlSerializable<CalibCamera>, so the
 * serializer matches the object passed as this. ToXmlDocument and FromXmlDocument go through the
 * same string form as ToXmlString and FromXmlString. Each call builds a new serializer.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Jalrono.NET
{
    public class XmlSerializable<XmlSerializableType>
    {
        public XmlSerializable()
        {
        }

        public String ToXmlString()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(XmlSerializableType));
            TextWriter textWriter = new StringWriter();
            serializer.Serialize(textWriter, this);
            String sResultStr = textWriter.ToString();
            textWriter.Close();
            return sResultStr;
        }

        public XmlDocument ToXmlDocument()
        {
            XmlDocument xResultDoc = new XmlDocument();
            XmlSerializer serializer = new XmlSerializer(typeof(XmlSerializableType));
            TextWriter textWriter = new StringWriter();
            serializer.Serialize(textWriter, this);
            String sResultStr = textWriter.ToString();
            textWriter.Close();

            xResultDoc.LoadXml(sResultStr);
            return xResultDoc;
        }

        /// <summary>
        /// Malformed XML, or a root element that does not match the type, makes Deserialize throw
        /// InvalidOperationException.
        /// </summary>
        public static XmlSerializableType FromXmlString(String xmlString)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(XmlSerializableType));
            TextReader textReader = new StringReader(xmlString);
            XmlSerializableType xResult = (XmlSerializableType) serializer.Deserialize(textReader);
            textReader.Close();
            return xResult;
        }

        public static XmlSerializableType FromXmlDocument(XmlDocument xmlDocument)
        {
            var stringWriter = new StringWriter();
            using (var xmlWriter = XmlWriter.Create(stringWriter))
            {
                xmlDocument.WriteTo(xmlWriter);
                // Flush pushes everything the writer buffered into the StringWriter; without it
                // the string read next could be cut short.
                xmlWriter.Flush();
                String sDocumentString = stringWriter.GetStringBuilder().ToString();

                XmlSerializer serializer = new XmlSerializer(typeof(XmlSerializableType));
                TextReader textReader = new StringReader(sDocumentString);
                XmlSerializableType xResult = (XmlSerializableType)serializer.Deserialize(textReader);
                textReader.Close();
                return xResult;
            }

        }
    }
}
