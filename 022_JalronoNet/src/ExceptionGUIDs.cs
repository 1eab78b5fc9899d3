/*
 * Holds a fixed set of GUID values that identify error categories by value. Each value is parsed
 * from its braced string by the Guid(string) constructor when the class's static fields are first
 * initialized.
 */
using System;
using c_uint32_t = System.UInt32;

/// <summary>
/// Contains C# working wrappers or our DLL.
/// </summary>
namespace Jalrono.Net
{
  /// <summary>
  /// The class is abstract and has only static members, so it is never instantiated; callers read
  /// the fields directly, e.g. ExceptionGUIDs.Camera.
  /// </summary>
  public abstract class ExceptionGUIDs
  {
    /// <summary>
    /// The provided sequence doesn't contain valid elements.
    /// </summary>
    public static System.Guid EmptySequence = new System.Guid("{CB42D491-F496-41D0-9C19-CC6B8B33C4B7}");

    /// <summary>
    /// The fields are static but not readonly, so an assignment at run time changes the value that
    /// every later reader sees.
    /// </summary>
    public static System.Guid Api = new System.Guid("{4C0FCBE5-3557-4A2D-836B-080D11F0CD86}");
    public static System.Guid ApiAuthentication = new System.Guid("{780E7801-4EC8-4C10-906D-2533B45E7F11}");

    /// <summary>
    /// A category is matched by comparing a Guid with one of these fields, since Guid equality
    /// compares the full 128-bit value rather than a name.
    /// </summary>
    public static System.Guid Camera = new System.Guid("{21F60F09-2D57-4BFC-A099-FF09AAE795F0}");
    public static System.Guid CameraCapture = new System.Guid("{89D6CDEE-0DA7-4F38-B7BE-38995BA8FB62}");
    public static System.Guid CameraInUse = new System.Guid("{7C877140-AB5A-44C5-A849-3ACD7D74FE82}");
    public static System.Guid CameraInvalidIP = new System.Guid("{A8137EFC-47B2-4E6E-8035-140F1ACBE609}");
    public static System.Guid CameraNetCaptureStopped = new System.Guid("{CCC82346-A50B-4DF3-99B5-AAB3B77822FE}");
    public static System.Guid CameraNetInUse = new System.Guid("{0C4F901C-CB8E-4E73-AFF0-619306D5817F}");
    public static System.Guid RayCamIncompatibleFW = new System.Guid("{AA171370-CF35-4050-8730-AB84B3B0630E}");
    public static System.Guid CalibDBVersionTooHeight = new System.Guid("{A2C57D27-8F49-47A6-ACBF-DB71BF9D94E8}");
    public static System.Guid FileNotFound = new System.Guid("{1FCBE5BD-F44B-4A40-97AF-13A7AC0EE6B5}");
    public static System.Guid OutOfMemory = new System.Guid("{5ED51757-2D30-4B8D-BE92-731EC81023EE}");
    public static System.Guid OperationSystem = new System.Guid("{75E1B479-D654-4295-9632-9AF2B8227646}");
    public static System.Guid ErrNo = new System.Guid("{2EB75515-D753-4C4E-B8F1-8442A2638600}");
    public static System.Guid OpenGl = new System.Guid("{CDCAB682-F691-4530-9490-ED8F2EDC0587}");
    public static System.Guid Cuda = new System.Guid("{1D1A0143-63EA-4BE4-AF72-6907ACCF1E7F}");
    public static System.Guid CudaDriverInsufficient = new System.Guid("{844399BD-AEA9-43B4-B529-D3048B97090B}");
    public static System.Guid Dongle = new System.Guid("{C9864315-79D9-4A84-AFD1-2CAFC20882DD}");
    public static System.Guid CalibrationDatabaseMissing = new System.Guid("{79B5E07F-2871-4487-898A-F3A4C9A5B3F6}");
  }
}
