/*
 * Clamps values to an inclusive range, and tests whether two numbers lie within a tolerance of
 * each other.
 */
using System;

namespace Jalrono.Net
{
	public class Math
	{
		public static float Clamp( float fValue, float fMin, float fMax )
		{
			// Min is applied before Max, so fMin wins when fMin > fMax: Clamp(5, 10, 0) gives
			// Min(5,0)=0, then Max(0,10)=10.
			return System.Math.Max( System.Math.Min( fValue, fMax ), fMin );
		}
		public static int Clamp( int iValue, int iMin, int iMax )
		{
			return System.Math.Max( System.Math.Min( iValue, iMax ), iMin );
		}
		static public bool ApproxEqual( double fA, double fB, double fEps )
		{
			return System.Math.Abs( fA - fB ) <= System.Math.Abs( fEps );
		}
		static public bool ApproxEqual( float fA, float fB, float fEps )
		{
			return System.Math.Abs( fA - fB ) <= System.Math.Abs( fEps );
		}
	}
}
