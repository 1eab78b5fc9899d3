using System;
using App.Imaging.Net;
using Jalrono.InteropNet.Runtime30.Camera;

namespace Jalrono.LFR.Net
{
    public class Camera
    {
        public delegate void ImageCapturedHandler(ConstImage xImage, uint uCamIdx);

        public event ImageCapturedHandler ImageCaptured;

        private global::Jalrono.Camera.Net.Device m_xDevice;
        private uint m_uCamIdx;

        internal Camera(global::Jalrono.Camera.Net.Device xDevice, uint uCamIdx)
        {
            m_xDevice = xDevice;
            m_uCamIdx = uCamIdx;
            xDevice.GetNative().ImageCaptured += _OnImageCaptured;
        }

        public string DriverName
        {
            get { return m_xDevice.DriverName; }
        }

        /// <summary>
        /// Returns an IPCamera for ECamera.IPCamera, or null where the device has no IP settings.
        /// </summary>
        public object GetInterface(Interfaces.ECamera eInterface)
        {
            INativeIPConfig xIP = m_xDevice.GetNative() as INativeIPConfig;
            return eInterface == Interfaces.ECamera.IPCamera && xIP != null ? new IPCamera(xIP) : null;
        }

        public void Open()
        {
            m_xDevice.GetNative().Open();
        }

        public void Close()
        {
            m_xDevice.GetNative().Close();
        }

        public void Start()
        {
            m_xDevice.GetNative().StartCapture();
        }

        public void Stop()
        {
            m_xDevice.GetNative().StopCapture();
        }

        public void Trigger()
        {
            m_xDevice.GetNative().Trigger();
        }

        public void SetProperty(EProperty eProperty, int iValue)
        {
            m_xDevice.GetNative().SetProperty(eProperty, iValue);
        }

        private unsafe void _OnImageCaptured(IntPtr pxImage)
        {
            var xHandler = ImageCaptured;
            if (xHandler != null)
                xHandler(new ConstImage((CRxImage*)pxImage), m_uCamIdx);
        }
    }
}
