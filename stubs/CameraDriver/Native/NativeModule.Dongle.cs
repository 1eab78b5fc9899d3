// Stand-in for the native licence dongle of the light-field runtime: no dongle is attached, so no RuntimeFeature is granted.
public static unsafe partial class NativeModule
{
	internal static uint GetDongleRuntimeFeatures()
	{
		return 0;
	}
}
