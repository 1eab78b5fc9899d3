// Stand-in for the native ApiLF v3 runtime's callback registry: keeps the cam-image and status callbacks and calls them when the runtime has an image or a message.
using System;
using System.Runtime.InteropServices;
using Jalrono.Net;

public static unsafe partial class NativeModule
{
	static IntPtr sm_pCamImageCallback, sm_pStatusCallback;
	static long sm_lCamImageContext, sm_lStatusContext;

	public static void RegisterCamImageCallback(IntPtr pFunction, long lContext) { sm_pCamImageCallback = pFunction; sm_lCamImageContext = lContext; }
	public static void UnregisterCamImageCallback() { sm_pCamImageCallback = IntPtr.Zero; }
	public static void RegisterStatusMessageCallback(IntPtr pFunction, long lContext) { sm_pStatusCallback = pFunction; sm_lStatusContext = lContext; }
	public static void UnregisterStatusMessageCallback() { sm_pStatusCallback = IntPtr.Zero; }

	/// <summary>The runtime has a new image of camera uCamIdx; false when no callback is registered.</summary>
	public static bool CamImageAvailable(uint uCamIdx)
	{
		IntPtr pFunction = sm_pCamImageCallback;
		if (pFunction == IntPtr.Zero) return false;
		Marshal.GetDelegateForFunctionPointer<ApiLF.CamImageCallbackHandler>(pFunction)(uCamIdx, (void*)sm_lCamImageContext);
		return true;
	}

	/// <summary>The runtime reports a status message; false when no callback is registered.</summary>
	public static bool StatusMessage(EStatusSource eSource, EStatusMessage eMsg, string sSourceName, string sMessage, int iValue)
	{
		IntPtr pFunction = sm_pStatusCallback;
		if (pFunction == IntPtr.Zero) return false;
		IntPtr pcName = Marshal.StringToHGlobalAnsi(sSourceName), pcMsg = Marshal.StringToHGlobalAnsi(sMessage);
		Marshal.GetDelegateForFunctionPointer<NativeStatusMessageHandler>(pFunction)((Jalrono.ApiLF.EStatusSource.ID)eSource, (Jalrono.ApiLF.EStatusMessage.ID)eMsg, (sbyte*)pcName, (sbyte*)pcMsg, iValue, (void*)sm_lStatusContext);
		Marshal.FreeHGlobal(pcName); Marshal.FreeHGlobal(pcMsg);
		return true;
	}
}
