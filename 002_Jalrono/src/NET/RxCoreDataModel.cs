/*
 * Defines EUnit, whose values group image units near 0x1000, angles near 0x100 and lengths from 1
 * to 7, plus a callback delegate taking a Property.
 */
namespace Jalrono.NET
{
    public enum EUnit
    {
        Lens = 0x1001,
        Pixel = 0x1000,

        Degrees = 0x101,
        Radians = 0x100,

        Kilometer = 7,
        Meter = 6,
        Centimeter = 5,
        Millimeter = 4,
        Micrometer = 3,
        Nanometer = 2,
        Picometer = 1,
        None = 0,
        Unknown = -1,
    }

    public delegate void PropertyEventHandler(Property theProp);
}
