/*
 * Represents the "log" element: a description child plus one XmlLogEvent section beneath it. When
 * created, it writes an empty description, creates the event element inside its own root and fills
 * it with the current time and a "Log Created" entry marked successful. A new document is passed
 * on to the event, and the event's selected index follows whether this section has a root.
 */
using System;

using Jalrono.Net;

namespace Jalrono.Net
{
	public class XmlLog : XmlDataBase
	{
		#region Constructors
		protected static string sm_sRootName = "log";

		private XmlLogEvent m_xEvent;

		public XmlLog()
		{
			// String.Copy gives each instance its own root name string, separate from the shared
			// static one.
			m_sRootName = String.Copy(sm_sRootName);
			m_xmlRoot = null;
			m_xEvent = new XmlLogEvent();
		}
		#endregion

		public XmlLogEvent Event { get { return m_xEvent; }  set { m_xEvent = value; } }


		public String Description
		{
			get { return GetDataString("description"); } 
			set { SetDataString("description", value); }
		}

		public void CopyDataTo(XmlLog  xTrg)
		{
			String sDescription = GetDataString("description");
			xTrg.SetDataString("description", sDescription);

			// Only the description and the event's fields are copied, and they go into the
			// target's existing event object rather than replacing it.
			m_xEvent.CopyDataTo(xTrg.m_xEvent);
		}


		#region Protected Methods

		protected override XmlDataBase OnNewInstance()
		{
			return new XmlLog();
		}

		/// <summary>
		/// propagated xml document to child items
		/// </summary>
		protected internal override void OnNewDocument()
		{
			// The child event is handed the same document so its nodes are created and read within
			// it.
			XmlLogEvent xEvent = m_xEvent;
			xEvent.m_xmlDoc = m_xmlDoc;
			xEvent.OnNewDocument();
		}

		/// <summary>
		/// Reset instance selection states
		/// </summary>
		protected override void OnNewRootSelected()
		{
			// With no root, the event has nothing selected (-1); otherwise its first instance (0)
			// is selected.
			if (m_xmlRoot == null)
				m_xEvent.SelectedIndex = -1;
			else
				m_xEvent.SelectedIndex = 0;

		}

		protected override void OnCreate()
		{
			// Add log data
			AddChildNode(m_xmlRoot, "description", "");

			// Add Events
			m_xEvent.CreateInParent(m_xmlRoot);

			// Init Event data
			DateTime dtStamp = DateTime.Now;
			// Local time is stored down to whole seconds, and these values overwrite the event's
			// placeholder defaults.
			m_xEvent.SetDateTime(dtStamp);
			m_xEvent.SetDataString("name", "Log Created");
			m_xEvent.SetDataString("description", "");
			m_xEvent.SetDataString("command", "");
			m_xEvent.SetDataString("result", "");
			// Overrides the event's default "false", because the creation entry itself counts as a
			// success.
			m_xEvent.SetDataBool("success", true);
		}

		#endregion
	}
}
