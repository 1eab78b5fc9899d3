/*
 * Manages a whole XML file whose document element is named m_sRootName. New builds an empty
 * document carrying a version attribute, Load reads one from disk and looks for that element, and
 * Save writes it back. Each step calls a virtual hook (OnDocNew, OnDocLoaded, OnDocSaving) whose
 * false result undoes New or Load, or cancels Save. LogFile sets the names and, in its hooks,
 * binds an XmlLog wrapper to the document. It then creates or selects the log element under the
 * document element.
 */
using System;
using System.Xml;

namespace Jalrono.NET
{
	#region classDefinitions
	//----------------
	// XmlFileBase
	//----------------
	public class XmlFileBase
	{
		#region fields
		//--------
		// MEMBER
		//--------
		protected XmlDocument	m_xmlDoc;
		protected XmlElement	m_xmlRoot;
		protected string		m_sRootName;
		protected string		m_sFileID;
		protected string		m_sVersion;
		#endregion

		
		#region properties
		//----------------
		// IsValid
		//----------------
		public bool IsValid
		{
			get { return (m_xmlDoc != null); }
		}
		//----------------
		// HasRoot
		//----------------
		public bool HasRoot
		{
			get { return (m_xmlRoot != null); }
		}
		//----------------
		// RootName
		//----------------
		public string RootName
		{
			get { return m_sRootName; }
		}
		//----------------
		// FileID
		//----------------
		public string FileID
		{
			get { return m_sFileID; }
		}
		//----------------
		// Version
		//----------------
		public string Version
		{
			get { return m_sVersion; }
		}
		#endregion

		#region methods
		//-----
		// New
		//-----
		public bool New()
		{
			// create doc
			m_xmlDoc = new XmlDocument();
			// m_sRootName must already be set by the subclass constructor, since it names the
			// document element.
			m_xmlRoot = m_xmlDoc.CreateElement(m_sRootName);

			// add version attribute
			XmlAttribute xmlAtt = m_xmlDoc.CreateAttribute("version");
			xmlAtt.InnerText = m_sVersion;
			m_xmlRoot.Attributes.Append(xmlAtt);

			// insert into doc
			m_xmlDoc.AppendChild(m_xmlRoot);

			// post process
			if (!OnDocNew())
			{
				// reset
				m_xmlDoc = null;
				m_xmlRoot = null;

				return false;
			}

			return true;
		}
		//--------
		// Load
		//--------
		public bool Load(string sFilename)
		{
			// The previous document is replaced before loading, so a failed load leaves the object
			// without the old content and without a document.
			m_xmlDoc = new XmlDocument();
			try
			{
				m_xmlDoc.Load(sFilename);
			}
			catch(Exception)
			{
				m_xmlDoc = null;
				return false;
			}

			// get root
			XmlElement xmlElement = (XmlElement)m_xmlDoc.SelectSingleNode(m_sRootName);
			m_xmlRoot = xmlElement;
			if (xmlElement == null)
			{
				m_xmlDoc = null;
				return false;
			}
			
			// post process
			if (!OnDocLoaded())
			{
				// reset
				m_xmlDoc = null;
				m_xmlRoot = null;

				return false;
			}

			return true;
		}
		//--------
		// Save
		//--------
		public bool Save(string sFilename)
		{
			if (m_xmlDoc == null) return false;

			// post process
			if (!OnDocSaving())
			{
				return false;
			}

			try
			{
				m_xmlDoc.Save(sFilename);
			}
			catch(Exception)
			{
				return false;
			}

			return true;
		}
		//--------------
		// OnDocNew
		//--------------
		protected virtual bool OnDocNew()
		{
			return true;
		}
		//--------------
		// OnDocLoaded
		//--------------
		protected virtual bool OnDocLoaded()
		{
			return true;
		}
		//--------------
		// OnDocSaving
		//--------------
		protected virtual bool OnDocSaving()
		{
			return true;
		}
		#endregion
	};
	#endregion

	#region dataStructures
	//----------------
	// LogFile
	//----------------
	public class LogFile : XmlFileBase
	{
		#region fields
		//--------
		// MEMBER
		//--------
		private XmlLog m_xLog;
		#endregion

		#region construction/destruction
		//----------------
		// LogFile
		//----------------
		public LogFile()
		{
			// These values define the file: a document element "rx_log" with a version attribute
			// of "1.0".
			m_sRootName = "rx_log";
			m_sFileID = "RxLogData";
			m_sVersion = "1.0";
			m_xLog = new XmlLog();
		}
		#endregion
		
		#region properties
		//----------------
		// Log
		//----------------
		public XmlLog Log
		{
			get { return m_xLog; }
		}
		#endregion

		#region methods
		//-------------
		// OnDocNew
		//-------------
		protected override bool OnDocNew()
		{
			// set doc
			m_xLog.Document = m_xmlDoc;

			// create log
			m_xLog.CreateInParent(m_xmlRoot);

			// The log wrapper got the document before CreateInParent, which throws without one;
			// the new log element then holds a description and a first event.
			return true;
		}
		//-------------
		// OnDocLoaded
		//-------------
		protected override bool OnDocLoaded()
		{
			// Binding the document also binds the nested event wrapper through OnNewDocument.
			// Selecting the first "log" child of the document element then selects its first event
			// as well.
			m_xLog.Document = m_xmlDoc;
			m_xLog.SelectInParent(m_xmlRoot);

			return true;
		}
		//-------------
		// OnDocSaving
		//-------------
		protected override bool OnDocSaving()
		{
			return true;
		}
		#endregion
	};
	#endregion
}
