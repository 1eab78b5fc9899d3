/*
 * Holds a camera's light-field calibration for XML storage; the constructor starts every value at
 * zero or false, every array empty and WhiteImage as an empty string.
 */
using System;
using System.Xml.Serialization;
using Jalrono.NET;

namespace Jalrono.Spec.NET
{
    public class CalibCameraLF : XmlSerializable<CalibCameraLF>
    {
        /// <summary>
        /// Each UnitType field is written as an element carrying Unit and Value attributes; offsets
        /// and LensBorder start in pixels, LensPitch and pixel sizes in millimeters.
        /// </summary>
        public UnitType<Double> OffsetX;
        public UnitType<Double> OffsetY;
        public UnitType<Double> LensPitch;
        public UnitType<Double> PixelSizeX;
        public UnitType<Double> PixelSizeY;
        public UnitType<Double> LensBorder;
        /// <summary>
        /// These scalars carry no unit of their own.
        /// </summary>
        public Int32 LensGridRotation90Steps;
        public Double Angle;
        public Boolean IsReflectedX;
        public Boolean IsReflectedY;
        public Double TCPVirtDepth;
        /// <summary>
        /// No length is fixed here; the arrays start empty, not null, so a new record serializes
        /// them as empty elements.
        /// </summary>
        public Double[] LensBaseX;
        public Double[] LensBaseY;
        public Double[] LensSubGridBase;
        public Double[] LensGridOffset;
        public Double[] LensVirtualDepthMin;
        public Double[] LensVirtualDepthMax;
        public UInt32 RadialDistortionType;
        public Double[] RadialDistortionParameters;
        public Double[] RadialDistortionCenters;
        public String WhiteImage;


        public CalibCameraLF() : base()
        {
            OffsetX = new UnitType<Double>(0.0, EUnit.Pixel);
            OffsetY = new UnitType<Double>(0.0, EUnit.Pixel);
            LensPitch = new UnitType<Double>(0.0, EUnit.Millimeter);
            PixelSizeX = new UnitType<Double>(0.0, EUnit.Millimeter);
            PixelSizeY = new UnitType<Double>(0.0, EUnit.Millimeter);
            LensBorder = new UnitType<Double>(0.0, EUnit.Pixel);
            LensGridRotation90Steps = 0;
            Angle = 0.0;
            IsReflectedX = false;
            IsReflectedY = false;
            TCPVirtDepth = 0.0;
            LensBaseX = new Double[0];
            LensBaseY = new Double[0];
            LensSubGridBase = new Double[0];
            LensGridOffset = new Double[0];
            LensVirtualDepthMin = new Double[0];
            LensVirtualDepthMax = new Double[0];
            RadialDistortionType = 0;
            RadialDistortionParameters = new Double[0];
            RadialDistortionCenters = new Double[0];
            WhiteImage = "";
        }
    }
}
