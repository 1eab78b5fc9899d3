using Jalrono.ApiLF;
using System;

//
// Purpose:
// Type settings to encapsulate native .NET interface.
//


namespace Jalrono
{
    namespace ApiLF.NET
    {
        /// <summary>
        /// Possible warning codes of API.
        /// </summary>
        public enum EWarning
        {
            /// <summary>
            /// Zero means no warning. The camera warnings form a consecutive block from 4100 to
            /// 4104.
            /// </summary>
            NONE = 0,
            GENERAL = 1,
            /// <summary>
            /// New camera warnings continue the block after 4104 so existing codes keep their
            /// numbers.
            /// </summary>
            CAMERA_CORRUPTDB = 4100,
            CAMERA_CAPTURE_NOIMAGE = 4101,
            CAMERA_INVWHITETYPE = 4102,
            CAMERA_CAPTURE_STOPPED = 4103,
            CAMERA_TYPE_MISMATCH = 4104
        }

        /// <summary>
        /// Types of radial distortion models.
        /// </summary>
        public enum ERadDistType
        {
            /// <summary>
            /// These numbers identify the model as a plain integer, so existing values should not
            /// be renumbered.
            /// </summary>
            Constant = 0,
            Polynom4 = 1,
            Inversion2 = 2
        }

        /// <summary>
        /// Modes of ray image sequences.
        /// </summary>
        public enum ERaySeqMode
        {
            /// <summary>
            /// Read and Write are small mode values. Compress_Zip is the separate bit 256, so it
            /// can be combined with a mode without colliding with it. For example, Write |
            /// Compress_Zip gives 258.
            /// </summary>
            None = 0,
            Read = 1,
            Write = 2,
            Compress_Zip = 256
        }
    }
}
