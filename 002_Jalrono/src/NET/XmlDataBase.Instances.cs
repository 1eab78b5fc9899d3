/*
 * Moves the database's current root element to a sibling chosen by an XPath predicate, and writes
 * a DateTime as six separate integer fields.
 */
using System;
using System.Xml;

namespace Jalrono.NET
{
	public partial class XmlDataBase
	{
		//----------------
		// SelectInstance
		//----------------
		public bool SelectInstance(string sFindString)
		{
			if (m_xmlRoot == null || m_xmlRoot.ParentNode == null) return false;
			// The predicate is inserted as written into one XPath step that is searched under the
			// root's parent, e.g. root name "cam" and "@id='3'" give "cam[@id='3']".
			XmlElement xmlNode = m_xmlRoot.ParentNode.SelectSingleNode(string.Format("{0}[{1}]", m_sRootName, sFindString)) as XmlElement;
			if (xmlNode == null) return false;
			// The root changes only on a match; the result then comes from OnNewRootSelected.
			m_xmlRoot = xmlNode;
			return OnNewRootSelected();
		}
		//----------------
		// SetDateTime
		//----------------
		public void SetDateTime(DateTime dtValue)
		{
			SetDataInt32("day", dtValue.Day);
			SetDataInt32("month", dtValue.Month);
			SetDataInt32("year", dtValue.Year);
			SetDataInt32("hour", dtValue.Hour);
			SetDataInt32("minute", dtValue.Minute);
			SetDataInt32("second", dtValue.Second);
		}
	}
}
