/*
 * Wraps one selected XML element of a shared XmlDocument as a typed record. m_sRootName names the
 * element, and all same-named siblings under its parent form a list of instances. A subclass sets
 * m_sRootName and assigns Document. It then either creates its element under a parent
 * (CreateInParent, which runs OnCreate to add default children) or selects an existing one (the
 * Select methods, which run OnNewRootSelected). The protected Get and Set helpers read and write
 * the text of nodes found by XPath relative to the selected element. OnNewDocument and
 * OnNewRootSelected let a wrapper pass the document and the selection on to nested wrappers it
 * owns.
 */
using System;
using System.Drawing;
using System.Xml;

namespace Jalrono.NET
{
	#region dataStructures
	//----------------
	// XmlDataBase
	//----------------
	public partial class XmlDataBase
	{
		#region fields
		/// <summary>
		/// Number format with "." as decimal separator, used only by the Single, Double and SizeF
		/// accessors, so the text of a value such as 1.5 does not depend on the current culture.
		/// </summary>
		protected System.Globalization.NumberFormatInfo m_xNFI;
		//---------
		// member
		//---------
		protected XmlDocument		m_xmlDoc;
		protected XmlElement		m_xmlRoot;
		/// <summary>
		/// Element name of this record: the relative XPath for finding siblings, the name given to
		/// new elements, and the name an element must have to be accepted by SelectAsElement.
		/// </summary>
		protected string			m_sRootName;
		/// <summary>
		/// Position last found by the SelectedIndex getter, with -1 meaning none; only that getter
		/// writes it, and the Select methods leave it as it was.
		/// </summary>
		protected int				m_iSelectedIndex;
		#endregion

		#region construction / destruction
		//-------------------------
		// XmlDataBase
		//-------------------------
		public XmlDataBase()
		{
			// Starts with no document and no selection; m_sRootName stays null until a subclass
			// constructor sets it.
			m_xmlDoc = null;
			m_xmlRoot = null;
			m_iSelectedIndex = -1;
			m_xNFI = new System.Globalization.NumberFormatInfo();
			m_xNFI.NumberDecimalSeparator = ".";
		}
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
		// Document
		//----------------
		public XmlDocument Document
		{
			get { return m_xmlDoc; }
			// Assigning runs OnNewDocument so nested wrappers can receive the same document; the
			// current selection is kept as it is.
			set { m_xmlDoc = value; OnNewDocument(); }
		}

		#endregion

