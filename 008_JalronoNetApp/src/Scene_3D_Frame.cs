/*
 * Draws a reference frame as axes, a box or a gridded box by passing its settings to the view
 * control's script variables and running the frame script. The Size setter also replaces the
 * bounding volume with three points on the positive axes, so the frame's extent follows its size.
 */
using System.Drawing;

namespace Jalrono.Net.App
{
    //*****************************************************************************
    public class Scene_3D_Frame : DrawingScene
    {
        //==============================================
        public enum EStyle
        {
            Axes = 1
            , Border = 2
            , Grid = 3
        }
        //==============================================
        private double m_dSize;
        //==============================================
        public Scene_3D_Frame(CLUViz.Net.ViewCtrl xViewCtrl)
          : base(xViewCtrl
            , "FrameScene_3D")
        {
            // The defaults are a 3-unit gridded box with 10 segments; assigning Size here also
            // fills the bounding volume.
            Style = EStyle.Grid;
            Size = 3;
            GridLines = 10;
            GridBackColor = Color.LightGray;
            GridLineColor = Color.DarkGray;
        }
        //------------------------------------------------
        public EStyle Style { get; set; }
        //------------------------------------------------
        public double Size
        {
            get => m_dSize;
            set
            {
                // Resets and refills the volume. For value 3 it holds (3,0,0), (0,3,0) and
                // (0,0,3), which gives a box from (0,0,0) to (3,3,3), sphere centre (1.5,1.5,1.5)
                // and radius sqrt(6.75), about 2.6.
                m_xBoundingVolume.Clear();
                m_xBoundingVolume.AddPoint(new Vector3D(value, 0, 0));
                m_xBoundingVolume.AddPoint(new Vector3D(0, value, 0));
                m_xBoundingVolume.AddPoint(new Vector3D(0, 0, value));
                m_dSize = value;
            }
        }
        //------------------------------------------------
        public int GridLines { get; set; }
        public Color GridBackColor { get; set; }
        public Color GridLineColor { get; set; }
        //------------------------------------------------
        public override void Clear(bool bUpdate = false)
        {
            // Only the bounding volume is emptied; Size and Style stay as they are, and bUpdate is
            // not read.
            m_xBoundingVolume.Clear();
        }
        //------------------------------------------------
        public override void Update(bool bExec = true)
        {
            string sStyle = "";
            // Maps each style to the script's name for it; a value outside the enum leaves the
            // empty string.
            switch (Style)
            {
                case EStyle.Axes: sStyle = "axes"; break;
                case EStyle.Border: sStyle = "box"; break;
                case EStyle.Grid: sStyle = "box_coord"; break;
            }
            m_xViewCtrl.SetVarString("sName", m_sName);
            m_xViewCtrl.SetVarString("sFrameStyle", sStyle);
            m_xViewCtrl.SetVarNumber("iFrameSize", Size);
            m_xViewCtrl.SetVarNumber("iFrameSegments", GridLines);
            m_xViewCtrl.SetVarColor("vColorPlane", GridBackColor);
            m_xViewCtrl.SetVarColor("vColorLine", GridLineColor);
            // With bExec false the variables are only staged for a later script run.
            if (bExec) m_xViewCtrl.ExecScript("setFrameObject_3D");
        }
    }
}
