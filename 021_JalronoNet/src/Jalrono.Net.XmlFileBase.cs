/*
 * Base for XML-backed files. Derived constructors set the root name, file ID and version. New
 * builds a document with that root and a version attribute, Load reads a file and requires the
 * root element, and Save writes the document out. Each method runs a virtual hook after the base
 * work (OnDocNew, OnDocLoaded or OnDocSaving) so derived classes can attach their own sections.
 * When the hook fails in New or Load, the document and root are set back to null, so IsValid and
 * HasRoot then report false.
 */
using System;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;

namespace Jalrono.Net
{
	public class XmlFileBase
	{
	
		#region Properties

		/// <summary>
		/// Stays null until New or Load succeeds; IsValid and Save depend on it.
		/// </summary>
		protected XmlDocument m_xmlDoc;
		protected XmlElement  m_xmlRoot;

		/// <summary>
		/// New and Load read these three values, so derived constructors assign them before either
		/// method is called.
		/// </summary>
		protected String m_sRootName;
		protected String m_sFileID;
		protected String m_sVersion;

		public Boolean IsValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return (m_xmlDoc != null); }
		}

		public Boolean HasRoot
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return (m_xmlRoot != null); }
		}

		public String RootName
		{
			get { return m_sRootName; }
		}

		public String FileID
		{
			get { return m_sFileID; }
		}

		public String Version
		{
			get { return m_sVersion; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Initializes an empty xml file with a specific root.
		/// </summary>
		public void New()
		{
			try
			{
				XmlAttribute attr;

				m_xmlDoc = new XmlDocument();
			
				// The version attribute is added to the root before the root is appended as the
				// document element.
				m_xmlRoot = m_xmlDoc.CreateElement(m_sRootName);
				attr = m_xmlDoc.CreateAttribute("version");
				attr.InnerText = m_sVersion;
				m_xmlRoot.Attributes.Append(attr);
				m_xmlDoc.AppendChild(m_xmlRoot);
			}
			catch (Exception ex)
			{
				throw RxException.Create("Error on initializing XML Document",
					"Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::New", 64, ex);
			}
			// Only an RxException from the hook is caught here; any other exception type
			// propagates unwrapped and leaves the document assigned.
			try
			{
				OnDocNew();
			}
			catch (RxException ex)
			{
				// Cleared before rethrowing so that a half-initialized document is not reported as
				// valid.
				m_xmlDoc = null;
				m_xmlRoot = null;
				throw RxException.Create("Error Initializing XML Document",
					"Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::New", 74, ex);
			}

		}

		/// <summary>
		/// Loads an xml document from file into memory.
		/// </summary>
		/// <param name="sFilename">Full path and filename of the document to load</param>
		public void Load(String sFilename)
		{
			try
			{
				m_xmlDoc = new XmlDocument();
				m_xmlDoc.Load(sFilename);

				// The XPath is evaluated from the document node, so it matches only a top-level
				// element with this name; a file whose root is named differently yields null.
				XmlElement xRoot = (XmlElement)m_xmlDoc.SelectSingleNode(m_sRootName);
				m_xmlRoot = xRoot;
				// This exception is caught by the catch block below and wrapped a second time.
				if ( xRoot == null )
					throw RxException.CreateFirst("Invalid XML Element", "Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::Load", 167);
			}
			catch (Exception ex)
			{
				// The previous document has already been replaced at this point, so any load
				// failure leaves no document at all.
				m_xmlDoc = null;
				m_xmlRoot = null;
				throw RxException.Create("Error loading XML document", 
					"Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::Load", 172, ex);
			}

			try
			{
				// Unlike New, this catches every exception type from the hook.
				OnDocLoaded();
			}
			catch (Exception ex)
			{
				m_xmlDoc = null;
				m_xmlRoot = null;
				throw RxException.Create("Error loading XML document", 
					"Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::Load", 183, ex);
			}
		}

		/// <summary>
		/// Save the current document to a file.
		/// </summary>
		/// <param name="sFilename">Full path and filename for the document to save</param>
		public void Save(String sFilename)
		{
			try
			{
				// Calling Save before a successful New or Load ends up here and is reported as a
				// save error.
				if ( m_xmlDoc == null ) 
					throw RxException.CreateFirst("Invalid XML Document", "Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::Save", 194);
	
				// The hook runs before writing so a derived class can update the tree that gets
				// saved.
				OnDocSaving();
				m_xmlDoc.Save(sFilename);
			}
			catch (Exception ex)
			{
				throw RxException.Create("Error saving XML document", "Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::Save", 202, ex);
			}
		}

		#endregion

		/// <summary>
		/// The default hooks do nothing, so a subclass overrides only the ones it needs.
		/// </summary>
		protected virtual void OnDocNew()
		{
		}

		protected virtual void OnDocLoaded()
		{
		}

		protected virtual void OnDocSaving()
		{
		}

	}

}