		#region methods
		//----------------
		// Count
		//----------------
		public int Count
		{
			get
			{
				// Counts the current element together with its same-named siblings, e.g. a parent
				// holding three log_event children gives 3 for any of them; an element with no
				// selection or no parent throws.
				if (m_xmlRoot == null) throw new ExXmlInvalidElement();

				XmlNode xmlParent = m_xmlRoot.ParentNode;
				if (xmlParent == null) throw new ExXmlInvalidElement();

				XmlNodeList xmlNodeList = xmlParent.SelectNodes(m_sRootName);
				if (xmlNodeList == null)  throw new ExXmlInvalidElement();

				return xmlNodeList.Count;
			}
		}
		//----------------
		// SelectedIndex
		//----------------
		public int SelectedIndex
		{
			get
			{
				// Finds the position of the current element among its same-named siblings by
				// reference, e.g. for the third of three the loop stops at i = 2 and returns 2.
				if (m_xmlRoot == null) throw new ExXmlInvalidElement();

				XmlNode xmlParent = m_xmlRoot.ParentNode;
				if (xmlParent == null) throw new ExXmlInvalidElement();

				XmlNodeList xmlNodeList = xmlParent.SelectNodes(m_sRootName);
				if (xmlNodeList == null) throw new ExXmlInvalidElement();

				// obtain count
				int iCount = xmlNodeList.Count;

				// loop until we have found matching instance
				int i = 0;
				if (i < iCount)
				{
					do
					{
						if (xmlNodeList[i] == m_xmlRoot)
						{
							m_iSelectedIndex = i;
							break;
						}
						i++;
					}while(i < iCount);
				}

				// if there is no matching instance
				if (i == iCount)
				{
					// no items selected
					m_iSelectedIndex = -1;
				}

				// When no sibling matches, including the case where both i and iCount are 0, the
				// cached index is -1 here.
				return m_iSelectedIndex;
			}
			set
			{
				// A negative value drops the selection instead of throwing; OnNewRootSelected
				// still runs, so a subclass can clear what it derived from the old selection.
				if (value < 0) m_xmlRoot = null;
				else
				{
					if (m_xmlRoot == null || m_xmlRoot.ParentNode == null) throw new ExXmlInvalidElement();
					XmlNodeList xmlNodeList = m_xmlRoot.ParentNode.SelectNodes(m_sRootName);
					// Valid values are 0 to Count - 1, counted among the siblings of the current
					// element, so an existing selection is needed to move to another index.
					if (xmlNodeList == null || value >= xmlNodeList.Count) throw new ExXmlInvalidElement();
					m_xmlRoot = (XmlElement)xmlNodeList[value];
				}
				OnNewRootSelected();
			}
		}
		//-------------------
		// GetElementList
		//-------------------
		public XmlDataBase[] GetElementList()
		{
			// Builds one new wrapper per same-named sibling, in document order, including one for
			// the current element.
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();

			XmlNode xmlParent = m_xmlRoot.ParentNode;
			if (xmlParent == null) throw new ExXmlInvalidElement();

			XmlNodeList xmlNodeList = xmlParent.SelectNodes(m_sRootName);
			if (xmlNodeList == null) throw new ExXmlInvalidElement();

			// create output
			int iCount = xmlNodeList.Count;
			XmlDataBase[] oResult = new XmlDataBase[iCount];

			if (xmlNodeList.Count == 0) return oResult;

			//----------
			// loop
			//----------
			int i = 0;
			if (i < iCount)
			{
				do
				{
					// OnNewInstance gives the subclass type, so each entry has the same fields and
					// hooks. The document is set and OnNewDocument called before selecting, so
					// nested wrappers share the document before OnNewRootSelected runs.
					oResult[i] = this.OnNewInstance();
					oResult[i].m_xmlDoc = m_xmlDoc;
					oResult[i].OnNewDocument();
					oResult[i].SelectAsElement((XmlElement)xmlNodeList[i]);
					i++;
				}while(i < iCount);
			}

			return oResult;
		}
		//----------------
		// CreateChild
		//----------------
		public bool CreateChild(XmlDataBase xmlElement)
		{
			// The child wrapper is bound to this document, and its new element is appended as the
			// last child of the current element. The result is whatever the child's OnCreate
			// returns.
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();
			if (xmlElement == null) return false;

			// assign doc
			xmlElement.m_xmlDoc = m_xmlDoc;
			xmlElement.OnNewDocument();
			
			// create element
			return xmlElement.CreateInParent(m_xmlRoot);
		}
		//----------------
		// RemoveChild
		//----------------
		public bool RemoveChild(XmlDataBase xmlElement)
		{
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();
			
			// A null wrapper, or an element that is not a direct child of the current element,
			// makes this throw, which is reported as false.
			try
			{
				m_xmlRoot.RemoveChild(xmlElement.m_xmlRoot);
			}
			catch(Exception)
			{
				return false;
			}

			// reset element
			xmlElement.m_xmlRoot.RemoveAll();
			xmlElement.m_xmlRoot = null;
			xmlElement.m_xmlDoc= null;

			return true;
		}
		//-------------------
		// CreateInParent
		//-------------------
		public bool CreateInParent(XmlDataBase xmlParent)
		{
			// Appends under the other wrapper's current element; that wrapper needs a selection.
			return CreateInParent(xmlParent.m_xmlRoot);
		}
		//-------------------
		// CreateInParent
		//-------------------
		public bool CreateInParent(XmlNode xmlParent)
		{
			// Appends a new element named m_sRootName as the last child of xmlParent and makes it
			// the current selection. OnCreate then adds its default children. Without a document
			// this throws ExXmlInvalidDocument before anything is appended.
			string sRootName = m_sRootName;
			XmlDocument xDoc = m_xmlDoc;
			if (xDoc == null) throw new ExXmlInvalidDocument();

			XmlElement xmlChild = xDoc.CreateElement(sRootName);
			xmlParent.AppendChild(xmlChild);
			m_xmlRoot = xmlChild;
			if (xmlChild == null) return false;

			return OnCreate();
		}

