/*
 * Builds native vector, point and matrix structs in place from managed float or double arrays, and
 * reads a 3x3 double matrix back out. Each builder runs the struct's constructor, then its Init,
 * then writes elements through the At accessor, and returns the same pointer t. Double input is
 * narrowed to float for the f types. Vectors copy only as many elements as both sides hold, while
 * matrices take nine values in row-major order.
 */
using System;

unsafe partial class ThisAssembly
{
	internal static Jalrono.SVector12f* SVector12f_FromArray( Jalrono.SVector12f* t, float[] aValues )
	{
		SVector12f_ctor( t );
		// t is reinterpreted as its Data struct, so the element storage is taken to start at t's
		// address; writes begin only after Init, so elements the array does not reach keep their
		// initialized values.
		SVector12fData_Init( (Jalrono.SVector12fData*)t );
		// Min clamps the copy: a 5-element array fills indices 0 to 4 of the twelve, and a
		// 20-element array has its last eight values ignored; a null array throws at Length.
		for (int i = 0; i < Math.Min( 12, aValues.Length ); ++i)
			*SVector12fData_At( (Jalrono.SVector12fData*)t, (ulong)i ) = aValues[i];
		return t;
	}

	internal static Jalrono.SPoint2f* SPoint2f_FromArray( Jalrono.SPoint2f* t, float[] aValues )
	{
		SPoint2f_ctor( t );
		SPoint2fData_Init( (Jalrono.SPoint2fData*)t );
		for (int i = 0; i < Math.Min( 2, aValues.Length ); ++i)
			*SPoint2fData_At( (Jalrono.SPoint2fData*)t, i ) = aValues[i];
		return t;
	}

	internal static Jalrono.SVector10f* SVector10f_FromArray( Jalrono.SVector10f* t, float[] aValues )
	{
		SVector10f_ctor( t );
		SVector10fData_Init( (Jalrono.SVector10fData*)t );
		for (int i = 0; i < Math.Min( 10, aValues.Length ); ++i)
			*SVector10fData_At( (Jalrono.SVector10fData*)t, (ulong)i ) = aValues[i];
		return t;
	}

	internal static Jalrono.SPoint2f* SPoint2f_FromArray( Jalrono.SPoint2f* t, double[] aValues )
	{
		SPoint2f_ctor( t );
		SPoint2fData_Init( (Jalrono.SPoint2fData*)t );
		for (int i = 0; i < Math.Min( 2, aValues.Length ); ++i)
			*SPoint2fData_At( (Jalrono.SPoint2fData*)t, i ) = (float)aValues[i];
		return t;
	}

	internal static Jalrono.SVector12f* SVector12f_FromArray( Jalrono.SVector12f* t, double[] aValues )
	{
		SVector12f_ctor( t );
		SVector12fData_Init( (Jalrono.SVector12fData*)t );
		for (int i = 0; i < Math.Min( 12, aValues.Length ); ++i)
			*SVector12fData_At( (Jalrono.SVector12fData*)t, (ulong)i ) = (float)aValues[i];
		return t;
	}

	// values are given row by row
	internal static Jalrono.SMatrix33f* SMatrix33f_FromArray( Jalrono.SMatrix33f* t, double[] aValues )
	{
		SMatrix33f_ctor( t );
		SMatrix33f_Init( t );
		// An empty array leaves the matrix as Init set it; any non-empty array is read at all nine
		// indices, 0 to 8.
		if (aValues.Length > 0)
		{
			// The loops run column by column, but the index row*3+col makes the input row-major:
			// aValues[5] lands at row 1, column 2, since 1*3+2 is 5.
			for (int col = 0; col < 3; ++col)
				for (int row = 0; row < 3; ++row)
					*SMatrix33f_At( t, row, col ) = (float)aValues[row * 3 + col];
		}
		return t;
	}

