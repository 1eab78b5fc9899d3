/*
 * Stores calibrations for one camera: name, serial, specification and a list of calibrations, with
 * Version carried in XML as a string.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using Jalrono.NET;

namespace Jalrono.Spec.NET
{
  [DefaultMemberAttribute("Item")]
  public class CalibList : List<CalibCamera>
  {
      public CalibList(int ListSize) : base()
      {
      }

      public CalibList() : base()
      {
      }
  }

  public class CalibDatabase : XmlSerializable<CalibDatabase>
  {
    [XmlIgnore]
    public Version Version;

    [XmlElement("Version")]
    public String VersionString
    {
      // A null Version gives a null string, so no Version element is written.
      get { return Version == null ? null : Version.ToString(); }
      set { Version = String.IsNullOrEmpty(value) ? new Version() : new Version(value); }
    }

    public String CameraName;
    public String CameraSerial;
    public CameraLF CameraSpecification;
    public CalibList Calibrations;

    public CalibDatabase() : base()
    {
      // Placeholder values. Version is written and read through VersionString, since its
      // components are read-only.
      Version = new Version(1, 2, 3, 4);
      CameraName = "CameraName";
      CameraSerial = "CameraSerial";
      CameraSpecification = new CameraLF();
      Calibrations = new CalibList(2);
    }
  }
}
