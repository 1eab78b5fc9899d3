/*
 * Describes one device driver library by type, file name and version, with a DontUse flag that
 * both constructors set to false.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalrono.Camera.NET
{
  public class DeviceDLL
  {
    private string          m_sType;
    private string          m_sFile;
    private Version         m_Version;
    private bool            m_bDontUse;

    public DeviceDLL(string sType, string sFilename)
    {
      m_bDontUse = false;
      m_sType = sType;
      m_sFile = sFilename;
    }

    /// <summary>
    /// Leaves Type, Filename and FileVersion null until they are assigned.
    /// </summary>
    public DeviceDLL()
    {
      m_bDontUse = false;
    }

    public string Type
    {
      get { return m_sType; }
      set { m_sType = value; }
    }

    public string Filename
    {
      get { return m_sFile; }
      set { m_sFile = value; }
    }

    public Version FileVersion
    {
      get { return m_Version; }
      set { m_Version = value; }
    }

    public bool DontUse
    {
      // Marshalled as a single byte for native callers.
      [return: MarshalAs(UnmanagedType.U1)]
      get { return m_bDontUse; }
      [param: MarshalAs(UnmanagedType.U1)]
      set { m_bDontUse = value; }
    }
  }
}
