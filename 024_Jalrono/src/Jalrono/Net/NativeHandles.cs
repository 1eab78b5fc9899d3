/*
 * Declares handle classes that each hold one protected unsafe pointer to a native type in
 * Jalrono.LFR. Only CudaDataImagesHandle and CudaDataTexturesHandle take that pointer in a
 * constructor. The others declare no code, so their protected field stays null until a derived
 * class assigns it. NativeMetaDataHandle differs by deriving from MetaData and naming its field
 * m_pxNativeInstance.
 */
namespace Jalrono.Net
{
    public class CameraServerHandle
    {
        protected unsafe Jalrono.LFR.CCameraServer* m_pxNative;
    }

    public class GrayImageCaptureHandle
    {
        protected unsafe Jalrono.LFR.CCaptureGrayImage* m_pxNative;
    }

    public class DepthCorrectionVolumeHandle
    {
        protected unsafe Jalrono.LFR.CDepthCorrectionVolumeCreator* m_pxNative;
    }

    public class HighResolutionDetectorHandle
    {
        protected unsafe Jalrono.LFR.CHighResolutionParticleDetector* m_pxNative;
    }

    public class ImageQueueHandle
    {
        protected unsafe Jalrono.LFR.CImageQueue* m_pxNative;
    }

    public class ImageStackingHandle
    {
        protected unsafe Jalrono.LFR.CImageStacking* m_pxNative;
    }

    public class MetricCalibrationHandle
    {
        protected unsafe Jalrono.LFR.CMetricCalibration* m_pxNative;
    }

    public class MlaCalibrationHandle
    {
        protected unsafe Jalrono.LFR.CMlaCalibration* m_pxNative;
    }

    public class RayDepthProcessingHandle
    {
        protected unsafe Jalrono.LFR.CRayDepthProcessing* m_pxNative;
    }

    public class SeqFileReaderHandle
    {
        protected unsafe Jalrono.LFR.CSeqFileReader* m_pxNative;
    }

    public class SeqFileWriterHandle
    {
        protected unsafe Jalrono.LFR.CSeqFileWriter* m_pxNative;
    }

    public class SuperResolutionHandle
    {
        protected unsafe Jalrono.LFR.CSuperResolution* m_pxNative;
    }

    public class CudaDataImagesHandle
    {
        protected unsafe Jalrono.LFR.ICudaDataImages* m_pxNative;

        /// <summary>
        /// Stores the given pointer as is, with no null check, so the handle is only as valid as
        /// the pointer the caller passes.
        /// </summary>
        public unsafe CudaDataImagesHandle(Jalrono.LFR.ICudaDataImages* pxNative) { m_pxNative = pxNative; }
    }

    public class CudaDataTexturesHandle
    {
        protected unsafe Jalrono.LFR.ICudaDataTextures* m_pxNative;

        public unsafe CudaDataTexturesHandle(Jalrono.LFR.ICudaDataTextures* pxNative) { m_pxNative = pxNative; }
    }

    public class IpCameraHandle
    {
        protected unsafe Jalrono.LFR.IIPCamera* m_pxNative;
    }

    /// <summary>
    /// Its field name differs from the other handles, so code written against m_pxNative does not
    /// apply to this class.
    /// </summary>
    public class NativeMetaDataHandle : MetaData
    {
        protected unsafe Jalrono.LFR.CMetaData* m_pxNativeInstance;
    }
}
