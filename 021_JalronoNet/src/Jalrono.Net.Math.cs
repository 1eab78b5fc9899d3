/*
 * Static helpers that clamp float and Int32 values into a range and compare doubles or floats
 * within a tolerance.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalrono.Net
{
	public class Math
	{
		#region  Helper Methods
		public static float Clamp(float fValue, float fMin, float fMax)
		{
			// Min is applied before Max, so when fMin > fMax the result is fMin; for example,
			// Clamp(5, 0, 3) gives Min(5,3)=3 and then Max(3,0)=3.
			return (float)System.Math.Max(System.Math.Min(fValue, fMax), fMin);
		}

		public static Int32 Clamp(Int32 iValue, Int32 iMin, Int32 iMax)
		{
			return System.Math.Max(System.Math.Min(iValue, iMax), iMin);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool ApproxEqual(double fA, double fB, double fEps)
		{
			// The tolerance is taken as an absolute value, so a negative eps behaves like its
			// positive counterpart.
			return System.Math.Abs(fA - fB) <= System.Math.Abs(fEps);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool ApproxEqual(float fA, float fB, float fEps)
		{
			return System.Math.Abs(fA - fB) <= System.Math.Abs(fEps);
		}
		#endregion
	}
}