		//----------------
		// SelectAsElement
		//----------------
		public bool SelectAsElement(XmlNode xmlPathRoot, string sXPath)
		{
			// The XPath is evaluated from xmlPathRoot and the first match is taken. No match, or a
			// null start node, clears the selection and still runs the hook, whose result is
			// returned. A match with another element name returns false, keeping the old selection
			// and skipping the hook.
			if (xmlPathRoot != null)
			{
				// get node
				XmlNode xmlNode = xmlPathRoot.SelectSingleNode(sXPath);
				if (xmlNode == null)
				{
					m_xmlRoot = null;
				}
				else
				{
					// parse node
					XmlElement xmlElement = (XmlElement)xmlNode;
					if (xmlElement.Name != m_sRootName) return false;

					// assign as new root
					m_xmlRoot = xmlElement;
				}
			}
			else
			{
				m_xmlRoot = null;
			}

			// setup new root
			return OnNewRootSelected();
		}
		//----------------
		// SelectAsElement
		//----------------
		public bool SelectAsElement(XmlElement xNode)
		{
			// The element is accepted only if its name equals m_sRootName; a null element clears
			// the selection and still runs the hook.
			if (xNode != null)
			{
				// assign as new root
				if (xNode.Name != m_sRootName) return false;
				m_xmlRoot = xNode;
			}
			else
			{
				m_xmlRoot = null;
			}

			// setup new root
			return OnNewRootSelected();
		}
		//----------------
		// SelectInParent
		//----------------
		public bool SelectInParent(XmlNode xmlPathRoot, string sParentXPath)
		{
			// The path is the parent path plus the root name, e.g. "rx_log" and "log" give
			// "rx_log/log", so the first match already has the right name. No match clears the
			// selection and still runs the hook.
			if (xmlPathRoot != null)
			{
				// get node
				XmlNode xmlNode = xmlPathRoot.SelectSingleNode(string.Format("{0}/{1}", sParentXPath, m_sRootName));
				if (xmlNode == null)
				{
					m_xmlRoot = null;
				}
				else
				{
					m_xmlRoot = (XmlElement)xmlNode;
				}
			}
			else
			{
				m_xmlRoot = null;
			}

			// setup new root
			return OnNewRootSelected();
		}
		//----------------
		// SelectInParent
		//----------------
		public bool SelectInParent(XmlNode xmlParent)
		{
			// Takes the first direct child named m_sRootName. Unlike the path overload, no match
			// returns false and leaves the old selection without running the hook; only a null
			// parent clears.
			if (xmlParent != null)
			{
				// get node
				XmlNode xmlNode = xmlParent.SelectSingleNode(m_sRootName);
				if (xmlNode == null)
				{
					return false;
				}

				m_xmlRoot = (XmlElement)xmlNode;
			}
			else
			{
				m_xmlRoot = null;
			}

			// setup new root
			return OnNewRootSelected();
		}
		//----------------
		// SelectInParent
		//----------------
		public bool SelectInParent(XmlDataBase xmlParent)
		{
			// Uses the other wrapper's current element as parent; if that wrapper has none, this
			// selection is cleared.
			return SelectInParent(xmlParent.m_xmlRoot);
		}
		//----------------
		// AddInstance
		//----------------
		public bool AddInstance()
		{
			// Appends a new sibling after the existing ones and moves this wrapper onto it, so
			// afterwards SelectedIndex is Count - 1; an element without a parent returns false.
			if(m_xmlRoot == null) throw new ExXmlInvalidElement();

			// get parent
			XmlNode xmlParent = m_xmlRoot.ParentNode;
			if (xmlParent == null) return false;

			// create new in parent
			return CreateInParent(xmlParent);
		}
		//----------------
		// RemoveInstance
		//----------------
		public bool RemoveInstance()
		{
			if(m_xmlRoot == null) throw new ExXmlInvalidElement();

			// get parent
			XmlNode xmlParent = m_xmlRoot.ParentNode;
			if (xmlParent == null) return false;
			
			// A failed removal returns false with the selection unchanged.
			try
			{
				// remove child
				xmlParent.RemoveChild(m_xmlRoot);
			}
			catch(Exception)
			{
				return false;
			}

			// select first for sanity; the removed root has no parent any more, so select through the kept one
			m_xmlRoot = xmlParent.SelectSingleNode(m_sRootName) as XmlElement;
			// Going through the SelectedIndex setter runs OnNewRootSelected, both for the new
			// first sibling and for a cleared selection when none is left.
			this.SelectedIndex = m_xmlRoot != null ? 0 : -1;

			return true;
		}
		//----------------
		// RemoveAllInstances
		//----------------
		public bool RemoveAllInstances()
		{
			if(m_xmlRoot == null) throw new ExXmlInvalidElement();

			XmlNode xmlParent = m_xmlRoot.ParentNode;
			if(xmlParent == null) throw new ExXmlInvalidElement();

			XmlNodeList xmlNodeList = xmlParent.SelectNodes(m_sRootName);
			if(xmlNodeList == null) return true;		// do nothing since there is nothing to remove

			// SelectNodes may read its nodes while the loop runs, so they are taken out first;
			// removing one would otherwise end the walk over its siblings.
			foreach(XmlNode xmlNode in System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<XmlNode>(xmlNodeList)))
			{
				xmlParent.RemoveChild(xmlNode);
			}

