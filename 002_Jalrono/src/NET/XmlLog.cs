/*
 * Maps a log stored as XML. XmlLog wraps a "log" element holding a description and log_event
 * children, and keeps one XmlLogEvent wrapper on its first event. Each event stores day, month,
 * year, hour, minute, second, success, name, description, command and result as child element
 * text, read and written through the XmlDataBase accessors. XmlLog's hooks keep the event wrapper
 * in step: a new document is passed on, a new selection reselects the first event, and creation
 * adds one event stamped with the current time. CopyDataTo copies values between wrappers whose
 * elements already have these child nodes.
 */
using System;

namespace Jalrono.NET
{
	#region dataStructures
	//----------------------
	// XmlLogEvent
	//----------------------
	public class XmlLogEvent : XmlDataBase
	{
		#region fields
		//---------
		// STATIC
		//---------
		protected static string	sm_sRootName = "log_event";
		#endregion

		#region construction/destruction
		//-------------------------
		// XmlLogEvent
		//-------------------------
		public XmlLogEvent()
		{
			// The name comes from the static field; new elements get this name, and the base
			// selectors look for it.
			m_sRootName = string.Copy(sm_sRootName);
			m_xmlRoot = null;
		}
		#endregion

		#region properties
		//-------------------
		// SelectedName
		//-------------------
		public string SelectedName
		{
			get { return GetDataString("name"); }
			set
			{ 
				// Builds a predicate from the value, e.g. "Backup" gives "name='Backup'", and
				// hands it to SelectInstance; a false result throws ExXmlInvalidElement.
				if (!SelectInstance(string.Format("{0}='{1}'", "name", value))) throw new ExXmlInvalidElement();
			}
		}
		//----------------
		// Day
		//----------------
		public int Day
		{
			// The date and time parts are plain integer text, with no range check here.
			get { return GetDataInt32("day"); }
			set { SetDataInt32("day", value); }
		}
		//----------------
		// Month
		//----------------
		public int Month
		{
			get { return GetDataInt32("month"); }
			set { SetDataInt32("month", value); }
		}
		//----------------
		// Year
		//----------------
		public int Year
		{
			get { return GetDataInt32("year"); }
			set { SetDataInt32("year", value); }
		}
		//----------------
		// Hour
		//----------------
		public int Hour
		{
			get { return GetDataInt32("hour"); }
			set { SetDataInt32("hour", value); }
		}
		//----------------
		// Minute
		//----------------
		public int Minute
		{
			get { return GetDataInt32("minute"); }
			set { SetDataInt32("minute", value); }
		}
		//----------------
		// Second
		//----------------
		public int Second
		{
			get { return GetDataInt32("second"); }
			set { SetDataInt32("second", value); }
		}
		//----------------
		// Success
		//----------------
		public bool Success
		{
			// Stored as "true" or "false" and read back through GetDataBool's exact "true" test.
			get { return GetDataBool("success"); }
			set { SetDataBool("success", value); }
		}
		//----------------
		// Name
		//----------------
		public string Name
		{
			get { return GetDataString("name"); }
			set { SetDataString("name", value); }
		}
		//----------------
		// Description
		//----------------
		public string Description
		{
			get { return GetDataString("description"); }
			set { SetDataString("description", value); }
		}
		//----------------
		// command
		//----------------
		public string Command
		{
			get { return GetDataString("command"); }
			set { SetDataString("command", value); }
		}
		//----------------
		// result
		//----------------
		public string Result
		{
			get { return GetDataString("result"); }
			set { SetDataString("result", value); }
		}
		#endregion

