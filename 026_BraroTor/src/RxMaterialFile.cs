/*
 * Holds one material record in an rx_optics XML document tagged RxMaterialData, version 1.0, and
 * exposes it through Material. RxMaterialDB creates one per .rxmat file, calls Load, and then
 * reads the material's ID, Name and Type. The hooks bind the material part to the current
 * document, creating its element under the root for a new file or selecting the existing one after
 * loading.
 */
using Jalrono.NET;

namespace BraroTor
{
    public class RxMaterialFile : XmlFileBase
    {
        //--------------------------------------------------
        //
        // XML data parts
        //
        private RxXmlMaterial m_xMaterial;

        //--------------------------------------------------
        //
        // class properties
        //
        public RxXmlMaterial Material
        {
            get
            {
                return m_xMaterial;
            }
        }

        //--------------------------------------------------
        //
        // constructor
        //
        public RxMaterialFile()
        {
            m_sRootName = "rx_optics";
            m_sFileID = "RxMaterialData";
            m_sVersion = "1.0";
            m_xMaterial = new RxXmlMaterial();
        }

        //--------------------------------------------------
        //
        // overrides
        //

        protected override bool OnDocNew()
        {
            m_xMaterial.Document = m_xmlDoc;
            m_xMaterial.CreateInParent(m_xmlRoot);
            return true;
        }

        protected override bool OnDocLoaded()
        {
            m_xMaterial.Document = m_xmlDoc;
            m_xMaterial.SelectInParent(m_xmlRoot);
            return true;
        }

        protected override bool OnDocSaving()
        {
            // There is nothing extra to write back before saving.
            return true;
        }
    }
}
