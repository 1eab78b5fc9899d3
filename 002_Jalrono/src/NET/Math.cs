/*
 * Clamps int and float values into a range, and compares doubles or floats within an absolute
 * tolerance whose sign is ignored.
 */
using System;
using System.Linq;

namespace Jalrono.NET
{
	public class Math
	{
		/// <summary>
		/// Min runs before Max, so when fMin &gt; fMax the result is fMin; for example, Clamp(5,
		/// 10, 0) gives 10.
		/// </summary>
		public static float Clamp(float fValue, float fMin, float fMax){
			return System.Math.Max(System.Math.Min(fValue, fMax), fMin);
		}

		public static int Clamp(int iValue, int iMin, int iMax){
			return System.Math.Max(System.Math.Min(iValue, iMax), iMin);
		}

		public static bool ApproxEqual(double fA, double fB, double fEps){
			return System.Math.Abs(fA - fB) <= System.Math.Abs(fEps);
		}

		public static bool ApproxEqual(float fA, float fB, float fEps){
			return System.Math.Abs(fA - fB) <= System.Math.Abs(fEps);
		}
	}
}
