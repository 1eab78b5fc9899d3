/*
 * Describes a 3D model built from a focus texture and a depth texture and hands its settings to
 * the view control's model script. It keeps no data beyond its properties. Update writes them as
 * script variables and runs setModelObject_3D, but returns early while either texture ID is zero.
 */
using System;

namespace Jalrono.Net.App
{
    //*****************************************************************************    
    public class Scene_3D_Model : DrawingScene
    {     
        //==============================================
        public Scene_3D_Model(CLUViz.Net.ViewCtrl xViewCtrl)
            : base(xViewCtrl
            , "ModelScene_3D")
        {
            // Zero means no texture yet, and Update does nothing until both IDs are non-zero.
            FocusTextureID = 0;
            DepthTextureID = 0;
            ObjectWidthMM = 200.0;
            Structure = Clu3D.EStructure.Surface;
            // Holds four crop borders in the order left, right, top, bottom, all starting at 0.
            // Update reads exactly these four indices.
            ImageCroppingBorder = new double[4];
            MoveOnCrop = true;
            TriangleDiscardThreshold = 0;
        }
        //------------------------------------------------
        public UInt32 FocusTextureID { get; set; }
        public UInt32 DepthTextureID { get; set; }  
        public double ObjectWidthMM { get; set; }
        public Clu3D.EStructure Structure { get; set; }
        public double[] ImageCroppingBorder { get; set; }
        public bool MoveOnCrop { get; set; }
        public double TriangleDiscardThreshold { get; set; }
        //------------------------------------------------
        public override void Clear(bool bUpdate = false)
        {
            // There is no stored geometry to clear, so this only redraws when asked.
            if (bUpdate) Update();
        }
        //------------------------------------------------
        public override void Update(bool bExec = true)
        {
            try
            {
                if (FocusTextureID == 0 || DepthTextureID == 0) return;
                m_xViewCtrl.SetVarString("sName", m_sName);
                m_xViewCtrl.SetVarNumber("ModelScene_3D_uFocusTextureID", (Int32)FocusTextureID);
                m_xViewCtrl.SetVarNumber("ModelScene_3D_uDepthTextureID", (Int32)DepthTextureID);
                // Scales the object width to 3 scene units, so the default 200 mm gives 3/200 =
                // 0.015 units per mm.
                m_xViewCtrl.SetVarNumber("ModelScene_3D_dUnitsPerMM", 3.0 / ObjectWidthMM);
                m_xViewCtrl.SetVarNumber("ModelScene_3D_iObjectStructure", (Int32)Structure);
                m_xViewCtrl.SetVarNumber("ModelScene_3D_Border_L", ImageCroppingBorder[0]);
                m_xViewCtrl.SetVarNumber("ModelScene_3D_Border_R", ImageCroppingBorder[1]);
                m_xViewCtrl.SetVarNumber("ModelScene_3D_Border_T", ImageCroppingBorder[2]);
                m_xViewCtrl.SetVarNumber("ModelScene_3D_Border_B", ImageCroppingBorder[3]);
                m_xViewCtrl.SetVarNumber("ModelScene_3D_MoveOnCrop", MoveOnCrop);
                m_xViewCtrl.SetVarNumber("ModelScene_3D_TriangleDiscardThreshold", TriangleDiscardThreshold);
                if (bExec) m_xViewCtrl.ExecScript("setModelObject_3D");
            }
            catch (Exception e)
            {
                throw new Exception("Error updating 3D model scene", e);
            }
        }
    }    
}
