namespace Jalrono.Net.App
{
    /// <summary>
    /// Defines draw style of the image
    /// </summary>
    public enum EDrawStyle
    {
        /// <summary>
        /// Standard style flat image
        /// </summary>
        StyleFlat = 0,
        /// <summary>
        /// Image to be rendered in 3D with depth map
        /// </summary>
        Style3D
    }
}
