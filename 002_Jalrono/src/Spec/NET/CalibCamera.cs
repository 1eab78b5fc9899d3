/*
 * Holds a camera calibration record with light-field and lens parts; each new instance gets a
 * fresh random ID, which deserialization overwrites when the XML has one.
 */
using System;
using System.Xml.Serialization;
using Jalrono.NET;

namespace Jalrono.Spec.NET
{
  public class CalibCamera : XmlSerializable<CalibCamera>
  {
    public Guid ID;
    public CalibCameraLF LFCalibration;
    public CalibCameraLens LensCalibration;

    public CalibCamera() : base()
    {
      Guid xGuid = System.Guid.NewGuid();
      ID = xGuid;
      LFCalibration = new CalibCameraLF();
      LensCalibration = new CalibCameraLens();
    }
  }
}
