/*
 * Converts EUnit values to and from short symbols such as "mm" and lowercase names such as
 * "millimeter". Matching is exact and case-sensitive, so "MM", a null string or any unlisted text
 * gives EUnit.Unknown. An enum value without a case gives "unknown", which the From methods map
 * back to Unknown.
 */
using System;

namespace Jalrono.NET
{
  public class Unit
  {
    public static String ToID(EUnit eUnit)
    {
      switch (eUnit)
      {
        // None has the empty symbol, and FromID maps "" back to None.
        case EUnit.None:          return "";
        case EUnit.Picometer:     return "pm";
        case EUnit.Nanometer:     return "nm";
        // FromID matches only this exact micro character; a look-alike character gives Unknown.
        case EUnit.Micrometer:    return "µm";
        case EUnit.Millimeter:    return "mm";
        case EUnit.Centimeter:    return "cm";
        case EUnit.Meter:         return "m";
        case EUnit.Kilometer:     return "km";
        case EUnit.Radians:       return "rad";
        case EUnit.Degrees:       return "deg";
        case EUnit.Pixel:         return "px";
        // Lens uses the same text as symbol and name.
        case EUnit.Lens:          return "lens";
        default:                  return "unknown";
      }
    }

    /// <summary>
    /// Full lowercase name, the counterpart of FromName. None gives "none"; FromName maps it, and
    /// an empty string, back to None.
    /// </summary>
    public static String ToName(EUnit eUnit)
    {
      switch (eUnit)
      {
        case EUnit.None:          return "none";
        case EUnit.Picometer:     return "picometer";
        case EUnit.Nanometer:     return "nanometer";
        case EUnit.Micrometer:    return "micrometer";
        case EUnit.Millimeter:    return "millimeter";
        case EUnit.Centimeter:    return "centimeter";
        case EUnit.Meter:         return "meter";
        case EUnit.Kilometer:     return "kilometer";
        case EUnit.Radians:       return "radians";
        case EUnit.Degrees:       return "degrees";
        case EUnit.Pixel:         return "pixel";
        case EUnit.Lens:          return "lens";
        // Values not listed, EUnit.Unknown included, give "unknown", which FromName sends back to
        // Unknown by falling through.
        default:                  return "unknown";
      }
    }

    /// <summary>
    /// Tests each symbol in turn with ordinal string equality; null matches none of them and falls
    /// through to Unknown, so null does not give None.
    /// </summary>
    public static EUnit FromID(String sUnit)
    {
      if (sUnit == "")            return EUnit.None          ;
      if (sUnit == "pm")          return EUnit.Picometer     ;
      if (sUnit == "nm")          return EUnit.Nanometer     ;
      if (sUnit == "µm")          return EUnit.Micrometer    ;
      if (sUnit == "mm")          return EUnit.Millimeter    ;
      if (sUnit == "cm")          return EUnit.Centimeter    ;
      if (sUnit == "m")           return EUnit.Meter         ;
      if (sUnit == "km")          return EUnit.Kilometer     ;
      if (sUnit == "rad")         return EUnit.Radians       ;
      if (sUnit == "deg")         return EUnit.Degrees       ;
      if (sUnit == "px")          return EUnit.Pixel         ;
      if (sUnit == "lens")        return EUnit.Lens          ;
      // Also reached for "unknown", so ToID(EUnit.Unknown) round-trips.
      return EUnit.Unknown       ;
    }

    /// <summary>
    /// "none", the name that ToName gives for None, and the empty string both give None.
    /// </summary>
    public static EUnit FromName(String sUnit)
    {
      // Same exact, case-sensitive matching as FromID; "Meter" or null give Unknown.
      if (sUnit == "")               return EUnit.None          ;
      if (sUnit == "none")           return EUnit.None          ;
      if (sUnit == "picometer")      return EUnit.Picometer     ;
      if (sUnit == "nanometer")      return EUnit.Nanometer     ;
      if (sUnit == "micrometer")     return EUnit.Micrometer    ;
      if (sUnit == "millimeter")     return EUnit.Millimeter    ;
      if (sUnit == "centimeter")     return EUnit.Centimeter    ;
      if (sUnit == "meter")          return EUnit.Meter         ;
      if (sUnit == "kilometer")      return EUnit.Kilometer     ;
      if (sUnit == "radians")        return EUnit.Radians       ;
      if (sUnit == "degrees")        return EUnit.Degrees       ;
      if (sUnit == "pixel")          return EUnit.Pixel         ;
      if (sUnit == "lens")           return EUnit.Lens          ;
      return EUnit.Unknown       ;
    }
  }
}
