/*
 * Switches a histogram on a CLU view by running one of two named scripts, and remembers the last
 * state set.
 */
using CLUViz.Net;

namespace Jalrono.Net.App
{
    /// <summary>
    /// Histogram overlay of the view image script.
    /// </summary>
    public class CluHistogram
    {
        private readonly ViewCtrl m_xViewCtrl;
        private bool m_bEnabled;

        public CluHistogram(ViewCtrl xViewCtrl)
        {
            m_xViewCtrl = xViewCtrl;
        }

        public bool Enabled
        {
            get { return m_bEnabled; }
            set
            {
                // The script runs before the flag is stored, so if ExecScript throws, Enabled
                // keeps its old value. Setting the same value again runs the script again.
                m_xViewCtrl.ExecScript(value ? "Image_Histogram_Enabled" : "Image_Histogram_Disabled");
                m_bEnabled = value;
            }
        }
    }
}
