// Stand-in for the native nativeimage_cpp.Cstr (CRxString's characters); CRxString objects come only from the absent native library.
namespace Jalrono.NET
{
	internal static class nativeimage_cpp
	{
		internal static unsafe sbyte* Cstr(CRxString* sxString) { throw new System.NotSupportedException("native CRxString needs the native library"); }
	}
}
