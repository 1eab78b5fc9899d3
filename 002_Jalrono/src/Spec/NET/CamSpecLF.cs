/*
 * Describes a light-field camera for XML storage: CameraLF joins an ImageSensor and an MLA, and
 * both use Material entries, each listing MaterialRefractive index and wavelength pairs.
 * Constructors fill strings with placeholder names and quantities with zero plus a unit, so a new
 * CameraLF already holds a full tree of objects.
 */
using Jalrono.NET;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Jalrono.Spec.NET
{
/// <summary>
/// One refractive index at one wavelength; no unit is stored for WaveLength.
/// </summary>
public class MaterialRefractive : XmlSerializable<MaterialRefractive>
{
    public Single Index;
    public Single WaveLength;


    public MaterialRefractive() : base()
    {
      Index = 0.0f;
      WaveLength = 0.0f;
    }
}


public class Material : XmlSerializable<Material>
{
    public String ID;
    public String Name;
    public String Manufacturer;
    public String Type;

    /// <summary>
    /// Starts empty; the 1 is only the initial capacity.
    /// </summary>
    public List<MaterialRefractive> Refractives;


    public Material() : base()
    {
      ID = "MaterialID";
      Name = "MaterialName";
      Manufacturer = "MaterialManufacturer";
      Type = "MaterialType";
      Refractives = new List<MaterialRefractive>(1);
    }
}


public class ImageSensor : XmlSerializable<ImageSensor>
{
    public String ID;
    public String Name;
    public String Manufacturer;
    public String ColorType;
    public UnitType<Int32> ActiveSizeX;
    public UnitType<Int32> ActiveSizeY;
    public UnitType<Single> PixelSizeX;
    public UnitType<Single> PixelSizeY;

    /// <summary>
    /// Written as an attribute of the ImageSensor element; a new sensor starts with it true and
    /// with a default Material for the glass.
    /// </summary>
    [XmlAttribute]
    public Boolean HasCoverGlass;
    public Material CoverGlassMaterial;
    public UnitType<Single> CoverGlassThickness;
    public UnitType<Single> CoverGlassSensorDistance;


    public ImageSensor() : base()
    {
      ID = "ImageSensorID";
      Name = "ImageSensorName";
      Manufacturer = "ImageSensorManufacturer";
      ColorType = "ImageSensorColorType";
      ActiveSizeX = new UnitType<Int32>(0, EUnit.Pixel);
      ActiveSizeY = new UnitType<Int32>(0, EUnit.Pixel);
      PixelSizeX = new UnitType<Single>(0.0f, EUnit.Millimeter);
      PixelSizeY = new UnitType<Single>(0.0f, EUnit.Millimeter);
      HasCoverGlass = true;
      CoverGlassMaterial = new Material();
      CoverGlassThickness = new UnitType<Single>(0.0f, EUnit.Millimeter);
      CoverGlassSensorDistance = new UnitType<Single>(0.0f, EUnit.Millimeter);
    }
}


public class MLA : XmlSerializable<MLA>
{
    public String ID;
    public String Name;
    public UnitType<Single> BaseThickness;
    public UnitType<Single> LensPitch;
    public UnitType<Single> LensGap;
    public UnitType<Single> LensThickness;
    /// <summary>
    /// The constructor makes a one-element array whose element is null until set.
    /// </summary>
    public UnitType<Single>[] FocalLengths;
    public UnitType<Single> SensorDistance;
    public Material MediumMaterial;
    public Material BaseMaterial;
    public Material LensMaterial;


    public MLA() : base()
    {
      ID = "MLAID";
      Name = "MLAName";
      BaseThickness = new UnitType<Single>(0.0f, EUnit.Millimeter);
      // Unlike the other MLA lengths, LensPitch and LensGap start in pixels.
      LensPitch = new UnitType<Single>(0.0f, EUnit.Pixel);
      LensGap = new UnitType<Single>(0.0f, EUnit.Pixel);
      LensThickness = new UnitType<Single>(0.0f, EUnit.Millimeter);
      SensorDistance = new UnitType<Single>(0.0f, EUnit.Millimeter);
      FocalLengths = new UnitType<Single>[1];
      MediumMaterial = new Material();
      BaseMaterial = new Material();
      LensMaterial = new Material();
    }
}


public class CameraLF : XmlSerializable<CameraLF>
{
    public String ID;
    public String Name;
    public String Manufacturer;
    public String Description;
    public ImageSensor Sensor;
    public MLA MLA;

    /// <summary>
    /// Each new CameraLF builds a fresh ImageSensor and MLA, which in turn build four Material
    /// objects between them.
    /// </summary>
    public CameraLF() : base()
    {
      ID = "CameraLFID";
      Name = "CameraLFName";
      Manufacturer = "CameraLFManufacturer";
      Description = "CameraLFDescription";
      Sensor = new ImageSensor();
      MLA = new MLA();
    }
}
}
