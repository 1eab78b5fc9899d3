namespace Jalrono.Net.App
{
    /// <summary>
    /// Defines how image can be rotated
    /// </summary>
    public enum ERotation
    {
        /// <summary>
        /// No rotation
        /// </summary>
        Rotation0 = 0,

        /// <summary>
        /// Rotate 90 deg to right
        /// </summary>
        Rotation90 = 90,

        /// <summary>
        /// Rotate 180 deg
        /// </summary>
        Rotation180 = 180,

        /// <summary>
        /// Rotate 270 deg to right, rotate 90 deg to left
        /// </summary>
        Rotation270 = 270
    }
}
