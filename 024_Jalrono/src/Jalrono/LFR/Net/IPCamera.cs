using System.Net;
using System.Net.NetworkInformation;
using Jalrono.InteropNet.Runtime30;
using Jalrono.InteropNet.Runtime30.Camera;

namespace Jalrono.LFR.Net
{
    /// <summary>
    /// The IP settings of a GigE camera and the adapter it sits on.
    /// </summary>
    public class IPCamera
    {
        private INativeIPConfig m_xNative;

        internal IPCamera(INativeIPConfig xNative)
        {
            m_xNative = xNative;
        }

        public PhysicalAddress MacAddress { get { return m_xNative.MacAddress; } }
        public EThreeState DhcpState { get { return m_xNative.DhcpState; } }
        public EThreeState PersistentState { get { return m_xNative.PersistentState; } }
        public NetworkInterface Adapter { get { return m_xNative.Adapter; } }

        public void GetIPConfig(ref IPAddress xIP, ref IPAddress xMask, ref IPAddress xGateway)
        {
            m_xNative.GetIPConfig(ref xIP, ref xMask, ref xGateway);
        }

        public ESetIpCode SetIPConfig(IPAddress xIP, IPAddress xMask, IPAddress xGateway, bool bPersistent)
        {
            return m_xNative.SetIPConfig(xIP, xMask, xGateway, bPersistent);
        }

        public ESetIpCode ForceValidIP()
        {
            return m_xNative.ForceValidIP();
        }
    }
}
