/*
 * Declares an empty lens calibration that still serializes to XML through XmlSerializable.
 */
using Jalrono.NET;

namespace Jalrono.Spec.NET
{
  public class CalibCameraLens : XmlSerializable<CalibCameraLens>
  {
    public CalibCameraLens() : base()
    {
    }
  }
}
