/*
 * Manages a GCHandle kept in the first pointer-sized slot of a native calibration-manager member:
 * it is created with no target, later pointed at a List<CalibSystem>, read back and freed. It also
 * builds a CalibSystem from a camera's serial number and description.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Jalrono.LFR;
using Jalrono.Net;

unsafe partial class ThisAssembly
{
	internal static void* get_CCalibrationManager_SManagedMember_ctor(CCalibrationManager_Impl.SManagedMember* t)
	{
		// The target starts null, so Get returns null until Set assigns a list.
		GCHandle h = GCHandle.Alloc( null );
		*(IntPtr*)t = (IntPtr)h;
		return t;
	}

	internal static void* get_CCalibrationManager_SManagedMember_dtor(CCalibrationManager_Impl.SManagedMember* t, uint f)
	{
		// The handle is freed first because delete releases the struct memory that holds it; bit 0
		// of f decides whether delete runs.
		_CCalibrationManager_SManagedMember_dtor(t);

		// operator delete
		if ((f & 1) != 0)
			delete( t );

		return t;
	}

	internal static void _CCalibrationManager_SManagedMember_dtor(CCalibrationManager_Impl.SManagedMember* t)
	{
		( (GCHandle)(IntPtr)( *(IntPtr*)t ) ).Free();
		*(IntPtr*)t = IntPtr.Zero;
	}

	internal static CCalibrationManager_Impl.SManagedMember* CCalibrationManager_SManagedMember_Set( CCalibrationManager_Impl.SManagedMember* t, List<CalibSystem> pL )
	{
		GCHandle h = (GCHandle)( *(IntPtr*)t );
		h.Target = pL;
		return t;
	}

	internal static List<CalibSystem> CCalibrationManager_SManagedMember_Get( CCalibrationManager_Impl.SManagedMember* t )
	{
		return (List<CalibSystem>)( (GCHandle)( *(IntPtr*)t ) ).Target;
	}

	internal static CalibSystem CreateCalibSystem(
	                                   CCalibrationManager_Impl.SManagedMember* t,
	                                   CCamera* xCamera )
	{
		// The serial number becomes the name and the description becomes the type passed to the
		// overload.
		string name = new string( CRxString_Strz( CCamera_cSerialNumber( xCamera ) ) );
		string type = new string( CRxString_Strz( CCamera_cDescription( xCamera ) ) );

		return CreateCalibSystem( t, name, type );
	}
}
