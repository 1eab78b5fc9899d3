using System;

namespace Jalrono.Camera.NET
{
  /// <summary>
  /// Base exception class for camera classes
  /// </summary>
  public class CameraException : Exception
  {
    /// <summary>
    /// The message-less constructors pass an empty string, so code that catches these exceptions
    /// should tell them apart by type rather than by message.
    /// </summary>
    public CameraException(string sMsg) : base(sMsg) { }
    public CameraException() : base("") { }
  }

  /// <summary>
  /// Exception class for when we try to capture an image, but capture was stopped
  /// </summary>
  public class CameraCaptureStoppedException : CameraException
  {
    /// <summary>
    /// Catching CameraException also catches this type and every other subclass in this file.
    /// </summary>
    public CameraCaptureStoppedException(string sMsg) : base(sMsg) { }
    public CameraCaptureStoppedException() : base("") { }
  }

  /// <summary>
  /// Exception class for when we trying to capture but camera could not deliver an image
  /// </summary>
  public class CameraCaptureNoImageException : CameraException
  {
    public CameraCaptureNoImageException(string sMsg) : base(sMsg) { }
    public CameraCaptureNoImageException() : base("") { }
  }

  /// <summary>
  /// Exception class for when we try to initialize the wrong camera type
  /// </summary>
  public class CameraTypeMismatchException : CameraException
  {
    public CameraTypeMismatchException(string sMsg) : base(sMsg) { }
    public CameraTypeMismatchException() : base("") { }
  }

  /// <summary>
  /// Exception class for when camera could ot be initialized
  /// </summary>
  public class CameraInitializeException : CameraException
  {
    public CameraInitializeException(string sMsg) : base(sMsg) { }
    public CameraInitializeException() : base("") { }
  }

  /// <summary>
  /// Exception for when a we reached a timeout for the device instance.
  /// </summary>
  public class DeviceTimeoutException : CameraException
  {
    /// <summary>
    /// Creates a new DeviceTimeoutException instance.
    /// </summary>
    public DeviceTimeoutException() : base("Device timeout") { }
  }

  /// <summary>
  /// Exception for when the device is in an invalid state.
  /// </summary>
  public class DeviceInvalidException : CameraException
  {
    /// <summary>
    /// Creates a new DeviceInvalidException instance.
    /// </summary>
    public DeviceInvalidException() : base("Device invalid") { }
  }
}
