/*
 * Holds descriptive data for one calibration as a plain set of get/set properties with no
 * validation. It covers the camera identifiers and type, a caption and description, the main lens
 * choice with its focus and aperture values, and two flags. The strings stay null until set, the
 * doubles start at 0 and the flags at false.
 */
using Jalrono.Spec.V2.Net;
using System.Runtime.InteropServices;

namespace Jalrono.Net
{
    public class  CalibMetaData
    {
        private string m_sUniqueID;
        private string m_sCameraSerial;
        private string m_sCameraType;
        private string m_sCameraHardwareId;

        private string m_sCaption;
        private string m_sDescription;

        /// <summary>
        /// An enum from Jalrono.Spec.V2.Net; until it is assigned it holds the enum's zero value.
        /// </summary>
        private MainLens m_eMainLens;
        private double   m_dMainLensFocusData;
        private double   m_dMainLensApertureData;

        private bool m_bIsDefaultCalib;
        private bool m_bIsMasterCalib;

        public CalibMetaData()
        {
        }
 
        public string UniqueID
        {
            get { return m_sUniqueID; }
            set { m_sUniqueID = value; }
        }
  
        public string CameraSerial
        {
            get { return m_sCameraSerial; }
            set { m_sCameraSerial = value; }
        }

        public string CameraType
        {
            get { return m_sCameraType; }
            set { m_sCameraType = value; }
        }

        public string CameraHardwareId
        {
            get { return m_sCameraHardwareId; }
            set { m_sCameraHardwareId = value; }
        }

        public string Caption
        {
            get { return m_sCaption; }
            set { m_sCaption = value; }
        }

        public string Description
        {
            get { return m_sDescription; }
            set { m_sDescription = value; }
        }

        public MainLens MainLens
        {
            get { return m_eMainLens; }
            set { m_eMainLens = value; }
        }

        public double MainLensFocusData
        {
            get { return m_dMainLensFocusData; }
            set { m_dMainLensFocusData = value; }
        }

        public double MainLensApertureData
        {
            get { return m_dMainLensApertureData; }
            set { m_dMainLensApertureData = value; }
        }

        /// <summary>
        /// Both flags are marshalled as a single byte (U1) on get and on set, so interop callers
        /// exchange 0 or 1 instead of a four-byte BOOL.
        /// </summary>
        public bool IsDefaultCalib
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_bIsDefaultCalib; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_bIsDefaultCalib = value; }
        }

        public bool IsMasterCalib
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_bIsMasterCalib; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_bIsMasterCalib = value; }
        }
    
        /// <summary>
        /// Uses Caption as the display text, so an object whose Caption was never set returns null
        /// here.
        /// </summary>
        public override string ToString()
        {
            return Caption; 
        }
    }
}
