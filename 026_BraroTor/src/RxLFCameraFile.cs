/*
 * Wraps a camera XML document whose root is named rx_optics and which is tagged with the
 * RxLFCamData file ID and version 1.0. It exposes its one camera part through the Camera property.
 * The same RxXmlCameraLF instance is kept for the life of the object. The document hooks only
 * rebind it to the current document: for a new document they create its element under the root,
 * and after loading they select the existing element. The saving hook adds no extra work.
 */
using Jalrono.NET;

namespace BraroTor
{
    /// <summary>
    /// Camera XML loading class
    /// </summary>
    public class RxLFCameraFile : XmlFileBase
    {
        /// <summary>
        /// Camera XML part
        /// </summary>
        private RxXmlCameraLF m_xCamera;

        //--------------------------------------------------

        /// <summary>
        /// Constructor
        /// </summary>
        public RxLFCameraFile()
        {
            m_sRootName = "rx_optics";
            m_sFileID = "RxLFCamData";
            m_sVersion = "1.0";
            // Created once here and never reassigned, so Camera returns an instance even before
            // any document is created or loaded.
            m_xCamera = new RxXmlCameraLF();
        }

        //--------------------------------------------------

        /// <summary>
        /// Camera XML part instance
        /// </summary>
        public RxXmlCameraLF Camera
        {
            get
            {
                return m_xCamera;
            }
        }

        //--------------------------------------------------
        // overrides
        protected override bool OnDocNew()
        {
            /// <summary>
            /// OnDocNew override
            /// </summary>
            //--------------------------------------------------
            m_xCamera.Document = m_xmlDoc;
            m_xCamera.CreateInParent(m_xmlRoot);
            return true;
        }
        protected override bool OnDocLoaded()
        {
            /// <summary>
            /// OnDocLoaded override
            /// </summary>
            //--------------------------------------------------
            m_xCamera.Document = m_xmlDoc;
            m_xCamera.SelectInParent(m_xmlRoot);
            return true;
        }
        protected override bool OnDocSaving()
        {
            /// <summary>
            /// OnDocSaving override
            /// </summary>
            //--------------------------------------------------
            return true;
        }
    }
}
