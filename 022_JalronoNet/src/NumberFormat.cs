/*
 * Holds one shared NumberFormatInfo, built once by the static constructor. It uses "." as both
 * number and currency decimal separator, whatever the current culture.
 */
using System.Globalization;

namespace Jalrono.Net
{
	public class NumberFormat
	{
		
		#region Private Methods

		static NumberFormat()
		{
			sm_xRxNF							= new NumberFormatInfo();
			sm_xRxNF.NumberDecimalSeparator		= ".";
			sm_xRxNF.CurrencyDecimalSeparator	= ".";
		}
		private NumberFormat()
		{
		}
		#endregion

		#region Class Memebers

		private static NumberFormatInfo sm_xRxNF;
		#endregion

		#region Public Methods

		public static NumberFormatInfo DorbemexNFI
		{
			get { return sm_xRxNF; }
		}

		#endregion
	}
}
