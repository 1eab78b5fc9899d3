/*
 * Pointer form of ProgressReportHandler, in which the cancel flag arrives as a raw bool pointer.
 */
namespace Jalrono.LFR.Net
{
    public unsafe delegate void NativeProgressReportHandler( EParticleTrackingProgress eProgressType, int iValue, ulong nTaskUID, bool* bCancelTask, void* pvContext );
}