		#region methods
		//------------
		// CopyData
		//------------
		public void CopyDataTo(XmlLogEvent xTrg)
		{
			// Both events need a selected element with all eleven children. Each value is parsed
			// and written again, so a source day text of "05" arrives as "5" in the target.
			int nDay = this.GetDataInt32("day");
			xTrg.SetDataInt32("day", nDay);

			int nMonth = this.GetDataInt32("month");
			xTrg.SetDataInt32("month", nMonth);

			int nYear = this.GetDataInt32("year");
			xTrg.SetDataInt32("year", nYear);

			int nHour = this.GetDataInt32("hour");
			xTrg.SetDataInt32("hour", nHour);

			int nMinute = this.GetDataInt32("minute");
			xTrg.SetDataInt32("minute", nMinute);

			int nSecond = this.GetDataInt32("second");
			xTrg.SetDataInt32("second", nSecond);

			bool bSuccess = this.GetDataBool("success");
			xTrg.SetDataBool("success", bSuccess);

			string sName = this.GetDataString("name");
			xTrg.SetDataString("name", sName);

			string sDescription = this.GetDataString("description");
			xTrg.SetDataString("description", sDescription);

			string sCommand = this.GetDataString("command");
			xTrg.SetDataString("command", sCommand);

			string sResult = this.GetDataString("result");
			xTrg.SetDataString("result", sResult);
		}
		//------------------
		// OnNewInstance
		//------------------
		protected override XmlDataBase OnNewInstance()
		{
			return new XmlLogEvent();
		}
		//--------------------
		// OnNewRootSelected
		//--------------------
		protected override bool OnNewRootSelected()
		{
			// An event owns no nested wrappers, so a new selection needs no follow-up.
			return true;
		}
		//----------
		// OnCreate
		//----------
		protected override bool OnCreate()
		{
			// Adds the eleven children in a fixed order with defaults, so every accessor finds its
			// node; the four text fields start empty.
			AddChildNode(m_xmlRoot, "day", "1");
			AddChildNode(m_xmlRoot, "month", "1");
			AddChildNode(m_xmlRoot, "year", "2012");
			AddChildNode(m_xmlRoot, "hour", "12");
			AddChildNode(m_xmlRoot, "minute", "0");
			AddChildNode(m_xmlRoot, "second", "0");
			AddChildNode(m_xmlRoot, "success", "false");
			AddChildNode(m_xmlRoot, "name", "");
			AddChildNode(m_xmlRoot, "description", "");
			AddChildNode(m_xmlRoot, "command", "");
			AddChildNode(m_xmlRoot, "result", "");

			return true;
		}
		#endregion
	};
	#endregion


	#region classDefinitions
	//----------------------
	// XmlLog
	//----------------------
	public class XmlLog : XmlDataBase
	{
		#region fields
		//---------
		// STATIC
		//---------
		protected static string	sm_sRootName = "log";
		//--------
		// MEMBER
		//--------
		// data
		private XmlLogEvent	m_xEvent;
		#endregion

		#region construction/destruction
		//-------------------------
		// XmlLog
		//-------------------------
		public XmlLog()
		{
			m_sRootName = string.Copy(sm_sRootName);
			m_xmlRoot = null;
			// The log's only event wrapper; it has no document or selection until OnNewDocument
			// and OnNewRootSelected bind it.
			m_xEvent = new XmlLogEvent();
		}
		#endregion

		#region properties
		//----------------
		// Event
		//----------------
		public XmlLogEvent Event
		{
			get { return m_xEvent; }
			// A replacement wrapper is neither bound to the document nor reselected here; that
			// happens on the next Document assignment or selection of the log.
			set { m_xEvent = value; }
		}
		//----------------
		// Description
		//----------------
		public string Description
		{
			get { return GetDataString("description"); }
			set { SetDataString("description", value); }
		}
		#endregion

		#region methods
		//------------
		// CopyData
		//------------
		public void CopyDataTo(XmlLog xTrg)
		{
			// Copies the description and then only the first event's fields; no events are added
			// to or removed from the target.
			string sDescription = GetDataString("description");
			xTrg.SetDataString("description", sDescription);

			m_xEvent.CopyDataTo(xTrg.m_xEvent);
		}
		//------------------
		// OnNewInstance
		//------------------
		protected override XmlDataBase OnNewInstance()
		{
			return new XmlLog();
		}
		//------------------
		// OnNewDocument
		//------------------
		protected override void OnNewDocument()
		{
			XmlLogEvent xEvent = m_xEvent;
			// Goes through the event's Document setter, so the event also runs its own
			// OnNewDocument.
			xEvent.Document = m_xmlDoc;
		}
		//--------------------
		// OnNewRootSelected
		//--------------------
		protected override bool OnNewRootSelected()
		{
			// A cleared log clears the event through its SelectedIndex setter. Otherwise the first
			// log_event child becomes the event's selection, and true is returned whatever that
			// selection gives.
			if (m_xmlRoot == null) m_xEvent.SelectedIndex = -1;
			else m_xEvent.SelectInParent(m_xmlRoot);

			return true;
		}
		//----------
		// OnCreate
		//----------
		protected override bool OnCreate()
		{
			// The description comes first, so a new log holds its description followed by its
			// first log_event.
			AddChildNode(m_xmlRoot, "description", "");

			// add child
			m_xEvent.CreateInParent(m_xmlRoot);

			// set creation date
			DateTime dt = DateTime.Now;
			// The event setters here need the children that the event's own OnCreate added during
			// CreateInParent, so this must come after it. DateTime.Now passes local time to
			// SetDateTime.
			m_xEvent.SetDateTime(dt);

			// fill with some default data
			m_xEvent.Name = "Log Created";
			m_xEvent.Description = "";
			m_xEvent.Command = "";
			m_xEvent.Result = "";
			m_xEvent.Success = true;

			return true;
		}
		#endregion
	};
	#endregion
}
