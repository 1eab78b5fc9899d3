/*
 * Wraps an XML document whose root element is "rx_log" and attaches one XmlLog section under that
 * root. The base class calls OnDocNew after New builds the root and OnDocLoaded after Load finds
 * it. Both hand the document to m_xLog, which then creates or selects its own "log" element inside
 * the root. Saving adds nothing beyond the base class.
 */
using System.IO;

namespace Jalrono.Net
{
	public class LogFile : XmlFileBase
	{
		private XmlLog m_xLog;

		public LogFile()
		{
			m_sRootName = "rx_log";
			m_sFileID = "RxLogData";
			m_sVersion = "1.0";
			m_xLog = new XmlLog();
		}

		///////////////////////////
		/// Public Properties
		///////////////////////////
		public XmlLog Log { get { return m_xLog; } }

		protected override void OnDocNew()
		{
			try
			{
				// The log section is given the document first so that the element it creates or
				// selects belongs to this document.
				m_xLog.Document = m_xmlDoc;
				m_xLog.CreateInParent(m_xmlRoot);
				
			}
			catch (RxException ex)
			{
				throw RxException.Create("Error creating Log File ", 
					"Jalrono.Net.LogFile.cpp", "Jalrono::Net::LogFile::OnDocNew", 32, ex);
			}
		}

		protected override void OnDocLoaded()
		{
			try
			{
				m_xLog.Document = m_xmlDoc;
				m_xLog.SelectInParent(m_xmlRoot);
			}
			catch (RxException ex)
			{
				throw RxException.Create("Error loading Log File ", 
					"Jalrono.Net.LogFile.cpp", "Jalrono::Net::LogFile::OnDocLoaded", 46, ex);
			}
		}

		protected override void OnDocSaving()
		{
			;
		}
	}
}
