using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Jalrono.Net
{
    /// <summary>
    /// Summary for XmlSerializable
    /// </summary>
    public class XmlSerializable<XmlSerializableType>
    {
        #region public
        #region constructors
        //------------------------------------
        /// <summary>
        /// standard construtor          
        /// </summary>
        public XmlSerializable()
        {
        }
        #endregion constructors

        #region methods
        //------------------------------------
        /// <summary>
        /// Converts object to an XML string.
        /// </summary>
        public string ToXmlString()
        {
            // The serializer works on the type argument, so that argument must be the derived
            // class itself, as in MainLens : XmlSerializable<MainLens>. Otherwise the cast or the
            // serialization fails.
            XmlSerializer tXMLSerializer = new XmlSerializer(typeof(XmlSerializableType));
            TextWriter tXMLTextWriter = new StringWriter();
            // Only public fields and properties with a public setter are written, and the type
            // needs a public parameterless constructor.
            tXMLSerializer.Serialize(tXMLTextWriter, this);
            string tsXMLString = tXMLTextWriter.ToString();
            tXMLTextWriter.Close();
            return tsXMLString;
        }

        //------------------------------------
        /// <summary>
        /// Converts object to an XML document.
        /// </summary>
        public XmlDocument ToXmlDocument()
        {
            XmlDocument xmlDocument = new XmlDocument();
            // This round-trips through a string, so the document is only as faithful as the
            // serializer output.
            xmlDocument.LoadXml(ToXmlString());
            return xmlDocument;
        }

        //------------------------------------
        /// <summary>
        /// Converts an XML string to the object of its underlying type.
        /// </summary>
        public static XmlSerializableType FromXmlString(string xmlString)
        {
            XmlSerializer tXMLSerializer = new XmlSerializer(typeof(XmlSerializableType));
            TextReader tXMLTextReader = new StringReader(xmlString);
            // Malformed XML or a root element that does not match throws
            // InvalidOperationException. The reader is then not closed.
            XmlSerializableType tsXMLString = (XmlSerializableType)tXMLSerializer.Deserialize(tXMLTextReader);
            tXMLTextReader.Close();
            return tsXMLString;
        }

        //------------------------------------
        /// <summary>
        /// Converts an XML document to the corresponding instance.
        /// </summary>
        public static XmlSerializableType FromXmlDocument(XmlDocument xmlDocument)
        {
            StringWriter sw = new StringWriter();
            using (XmlWriter xw = XmlWriter.Create(sw))
            {
                xmlDocument.WriteTo(xw);
                xw.Flush();
            }
            // The document is rewritten to text because XmlSerializer is fed from a TextReader
            // here.
            return FromXmlString(sw.GetStringBuilder().ToString());
        }

        //------------------------------------
        /// <summary>
        /// Converts an XML file to the corresponding instance.
        /// </summary>
        public static XmlSerializableType FromXmlDocument(string sFile)
        {
            XmlDocument tXmlDocument = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the file loads.
            tXmlDocument.XmlResolver = null;
            tXmlDocument.Load(sFile);
            return FromXmlDocument(tXmlDocument);
        }
        #endregion methods
        #endregion public
    }
}
