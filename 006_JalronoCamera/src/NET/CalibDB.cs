/*
 * Holds a camera calibration database as an in-memory XML document. New builds a root element with
 * a version attribute, a camera element carrying the serial number, and a default MLA element
 * beneath the camera, and Save or SaveAs writes the document out. Reset is called by the
 * constructor, New and Close, and drops the document and the tracked element references. After
 * that, accessors that need a document throw CalibDBNotAvailable. The lens and lens-setting
 * elements are kept in fields that Reset nulls, and the lens queries read those fields.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Jalrono.Camera.NET
{
  /// <summary>
  /// Thrown by accessors when no document is open, that is before New or after Close.
  /// </summary>
  public class CalibDBNotAvailable : Exception
  {
    public CalibDBNotAvailable() : base("Calibration DB not available") {}
  }

  public class CalibImgFile
  {
    public string sType;
    public string sFilename;
  }

  public partial class CalibDB
  {
    private string m_sDBFile;
    private string m_sCameraID;
    private int m_iVal1;
    private int m_iVal2;
    /// <summary>
    /// Integer form of the document version; New pairs 101 with the root attribute "1.1".
    /// </summary>
    private int m_iVersion;
    private XmlDocument m_xmlDoc;
    private XmlElement m_xmlElRoot;
    private XmlElement m_xmlElCamera;
    private XmlElement m_xmlElMLA;
    private XmlElement m_xmlElLens;
    private XmlElement m_xmlElLensSet;
    private NumberFormatInfo m_NFI;

    public CalibDB()
    {
      // Gives a fixed "." decimal separator, so numbers formatted with m_NFI do not follow the
      // current culture, which could otherwise write 0.009 as 0,009.
      m_NFI = new NumberFormatInfo();
      m_NFI.NumberDecimalSeparator = ".";
      m_NFI.CurrencyDecimalSeparator = ".";
      Reset();
    }

    /// <summary>
    /// Returns true in every case; the new document exists only in memory until Save or SaveAs
    /// writes it to sDBFile.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool New(string sDBFile, string sCameraID)
    {
      // This calls Reset before replacing any document already held, so the lens and
      // lens-setting elements and the stored save values from an earlier document are cleared.
      Reset();
      m_xmlDoc = new XmlDocument();
      m_sDBFile = sDBFile;
      m_xmlDoc.AppendChild(m_xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes"));
      m_xmlElRoot = m_xmlDoc.CreateElement("dorbemex");

      XmlAttribute xmlAttr = m_xmlDoc.CreateAttribute("version");
      m_xmlElRoot.Attributes.Append(xmlAttr);
      m_xmlElRoot.SetAttribute("version", "1.1");
      m_xmlDoc.AppendChild(m_xmlElRoot);
      m_iVersion = 101;

      m_xmlElCamera = m_xmlDoc.CreateElement("camera");
      xmlAttr = m_xmlDoc.CreateAttribute("serialno");
      m_xmlElCamera.Attributes.Append(xmlAttr);
      m_xmlElCamera.SetAttribute("serialno", sCameraID);
      m_xmlElRoot.AppendChild(m_xmlElCamera);

      // CreateXmlEl_MLA calls CreateElement on m_xmlDoc, so it has to run after the document is
      // created; it only builds the element, and the next line attaches it under camera.
      CreateXmlEl_MLA(ref m_xmlElMLA);
      m_xmlElCamera.AppendChild(m_xmlElMLA);

      m_sCameraID = sCameraID;

      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Save()
    {
      // Reuses the stored save values, which are both 0 after Reset or New.
      return Save(m_iVal1, m_iVal2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool SaveAs(string sDBFile, int iVal1, int iVal2)
    {
      // The new path is kept, so a later Save() also writes to this file.
      m_sDBFile = sDBFile;
      return Save(iVal1, iVal2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Close()
    {
      // Afterwards GetCameraID and the other document accessors throw CalibDBNotAvailable until
      // New is called again.
      Reset();

      return true;
    }

    public string GetCameraID()
    {
      if (m_xmlDoc == null)
        throw new CalibDBNotAvailable();

      return m_sCameraID;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool LensValid()
    {
      // Does not check for a document; with none open the result is false because Reset nulls this
      // field.
      return (m_xmlElLens != null);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool LensSettingValid()
    {
      return (m_xmlElLensSet != null);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetLensSettingData(CalibMLAData xMLAData, CalibImgFile[] xImgFile)
    {
      // The MLA data is written first, and if that fails the image file list is not applied.
      if (!SetLensSettingData(xMLAData))
        return false;
      
      return SetLensSettingData(xImgFile);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool HasMainLensData()
    {
      if (m_xmlDoc == null)
        throw new CalibDBNotAvailable();

      // When no lens setting is selected, this counts as having no main lens data rather than as
      // an error.
      if (m_xmlElLensSet == null)
        return false;

      // SelectSingleNode with a bare name matches only a direct main_lens child of the
      // lens-setting element.
      return (m_xmlElLensSet.SelectSingleNode("main_lens") != null);
    }

    public void SetCamTypeID(string sTypeID)
    {
      if (m_xmlDoc == null || m_xmlElCamera == null)
        throw new CalibDBNotAvailable();

      m_xmlElCamera.SetAttribute("RxCamTypeID", sTypeID);
    }

    public string GetCamTypeID()
    {
      if (m_xmlDoc == null || m_xmlElCamera == null)
        throw new CalibDBNotAvailable();

      // GetAttribute returns an empty string when RxCamTypeID was never set.
      return m_xmlElCamera.GetAttribute("RxCamTypeID");
    }

    public void SetCamSerial(string sSerial)
    {
      if (m_xmlDoc == null || m_xmlElCamera == null)
        throw new CalibDBNotAvailable();

      m_xmlElCamera.SetAttribute("RxCamSerial", sSerial);
    }

    public string GetCamSerial()
    {
      if (m_xmlDoc == null || m_xmlElCamera == null)
        throw new CalibDBNotAvailable();

      return m_xmlElCamera.GetAttribute("RxCamSerial");
    }

    protected void Reset()
    {
      // The camera ID and file path become empty strings, not null.
      m_xmlDoc = null;
      m_xmlElRoot = null;
      m_xmlElCamera = null;
      m_xmlElLens = null;
      m_xmlElLensSet = null;
      m_sCameraID = "";
      m_sDBFile = "";
      m_iVal2 = 0;
      m_iVal1 = 0;
      m_iVersion = 0;
    }

    /// <summary>
    /// Create a new XML element for MLA
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    protected bool CreateXmlEl_MLA(ref XmlElement xmlElMLA)
    {
      // Default values are written as literal strings with "." decimals, so they do not depend on
      // culture; two-value entries hold a comma-separated pair such as "1.0,0.0".
      xmlElMLA = m_xmlDoc.CreateElement("mla");
      XmlElement xmlElX = m_xmlDoc.CreateElement("x");
      xmlElX.InnerText = "0.0";
      xmlElMLA.AppendChild(xmlElX);

      XmlElement xmlElY = m_xmlDoc.CreateElement("y");
      xmlElY.InnerText = "0.0";
      xmlElMLA.AppendChild(xmlElY);

      XmlElement xmlElAngle = m_xmlDoc.CreateElement("angle");
      xmlElAngle.InnerText = "0.0";
      xmlElMLA.AppendChild(xmlElAngle);

      XmlElement xmlElScale = m_xmlDoc.CreateElement("scale");
      xmlElScale.InnerText = "1.0";
      xmlElMLA.AppendChild(xmlElScale);

      XmlElement xmlElMISize = m_xmlDoc.CreateElement("misize");
      xmlElMISize.InnerText = "10.0";
      xmlElMLA.AppendChild(xmlElMISize);

      XmlElement xmlElPixSizeX = m_xmlDoc.CreateElement("pix_size_x");
      xmlElPixSizeX.InnerText = "0.009";
      xmlElMLA.AppendChild(xmlElPixSizeX);

      XmlElement xmlElPixSizeY = m_xmlDoc.CreateElement("pix_size_y");
      xmlElPixSizeY.InnerText = "0.009";
      xmlElMLA.AppendChild(xmlElPixSizeY);

      XmlElement xmlElLensBorder = m_xmlDoc.CreateElement("lens_border");
      xmlElLensBorder.InnerText = "0.009";
      xmlElMLA.AppendChild(xmlElLensBorder);

      XmlElement xmlElLensTypeCount = m_xmlDoc.CreateElement("lens_type_count");
      xmlElLensTypeCount.InnerText = "1";
      xmlElMLA.AppendChild(xmlElLensTypeCount);

      XmlElement xmlElLensGridRot90 = m_xmlDoc.CreateElement("lens_grid_rot90");
      xmlElLensGridRot90.InnerText = "0";
      xmlElMLA.AppendChild(xmlElLensGridRot90);

      XmlElement xmlElLensGridRefX = m_xmlDoc.CreateElement("lens_grid_ref_x");
      xmlElLensGridRefX.InnerText = "0";
      xmlElMLA.AppendChild(xmlElLensGridRefX);

      XmlElement xmlElLensGridRefY = m_xmlDoc.CreateElement("lens_grid_ref_y");
      xmlElLensGridRefY.InnerText = "0";
      xmlElMLA.AppendChild(xmlElLensGridRefY);

      XmlElement xmlElTCPVirtDepth = m_xmlDoc.CreateElement("tcp_virt_depth");
      xmlElTCPVirtDepth.InnerText = "1.0";
      xmlElMLA.AppendChild(xmlElTCPVirtDepth);

      XmlElement xmlElLensBaseX = m_xmlDoc.CreateElement("lens_base_x");
      xmlElLensBaseX.InnerText = "1.0,0.0";
      xmlElMLA.AppendChild(xmlElLensBaseX);

      XmlElement xmlElLensBaseY = m_xmlDoc.CreateElement("lens_base_y");
      xmlElLensBaseY.InnerText = "0.5,0.866";
      xmlElMLA.AppendChild(xmlElLensBaseY);


      XmlElement xmlElLensSubGridBase = m_xmlDoc.CreateElement("lens_subgrid_base");
      xmlElLensSubGridBase.InnerText = "1.0,1.732";
      xmlElMLA.AppendChild(xmlElLensSubGridBase);

      XmlElement xmlElLensGridOffset = m_xmlDoc.CreateElement("lens_grid_offset");
      xmlElLensGridOffset.InnerText = "0.0,0.0";
      xmlElMLA.AppendChild(xmlElLensGridOffset);

      XmlElement xmlElLensVirtDepthMin = m_xmlDoc.CreateElement("lens_virt_depth_min");
      xmlElLensVirtDepthMin.InnerText = "1.0";
      xmlElMLA.AppendChild(xmlElLensVirtDepthMin);

      XmlElement xmlElLensVirtDepthMax = m_xmlDoc.CreateElement("lens_virt_depth_max");
      xmlElLensVirtDepthMax.InnerText = "10.0";
      xmlElMLA.AppendChild(xmlElLensVirtDepthMax);

      XmlElement xmlElRadDistType = m_xmlDoc.CreateElement("rad_dist_type");
      xmlElRadDistType.InnerText = "0";
      xmlElMLA.AppendChild(xmlElRadDistType);

      XmlElement xmlElRadDistParCnt = m_xmlDoc.CreateElement("rad_dist_par_cnt");
      xmlElRadDistParCnt.InnerText = "0";
      xmlElMLA.AppendChild(xmlElRadDistParCnt);

      XmlElement xmlElRadDistPar = m_xmlDoc.CreateElement("rad_dist_par");
      xmlElRadDistPar.InnerText = "0.0";
      xmlElMLA.AppendChild(xmlElRadDistPar);

      XmlElement xmlElRadDistCenter = m_xmlDoc.CreateElement("rad_dist_center");
      xmlElRadDistCenter.InnerText = "0.0,0.0";
      xmlElMLA.AppendChild(xmlElRadDistCenter);

      return true;
    }

    /// <summary>
    /// Update DB to current version avaliable and compatible with this file version
    /// </summary>
    /// <returns>true</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    protected bool UpdateDBToCurrentVersion()
    {
      if (m_xmlDoc == null)
        throw new CalibDBNotAvailable();

      // Relies on the root having a version attribute, as New creates; without one, GetNamedItem
      // returns null and this line throws NullReferenceException.
      m_xmlElRoot.Attributes.GetNamedItem("version").InnerText = "1.1";

      return true;
    }
  }
}