	internal static Jalrono.SVector12d* SVector12d_FromArray( Jalrono.SVector12d* t, double[] aValues )
	{
		SVector12d_ctor( t );
		SVector12dData_Init( (Jalrono.SVector12dData*)t );
		for (int i = 0; i < Math.Min( 12, aValues.Length ); ++i)
			*SVector12dData_At( (Jalrono.SVector12dData*)t, (ulong)i ) = aValues[i];
		return t;
	}

	internal static Jalrono.SVector10f* SVector10f_FromArray( Jalrono.SVector10f* t, double[] aValues )
	{
		SVector10f_ctor( t );
		SVector10fData_Init( (Jalrono.SVector10fData*)t );
		for (int i = 0; i < Math.Min( 10, aValues.Length ); ++i)
			*SVector10fData_At( (Jalrono.SVector10fData*)t, (ulong)i ) = (float)aValues[i];
		return t;
	}

	internal static Jalrono.SVector3f* SVector3f_FromArray( Jalrono.SVector3f* t, double[] aValues )
	{
		SVector3f_ctor( t );
		SVector3fData_Init( (Jalrono.SVector3fData*)t );
		for (int i = 0; i < Math.Min( 3, aValues.Length ); ++i)
			*SVector3fData_At( (Jalrono.SVector3fData*)t, (ulong)i ) = (float)aValues[i];
		return t;
	}

	internal static Jalrono.SVector6f* SVector6f_FromArray( Jalrono.SVector6f* t, double[] aValues )
	{
		SVector6f_ctor( t );
		SVector6fData_Init( (Jalrono.SVector6fData*)t );
		for (int i = 0; i < Math.Min( 6, aValues.Length ); ++i)
			*SVector6fData_At( (Jalrono.SVector6fData*)t, i ) = (float)aValues[i];
		return t;
	}

	internal static Jalrono.SVector5f* SVector5f_FromArray( Jalrono.SVector5f* t, double[] aValues )
	{
		SVector5f_ctor( t );
		SVector5fData_Init( (Jalrono.SVector5fData*)t );
		for (int i = 0; i < Math.Min( 5, aValues.Length ); ++i)
			*SVector5fData_At( (Jalrono.SVector5fData*)t, i ) = (float)aValues[i];
		return t;
	}

	internal static Jalrono.SVector2f* SVector2f_FromArray( Jalrono.SVector2f* t, double[] aValues )
	{
		SVector2f_ctor( t );
		SVector2fData_Init( (Jalrono.SVector2fData*)t );
		for (int i = 0; i < Math.Min( 2, aValues.Length ); ++i)
			*SVector2fData_At( (Jalrono.SVector2fData*)t, i ) = (float)aValues[i];
		return t;
	}

	// values are given row by row
	internal static Jalrono.SMatrix33d* SMatrix33d_FromArray( Jalrono.SMatrix33d* t, double[] aValues )
	{
		SMatrix33d_ctor( t );
		SMatrix33d_Init( t );
		if (aValues.Length > 0)
		{
			for (int col = 0; col < 3; ++col)
				for (int row = 0; row < 3; ++row)
					*SMatrix33d_At( t, row, col ) = aValues[row * 3 + col];
		}
		return t;
	}

	internal static Jalrono.SVector3d* SVector3d_FromArray( Jalrono.SVector3d* t, double[] aValues )
	{
		SVector3d_ctor( t );
		SVector3dData_Init( (Jalrono.SVector3dData*)t );
		for (int i = 0; i < Math.Min( 3, aValues.Length ); ++i)
			*SVector3dData_At( (Jalrono.SVector3dData*)t, (ulong)i ) = aValues[i];
		return t;
	}

	// returns the values row by row
	internal static double[] SMatrix33d_ToArray( Jalrono.SMatrix33d* tMat )
	{
		double[] aValues = new double[9];
		for (int row = 0; row < 3; ++row)
			for (int col = 0; col < 3; ++col)
				aValues[row * 3 + col] = *SMatrix33d_At( tMat, row, col );
		return aValues;
	}
}
