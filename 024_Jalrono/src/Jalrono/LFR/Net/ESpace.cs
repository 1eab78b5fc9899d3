namespace Jalrono.LFR.Net
{
    /// <summary>
    /// Virtual is 0, the default, and Object is 1. The view and reference spaces use separate bands
    /// at 100, 200 and 300.
    /// </summary>
    public enum ESpace
    {
        /// <summary>
        /// 3D virtual depth space (undistorted main lens plane [default])
        /// </summary>
        Virtual,

        /// <summary>
        /// 3D object space (undistorted object plane in [mm])
        /// </summary>
        Object,

        View_Virtual = 100,

        /// <summary>
        /// The pinhole and orthographic views share the 200 band and differ only in the last digit.
        /// </summary>
        View_Object_Pinhole = 200,

        View_Object_Orthographic = 201,

        Object_Reference = 300,
    }
}
