using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;

namespace Jalrono.Net {
    /// <summary>
    /// RayView data that is stored in a xml document and has
    ///  to be exported as gzipped data
    /// </summary>
    public class RayViewData : XmlDataBase {
        int m_iJpegQuality;

        /// <summary>
        /// Creates a new rayview data instance
        /// </summary>
        public RayViewData() {
            // Defaults to 100; the value is only stored here.
            m_iJpegQuality = 100;
        }

        /// <summary>
        /// Create the xml document for rayview xml storage format v1.0
        /// </summary>
        public void New() {
            try {
                // Replaces any existing document, so nodes added earlier are lost.
                m_xmlDoc = new XmlDocument();
                m_xmlRoot = m_xmlDoc.CreateElement("RayViewData");
                var xmlVersionAttribute = m_xmlDoc.CreateAttribute("version");
                xmlVersionAttribute.InnerText = "1.0";
                m_xmlRoot.Attributes.Append(xmlVersionAttribute);
                m_xmlDoc.AppendChild(m_xmlRoot);
            }
            catch(Exception eTmp) {
                throw RxException.Create("Error creating rayview data", "Jalrono.Net.RayViewData.cpp", "Jalrono::Net::RayViewData::New", 37, eTmp, new object[0]);
            }
        }

        /// <summary>
        /// Saves the rayview data to a gzipped file.
        /// This seems to be odd but we're backwards compatible that way.
        /// </summary>
        /// <param name="sFilename"></param>
        public void Save(string sFilename) {
            try {
                // This is thrown inside the try, so the catch below wraps it again.
                if(m_xmlDoc == null) {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.RayViewData.cpp", "Jalrono::Net::RayViewData::Save", 48, new object[0]);
                }
                var textWriter = new StringWriter();
                m_xmlDoc.Save(textWriter);
                var text = textWriter.ToString();
                // ASCII encoding turns every non-ASCII character into '?', so such text does not
                // survive a save and reload.
                var bytes = new ASCIIEncoding().GetBytes(text);
                var fileStream = File.Create(sFilename, 8192, FileOptions.None);
                var gzipStream = new GZipStream(fileStream, CompressionMode.Compress);
                gzipStream.Write(bytes, 0, bytes.Length);
                // The gzip stream must close first to write its trailer. Closing it also closes
                // fileStream, so the next Close has no further effect.
                gzipStream.Close();
                fileStream.Close();
            }
            catch(Exception eTmp) {
                throw RxException.Create($"Error saving file{sFilename}", "Jalrono.Net.RayViewData.cpp", "Jalrono::Net::RayViewData::Save", 66, eTmp, new object[0]);
            }
        }

        /// <summary>
        /// Adds a depth gamma to the file. seems to be a setting just for gamma of the depth histogram
        /// </summary>
        public void AddDepthGamma(double dValue) {
            try {
                if(m_xmlDoc == null) {
                    throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.RayViewData.cpp", "Jalrono::Net::RayViewData::AddDepthGamma", 95, new object[0]);
                }
                // Each call adds another depth_view element rather than replacing an earlier one.
                var node = AddChildNode(m_xmlRoot, "depth_view");
                // F8 uses the current culture, so 2.2 is written as "2.20000000" or with a comma
                // as the separator.
                AddChildNode(node, "gamma_z", $"{dValue:F8}");
            }
            catch(Exception eTmp) {
                throw RxException.Create("Error adding depth gamma", "Jalrono.Net.RayViewData.cpp", "Jalrono::Net::RayViewData::AddDepthGamma", 103, eTmp, new object[0]);
            }
        }

        /// <summary>
        /// Returns the intern Jpeg quality value
        /// </summary>
        public int JpegQuality {
            get {
                return m_iJpegQuality;
            }
            set {
                m_iJpegQuality = value;
            }
        }
    }
}
