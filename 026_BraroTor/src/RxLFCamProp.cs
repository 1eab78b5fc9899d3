using System;
using System.ComponentModel;
using System.Drawing;
using RxOptics;

namespace BraroTor
{
    /// <summary>
    /// Exposes camera, sensor and micro lens array values as formatted strings for display, plus
    /// one editable image content setting; the digits that prefix the category names make
    /// alphabetical category sorting follow the order 1 to 4.
    /// </summary>
    public class RxLFCamProp
    {
        string ImgContent;
        protected RxXmlCameraLF m_xCamera;
        /// <summary>
        /// Unmanaged pointer to optics data; only Aperture reads it, so it must point at valid
        /// memory whenever that property is read.
        /// </summary>
        protected unsafe RxOptics.CRxLFCamera* m_pLFOptics;

        /// <summary>
        /// Both sources start null, so every getter except ImageContent fails until SetCamera
        /// supplies them.
        /// </summary>
        unsafe public RxLFCamProp()
        {
            m_pLFOptics = null;
            m_xCamera = null;
            ImgContent = "Fine, good contrast structure";
        }

        /// <summary>
        /// Stores both references without checking them; the caller keeps ownership of the memory
        /// behind the pointer, which must outlive this object's use.
        /// </summary>
        unsafe public void SetCamera(RxXmlCameraLF xCamera, CRxLFCamera* pLFOptics)
        {
            m_xCamera = xCamera;
            m_pLFOptics = pLFOptics;
        }

        [Category("2 Camera"), Description("Type ID of Dorbemex camera")]
        public string ID
        {
            get
            {
                return m_xCamera.ID;
            }
        }

        [Category("2 Camera"), Description("Camera Name")]
        public string Name
        {
            get
            {
                return m_xCamera.Name;
            }
        }

        [Category("2 Camera"), Description("Camera description")]
        public string Description
        {
            get
            {
                return m_xCamera.Description;
            }
        }

        [Category("3 Sensor"), Description("Pixel resolution")]
        public string Resolution
        {
            get
            {
                int cxx = m_xCamera.Sensor.ActiveSize.Width;
                int cyy = m_xCamera.Sensor.ActiveSize.Height;

                return String.Format("{0} x {1}", cxx, cyy);
            }
        }

        [Category("3 Sensor"), Description("Total pixel count")]
        public string PixelCount
        {
            get
            {
                int cxx = m_xCamera.Sensor.ActiveSize.Width;
                int cyy = m_xCamera.Sensor.ActiveSize.Height;
                // Multiplying as doubles avoids int overflow on large sensors; for example, 4000 x
                // 3000 gives 12.0 MP.
                double dblMP = (double)cyy * (double)cxx / 1000000.0;

                return String.Format("{0:F1} MP", dblMP);
            }
        }

        [Category("3 Sensor"), Description("Size of a pixel")]
        public string PixelPitch
        {
            get
            {
                SizeF sizef = m_xCamera.Sensor.PixelSize;
                // Only the width is shown, so the height of a non-square pixel is not reported.
                return String.Format("{0} {1}", sizef.Width, m_xCamera.Sensor.PixelSizeUnit);
            }
        }

        [Category("4 MLA"), Description("Effective aperture that has to be used with this camera")]
        unsafe public string Aperture
        {
            get
            {
                // Formats fFn to two decimals; for example, 2.8 becomes "f/2.80".
                return String.Format("f/{0:F2}", m_pLFOptics->fFn);
            }
        }
        [Category("4 MLA"), Description("Number of pixels per micro lens")]
        public string LensSize
        {
            get
            {
                SizeF FRxSizePix = m_xCamera.Sensor.PixelSize;
                double FRxLensDiameter = m_xCamera.MLA.LensDia;

                // Divides the lens diameter by the pixel width, which only makes sense when both
                // share a unit; for example, 0.1 / 0.005 gives 20, shown as "20 pixels".
                float fLensSizeInPixels = (float)(FRxLensDiameter / FRxSizePix.Width);

                return String.Format("{0:F0} pixels", fLensSizeInPixels);
            }
        }

        [Category("4 MLA"), Description("Number of different micro lens types that differ by focal length")]
        public string LensTypeCount
        {
            get
            {
                return String.Format("{0}", m_xCamera.MLA.LensTypeCount);
            }
        }

        /// <summary>
        /// The TypeConverter supplies the choices offered when editing; the setter stores any value
        /// as given.
        /// </summary>
        [Category("1 Image"), Description("Expected image content type. This influences the achievable depth resolution."),
        TypeConverter(typeof(ImageContentConverter))]
        public string ImageContent
        {
            get
            {
                return ImgContent;
            }
            set
            {
                ImgContent = value;
            }
        }
    }
}
