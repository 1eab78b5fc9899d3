/*
 * Adds picking and selection state to a drawing scene. Subclasses read the highlight colours, draw
 * style and z-order set here when they push their data. SetSelectedObject forwards a selection to
 * the view and raises ObjectSelected.
 */
using System.Drawing;

namespace Jalrono.Net.App
{
    using CLUViz.Net;

    public abstract class PrimitiveScene : DrawingScene
    {
        protected PrimitiveScene(ViewCtrl xViewCtrl, string sSceneType) : this(xViewCtrl, sSceneType, sSceneType.EndsWith("_3D"))
        {
        }

        protected PrimitiveScene(ViewCtrl xViewCtrl, string sSceneType, bool bIs3D) 
            : base(xViewCtrl, sSceneType, bIs3D)
        {
            AllowMouseInteraction = false;
            MouseOverColor        = Color.Red;
            SelectedColor         = Color.Green;
            MouseOverSelectedColor= Color.Yellow;
            ZOrder                = 0;
            // -1 marks no selection, so calling SetSelectedObject(-1) on a fresh scene does
            // nothing.
            m_iSelectedObjectID   = -1;
            DrawStyle             = EDrawStyle.StyleFlat;
        }

        public delegate void ObjectSelectedHandler(uint uSelectedObject);

        public event ObjectSelectedHandler ObjectSelected;

        public void SetSelectedObject(int iID)
        {
            // Ignored while mouse interaction is off or when the ID is already selected. The
            // script runs and the event fires only on a real change.
            if (m_iSelectedObjectID != iID && (AllowMouseInteraction))
            {
                m_iSelectedObjectID = iID;
                m_xViewCtrl.SetVarString("sName", m_sName);
                m_xViewCtrl.SetVarNumber("iID", iID);
                if (!Is3D) m_xViewCtrl.ExecScript("setSelectedObject_2D");
                else       m_xViewCtrl.ExecScript("setSelectedObject_3D"); 

                // The event fires after the view script. The cast maps a negative ID such as -1 to
                // 4294967295.
                this.ObjectSelected?.Invoke((uint)iID);
            }
        }
        
        public EDrawStyle DrawStyle { get; set; }
        public bool       AllowMouseInteraction { get; set; }
        public Color      MouseOverColor { get; set; }
        public Color      SelectedColor { get; set; }
        public Color      MouseOverSelectedColor { get; set; }
        public int        ZOrder { get; set; }

        private int m_iSelectedObjectID;
    }
}
