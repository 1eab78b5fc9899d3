/*
 * Defines two XML data classes. XmlCalibMla sets its root name to rx_calib_mla, and FileCamCalibDB
 * sets root name, file ID and version for a calibration database file. The overridden hooks return
 * true without changing any data.
 */
using System.Runtime.InteropServices;
using Jalrono.NET;

namespace Jalrono.Camera.NET
{
  public class XmlCalibMla : XmlDataBase
  {
    protected static string sm_sRootName = "rx_calib_mla";

    public XmlCalibMla() : base()
    {
      // Each instance receives its own copy of the shared static root name.
      m_sRootName = (string) sm_sRootName.Clone();
      m_xmlRoot = null;
    }

    public void CopyDataTo( XmlCalibMla xTrg )
    {
    }

    protected override XmlDataBase OnNewInstance()
    {
      // Returns a fresh XmlCalibMla, so instances built through this hook have the same type.
      return new XmlCalibMla();
    }

    protected override void OnNewDocument()
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    protected override bool OnNewRootSelected()
    {
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    protected override bool OnCreate()
    {
      return true;
    }
  }

  // XML file where calibration informations are stored
  public class FileCamCalibDB : XmlFileBase
  {
    public FileCamCalibDB()
    {
      m_sRootName = "rx_camera_calibrate_db";
      m_sFileID = "RxCamCalibData02";
      m_sVersion = "1.0";
    }

    [return: MarshalAs(UnmanagedType.U1)]
    protected override bool OnDocNew()
    {
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    protected override bool OnDocLoaded()
    {
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    protected override bool OnDocSaving()
    {
      return true;
    }
  }
}
