/*
 * Holds a parameter set keyed by EHighResolutionParticleDetector and overrides disposal so that
 * base cleanup runs on both the disposing and finalizing paths.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace App.Imaging.Net
{
    using Jalrono.LFR.Net;
    using Jalrono.LFR.Net.Params;
    using App.Native.Net;

    class HighResolutionParticleDetector : NativeObject
    {
        IParameters<EHighResolutionParticleDetector> m_xPars;

        /// <summary>
        /// The attribute lets corrupted-state exceptions from native code reach this method. The
        /// finally block makes base.Dispose(true) run even if the try body throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            base.Dispose(false);
        }
    }
}
