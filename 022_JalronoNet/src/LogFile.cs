/*
 * Ties an XML file whose root element is "rx_log" at version "1.0" to one XmlLog. When
 * XmlFileBase.New or Load has set up the document and root, the log builds new content under that
 * root or selects the existing content.
 */
namespace Jalrono.Net
{
	public class LogFile: XmlFileBase
	{
		#region Public Methods

		public LogFile()
		{
			// set defaults
			m_sRootName		= "rx_log";
			m_sFileID		= "RxLogData";
			m_sVersion		= "1.0";

			m_xLog			= new XmlLog();
		}

		public XmlLog Log
		{
			get { return m_xLog; }
		}
		#endregion

		#region Overwritten Virtuals

		protected override void OnDocNew()
		{
			try
			{
				// The log gets the shared document before it works on the root element.
				m_xLog.Document = m_xmlDoc;
				m_xLog.CreateInParent( m_xmlRoot );
			}
			catch( RxException xRx )
			{
				throw RxException.Create( "Error creating Log File ", "Jalrono.Net.LogFile.cpp", "Jalrono::Net::LogFile::OnDocNew", 32, xRx, new object[0] );
			}
		}

		protected override void OnDocLoaded()
		{
			try
			{
				m_xLog.Document = m_xmlDoc;
				m_xLog.SelectInParent( m_xmlRoot );
			}
			catch( RxException xRx )
			{
				throw RxException.Create( "Error loading Log File ", "Jalrono.Net.LogFile.cpp", "Jalrono::Net::LogFile::OnDocLoaded", 46, xRx, new object[0] );
			}
		}

		protected override void OnDocSaving()
		{
			// nothing to do
		}
		#endregion

		#region Private Members

		private XmlLog		m_xLog;
		#endregion
	}
}
