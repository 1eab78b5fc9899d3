/*
 * Describes a main lens by vendor, type, comment, and its focal length and aperture ranges, with
 * XML round-tripping inherited from XmlSerializable. Both ToString methods build the same
 * focal-length and f-number texts, and a range is shown as min-max only when its two ends differ.
 * One fills a caller's template, the other a fixed comma-separated line. Any error while
 * formatting is wrapped in an RxException. Equals treats two lenses as equal on every field except
 * Comment.
 */
using Jalrono.Net;
using System.Runtime.InteropServices;
using System;

namespace Jalrono.Spec.V2.Net
{
    /// <summary>
    /// Summary for MainLens
    /// </summary>
    public class MainLens : XmlSerializable<MainLens>
    {
        #region public
        #region members
        //------------------------------------
        // vendor name
        public string Vendor;

        //------------------------------------
        // vendor type
        public string Type;

        //------------------------------------
        // comment
        public string Comment;

        //------------------------------------
        // minimal focal length (in mm)
        public double MinimalFocalLengthInMM;

        //------------------------------------
        // maximal focal length (in mm)
        public double MaximalFocalLengthInMM;

        //------------------------------------
        // minimal aperture
        public double MinimalAperture;

        //------------------------------------
        // maximal aperture
        public double MaximalAperture;
        #endregion members

        #region constructors
        //------------------------------------
        /// <summary>
        /// Copy constructor
        /// </summary>
        public MainLens(MainLens refObject)
        {
            // Copies all seven fields one by one; a null refObject throws NullReferenceException
            // here.
            Vendor = refObject.Vendor;
            Type = refObject.Type;
            Comment = refObject.Comment;
            MinimalFocalLengthInMM = refObject.MinimalFocalLengthInMM;
            MaximalFocalLengthInMM = refObject.MaximalFocalLengthInMM;
            MinimalAperture = refObject.MinimalAperture;
            MaximalAperture = refObject.MaximalAperture;
        }

        //------------------------------------
        /// <summary>
        /// Standard constructor
        /// </summary>
        public MainLens()
        {
            // The defaults describe a fixed 100 mm lens at f/2.8, so both ToString variants print
            // single values rather than ranges.
            Vendor = "Unknown";
            Type = "";
            Comment = "This is a new main lens of unknown type";
            MinimalFocalLengthInMM = 100;
            MaximalFocalLengthInMM = 100;
            MinimalAperture = 2.8;
            MaximalAperture = 2.8;
        }
        #endregion constructors

        #region methods
        //------------------------------------
        public string ToString(string format)
        {
            string sFocalLength, sF_Number;

            try
            {
                // Example: 24 and 70 give "24-70mm", while 100 and 100 give "100mm". The numbers
                // use the current culture's default double formatting.
                if (MinimalFocalLengthInMM != MaximalFocalLengthInMM)
                    sFocalLength = MinimalFocalLengthInMM.ToString() + "-";
                else 
                    sFocalLength = "";

                sFocalLength += MaximalFocalLengthInMM.ToString() + "mm";

                // Apertures always print with two decimals: 2.8 and 4 give "f/2.80-4.00", and
                // equal ends give "f/2.80".
                if (MinimalAperture != MaximalAperture)
                    sF_Number = "f/" + string.Format("{0:0.00}", MinimalAperture) + "-";
                else
                    sF_Number = "f/";

                sF_Number += string.Format("{0:0.00}", MaximalAperture);

                // Replaces the placeholders {V}, {F}, {A}, {T} and {C} wherever they occur; "{V}
                // {F}" on the default lens gives "Unknown 100mm". A null format throws, and the
                // catch wraps that exception.
                return format
                    .Replace("{V}", Vendor)
                    .Replace("{F}", sFocalLength)
                    .Replace("{A}", sF_Number)
                    .Replace("{T}", Type)
                    .Replace("{C}", Comment);
            }
            catch(Exception E)
            {
                throw RxException.Create(
                    "Error creating main lens string representation", "Jalrono.Spec.V2.Net.MainLens.cpp", "Jalrono::Spec::V2::Net::MainLens::ToString", 91, E);
            }
        }

        //------------------------------------
        /// <summary>
        /// Cast to string.
        /// </summary>
        public override string ToString()
        {
            string sFocalLength, sType, sF_Number;

            try
            {
                if (MinimalFocalLengthInMM != MaximalFocalLengthInMM)
                    sFocalLength = MinimalFocalLengthInMM.ToString() + "-";
                else 
                    sFocalLength = "";

                sFocalLength += MaximalFocalLengthInMM.ToString() + "mm";

                if (MinimalAperture != MaximalAperture)
                    sF_Number = "f/" + string.Format("{0:0.00}", MinimalAperture) + "-";
                else
                    sF_Number = "f/";

                sF_Number += string.Format("{0:0.00}", MaximalAperture);

                // An empty Type is left out together with its separator; a null Type is not equal
                // to "", so it adds just ", ".
                if (Type !="")
                    sType = Type + ", ";
                else
                    sType = "";

                // The default lens gives "Unknown, 100mm, f/2.80"; with Type "Zoom" the same lens
                // reads "Unknown, Zoom, 100mm, f/2.80".
                return Vendor + ", " + sType + sFocalLength + ", " + sF_Number;
            }
            catch(Exception E)
            {
                throw RxException.Create(
                    "Error creating main lens string representation", "Jalrono.Spec.V2.Net.MainLens.cpp", "Jalrono::Spec::V2::Net::MainLens::ToString", 72, E);
            }
        }

        //------------------------------------
        // Overrides Object.Equals 
        [return:MarshalAs(UnmanagedType.U1)]
        public override Boolean Equals(object xMainLens)
        {
            // A null argument or an object of another type fails the as-cast and returns false.
            // Doubles are compared with ==, so a field holding NaN makes a lens unequal even to
            // itself.
            MainLens tMainLens = xMainLens as MainLens;
            if ((tMainLens != null) &&
                (Vendor == tMainLens.Vendor) &&
                (Type == tMainLens.Type) &&
                (MinimalAperture == tMainLens.MinimalAperture) &&
                (MaximalAperture == tMainLens.MaximalAperture) &&
                (MinimalFocalLengthInMM == tMainLens.MinimalFocalLengthInMM) &&
                (MaximalFocalLengthInMM == tMainLens.MaximalFocalLengthInMM)) 
                return true;
            return false;
        }
        #endregion methods
        #endregion public
    }
}
