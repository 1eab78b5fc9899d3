/*
 * Keeps one shared NumberFormatInfo that uses "." as the number and currency decimal separator;
 * the static constructor builds it once, and the private constructor prevents instances.
 */
using System.Globalization;

using Jalrono.Net;

namespace Jalrono.Net
{
	public class NumberFormat
	{

		///////////////////////////
		/// Static member
		///////////////////////////
		static NumberFormatInfo sm_xRxNF;


		///////////////////////////
		/// Constructor
		///////////////////////////
		private NumberFormat()
		{
		}

		static NumberFormat()
		{
			sm_xRxNF = new NumberFormatInfo();
			sm_xRxNF.NumberDecimalSeparator = ".";
			sm_xRxNF.CurrencyDecimalSeparator = ".";
		}
		

		/////////////////////////////////
		/// Static Properties
		/////////////////////////////////

		public static NumberFormatInfo DorbemexNFI { get { return sm_xRxNF; } }

	}
}
