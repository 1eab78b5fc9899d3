/*
 * Models one "log_event" element whose child nodes hold date and time parts, a success flag and
 * four strings; each property reads or writes one child through the base class GetData and SetData
 * helpers. OnCreate adds all eleven children with defaults, and CopyDataTo copies those same
 * eleven values. SetDateTime splits a DateTime into the six integer fields. The SelectedName
 * setter selects an instance by name instead of writing a value.
 */
using System;
using System.Runtime.InteropServices;

using Jalrono.Net;

namespace Jalrono.Net
{
	public class XmlLogEvent : XmlDataBase
	{  
		protected static string sm_sRootName = "log_event";

		public XmlLogEvent()
		{
			m_sRootName = String.Copy(sm_sRootName);
			m_xmlRoot = null;
		}

		/// <summary>
		/// Reading returns the current event's name, but assigning selects the event with that name
		/// rather than renaming it; use Name to change the stored value.
		/// </summary>
		public String SelectedName
		{
			get { return GetDataString("name"); } 
			set {
				// The value is placed between single quotes in the selection condition, so the
				// name must not itself contain a single quote.
				try { SelectInstance("name='" + value + "'"); }
				catch (Exception ex) {
					throw RxException.Create("Error setting property SelectedName",
						"x:\\rxsw_pkg_rxhalcon.3.1\\rxmod\\rxruntime.3.1\\source\\rx.corenet\\Jalrono.Net.XmlLogEvent.h", "Jalrono::Net::XmlLogEvent::SelectedName::set", 23, ex);
				}
			}
		}

		/// <summary>
		/// Day and the other date parts are stored independently without range checks, so a value
		/// such as 13 written to Month is kept as-is.
		/// </summary>
		public int Day
		{
			get { return GetDataInt32("day"); } 
			set { SetDataInt32("day", value); }
		}

		public int Month
		{
			get { return GetDataInt32("month"); } 
			set { SetDataInt32("month", value); }
		}

		public int Year
		{
			get { return GetDataInt32("year"); } 
			set { SetDataInt32("year", value); }
		}

		public int Hour
		{
			get { return GetDataInt32("hour"); } 
			set { SetDataInt32("hour", value); }
		}

		public int Minute
		{
			get { return GetDataInt32("minute"); } 
			set { SetDataInt32("minute", value); }
		}

		public int Second
		{
			get { return GetDataInt32("second"); } 
			set { SetDataInt32("second", value); }
		}

		public Boolean Success
		{
			// MarshalAs U1 marshals the bool as a single byte for interop callers.
			[return : MarshalAs(UnmanagedType.U1)]
			get { return GetDataBool("success"); } 
			[param : MarshalAs(UnmanagedType.U1)]
			set { SetDataBool("success", value); }
		}

		public String Name
		{
			get { return GetDataString("name"); } 
			set { SetDataString("name", value); }
		}

		public String Description
		{
			get { return GetDataString("description"); } 
			set { SetDataString("description", value); }
		}

		public String Command
		{
			get { return GetDataString("command"); } 
			set { SetDataString("command", value); }
		}

		public String Result
		{
			get { return GetDataString("result"); } 
			set { SetDataString("result", value); }
		}

		/// <summary>
		/// Sub-second precision is lost: a time of 14:07:09.500 is stored as hour 14, minute 7 and
		/// second 9.
		/// </summary>
		public void SetDateTime(DateTime dtValue)
		{
			Day = dtValue.Day;
			Month = dtValue.Month;
			Year = dtValue.Year;
			Hour = dtValue.Hour;
			Minute = dtValue.Minute;
			Second = dtValue.Second;
		}

		/// <summary>
		/// Each value is read from this event and written to the target one field at a time,
		/// covering the same eleven children that OnCreate adds.
		/// </summary>
		public void CopyDataTo(XmlLogEvent  xTrg)
		{
			
			Int32 iDay = GetDataInt32("day");
			xTrg.SetDataInt32("day", iDay);

			Int32 iMonth = GetDataInt32("month");
			xTrg.SetDataInt32("month", iMonth);

			Int32 iYear = GetDataInt32("year");
			xTrg.SetDataInt32("year", iYear);

			Int32 iHour = GetDataInt32("hour");
			xTrg.SetDataInt32("hour", iHour);

			Int32 iMin = GetDataInt32("minute");
			xTrg.SetDataInt32("minute", iMin);

			Int32 iSec = GetDataInt32("second");
			xTrg.SetDataInt32("second", iSec);

			Boolean bSuccess = GetDataBool("success");
			xTrg.SetDataBool("success", bSuccess);

			String sName = GetDataString("name");
			xTrg.SetDataString("name", sName);

			String sDesc = GetDataString("description");
			xTrg.SetDataString("description", sDesc);

			String sCmd = GetDataString("command");
			xTrg.SetDataString("command", sCmd);

			String sResult = GetDataString("result");
			xTrg.SetDataString("result", sResult);

		}

		#region Protected Methods

		/// <summary>
		/// Returns a fresh instance of this same type for the base class.
		/// </summary>
		protected override XmlDataBase OnNewInstance()
		{
			return new XmlLogEvent();
		}

		/// <summary>
		/// There are no child sections, so a newly selected root has no selection state to reset.
		/// </summary>
		protected override void OnNewRootSelected()
		{
		}

		/// <summary>
		/// Add instance specific initial xml structure
		/// </summary>
		protected override void OnCreate()
		{
			try
			{
				// Placeholder date, time and text values are written as strings; XmlLog overwrites
				// them right after creating the event.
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
			}
			catch (Exception ex)
			{
				// Any failure while adding the children is wrapped in RxException.
				throw RxException.Create("Error in Create Event", 
					"Jalrono.Net.XmlLogEvent.cpp", "Jalrono::Net::XmlLogEvent::OnCreate", 90, ex);
			}
		}

		#endregion

	}
}
