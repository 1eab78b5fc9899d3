/*
 * Converts between the EUnit enum and two string forms, a short ID such as "mm" and a full name
 * such as "millimeter", and defines UnitType, which pairs a value with its unit for XML
 * serialization. Each To method and its matching From method form a round trip for the listed
 * units; any string they do not recognise, including null, maps back to None.
 */
using System;
using System.Xml.Serialization;
using EUnit = Jalrono.NET.EUnit;

namespace Jalrono.Net
{
    /// <summary>
    /// Stateless helper; every member is static, so it is used without an instance.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Convert a unit type to its unique ID.
        /// </summary>
        /// <param name="eUnit">unit type</param>
        /// <returns></returns>
        public static string ToID(EUnit eUnit)
        {
            // A value outside the listed cases yields "unknown", which FromID does not recognise,
            // so it reads back as None.
            string sUnit = "";
            switch (eUnit)
            {
            case EUnit.None:
                sUnit = "";
                break;
            case EUnit.Picometer:
                sUnit = "pm";
                break;
            case EUnit.Nanometer:
                sUnit = "nm";
                break;
            case EUnit.Micrometer:
                // FromID matches this micro sign exactly; an ASCII "um" reads back as None.
                sUnit = "µm";
                break;
            case EUnit.Millimeter:
                sUnit = "mm";
                break;
            case EUnit.Centimeter:
                sUnit = "cm";
                break;
            case EUnit.Meter:
                sUnit = "m";
                break;
            case EUnit.Kilometer:
                sUnit = "km";
                break;
            case EUnit.Radians:
                sUnit = "rad";
                break;
            case EUnit.Degrees:
                sUnit = "deg";
                break;
            case EUnit.Pixel:
                sUnit = "px";
                break;
            case EUnit.Lens:
                // Lens is the only unit whose ID equals its name.
                sUnit = "lens";
                break;
            default:
                sUnit = "unknown";
                break;
            }
            // Example: ToID(EUnit.Centimeter) returns "cm", and FromID("cm") returns Centimeter.
            return sUnit;
        }

        /// <summary>
        /// Converts a unit type to a string.
        /// </summary>
        /// <param name="eUnit">unit type</param>
        /// <returns></returns>
        public static string ToName(EUnit eUnit)
        {
            // None gives "none", which FromName does not list but still maps to None through its
            // final branch.
            string sUnit = "";
            switch (eUnit)
            {
            case EUnit.None:
                sUnit = "none";
                break;
            case EUnit.Picometer:
                sUnit = "picometer";
                break;
            case EUnit.Nanometer:
                sUnit = "nanometer";
                break;
            case EUnit.Micrometer:
                sUnit = "micrometer";
                break;
            case EUnit.Millimeter:
                sUnit = "millimeter";
                break;
            case EUnit.Centimeter:
                sUnit = "centimeter";
                break;
            case EUnit.Meter:
                sUnit = "meter";
                break;
            case EUnit.Kilometer:
                sUnit = "kilometer";
                break;
            case EUnit.Radians:
                sUnit = "radians";
                break;
            case EUnit.Degrees:
                sUnit = "degrees";
                break;
            case EUnit.Pixel:
                sUnit = "pixel";
                break;
            case EUnit.Lens:
                sUnit = "lens";
                break;
            default:
                sUnit = "unknown";
                break;
            }
            return sUnit;
        }

        /// <summary>
        /// Converts a unit ID to a unit type.
        /// </summary>
        /// <param name="sUnit">unit ID</param>
        /// <returns></returns>
        public static EUnit FromID(string sUnit)
        {
            // String == compares ordinally and case-sensitively, so "MM" gives None; null matches
            // no branch and also gives None without throwing.
            EUnit eUnit = EUnit.None;
            if (sUnit == "")
                eUnit = EUnit.None;
            else if (sUnit == "pm")
                eUnit = EUnit.Picometer;
            else if (sUnit == "nm")
                eUnit = EUnit.Nanometer;
            else if (sUnit == "µm")
                eUnit = EUnit.Micrometer;
            else if (sUnit == "mm")
                eUnit = EUnit.Millimeter;
            else if (sUnit == "cm")
                eUnit = EUnit.Centimeter;
            else if (sUnit == "m")
                eUnit = EUnit.Meter;
            else if (sUnit == "km")
                eUnit = EUnit.Kilometer;
            else if (sUnit == "rad")
                eUnit = EUnit.Radians;
            else if (sUnit == "deg")
                eUnit = EUnit.Degrees;
            else if (sUnit == "px")
                eUnit = EUnit.Pixel;
            else if (sUnit == "lens")
                eUnit = EUnit.Lens;
            else
                eUnit = EUnit.None;
            return eUnit;
        }

        /// <summary>
        /// Converts a unit name to a unit type.
        /// </summary>
        /// <param name="sUnit">unit name</param>
        /// <returns></returns>
        public static EUnit FromName(string sUnit)
        {
            EUnit eUnit = EUnit.None;
            // The empty-string branch yields the same None as the final else; "Meter" with a
            // capital, "none" and "unknown" all end as None.
            if (sUnit == "")
                eUnit = EUnit.None;
            else if (sUnit == "picometer")
                eUnit = EUnit.Picometer;
            else if (sUnit == "nanometer")
                eUnit = EUnit.Nanometer;
            else if (sUnit == "micrometer")
                eUnit = EUnit.Micrometer;
            else if (sUnit == "millimeter")
                eUnit = EUnit.Millimeter;
            else if (sUnit == "centimeter")
                eUnit = EUnit.Centimeter;
            else if (sUnit == "meter")
                eUnit = EUnit.Meter;
            else if (sUnit == "kilometer")
                eUnit = EUnit.Kilometer;
            else if (sUnit == "radians")
                eUnit = EUnit.Radians;
            else if (sUnit == "degrees")
                eUnit = EUnit.Degrees;
            else if (sUnit == "pixel")
                eUnit = EUnit.Pixel;
            else if (sUnit == "lens")
                eUnit = EUnit.Lens;
            else
                eUnit = EUnit.None;
            return eUnit;
        }
    }

    /// <summary>
    /// Type with unit depending on primitive value type. This kind of type is
    /// used to describe physical variables with optional units.
    /// </summary>
    /// <typeparam name="UType">primitive value type</typeparam>
    public class UnitType<UType> where UType : new()
    {
        /// <summary>
        /// XmlSerializer writes both members as attributes, so UType must be a simple type it can
        /// write as text; the enum goes out by its member name, e.g. Unit="Millimeter", not in the
        /// ToID form.
        /// </summary>
        [XmlAttribute]
        public EUnit Unit;
        [XmlAttribute]
        public UType Value;

        /// <summary>
        /// Value types take their default, e.g. 0 for double; reference types, where default is
        /// null, get a new instance through the new() constraint, which also rules out string. Unit
        /// keeps the enum's zero value.
        /// </summary>
        public UnitType()
        {
            Value = (default(UType) != null) 
                ? (UType)default(UType)
                : new UType();
        }

        public UnitType(UType value, EUnit unit)
        {
            // The default built here is replaced by value right after, so a null value for a
            // reference UType still leaves Value null.
            Value = (default(UType) != null) 
                ? (UType)default(UType)
                : new UType();
            Value = value;
            this.Unit = unit;
        }
    }
}
