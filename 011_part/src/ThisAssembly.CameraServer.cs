/*
 * Keeps a managed List<DeviceDLL> alive for native structs through a GCHandle stored in their
 * first pointer-sized slot, and resolves requests for the Runtime30 interop assembly to the
 * assembly that defines its driver interface.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

using Jalrono.LFR;

unsafe partial class ThisAssembly
{
	internal static Assembly ResolveInteropAssembly( object sender, ResolveEventArgs args )
	{
		// Any requested name containing this text is matched; returning null hands the request
		// back to the runtime.
		if (args.Name.Contains( "Jalrono.InteropNet.Runtime30" ))
			return Assembly.Load( typeof( Jalrono.InteropNet.Runtime30.Camera.IDeviceDriver ).Assembly.FullName );

		return null;
	}

	internal static CCameraServer_Impl.SManagedMember* CCameraServer_SManagedMember_ctor( CCameraServer_Impl.SManagedMember* t )
	{
		GCHandle h = GCHandle.Alloc( new List<DeviceDLL>( 0 ) );
		*(IntPtr*)t = (IntPtr)h;
		return t;
	}

	internal static void DeviceDLLListRoot_dtor( DeviceDLLListRoot* t )
	{
		( (GCHandle)( *(IntPtr*)t ) ).Free();
		*(IntPtr*)t = IntPtr.Zero;
	}

	internal static List<DeviceDLL> DeviceDLLListRoot_Get( DeviceDLLListRoot* t )
	{
		return (List<DeviceDLL>)( (GCHandle)( *(IntPtr*)t ) ).Target;
	}
}
