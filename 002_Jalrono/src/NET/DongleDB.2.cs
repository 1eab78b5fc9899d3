/*
 * Thin static helpers for derived classes that parse a string into a uint, int or long through
 * System.Convert.
 */
using System;

namespace Jalrono.NET
{
	public partial class DongleDB
	{
		/// <summary>
		/// Convert throws FormatException on non-numeric text and OverflowException when the value
		/// is out of range.
		/// </summary>
		protected static uint ConvertToUInt32(string sValue) { return Convert.ToUInt32(sValue); }
		protected static int ConvertToInt32(string sValue) { return Convert.ToInt32(sValue); }
		protected static long ConvertToInt64(string sValue) { return Convert.ToInt64(sValue); }
	}
}
