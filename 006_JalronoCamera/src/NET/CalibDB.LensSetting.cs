/*
 * Loads and saves a camera calibration XML file and copies the MLA lens settings between its mla
 * element and a CalibMLAData object. Open has to succeed first: the other methods throw
 * CalibDBNotAvailable while no document is loaded, and the lens methods return false when the
 * camera has no mla element. Values are transferred by reflection, driven by the name table
 * sm_asMLA. Numbers go through the format provider m_NFI both ways, so the text does not depend on
 * the machine's culture.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Runtime.InteropServices;

namespace Jalrono.Camera.NET
{
  public partial class CalibDB
  {
    /// <summary>
    /// Pairs of MLA element name and the CalibMLAData field it holds; arrays are written as "a,b".
    /// </summary>
    private static readonly string[] sm_asMLA = ("x OffsetX y OffsetY angle dAngle scale dScale misize dMISize pix_size_x dPixSizeX pix_size_y dPixSizeY " +
      "lens_border dLensBorder lens_type_count iLensTypeCount lens_grid_rot90 iLensGridRot90 lens_grid_ref_x iLensGridReflectX lens_grid_ref_y iLensGridReflectY " +
      "tcp_virt_depth dTCPVirtDepth lens_base_x adLensBaseX lens_base_y adLensBaseY lens_subgrid_base adLensSubGridBase lens_grid_offset adLensGridOffset " +
      "lens_virt_depth_min adLensVirtDepthMin lens_virt_depth_max adLensVirtDepthMax rad_dist_type uRadDistType rad_dist_par_cnt uRadDistParCnt " +
      "rad_dist_par adRadDistPar rad_dist_center adRadDistCenter").Split(' ');

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Open(string sDBFile)
    {
      // Resetting first means a failed open leaves no earlier document behind.
      Reset();
      if (!File.Exists(sDBFile))
        return false;

      m_xmlDoc = new XmlDocument();
      m_xmlDoc.Load(sDBFile);
      m_xmlElRoot = m_xmlDoc.DocumentElement;
      m_xmlElCamera = m_xmlElRoot["camera"];
      // A file without a camera element is rejected and the state is cleared again.
      if (m_xmlElCamera == null)
      {
        Reset();
        return false;
      }
      UpdateDBToCurrentVersion();
      m_iVersion = 101;
      // Save later writes back to this path.
      m_sDBFile = sDBFile;
      m_sCameraID = m_xmlElCamera.GetAttribute("serialno");
      m_xmlElMLA = m_xmlElCamera["mla"];
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Save(int iVal1, int iVal2)
    {
      if (m_xmlDoc == null)
        throw new CalibDBNotAvailable();

      m_iVal1 = iVal1;
      m_iVal2 = iVal2;
      m_xmlDoc.Save(m_sDBFile);
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetLensSettingData(CalibMLAData xMLAData)
    {
      if (m_xmlDoc == null)
        throw new CalibDBNotAvailable();
      if (m_xmlElMLA == null)
        return false;

      for (int i = 0; i < sm_asMLA.Length; i += 2)
      {
        // A field holding null is skipped, so its element keeps its old text.
        object oValue = typeof(CalibMLAData).GetField(sm_asMLA[i + 1]).GetValue(xMLAData);
        double[] adValue = oValue as double[];
        if (oValue != null)
          m_xmlElMLA[sm_asMLA[i]].InnerText = adValue != null ? string.Join(",", adValue.Select(d => d.ToString(m_NFI))) : Convert.ToString(oValue, m_NFI);
      }
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool GetLensSettingData(CalibMLAData xMLAData)
    {
      if (m_xmlDoc == null)
        throw new CalibDBNotAvailable();
      if (m_xmlElMLA == null)
        return false;

      for (int i = 0; i < sm_asMLA.Length; i += 2)
      {
        System.Reflection.FieldInfo xField = typeof(CalibMLAData).GetField(sm_asMLA[i + 1]);
        string sText = m_xmlElMLA[sm_asMLA[i]].InnerText;
        // Array text is split on commas with empty entries dropped, so "1.5,,2" gives [1.5, 2] and
        // empty text gives an empty array. Scalars are converted to the field's own type.
        xField.SetValue(xMLAData, xField.FieldType == typeof(double[]) ? (object)sText.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => double.Parse(s, m_NFI)).ToArray() : Convert.ChangeType(sText, xField.FieldType, m_NFI));
      }
      return true;
    }

    /// <summary>
    /// Replaces the image files listed under the MLA element.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetLensSettingData(CalibImgFile[] xImgFile)
    {
      if (m_xmlDoc == null)
        throw new CalibDBNotAvailable();
      if (m_xmlElMLA == null)
        return false;

      // Every existing image child is removed before the new list is written.
      foreach (XmlNode xmlOld in m_xmlElMLA.SelectNodes("image"))
        m_xmlElMLA.RemoveChild(xmlOld);
      // Each entry adds one image element with type and file attributes, in array order.
      foreach (CalibImgFile xFile in xImgFile)
      {
        XmlElement xmlElImg = m_xmlDoc.CreateElement("image");
        xmlElImg.SetAttribute("type", xFile.sType);
        xmlElImg.SetAttribute("file", xFile.sFilename);
        m_xmlElMLA.AppendChild(xmlElImg);
      }
      return true;
    }
  }
}