			// Afterwards there is no selection, so the data accessors throw until a Select method
			// or CreateInParent sets one.
			this.SelectedIndex = -1;
			return true;
		}
		//------------------
		// OnNewInstance
		//------------------
		protected virtual XmlDataBase OnNewInstance()
		{
			// GetElementList creates its wrappers through this, so a subclass override returns its
			// own type.
			return new XmlDataBase();
		}
		//------------------
		// OnNewDocument
		//------------------
		protected virtual void OnNewDocument()
		{
		}
		//--------------------
		// OnNewRootSelected
		//--------------------
		protected virtual bool OnNewRootSelected()
		{
			// Its result becomes the result of the Select methods; the base class has nothing to
			// update.
			return true;
		}
		//----------
		// OnCreate
		//----------
		protected virtual bool OnCreate()
		{
			// Runs right after a new element has been appended and selected; its result becomes
			// the result of CreateInParent.
			return true;
		}

		//--------------
		// AddChildNode
		//--------------
		protected XmlElement AddChildNode(XmlNode xmlParent, string sName, string sInnerText)
		{
			// Appends the element as the last child; its text goes through InnerText, so markup
			// characters are escaped. A document must be assigned.
			XmlDocument xDoc = m_xmlDoc;
			if (xDoc == null) throw new ExXmlInvalidDocument();

			XmlElement xmlChild = xDoc.CreateElement(sName);
			xmlChild.InnerText = sInnerText;
			xmlParent.AppendChild(xmlChild);

			return xmlChild;
		}
		//--------------
		// AddChildNode
		//--------------
		protected XmlElement AddChildNode(XmlNode xmlParent, string sName)
		{
			XmlDocument xDoc = m_xmlDoc;
			if (xDoc == null) throw new ExXmlInvalidDocument();

			XmlElement xmlChild = xDoc.CreateElement(sName);
			xmlParent.AppendChild(xmlChild);

			return xmlChild;
		}
		//--------------
		// AddAttribute
		//--------------
		protected XmlNode AddAttribute(XmlNode xmlNode, string sName, string sInnerText)
		{
			XmlDocument xDoc = m_xmlDoc;
			if (xDoc == null) throw new ExXmlInvalidDocument();

			// Returns xmlNode itself, not the created attribute.
			XmlAttribute xmlAtt = xDoc.CreateAttribute(sName);
			xmlAtt.InnerText = sInnerText;
			xmlNode.Attributes.Append(xmlAtt);

			return xmlNode;
		}
		//---------------
		// GetDataUnit
		//---------------
		protected EUnit GetDataUnit(string sXPath)
		{
			// The path must match a node under the current element; a missing "unit" attribute
			// passes an empty string to Unit.FromID.
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();

			XmlNode xmlData = m_xmlRoot.SelectSingleNode(sXPath);
			XmlNode xmlAtt = xmlData.Attributes.GetNamedItem("unit");
			string sAtt;
			if (xmlAtt != null) sAtt = xmlAtt.InnerText;
			else sAtt = "";

			return Unit.FromID(sAtt);
		}
		//---------------
		// SetDataUnit
		//---------------
		protected void SetDataUnit(string sXPath, EUnit eValue)
		{
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();
			
			XmlNode xmlData = m_xmlRoot.SelectSingleNode(sXPath);
			XmlNode xmlAtt = xmlData.Attributes.GetNamedItem("unit");
			// Only an existing "unit" attribute is rewritten; a node without one gets none added.
			if (xmlAtt != null ) xmlAtt.InnerText = Unit.ToID(eValue);
		}
		//-----------------
		// GetDataString
		//-----------------
		protected string GetDataString(string sXPath)
		{
			// Returns the text of the first node the path matches under the current element, so
			// the path must match, e.g. "name" reads the name child.
			XmlElement xmlRoot = m_xmlRoot;
			if (xmlRoot == null) throw new ExXmlInvalidElement();

			return xmlRoot.SelectSingleNode(sXPath).InnerText;
		}
		//-----------------
		// SetDataString
		//-----------------
		protected void SetDataString(string sXPath, string sValue)
		{
			XmlElement xmlRoot = m_xmlRoot;
			if (xmlRoot == null) throw new ExXmlInvalidElement();
			
			xmlRoot.SelectSingleNode(sXPath).InnerText = sValue;
		}
		//------------------
		// GetDataInt32
		//------------------
		protected int GetDataInt32(string sXPath)
		{
			XmlElement xmlRoot = m_xmlRoot;
			if (xmlRoot == null) throw new ExXmlInvalidElement();
			
			// Integers are parsed and written with the current culture, unlike the floating-point
			// accessors that use m_xNFI; "12" gives 12, while non-numeric text throws
			// FormatException.
			return Convert.ToInt32(xmlRoot.SelectSingleNode(sXPath).InnerText);
		}
		//------------------
		// SetDataInt32
		//------------------
		protected void SetDataInt32(string sXPath, Int32 dValue)
		{
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();
			
			m_xmlRoot.SelectSingleNode(sXPath).InnerText = dValue.ToString();
		}
		//------------------
		// GetDataUInt32
		//------------------
		protected UInt32 GetDataUInt32(string sXPath)
		{
			XmlElement xmlRoot = m_xmlRoot;
			if (xmlRoot == null) throw new ExXmlInvalidElement();
			
			// Text such as "-1" is out of range here and throws OverflowException.
			return Convert.ToUInt32(xmlRoot.SelectSingleNode(sXPath).InnerText);
		}
		//------------------
		// SetDataUInt32
		//------------------
		protected void SetDataUInt32(string sXPath, UInt32 dValue)
		{
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();
			
			m_xmlRoot.SelectSingleNode(sXPath).InnerText = dValue.ToString();
		}
		//-----------------
		// GetDataBool
		//-----------------
		protected bool GetDataBool(string sXPath)
		{
			XmlElement xmlRoot = m_xmlRoot;
			if (xmlRoot == null) throw new ExXmlInvalidElement();

			// Only the exact text "true" reads as true; "True", "1" or an empty node read as
			// false.
			return xmlRoot.SelectSingleNode(sXPath).InnerText == "true";
		}
		//------------------
		// SetDataBool
		//------------------
		protected void SetDataBool(string sXPath, bool bValue)
		{
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();

			string strValue;
			// Writes lowercase "true" or "false", the only form GetDataBool reads back as true.
			if (bValue) strValue = "true";
			else strValue = "false";

			m_xmlRoot.SelectSingleNode(sXPath).InnerText = strValue;
		}
		//------------------
		// GetDataSingle
		//------------------
		protected float GetDataSingle(string sXPath)
		{
			XmlElement xmlRoot = m_xmlRoot;
			if (xmlRoot == null) throw new ExXmlInvalidElement();

			return Convert.ToSingle(xmlRoot.SelectSingleNode(sXPath).InnerText, m_xNFI);
		}
		//------------------
		// SetDataSingle
		//------------------
		protected void SetDataSingle(string sXPath, float dValue)
		{
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();
			
			// "F7" writes exactly seven decimals with ".", e.g. 1.5f becomes "1.5000000".
			m_xmlRoot.SelectSingleNode(sXPath).InnerText = dValue.ToString("F7", m_xNFI);
		}
		//------------------
		// GetDataDouble
		//------------------
		protected double GetDataDouble(string sXPath)
		{
			XmlElement xmlRoot = m_xmlRoot;
			if (xmlRoot == null) throw new ExXmlInvalidElement();

			return Convert.ToDouble(xmlRoot.SelectSingleNode(sXPath).InnerText, m_xNFI);
		}
		//------------------
		// SetDataDouble
		//------------------
		protected void SetDataDouble(string sXPath, double dValue)
		{
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();
			
			// "F15" writes fifteen decimals, e.g. 0.1 becomes "0.100000000000000".
			m_xmlRoot.SelectSingleNode(sXPath).InnerText = dValue.ToString("F15", m_xNFI);
		}
		//------------------
		// GetDataSize
		//------------------
		protected Size GetDataSize(string sXPathX, string sXPathY)
		{
			XmlElement xmlRoot = m_xmlRoot;
			if (xmlRoot == null) throw new ExXmlInvalidElement();

			Size xSize = new Size();
			// Width and height come from two separate paths, and both must match.
			xSize.Width = Convert.ToInt32(xmlRoot.SelectSingleNode(sXPathX).InnerText);
			xSize.Height = Convert.ToInt32(m_xmlRoot.SelectSingleNode(sXPathY).InnerText);

			return xSize;
		}
		//------------------
		// SetDataSize
		//------------------
		protected void SetDataSize(string sXPathX, string sXPathY, Size xSize)
		{
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();
			
			m_xmlRoot.SelectSingleNode(sXPathX).InnerText = xSize.Width.ToString();
			m_xmlRoot.SelectSingleNode(sXPathY).InnerText = xSize.Height.ToString();
		}
		//------------------
		// GetDataSizeF
		//------------------
		protected SizeF GetDataSizeF(string sXPathX, string sXPathY)
		{
			XmlElement xmlRoot = m_xmlRoot;
			if (xmlRoot == null) throw new ExXmlInvalidElement();

			SizeF xSize = new SizeF();
			xSize.Width = Convert.ToSingle(xmlRoot.SelectSingleNode(sXPathX).InnerText, m_xNFI);
			xSize.Height = Convert.ToSingle(m_xmlRoot.SelectSingleNode(sXPathY).InnerText, m_xNFI);

			return xSize;
		}
		//------------------
		// SetDataSizeF
		//------------------
		protected void SetDataSizeF(string sXPathX, string sXPathY, SizeF xSize)
		{
			if (m_xmlRoot == null) throw new ExXmlInvalidElement();
			
			// Uses the same seven-decimal "." format as SetDataSingle, so GetDataSizeF can read it
			// back with m_xNFI.
			m_xmlRoot.SelectSingleNode(sXPathX).InnerText = xSize.Width.ToString("F7", m_xNFI);
			m_xmlRoot.SelectSingleNode(sXPathY).InnerText = xSize.Height.ToString("F7", m_xNFI);
		}
		#endregion
	};
	#endregion
}
