/*
 * Holds descriptive data for one calibration as a set of read-write properties, each backed
 * one-to-one by a private field with no checks or conversions. The camera and text properties are
 * strings, the lens is a MainLens reference with two doubles beside it, and two flags mark default
 * and master calibrations. ToString shows the caption, so an instance can be listed by its
 * caption.
 */
using Jalrono.Spec.V2.Net;
using System.Runtime.InteropServices;

namespace Jalrono.Net
{
    /// <summary>
    /// Summary for CalibMetaData
    /// </summary>
    public class CalibMetaData
    {
        #region public
        #region properties
        //------------------------------------
        public string UniqueID
        {
            get { return msUniqueID; }
            set { msUniqueID = value; }
        }

        //------------------------------------
        public string CameraSerial
        {
            get { return msCameraSerial; }
            set { msCameraSerial = value; }
        }

        //------------------------------------
        public string CameraType
        {
            get { return msCameraType; }
            set { msCameraType = value; }
        }

        //------------------------------------
        public string CameraHardwareId
        {
            get { return msCameraHardwareId; }
            set { msCameraHardwareId = value; }
        }

        //------------------------------------
        public string Caption
        {
            get { return msCaption; }
            set { msCaption = value; }
        }

        //------------------------------------
        public string Description
        {
            get { return msDescription; }
            set { msDescription = value; }
        }

        //------------------------------------
        public MainLens MainLens
        {
            // Getter and setter pass the same MainLens reference through, so changes made to the
            // returned lens show up in this object; the MainLens copy constructor gives an
            // independent copy.
            get { return mMainLens; }
            set { mMainLens = value; }
        }

        //------------------------------------
        public double MainLensFocusData
        {
            get { return mdMainLensFocusData; }
            set { mdMainLensFocusData = value; }
        }

        //------------------------------------
        public double MainLensApertureData
        {
            get { return mdMainLensApertureData; }
            set { mdMainLensApertureData = value; }
        }

        //------------------------------------
        public bool IsDefaultCalib
        {
            // MarshalAs U1 makes the bool travel as a single byte when this accessor is marshaled,
            // for both the getter's return value and the setter's parameter.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mbIsDefaultCalib; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { mbIsDefaultCalib = value; }
        }

        //------------------------------------
        public bool IsMasterCalib
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mbIsMasterCalib; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { mbIsMasterCalib = value; }
        }
        #endregion properties

        #region methods
        //------------------------------------
        public override string ToString()
        {
            // Returns null when Caption has never been set, so callers that display the result
            // must allow for null.
            return msCaption;
        }
        #endregion methods
        #endregion public

        #region private
        #region members
        /// <summary>
        /// Until set, the strings and the MainLens stay null, the two doubles stay 0 and both flags
        /// stay false.
        /// </summary>
        private string msUniqueID;
        private string msCameraSerial;
        private string msCameraType;
        private string msCameraHardwareId;
        private string msCaption;
        private string msDescription;
        private MainLens mMainLens;
        private double mdMainLensFocusData;
        private double mdMainLensApertureData;
        private bool mbIsDefaultCalib;
        private bool mbIsMasterCalib;
        #endregion members
        #endregion private
    }
}
