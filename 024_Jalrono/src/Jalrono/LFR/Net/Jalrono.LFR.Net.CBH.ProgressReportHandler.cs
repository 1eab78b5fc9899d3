namespace Jalrono.LFR.Net
{
    /// <summary>
    /// This is the managed counterpart of NativeProgressReportHandler. A CancelFlag object takes
    /// the place of the bool pointer and the context pointer.
    /// </summary>
    public delegate void ProgressReportHandler( EParticleTrackingProgress eProgressType,
                                                int iValue,
                                                ulong nTaskUID,
                                                CancelFlag xCancelFlag );
}
