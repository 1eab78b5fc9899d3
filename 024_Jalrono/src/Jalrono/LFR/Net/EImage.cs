namespace Jalrono.LFR.Net
{
    /// <summary>
    /// Each image kind is a single bit, so several kinds can be combined with bitwise OR. None,
    /// which is 0, means no image is selected.
    /// </summary>
    public enum EImage
    {
        None = 0x00,

        /// <summary>
        /// raw 8-bit seq sensor image
        /// </summary>
        Raw = 0x01,

        /// <summary>
        /// raw 8-bit gray sensor image
        /// </summary>
        Gray = 0x02,
        
        /// <summary>
        /// depth values along back-projected pixel rays
        /// </summary>
        DepthRay = 0x04,

        /// <summary>
        /// Grid is 0x08.
        /// </summary>
        Grid = 0x08,

        /// <summary>
        /// raw 8-bit grayscale color mapped image
        /// </summary>
        Processed_Normalized = 0x10,
        
        /// <summary>
        /// GridData is 0x20 and RefocusBasic is 0x40. The bits from 0x80 to 0x400 are unused.
        /// </summary>
        GridData = 0x20,

        RefocusBasic = 0x40,


        /// <summary>
        /// The view images start at bit 0x0800. Each one takes the next bit, up to Depth3D at
        /// 0x40000.
        /// </summary>
        TotalFocus_View_Virtual = 0x0800,

        TotalFocus_View_Object_Pinhole = 0x1000,

        Multiview = 0x2000,

        DepthMap_View_Virtual = 0x04000,

        DepthMap_View_Object_Pinhole = 0x08000,

        DepthMapColored_View_Virtual = 0x10000,

        DepthMapColored_View_Object_Pinhole = 0x20000,


        /// <summary>
        /// Depth3D is the highest bit defined, 0x40000. A new kind needs a bit that no other member
        /// uses.
        /// </summary>
        Depth3D = 0x40000,
    }
}
