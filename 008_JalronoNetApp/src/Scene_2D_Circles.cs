/*
 * Keeps a list of coloured 2D circles and pushes it to the view as one vertex buffer. Add and
 * Clear change only the local list, and nothing reaches the view until Update runs, either
 * directly or through their bUpdate flag. Update builds the buffer and writes colours, widths and
 * draw style into view variables. It then runs the set script when asked and deletes the buffer's
 * vertex list.
 */
using System;
using System.Collections.Generic;

namespace Jalrono.Net.App
{
    using CLUViz.Net;

    public class Scene_2D_Circles : PrimitiveScene
    {
        public Scene_2D_Circles(ViewCtrl xViewCtrl) 
            : base(xViewCtrl, "CircleScene_2D", false)
        {
            // Line width defaults to 10 with a 2 pixel minimum. PulseSpeedOfSelected, GlowWidth
            // and GlowPixelWidthMin keep the float default of 0.
            LineWidth         = 10;
            LinePixelWidthMin = 2;
            
            m_aCircleList     = new List<ColorCircle2D>();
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
            m_aCircleList.Clear();
            if (bUpdate) Update();
        }

        public override void Update(bool bExec = true)
        {
            try
            {
                // An empty list clears the view-side scene instead of sending a buffer, and does
                // so even when bExec is false.
                if (m_aCircleList.Count == 0)
                {
                    m_xViewCtrl.SetVarString("sName", m_sName);
                    m_xViewCtrl.ExecScript("clearScene_2D");        
                    return; // nothing to draw
                }

                var clHelper = new ViewToolBaseHelper();
                var xVbo     = new StdVboMoniker();
                // ZOrder is divided by 10 before it is passed, so ZOrder 5 becomes 0.5f.
                clHelper._CreateColorCircleList(xVbo, m_aCircleList.ToArray(), true, ZOrder / 10.0f);
                
                m_xViewCtrl.SetVarColor("colPicked", MouseOverColor);
                m_xViewCtrl.SetVarColor("colSelected", SelectedColor);
                m_xViewCtrl.SetVarColor("colPickSel", MouseOverSelectedColor);
                m_xViewCtrl.SetVarNumber("iEnablePicking", AllowMouseInteraction);

                // adjust the line width and width min - base on "radio"  - check on shader
                m_xViewCtrl.SetVarNumber("fLineWidth", (LineWidthMode == EWidthMode.WidthInPercentageOfRadius ? LineWidth / 100.0f : LineWidth));
                m_xViewCtrl.SetVarNumber("fLinePixelWidthMin", LinePixelWidthMin);
                m_xViewCtrl.SetVarNumber("iLineWidthMode", (int)LineWidthMode);
                // In WidthInPercentageOfRadius mode both line and glow widths are sent as
                // fractions, so LineWidth 10 becomes 0.1. Other modes send the value unchanged.
                m_xViewCtrl.SetVarNumber("fGlowWidth", (GlowWidthMode == EWidthMode.WidthInPercentageOfRadius ? GlowWidth / 100.0f : GlowWidth));
                m_xViewCtrl.SetVarNumber("fGlowPixelWidthMin", GlowPixelWidthMin);
                m_xViewCtrl.SetVarNumber("iGlowWidthMode", (int)GlowWidthMode);
                m_xViewCtrl.SetVarNumber("fDegPerSecond", PulseSpeedOfSelected);
                m_xViewCtrl.SetVarNumber("iDrawStyle", (int)DrawStyle);
                
                m_xViewCtrl.SetVarString("sName", m_sName);
                m_xViewCtrl.SetVarObject("xObject", xVbo);
                // With bExec false, all variables are set but the script is skipped. The vertex
                // list is still deleted below.
                if (bExec)
                {
                    m_xViewCtrl.ExecScript("setCircleObject_2D");
                }
                xVbo.DeleteVertexList();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown wrapped, with the original as the inner exception.
                throw new Exception("Error drawing circles", ex);
            }
        }

        public void Add(ColorCircle2D[] aCircleList, bool bUpdate = false)
        {
            m_aCircleList.AddRange(aCircleList);
            if (bUpdate) Update();
        }
        
        public void Add(ColorCircle2D xCircle, bool bUpdate = false)
        {
            m_aCircleList.Add(xCircle);
            if (bUpdate) Update();
        }
        
        /// <summary>
        /// Gives every circle in aCircleList the same colour vColor, then adds them through the
        /// public array overload.
        /// </summary>
        private void Add(Circle2D[] aCircleList, Vector4D vColor, bool bUpdate = false)
        {
            var aCicrleColList = new ColorCircle2D[aCircleList.Length];
            for (var i = 0; i < aCircleList.Length; i++)
            {
                var xParam    = new ColorCircle2D();
                xParam.Center = aCircleList[i].Center;
                xParam.Radius = aCircleList[i].Radius;
                xParam.Col    = vColor;
                aCicrleColList[i] = xParam;
            }
            Add(aCicrleColList, bUpdate);
        }

        private readonly List<ColorCircle2D> m_aCircleList;
    }
}
