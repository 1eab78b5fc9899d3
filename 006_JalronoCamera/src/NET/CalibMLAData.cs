/*
 * Plain data holder for microlens-array calibration values; scalars describe position, angle,
 * scale and pixel sizes, and arrays carry multi-value entries.
 */
namespace Jalrono.Camera.NET
{
  public class CalibMLAData
  {
    /// <summary>
    /// Zeroes five fields explicitly; the other numbers default to 0 and the arrays stay null until
    /// a caller assigns them.
    /// </summary>
    public CalibMLAData()
    {
      dMISize = 0;
      dScale = 0;
      dAngle = 0;
      OffsetY = 0;
      OffsetX = 0;
    }

    public double OffsetX;
    public double OffsetY;
    public double dAngle;
    public double dScale;
    public double dMISize;
    public double dPixSizeX;
    public double dPixSizeY;
    public double dLensBorder;
    public int iLensTypeCount;
    public int iLensGridRot90;
    public int iLensGridReflectX;
    public int iLensGridReflectY;
    public double dTCPVirtDepth;
    public double[] adLensBaseX;
    public double[] adLensBaseY;
    public double[] adLensSubGridBase;
    public double[] adLensGridOffset;
    public double[] adLensVirtDepthMin;
    public double[] adLensVirtDepthMax;
    public uint uRadDistType;
    public uint uRadDistParCnt;
    public double[] adRadDistPar;
    public double[] adRadDistCenter;
  }
}
