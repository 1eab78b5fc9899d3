/*
 * Holds coloured 2D ellipses and draws them the same way as the circle scene. The list changes
 * locally through Add and Clear. Update turns it into a vertex buffer and sets picking colours,
 * widths, pulse speed and draw style as view variables. It runs setEllipseObject_2D when bExec is
 * true and then deletes the vertex list.
 */
using System;
using System.Collections.Generic;

namespace Jalrono.Net.App
{
    using CLUViz.Net;

    public class Scene_2D_Ellipses : PrimitiveScene
    {
        public Scene_2D_Ellipses(ViewCtrl xViewCtrl) 
            : base(xViewCtrl, "EllipseScene_2D", false)
        {
            // Unlike the circle scene, widths here default to 1 in screen pixels. The selected
            // item's pulse speed starts at 180 and is sent as fDegPerSecond.
            LineWidth         = 1;
            LinePixelWidthMin = 1;
            LineWidthMode     = EWidthMode.WidthInScreenPixels;
            GlowWidth         = 1;
            GlowPixelWidthMin = 1;
            GlowWidthMode     = EWidthMode.WidthInScreenPixels;
            PulseSpeedOfSelected = 180;
            
            // Overrides the StyleFlat default set by PrimitiveScene.
            DrawStyle         = EDrawStyle.Style3D;
            m_aEllipseList    = new List<ColorEllipse2D>();
        }
        
        public float PulseSpeedOfSelected { get; set; }
        public float LineWidth { get; set; }
        public float LinePixelWidthMin { get; set; }
        public EWidthMode LineWidthMode { get; set; }
        public float GlowWidth { get; set; }
        public float GlowPixelWidthMin { get; set; }
        public EWidthMode GlowWidthMode { get; set; }
        
        public override void Clear(bool bUpdate = false)
        {
            m_aEllipseList.Clear();
            if (bUpdate) Update();
        }

        public override void Update(bool bExec = true)
        {
            try
            {
                // An empty list runs clearScene_2D and returns before any buffer is built,
                // whatever the value of bExec.
                if (m_aEllipseList.Count == 0)
                {
                    m_xViewCtrl.SetVarString("sName", m_sName);
                    m_xViewCtrl.ExecScript("clearScene_2D");        
                    return; // nothing to draw
                }

                var clHelper  = new ViewToolBaseHelper();
                var xVbo      = new StdVboMoniker();
                // The buffer is built from a snapshot array of the list. ZOrder 3 is passed as
                // 0.3f.
                clHelper._CreateEllipseList(xVbo, m_aEllipseList.ToArray(), true, ZOrder / 10.0f);
                
                m_xViewCtrl.SetVarColor("colPicked", MouseOverColor);
                m_xViewCtrl.SetVarColor("colSelected", SelectedColor);
                m_xViewCtrl.SetVarColor("colPickSel", MouseOverSelectedColor);
                m_xViewCtrl.SetVarNumber("iEnablePicking", AllowMouseInteraction);

                // adjust the line width and width min - base on "radio"  - check on shader
                m_xViewCtrl.SetVarNumber("fLineWidth", (LineWidthMode == EWidthMode.WidthInPercentageOfRadius ? LineWidth / 100.0f : LineWidth));
                m_xViewCtrl.SetVarNumber("fLinePixelWidthMin", LinePixelWidthMin);
                m_xViewCtrl.SetVarNumber("iLineWidthMode", (int)LineWidthMode);
                // Percentage-of-radius mode divides the widths by 100, so GlowWidth 50 is sent as
                // 0.5. Pixel mode sends 50 as is.
                m_xViewCtrl.SetVarNumber("fGlowWidth", (GlowWidthMode == EWidthMode.WidthInPercentageOfRadius ? GlowWidth / 100.0f : GlowWidth));
                m_xViewCtrl.SetVarNumber("fGlowPixelWidthMin", GlowPixelWidthMin);
                m_xViewCtrl.SetVarNumber("iGlowWidthMode", (int)GlowWidthMode);
                m_xViewCtrl.SetVarNumber("fDegPerSecond", PulseSpeedOfSelected);
                m_xViewCtrl.SetVarNumber("iDrawStyle", (int)DrawStyle);
                
                m_xViewCtrl.SetVarString("sName", m_sName);
                m_xViewCtrl.SetVarObject("xObject", xVbo);
                if (bExec)
                {
                    m_xViewCtrl.ExecScript("setEllipseObject_2D");
                }

                // Runs on every successful pass, including when bExec skipped the script.
                xVbo.DeleteVertexList();
            }
            catch (Exception ex)
            {
                // Wraps any failure, keeping the original as the inner exception.
                throw new Exception("Error drawing circles", ex);
            }
        }

        /// <summary>
        /// Appends without checks. Pass bUpdate true to redraw at once; otherwise call Update
        /// later.
        /// </summary>
        public void Add(ColorEllipse2D[] aEllipseList, bool bUpdate = false)
        {
            m_aEllipseList.AddRange(aEllipseList);
            if (bUpdate) Update();
        }
        
        public void Add(ColorEllipse2D xEllipse, bool bUpdate = false)
        {
            m_aEllipseList.Add(xEllipse);
            if (bUpdate) Update();
        }
        
        private readonly List<ColorEllipse2D> m_aEllipseList;
    }
}
