/*
 * Base for XML-backed files. New builds a document whose root element carries a "version"
 * attribute, Load reads a file and finds its root element by name, and Save writes the document
 * out. Derived classes set the root name, ID and version in their constructors. They also override
 * the OnDocNew, OnDocLoaded and OnDocSaving hooks, which run once the document and root exist or
 * just before writing. Errors are wrapped in RxException, and a failed Load leaves both IsValid
 * and HasRoot false.
 */
using System;
using System.Xml;

namespace Jalrono.Net
{
	public class XmlFileBase
	{

		#region Public Methods

		public bool IsValid
		{
			get{ return m_xmlDoc != null; }
		}
		public bool HasRoot
		{
			get{ return m_xmlRoot != null; }
		}
		public System.String RootName
		{
			get{ return m_sRootName; }
		}
		public System.String FileID
		{
			get{ return m_sFileID; }
		}
		public System.String Version
		{
			get{ return m_sVersion; }
		}
		public void New()
		{
			try
			{
				m_xmlDoc		= new XmlDocument();
				m_xmlRoot		= m_xmlDoc.CreateElement( m_sRootName );
				XmlAttribute	xmlAttrVersion = m_xmlDoc.CreateAttribute( "version" );
				xmlAttrVersion.InnerText = m_sVersion;
				m_xmlRoot.Attributes.Append( xmlAttrVersion );
				m_xmlDoc.AppendChild( m_xmlRoot );
			}
			catch( System.Exception xGen )
			{
				throw RxException.Create( "Error on initializing XML Document", "Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::New", 64, xGen, new object[0] );
			}

			// Only an RxException from the hook clears the document and root before rethrowing;
			// other exception types propagate and leave them set.
			try
			{
				OnDocNew();
			}
			catch( RxException xRx )
			{
				m_xmlDoc	= null;
				m_xmlRoot	= null;
				throw RxException.Create( "Error Initializing XML Document", "Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::New", 74, xRx, new object[0] );
			}
		}
		public void Load( System.String sFilename )
		{		
			try
			{
				m_xmlDoc		= new XmlDocument();
				m_xmlDoc.Load( sFilename );
				// The bare root name used as an XPath matches the document element only if it has
				// that name. The cast is needed because SelectSingleNode returns XmlNode.
				XmlElement xmlRootTemp = (XmlElement)(m_xmlDoc.SelectSingleNode( m_sRootName ));
				m_xmlRoot		= xmlRootTemp;
				// m_xmlRoot is already null at this point; both fields are cleared when this
				// throw is caught below.
				if ( xmlRootTemp == null )
				{
					throw RxException.CreateFirst( "Invalid XML Element", "Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::Load", 167, new object[0] );
				}
			}
			catch( System.Exception xGen )
			{
				m_xmlDoc	= null;
				m_xmlRoot	= null;
				throw RxException.Create( "Error loading XML document", "Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::Load", 172, xGen, new object[0] );
			}
			
			// OnDocLoaded runs only after the root was found, and any exception from it clears
			// both fields.
			try
			{
				OnDocLoaded();
			}
			catch( System.Exception xGen )
			{
				m_xmlDoc	= null;
				m_xmlRoot	= null;
				throw RxException.Create( "Error loading XML document", "Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::Load", 183, xGen, new object[0] );
			}
		}
		public void Save( System.String sFilename )
		{
			try
			{
				// Save fails here, before the hook or any file write, when no New or Load has
				// succeeded.
				if ( m_xmlDoc == null )
				{
					throw RxException.CreateFirst( "Invalid XML Document", "Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::Save", 194, new object[0] );
				}

				// Here your document is still valid and all temp data
				// should be saved to the document. Later it is just
				// saving the document and that's it.

				OnDocSaving();

				m_xmlDoc.Save( sFilename );
			}
			catch( System.Exception xGen )
			{
				throw RxException.Create( "Error saving XML document", "Jalrono.Net.XmlFileBase.cpp", "Jalrono::Net::XmlFileBase::Save", 202, xGen, new object[0] );
			}
		}
		#endregion

		#region Overwritten Virtuals

		protected virtual void OnDocNew()
		{
		}

		protected virtual void OnDocLoaded()
		{
		}

		protected virtual void OnDocSaving()
		{
		}
		#endregion

		#region Protected Members

		protected XmlDocument		m_xmlDoc;
		protected XmlElement		m_xmlRoot;
		/// <summary>
		/// Derived constructors set these. New uses m_sRootName and m_sVersion, Load matches
		/// m_sRootName, and m_sFileID is only exposed through FileID.
		/// </summary>
		protected System.String		m_sRootName;
		protected System.String		m_sFileID;
		protected System.String	m_sVersion;
		#endregion
	}
}
