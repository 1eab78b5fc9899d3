/*
 * Holds view data as an XML document kept in fields of XmlDataBase. New creates a root
 * "RayViewData" with version "1.0". AddDepthGamma adds a gamma value through the base class's
 * AddChildNode. Save writes the document as ASCII text compressed with gzip. The JPEG quality
 * setting is stored here with a default of 100.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Xml;
using System.Text;

namespace Jalrono.NET
{
    public class RayViewData : XmlDataBase
    {
        private int m_iJpegQuality;

        // Constructor
        public RayViewData() 
        {
            m_iJpegQuality = 100;
        }

        // Public function To Create Empty (Default) XML Document
        [return: MarshalAs(UnmanagedType.U1)]
        public bool New()
        {
            m_xmlDoc = new XmlDocument();

            // Create the root element.
            m_xmlRoot = m_xmlDoc.CreateElement("RayViewData");
            XmlAttribute theVersion = m_xmlDoc.CreateAttribute("version");
            theVersion.InnerText = "1.0";
            m_xmlRoot.Attributes.Append(theVersion);

            m_xmlDoc.AppendChild(m_xmlRoot);

            return true;
        }

        // Public function to save the raw view data
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Save(System.String sFilename)
        {
            // Returns false when New has not run. The XML is turned into a string and ASCII bytes
            // before the try, so only file creation and compression failures become a false
            // result.
            if (m_xmlDoc != null)
            {
                StringWriter strWriter = new StringWriter();
                m_xmlDoc.Save(strWriter);
                String strMsg = strWriter.ToString();
                ASCIIEncoding ascii = new ASCIIEncoding();
                byte[] buf = ascii.GetBytes(strMsg);
                try
                {
                    FileStream fs = File.Create(sFilename, 1024 * 8, FileOptions.None);
                    // The gzip stream must be closed before the result counts as written, because
                    // closing it writes the last compressed block and trailer to the file stream.
                    GZipStream compressionStream = new GZipStream(fs, CompressionMode.Compress);
                    compressionStream.Write(buf, 0, buf.Length);
                    compressionStream.Close();
                    fs.Close();
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        // Public function to add depth gamma
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AddDepthGamma(double dValue)
        {
            XmlNode parent = null;
            if (m_xmlDoc != null)
            {
                parent = AddChildNode(m_xmlRoot, "depth_view");
                // Formats with eight decimals using the current culture; for example, 2.2 gives
                // "2.20000000" where that culture uses a point.
                AddChildNode(parent, "gamma_z", String.Format("{0:F8}", dValue));

            }
            else
                return false;

            return true;
        }

        //! get the jpeg quality
        public int JpegQuality
        {
            get
            {
                return m_iJpegQuality;
            }
            set
            {
                m_iJpegQuality = value;
            }
        }

    }
}
