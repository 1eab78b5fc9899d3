/*
 * Internal pointer callback that takes a CRxImage pointer, a camera index and a context pointer.
 */
namespace Jalrono.LFR.Net
{
    internal unsafe delegate void _ImageCapturedHandlerNative( CRxImage* xImage, uint uCamIdx, void* pvContext );
}
