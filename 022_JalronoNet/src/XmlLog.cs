/*
 * Manages a log element, named "log" by default, that holds a description and one XmlLogEvent. The
 * event shares the log's document and follows its root selection. Creating the log adds an empty
 * description and an event stamped with the current local time and named "Log Created".
 */
using System;

namespace Jalrono.Net
{
	public class XmlLog: XmlDataBase
	{
		#region Private Members

		XmlLogEvent				m_xEvent;
		#endregion

		#region Public Methods

		public XmlLog()
		{
			m_sRootName					= System.String.Copy( sm_sRootName );
			m_xmlRoot						= null;
			m_xEvent		= new XmlLogEvent();
		}
		public XmlLogEvent Event
		{
			get{ return m_xEvent; }
			set{ m_xEvent = value; }
		}
		public string Description
		{
			get{ return GetDataString( "description" ); }
			set { SetDataString( "description", value ); }
		}
		public void CopyDataTo( XmlLog xTrg )
		{
			System.String sDesc = GetDataString( "description" );
			xTrg.SetDataString( "description", sDesc );
			// Only the description and the event data are copied, into the target's existing event
			// object.
			m_xEvent.CopyDataTo(xTrg.m_xEvent);
		}
		#endregion

		#region Overwritten Virutals

		protected override XmlDataBase OnNewInstance()
		{
			return new XmlLog();
		}

		protected internal override void OnNewDocument()
		{
			XmlLogEvent	xle = m_xEvent;
			// The event is given this log's document so its own create and select calls work on
			// the same XmlDocument.
			xle.m_xmlDoc	= m_xmlDoc;
			xle.OnNewDocument();
		}

		protected override void OnNewRootSelected()
		{
			// With no root, the event's index is set to -1 rather than searching under a null
			// parent.
			if ( m_xmlRoot == null )
			{
				m_xEvent.SelectedIndex = -1;
			}
			else
			{
				m_xEvent.SelectInParent( m_xmlRoot );
			}
		}

		protected override void OnCreate()
		{
			AddChildNode( m_xmlRoot, "description", "" );
			m_xEvent.CreateInParent( m_xmlRoot );
			System.DateTime dtNow = System.DateTime.Now;
			m_xEvent.SetDateTime( dtNow );
			m_xEvent.SetDataString( "name", "Log Created" );
			m_xEvent.SetDataString( "description", "" );
			m_xEvent.SetDataString( "command", "" );
			m_xEvent.SetDataString( "result", "" );
			m_xEvent.SetDataBool( "success", true );
		}
		#endregion

		#region Class Members

		protected static System.String sm_sRootName = "log";
		#endregion
	}
}
