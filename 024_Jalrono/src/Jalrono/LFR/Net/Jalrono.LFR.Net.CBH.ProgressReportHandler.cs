/*
 * Managed progress callback whose last argument, CancelFlag, wraps the native bool pointer, so a
 * handler can read or set cancellation without writing unsafe code itself.
 */
namespace Jalrono.LFR.Net
{
    public delegate void ProgressReportHandler( EParticleTrackingProgress eProgressType,
                                                int iValue,
                                                ulong nTaskUID,
                                                CancelFlag xCancelFlag );

    /// <summary>
    /// Setting Cancel writes through to the native task's cancel flag.
    /// </summary>
    public unsafe class CancelFlag
    {
        /// <summary>
        /// Dereferenced on every get and set, so it must point to live memory for as long as the
        /// wrapper is used.
        /// </summary>
        private readonly bool* m_pbCancel;

        internal CancelFlag( bool* pbCancel ) { m_pbCancel = pbCancel; }

        public bool Cancel { get { return *m_pbCancel; } set { *m_pbCancel = value; } }
    }
}
