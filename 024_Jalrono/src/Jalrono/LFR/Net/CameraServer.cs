using System.Collections.Generic;
using Jalrono.InteropNet.Runtime30.Camera;

namespace Jalrono.LFR.Net
{
    /// <summary>
    /// Loads camera drivers and discovers their cameras through the camera server (Jalrono.Camera.Net.Server).
    /// </summary>
    public class CameraServer
    {
        private global::Jalrono.Camera.Net.Server m_xServer = new global::Jalrono.Camera.Net.Server();

        public event StatusMessageHandler StatusMessage;

        public CameraServer()
        {
            m_xServer.StatusMessage += (eSource, eMsg, sSourceName, sMessage, iValue) =>
            {
                var xHandler = StatusMessage;
                if (xHandler != null)
                    xHandler((EStatusMsgSrc)eSource, (EStatusMsg)eMsg, sSourceName, sMessage, iValue);
            };
        }

        public int InitializeDriverFiles(string sPath)
        {
            return m_xServer.InitializeDriverFiles(sPath);
        }

        public List<Camera> DiscoverCameras()
        {
            List<Camera> lCameras = new List<Camera>();
            int iCount = m_xServer.DiscoverDevices();
            for (int i = 0; i < iCount; i++)
                lCameras.Add(new Camera(m_xServer.GetDevice(i), (uint)i));
            return lCameras;
        }

        public void Release()
        {
            m_xServer.Dispose();
        }
    }
}
