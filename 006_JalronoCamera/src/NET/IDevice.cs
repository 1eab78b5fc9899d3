/*
 * Defines the property identifiers and the interface through which a device is opened,
 * initialized, captured from and configured. Each property group is set apart by its upper 16
 * bits, and members count up by one from the group base. SetProperty, GetProperty and
 * GetPropertyRange select a property by these identifiers, with int, float or string overloads.
 * The interface also exposes its native counterpart as a raw pointer through GetNative and
 * SetNative.
 */
using System.Runtime.InteropServices;
using Jalrono.ApiLF.NET;
using Jalrono.NET;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Camera.NET
{
	/// <summary>
	/// Values are built from group bases: Exposure is 0x00030000, so Framerate is 0x00030001,
	/// ActualFramerate is 0x00030002 and PixelClock is 0x00030003.
	/// </summary>
	public enum EProperty
	{
        None					= 0,

        InternalModelName		= 0x00010000,
        InternalSerialNr		= InternalModelName			+1,
        VersionFirmware			= InternalSerialNr			+1,
        DorbemexModelName		= VersionFirmware			+1,
        Temperature             = DorbemexModelName          +1,
		
        IsInitialized			= 0x00020000,
        IsConnected				= IsInitialized+1,
        IsOpen					= IsConnected+1,
        IsCapturing				= IsOpen+1,
        IsColor					= IsCapturing+1,
        IsBayer					= IsColor+1,
        TriggerMode				= IsBayer+1,

        Exposure				= 0x00030000,
        Framerate				= Exposure+1,
        ActualFramerate			= Framerate+1,
        PixelClock				= ActualFramerate+1,
        VideoBufCnt				= PixelClock+1,
        Gain					= 0x00040000,
        GainRed					= Gain+1,
        GainGreen				= GainRed+1,
        GainBlue				= GainGreen+1,
        TapBalance				= GainBlue+1,
		TapBalanceMode			= TapBalance+1,

        OffsetX					= 0x00050000,
        OffsetY					= OffsetX+1,
        Width					= OffsetY+1,
        Height					= Width+1,

        AutoLuminanceMode		= 0x00060000,
        AutoExposureMode		= AutoLuminanceMode+1,
        AutoGainMode			= AutoExposureMode+1,
		/// <summary>
		/// Starts its own group at 0x00070000 even without a blank line before it, so Focus is
		/// 0x00070001 and IrisFValue is 0x00070003.
		/// </summary>
		HasMainLensControl      = 0x00070000,
        Focus					= HasMainLensControl+1,
		Iris					= Focus+1,
		IrisFValue				= Iris+1,
		
		/// <summary>
		/// The group at 0x00110000 is declared before PIVMode at 0x00100000, so declaration order
		/// does not follow numeric order.
		/// </summary>
		TapGeometry				= 0x00110000,
		GrabberBoardID			= TapGeometry+1,

		PIVMode					= 0x00100000,
		
		SourceImageFolder		= 0x00120000,
		ImageFileReadMode		= SourceImageFolder+1,

		ExternalTriggerMode		= 0x00130000
	};

    public interface IDevice
    {
        event StatusMessageHandler StatusMessage;

        void Open();
        void Close();

        string DriverName { get; set; }

        /// <summary>
        /// This bool is marshalled as a single byte, as are the SuspendCapture argument and the
        /// results of IsPropertyAvailable and Active.
        /// </summary>
        void Initialize(int iCamID, [MarshalAs(UnmanagedType.U1)]bool bUseBufferLoop);
        void Release();

        void GetImagePrototype(ref Image imgProt);

        unsafe INativeDevice* GetNative();
        unsafe void SetNative(INativeDevice* pNativeDevice);

        void StartCapture();
        /// <summary>
        /// The ref parameters let the call hand back a timestamp and a frame ID together with the
        /// image.
        /// </summary>
        void DoCapture(IImage imgCap, ref double dTimestamp, ref uint uFrameID);
        void SuspendCapture([MarshalAs(UnmanagedType.U1)] bool bSuspend);
        void StopCapture();

        void WaitForFrame(int iTimeout);
        void GetFrame(IImage imgCap, ref double dTimestamp, ref uint uFrameID);

        void Trigger();

        string InternalSerial { get; }
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsPropertyAvailable(EProperty eParameter);
        void SetProperty(EProperty eParameter, float fValue);
        void SetProperty(EProperty eParameter, int iValue);

        void GetProperty(EProperty eParameter, ref string sValue);
        void GetProperty(EProperty eParameter, ref float fValue);
        void GetProperty(EProperty eParameter, ref int iValue);

        /// <summary>
        /// There are three range forms: an int array passed by ref, or a min and max pair as either
        /// floats or ints.
        /// </summary>
        void GetPropertyRange(EProperty eParameter,ref int[] aiValues );
        void GetPropertyRange(EProperty eParameter, ref float fMin, ref float fMax);
        void GetPropertyRange(EProperty eParameter, ref int iMin, ref int iMax);

        bool Active { [return: MarshalAs(UnmanagedType.U1)] get; }
    }
}
