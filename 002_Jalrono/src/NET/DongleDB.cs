/*
 * Keeps a dongle-and-licence database as an in-memory XML document: the root holds dongle
 * elements, and each dongle holds licence children. Callers work through a cursor made of a
 * selected dongle and a selected licence. New or Load sets up the document. SelectID, SelectIdx or
 * Add then choose a dongle and refresh its licence list, and the two Select methods also pick the
 * licence with the highest id. SelectLicID, SelectLicIdx or AddLic change the selected licence.
 * The typed properties read and write attributes or child elements of the current dongle or
 * licence, and the licence properties throw NoLicenceSelected, ElementNotAvailable or
 * AttributeNotAvailable instead of returning null. Save writes the document to the remembered file
 * name or to a string, while Load reports its failures through GetLastError rather than throwing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Jalrono.NET
{
	public partial class DongleDB
	{
		/// <summary>
		/// File path used by the parameterless Save; set by New and by a successful Load, and left
		/// unchanged when Load fails.
		/// </summary>
		protected string m_sFilename;

		/// <summary>
		/// Short message from the last failed Load, handed out and cleared by GetLastError; an
		/// empty string means no error is pending.
		/// </summary>
		protected string m_sError;
		protected string m_sErrorDetail;

		/// <summary>
		/// The document and its root element; every dongle lookup starts from the root.
		/// </summary>
		protected XmlDocument m_xmlDoc;
		protected XmlElement m_xmlRoot;

		/// <summary>
		/// The dongle children of the root, queried again after each Add or Remove so that Count
		/// and SelectIdx see the change.
		/// </summary>
		protected XmlNodeList m_xmlDngList;
		/// <summary>
		/// The selected dongle element, or null; the licence methods and the dongle properties work
		/// on it.
		/// </summary>
		protected XmlNode m_xmlDng;

		/// <summary>
		/// The licence children of the selected dongle; SelectLicIdx indexes into this list and
		/// SelectLicLast scans it.
		/// </summary>
		protected XmlNodeList m_xmlLicList;
		/// <summary>
		/// The selected licence element, or null; the licence properties read and write beneath it.
		/// </summary>
		protected XmlNode m_xmlLic;

		public DongleDB()
		{
			m_xmlDoc = null;
			m_xmlRoot = null;

			m_xmlDngList = null;
			m_xmlDng = null;

			m_xmlLicList = null;
			m_xmlLic = null;

			m_sFilename = "";
			m_sError = "";
			m_sErrorDetail = "";
		}

		/// <summary>
		/// Starts an empty database in memory with a versioned root and no dongles, and remembers
		/// the file name for a later Save. Nothing is written to disk and the result is always
		/// true. Count stays 0 because the dongle list is left null until Add queries it.
		/// </summary>
		public bool New(string sFilename)
		{
			XmlAttribute xmlAttr;

			m_sFilename = sFilename;

			m_xmlDoc = new XmlDocument();
			m_xmlRoot = m_xmlDoc.CreateElement("DorbemexDongleDB");

			xmlAttr = m_xmlDoc.CreateAttribute("version");
			xmlAttr.InnerText = "1.0";
			m_xmlRoot.Attributes.Append(xmlAttr);

			m_xmlDoc.AppendChild(m_xmlRoot);

			m_xmlDngList = null;
			m_xmlDng = null;

			m_xmlLicList = null;
			m_xmlLic = null;

			return true;
		}

		/// <summary>
		/// Parses the database from the string sXML rather than a file; sFilename is only
		/// remembered for a later parameterless Save. On any exception it records a message for
		/// GetLastError and returns false.
		/// </summary>
		public bool Load(string sFilename, string sXML)
		{
			StringReader sr = new StringReader(sXML);

			m_xmlDoc = new XmlDocument();
			// A null resolver stops the parser from fetching external resources, such as DTDs
			// referenced by the document.
			m_xmlDoc.XmlResolver = null;
			try
			{
				m_xmlDoc.Load(sr);
				// Stored only after parsing succeeds, so a failed load keeps the previous file
				// name.
				m_sFilename = sFilename;
			}
			catch (XmlException xex)
			{
				m_sError = "Dongle database is corrupted.";
				m_sErrorDetail = xex.Message;
				return false;
			}
			catch (DirectoryNotFoundException direx)
			{
				m_sError = "Dongle database could not be found.";
				m_sErrorDetail = direx.Message;
				return false;
			}
			catch (UnauthorizedAccessException noauseex)
			{
				m_sError = "Unable to access dongle database.";
				m_sErrorDetail = noauseex.Message;
				return false;
			}
			catch (FileNotFoundException fnfex)
			{
				m_sError = "Dongle database could not be found.";
				m_sErrorDetail = fnfex.Message;
				return false;
			}
			catch (System.Security.SecurityException secex)
			{
				m_sError = "Access to dongle database not allowed.";
				m_sErrorDetail = secex.Message;
				return false;
			}
			catch (Exception ex)
			{
				m_sError = "Error loading dongle databae.";
				m_sErrorDetail = ex.Message;
				return false;
			}

			// After loading, the dongle list is rebuilt and every selection is cleared, so callers
			// must select a dongle before using the licence methods or properties.
			m_xmlRoot = m_xmlDoc.DocumentElement;

			m_xmlDngList = m_xmlRoot.SelectNodes("dongle");
			m_xmlDng = null;

			m_xmlLicList = null;
			m_xmlLic = null;

			return true;
		}

		/// <summary>
		/// Same as the string overload but reads the file sFilename directly. The catch blocks map
		/// file-system failures to short messages, and the general Exception handler comes last so
		/// the specific handlers are reached first.
		/// </summary>
		public bool Load(string sFilename)
		{
			m_xmlDoc = new XmlDocument();
			m_xmlDoc.XmlResolver = null;
			try
			{
				m_xmlDoc.Load(sFilename);
				m_sFilename = sFilename;
			}
			catch (XmlException xex)
			{
				m_sError = "Dongle database is corrupted.";
				m_sErrorDetail = xex.Message;
				return false;
			}
			catch (DirectoryNotFoundException direx)
			{
				m_sError = "Dongle database could not be found.";
				m_sErrorDetail = direx.Message;
				return false;
			}
			catch (UnauthorizedAccessException noauseex)
			{
				m_sError = "Unable to access dongle database.";
				m_sErrorDetail = noauseex.Message;
				return false;
			}
			catch (FileNotFoundException fnfex)
			{
				m_sError = "Dongle database could not be found.";
				m_sErrorDetail = fnfex.Message;
				return false;
			}
			catch (System.Security.SecurityException secex)
			{
				m_sError = "Access to dongle database not allowed.";
				m_sErrorDetail = secex.Message;
				return false;
			}
			catch (Exception ex)
			{
				m_sError = "Error loading dongle databae.";
				m_sErrorDetail = ex.Message;
				return false;
			}

			m_xmlRoot = m_xmlDoc.DocumentElement;

			m_xmlDngList = m_xmlRoot.SelectNodes("dongle");
			m_xmlDng = null;

			m_xmlLicList = null;
			m_xmlLic = null;

			return true;
		}

		/// <summary>
		/// Serializes the whole document into sXML. sXML is emptied first, so it stays empty when
		/// there is no document and false is returned.
		/// </summary>
		public bool Save(ref string sXML)
		{
			sXML = "";

			if (m_xmlDoc == null)
				return false;

			StringWriter sw = new StringWriter();
			m_xmlDoc.Save(sw);
			sXML = sw.ToString();

			return true;
		}

		/// <summary>
		/// Writes the document to the file name given to New or Load; unlike Load, this method does
		/// not catch exceptions from writing, so they reach the caller.
		/// </summary>
		public bool Save()
		{
			if (m_xmlDoc == null)
				return false;

			m_xmlDoc.Save(m_sFilename);

			return true;
		}

		/// <summary>
		/// Selects the dongle whose id attribute equals iID, then selects its highest-id licence
		/// through SelectLicLast. If no dongle matches, the dongle, the licence list and the
		/// licence selection are all cleared and false is returned.
		/// </summary>
		public bool SelectID(uint iID)
		{
			if (m_xmlRoot == null)
				return false;

			XmlNode xmlNode;
			// Example: iID 42 gives the XPath dongle[@id="42"], which matches only direct children
			// of the root.
			string sPath = String.Format("dongle[@id=\"{0}\"]", iID);
			xmlNode = m_xmlRoot.SelectSingleNode(sPath);
			if (xmlNode != null)
			{
				m_xmlDng = xmlNode;

				m_xmlLicList = xmlNode.SelectNodes("licence");
				// The return value is ignored, so a dongle without licences is still selected,
				// just with no licence.
				SelectLicLast();

				return true;
			}

			m_xmlDng = null;
			m_xmlLicList = null;
			m_xmlLic = null;

			return false;
		}

		/// <summary>
		/// Selects by 0-based position in the dongle list. Example: with 3 dongles, indexes 0 to 2
		/// succeed, while 3 or -1 clear the selection and return false.
		/// </summary>
		public bool SelectIdx(int iIdx)
		{
			if (m_xmlRoot == null)
			{
				m_xmlDng = null;
				m_xmlLicList = null;
				m_xmlLic = null;

				return false;
			}

			if (iIdx >= 0 && iIdx < m_xmlDngList.Count)
			{
				XmlNode xmlDng = m_xmlDngList[iIdx];
				m_xmlDng = xmlDng;

				m_xmlLicList = xmlDng.SelectNodes("licence");
				SelectLicLast();

				return true;
			}

			m_xmlDng = null;
			m_xmlLicList = null;
			m_xmlLic = null;

			return false;
		}

		/// <summary>
		/// Looks up a licence by id only among the children of the selected dongle. A miss clears
		/// the licence selection but keeps the dongle and the licence list.
		/// </summary>
		public bool SelectLicID(long iID)
		{
			if (m_xmlDng == null)
				return false;

			XmlNode xmlNode;
			string sPath = String.Format("licence[@id=\"{0}\"]", iID);
			xmlNode = m_xmlDng.SelectSingleNode(sPath);
			if (xmlNode != null)
			{
				m_xmlLic = xmlNode;
				return true;
			}

			m_xmlLic = null;

			return false;
		}

		/// <summary>
		/// Selects a licence by 0-based position in m_xmlLicList. An out-of-range index clears the
		/// licence list as well as the licence, so LicenceCount reads 0 until a dongle is selected
		/// again.
		/// </summary>
		public bool SelectLicIdx(int iIdx)
		{
			if (m_xmlDng == null)
			{
				m_xmlLicList = null;
				m_xmlLic = null;

				return false;
			}

			if (iIdx >= 0 && iIdx < m_xmlLicList.Count)
			{
				m_xmlLic = m_xmlLicList[iIdx];
				return true;
			}

			m_xmlLicList = null;
			m_xmlLic = null;

			return false;
		}

		/// <summary>
		/// Selects the licence with the largest numeric id, not the last one in document order. Ids
		/// are compared as 64-bit numbers, so 10 beats 9. Returns false and leaves m_xmlLic
		/// unchanged when there is no list or the list is empty.
		/// </summary>
		public bool SelectLicLast()
		{
			if (m_xmlLicList == null)
				return false;

			int iCount = m_xmlLicList.Count;
			if (iCount == 0)
				return false;

			int iSel = 0;

			long iMaxID2 = Convert.ToInt64(m_xmlLicList[0].Attributes.GetNamedItem("id").InnerText);

			int n = 1;
			while (n < iCount)
			{
				long iID2 = Convert.ToInt64(m_xmlLicList[n].Attributes.GetNamedItem("id").InnerText);
				// The strict greater-than keeps the earliest element on ties. Example: ids 3, 7,
				// 7, 5 select index 1.
				if (iID2 > iMaxID2)
				{
					iSel = n;
					iMaxID2 = iID2;
				}

				++n;
			}

			m_xmlLic = m_xmlLicList[iSel];

			return true;
		}

		/// <summary>
		/// Creates a dongle with the given id and type Unknown, and selects it. If a dongle with
		/// that id already exists, it is only selected and true is returned, so a second dongle
		/// with the same id is never created.
		/// </summary>
		public bool Add(int iID)
		{
			if (m_xmlRoot == null)
				return false;

			string s;
			XmlNode xmlNode;
			s = String.Format("dongle[@id=\"{0}\"]", iID);
			xmlNode = m_xmlRoot.SelectSingleNode(s);
			if (xmlNode != null)
			{
				m_xmlDng = xmlNode;
				return true;
			}

			xmlNode = m_xmlDoc.CreateElement("dongle");
			if (xmlNode == null)
				return false;
			m_xmlRoot.AppendChild(xmlNode);

			{
				int iTest = iID;
				AddAttribute(xmlNode, "id", iTest.ToString());
			}

			AddAttribute(xmlNode, "type", "Unknown");

			m_xmlDng = xmlNode;
			// Queried again so the new dongle shows up in Count and SelectIdx.
			m_xmlDngList = m_xmlRoot.SelectNodes("dongle");

			// A new dongle has no licences, so this list is empty and no licence is selected.
			m_xmlLicList = m_xmlDng.SelectNodes("licence");
			m_xmlLic = null;

			return true;
		}

		/// <summary>
		/// Adds a licence with id iID under the selected dongle, fills it with a default skeleton
		/// and selects it. If a licence with that id already exists, it is selected instead and
		/// true is returned. A dongle must be selected, otherwise false.
		/// </summary>
		public bool AddLic(long iID)
		{
			if (m_xmlDng == null)
				return false;

			XmlNode xmlNode;
			XmlNode xmlPar;

			XmlNode xmlFeat, xmlVM;
			XmlAttribute ax;

			string sVal;
			string sAtt;
			string sTag;

			string s;
			s = String.Format("licence[@id=\"{0}\"]", iID);
			xmlNode = m_xmlDng.SelectSingleNode(s);
			if (xmlNode != null)
			{
				m_xmlLic = xmlNode;
				return true;
			}

			sTag = "licence";
			xmlPar = m_xmlDng;
			xmlNode = m_xmlDoc.CreateElement(sTag);
			xmlPar.AppendChild(xmlNode);
			{
				long lTest = iID;
				sVal = lTest.ToString();
				sAtt = "id";
				ax = m_xmlDoc.CreateAttribute(sAtt);
				ax.InnerText = sVal;
				xmlNode.Attributes.Append(ax);
			}
			// From here on xmlPar is the new licence, so the elements below become its children.
			xmlPar = xmlNode;

			// The skeleton creates exactly the elements that the licence properties look up. A
			// property whose element is missing throws ElementNotAvailable, so the names here and
			// in the properties must stay in step.
			sVal = "0";
			sTag = "product_id";
			xmlNode = m_xmlDoc.CreateElement(sTag);
			xmlNode.InnerText = sVal;
			xmlPar.AppendChild(xmlNode);

			sVal = "0";
			sTag = "dorbemex_sn";
			xmlNode = m_xmlDoc.CreateElement(sTag);
			xmlNode.InnerText = sVal;
			xmlPar.AppendChild(xmlNode);

			sVal = "0";
			sTag = "feature";
			xmlFeat = m_xmlDoc.CreateElement(sTag);
			xmlFeat.InnerText = sVal;
			xmlPar.AppendChild(xmlFeat);
			// Feature0 and Feature1 find their element by this idx attribute, through GetLicEl.
			AddAttribute(xmlFeat, "idx", "0");

			sVal = "0";
			sTag = "feature";
			xmlFeat = m_xmlDoc.CreateElement(sTag);
			xmlFeat.InnerText = sVal;
			xmlPar.AppendChild(xmlFeat);
			AddAttribute(xmlFeat, "idx", "1");

			sTag = "version_max";
			xmlVM = m_xmlDoc.CreateElement(sTag);
			xmlPar.AppendChild(xmlVM);
			AddChildNode(xmlVM, "major", "0");
			AddChildNode(xmlVM, "minor", "0");

			xmlNode = AddChildNode(xmlPar, "issue");
			AddChildNode(xmlNode, "day", "1");
			AddChildNode(xmlNode, "month", "1");
			AddChildNode(xmlNode, "year", "2000");

			xmlNode = AddChildNode(xmlPar, "vendor");
			AddChildNode(xmlNode, "name", "Dorbemex GmbH");

			xmlNode = AddChildNode(xmlPar, "customer");
			AddChildNode(xmlNode, "name", "Unknown");

			// The licence list is queried again so LicenceCount and SelectLicIdx include the new
			// licence.
			m_xmlLic = xmlPar;
			m_xmlLicList = m_xmlDng.SelectNodes("licence");

			return true;
		}

		/// <summary>
		/// Deletes the selected dongle from the document and clears the dongle selection. Returns
		/// false when there is no root or no dongle is selected. The change reaches disk only
		/// through Save.
		/// </summary>
		public bool Remove()
		{
			XmlNode xmlDngRem;
			if (m_xmlRoot != null)
			{
				xmlDngRem = m_xmlDng;
				if (xmlDngRem != null)
				{
					m_xmlRoot.RemoveChild(xmlDngRem);
					m_xmlDngList = m_xmlRoot.SelectNodes("dongle");
					m_xmlDng = null;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Deletes the selected licence from the selected dongle and queries the licence list
		/// again; both a dongle and a licence must be selected, otherwise false.
		/// </summary>
		public bool RemoveLic()
		{
			if (m_xmlDng != null)
			{
				XmlNode xmlLicRem = m_xmlLic;
				if (xmlLicRem != null)
				{
					m_xmlDng.RemoveChild(xmlLicRem);
					m_xmlLicList = m_xmlDng.SelectNodes("licence");
					m_xmlLic = null;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Checks for a dongle id without changing any selection, unlike Add and SelectID.
		/// </summary>
		public bool Exists(int iID)
		{
			if (m_xmlRoot == null)
				return false;

			string s = String.Format("dongle[@id=\"{0}\"]", iID);
			return m_xmlRoot.SelectSingleNode(s) != null;
		}

		/// <summary>
		/// Hands out the pending error from a failed Load and clears it, so a second call returns
		/// false until another failure occurs.
		/// </summary>
		public bool GetLastError(ref string sError, ref string sDetail)
		{
			sError = "";
			sDetail = "";
			if (m_sError.Length == 0)
				return false;

			sError = m_sError;
			sDetail = m_sErrorDetail;
			m_sError = "";
			m_sErrorDetail = "";

			return true;
		}

		/// <summary>
		/// True once New or Load has created a document object.
		/// </summary>
		public bool IsOK
		{
			get
			{
				return m_xmlDoc != null;
			}
		}

		/// <summary>
		/// Refers only to the dongle; a licence may or may not also be selected.
		/// </summary>
		public bool HasSelection
		{
			get
			{
				return m_xmlDng != null;
			}
		}

		public int Count
		{
			get
			{
				if (m_xmlDngList == null)
					return 0;

				return m_xmlDngList.Count;
			}
		}

		public int LicenceCount
		{
			get
			{
				if (m_xmlLicList == null)
					return 0;

				return m_xmlLicList.Count;
			}
		}

		/// <summary>
		/// Reads the id attribute of the selected dongle as an unsigned number; a dongle without
		/// the attribute throws AttributeNotAvailable.
		/// </summary>
		public uint ID
		{
			get
			{
				XmlNode xmlNode;

				string sName = "id";
				xmlNode = m_xmlDng.Attributes.GetNamedItem(sName);
				if (xmlNode == null)
					throw new AttributeNotAvailable();
				return ConvertToUInt32(xmlNode.InnerText);
			}
		}

		/// <summary>
		/// Reads the id attribute of the selected licence as a 64-bit number; a missing attribute
		/// throws AttributeNotAvailable.
		/// </summary>
		public long LicenceID
		{
			get
			{
				XmlNode xmlNode;

				string sName = "id";
				xmlNode = m_xmlLic.Attributes.GetNamedItem(sName);
				if (xmlNode == null)
					throw new AttributeNotAvailable();
				return ConvertToInt64(xmlNode.InnerText);
			}
		}

		/// <summary>
		/// Reads and writes the product_id child of the selected licence. Both accessors throw
		/// NoLicenceSelected when no licence is selected and ElementNotAvailable when the element
		/// is missing. The setter only replaces the text and never creates the element.
		/// </summary>
		public uint ProductID
		{
			get
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				string sName;
				sName = "product_id";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();
				return ConvertToUInt32(xmlNode.InnerText);
			}
			set
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				uint iVal = value;
				string sName;
				sName = "product_id";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();
				xmlNode.InnerText = iVal.ToString();
			}
		}

		/// <summary>
		/// Same pattern as ProductID, applied to the dorbemex_sn element.
		/// </summary>
		public uint DorbemexSN
		{
			get
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				string sName;
				sName = "dorbemex_sn";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();
				return ConvertToUInt32(xmlNode.InnerText);
			}
			set
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				uint iVal = value;
				string sName;
				sName = "dorbemex_sn";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();
				xmlNode.InnerText = iVal.ToString();
			}
		}

		/// <summary>
		/// Reads and writes the type attribute of the dongle. The setter needs the attribute to
		/// exist already, and Add creates it.
		/// </summary>
		public string Type
		{
			get
			{
				XmlNode xmlNode;

				string sName = "type";
				xmlNode = m_xmlDng.Attributes.GetNamedItem(sName);
				if (xmlNode == null)
					throw new AttributeNotAvailable();
				return xmlNode.InnerText;
			}
			set
			{
				XmlNode xmlNode;

				string sName = "type";
				xmlNode = m_xmlDng.Attributes.GetNamedItem(sName);
				if (xmlNode == null)
					throw new AttributeNotAvailable();
				xmlNode.InnerText = value;
			}
		}

		/// <summary>
		/// Finds the feature element whose idx attribute is 0 through GetLicEl, which supplies the
		/// licence and element checks.
		/// </summary>
		public uint Feature0
		{
			get
			{
				XmlNode xmlNode;

				xmlNode = GetLicEl("feature", "idx", "0");
				return ConvertToUInt32(xmlNode.InnerText);
			}
			set
			{
				XmlNode xmlNode;

				uint iVal = value;
				xmlNode = GetLicEl("feature", "idx", "0");
				xmlNode.InnerText = iVal.ToString();
			}
		}

		/// <summary>
		/// Same as Feature0 with idx 1; the two features are told apart by the attribute, not by
		/// document order.
		/// </summary>
		public uint Feature1
		{
			get
			{
				XmlNode xmlNode;

				xmlNode = GetLicEl("feature", "idx", "1");
				return ConvertToUInt32(xmlNode.InnerText);
			}
			set
			{
				XmlNode xmlNode;

				uint iVal = value;
				xmlNode = GetLicEl("feature", "idx", "1");
				xmlNode.InnerText = iVal.ToString();
			}
		}

		/// <summary>
		/// The XPath version_max/major goes through the wrapper element and is relative to the
		/// selected licence.
		/// </summary>
		public int MaxVerMajor
		{
			get
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				string sName;
				sName = "version_max/major";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();

				return ConvertToInt32(xmlNode.InnerText);
			}
			set
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				int iVal = value;
				string sName;
				sName = "version_max/major";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();
				xmlNode.InnerText = iVal.ToString();
			}
		}

		public int MaxVerMinor
		{
			get
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				string sName;
				sName = "version_max/minor";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();

				return ConvertToInt32(xmlNode.InnerText);
			}
			set
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				int iVal = value;
				string sName;
				sName = "version_max/minor";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();
				xmlNode.InnerText = iVal.ToString();
			}
		}

		/// <summary>
		/// The parts of the issue date are stored as three separate elements, with no check that
		/// they form a valid date; for example, setting IssueMonth to 13 simply writes 13.
		/// </summary>
		public int IssueDay
		{
			get
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				string sName;
				sName = "issue/day";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();

				return ConvertToInt32(xmlNode.InnerText);
			}
			set
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				int iVal = value;
				string sName;
				sName = "issue/day";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();
				xmlNode.InnerText = iVal.ToString();
			}
		}

		public int IssueMonth
		{
			get
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				string sName;
				sName = "issue/month";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();

				return ConvertToInt32(xmlNode.InnerText);
			}
			set
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				int iVal = value;
				string sName;
				sName = "issue/month";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();
				xmlNode.InnerText = iVal.ToString();
			}
		}

		public int IssueYear
		{
			get
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				string sName;
				sName = "issue/year";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();

				return ConvertToInt32(xmlNode.InnerText);
			}
			set
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				int iVal = value;
				string sName;
				sName = "issue/year";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();
				xmlNode.InnerText = iVal.ToString();
			}
		}

		/// <summary>
		/// The value is stored as element text, so the document escapes XML special characters such
		/// as &amp; and &lt; when it saves.
		/// </summary>
		public string VendorName
		{
			get
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				string sName;
				sName = "vendor/name";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();

				return xmlNode.InnerText;
			}
			set
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				string sName;
				sName = "vendor/name";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();
				xmlNode.InnerText = value;
			}
		}

		/// <summary>
		/// Same pattern as VendorName, applied to customer/name.
		/// </summary>
		public string CustomerName
		{
			get
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				string sName;
				sName = "customer/name";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();

				return xmlNode.InnerText;
			}
			set
			{
				XmlNode xmlNode;
				XmlNode xmlParent;

				string sName;
				sName = "customer/name";

				xmlParent = m_xmlLic;
				if (xmlParent == null)
					throw new NoLicenceSelected();

				xmlNode = xmlParent.SelectSingleNode(sName);
				if (xmlNode == null)
					throw new ElementNotAvailable();
				xmlNode.InnerText = value;
			}
		}

		/// <summary>
		/// Creates an element owned by m_xmlDoc, so a document must exist before these helpers are
		/// used.
		/// </summary>
		protected XmlNode AddChildNode(XmlNode xmlParent, string sName, string sInnerText)
		{
			XmlNode xmlNode = m_xmlDoc.CreateElement(sName);
			xmlNode.InnerText = sInnerText;

			xmlParent.AppendChild(xmlNode);

			return xmlNode;
		}

		/// <summary>
		/// Variant that creates an empty element, used for wrappers such as issue, vendor and
		/// customer.
		/// </summary>
		protected XmlNode AddChildNode(XmlNode xmlParent, string sName)
		{
			XmlNode xmlNode = m_xmlDoc.CreateElement(sName);

			xmlParent.AppendChild(xmlNode);

			return xmlNode;
		}

		/// <summary>
		/// Returns the element that was passed in, not the new attribute.
		/// </summary>
		protected XmlNode AddAttribute(XmlNode xmlNode, string sName, string sInnerText)
		{
			XmlAttribute xmlAttr = m_xmlDoc.CreateAttribute(sName);
			xmlAttr.InnerText = sInnerText;
			xmlNode.Attributes.Append(xmlAttr);

			return xmlNode;
		}

		protected XmlNode GetDngEl(string sName, string sAttribute, string sAttrValue)
		{
			if (m_xmlDng == null)
				throw new NoDongleSelected();

			XmlNode xmlNode;
			string a = String.Format("{0}[@{1}=\"{2}\"]", sName, sAttribute, sAttrValue);
			xmlNode = m_xmlDng.SelectSingleNode(a);
			if (xmlNode == null)
				throw new ElementNotAvailable();

			return xmlNode;
		}

		/// <summary>
		/// sName may be a relative path such as issue/day.
		/// </summary>
		protected XmlNode GetDngEl(string sName)
		{
			XmlNode xmlNode;
			XmlNode xmlParent;

			xmlParent = m_xmlDng;
			if (xmlParent == null)
				throw new NoDongleSelected();

			xmlNode = xmlParent.SelectSingleNode(sName);
			if (xmlNode == null)
				throw new ElementNotAvailable();

			return xmlNode;
		}

		/// <summary>
		/// Licence counterpart of GetDngEl, used by Feature0 and Feature1.
		/// </summary>
		protected XmlNode GetLicEl(string sName, string sAttribute, string sAttrValue)
		{
			if (m_xmlLic == null)
				throw new NoLicenceSelected();

			XmlNode xmlNode;
			string a = String.Format("{0}[@{1}=\"{2}\"]", sName, sAttribute, sAttrValue);
			xmlNode = m_xmlLic.SelectSingleNode(a);
			if (xmlNode == null)
				throw new ElementNotAvailable();

			return xmlNode;
		}

		protected XmlNode GetLicEl(string sName)
		{
			XmlNode xmlNode;
			XmlNode xmlParent;

			xmlParent = m_xmlLic;
			if (xmlParent == null)
				throw new NoLicenceSelected();

			xmlNode = xmlParent.SelectSingleNode(sName);
			if (xmlNode == null)
				throw new ElementNotAvailable();

			return xmlNode;
		}

		/// <summary>
		/// Throws AttributeNotAvailable for a missing attribute instead of returning null.
		/// </summary>
		protected XmlNode GetAttribute(XmlNode xmlEl, string sName)
		{
			XmlNode xmlAttr = xmlEl.Attributes.GetNamedItem(sName);
			if (xmlAttr == null)
				throw new AttributeNotAvailable();
			return xmlAttr;
		}
	}
}
