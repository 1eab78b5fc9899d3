/*
 * Holds coloured 2D points and sends them to the view as one vertex buffer. Add and Clear only
 * change the local list unless bUpdate is true. Update builds the buffer and writes size, glow,
 * picking and pulse variables. It runs setPointObject_2D when bExec is true and deletes the vertex
 * list afterwards.
 */
using System;
using System.Collections.Generic;

namespace Jalrono.Net.App
{
    using CLUViz.Net;

    public class Scene_2D_Points : PrimitiveScene
    {
        public Scene_2D_Points(ViewCtrl xViewCtrl) 
            : base(xViewCtrl, "PointScene_2D", false)
        {
            // Points default to 20 screen pixels with a 1 pixel minimum. GlowSize,
            // GlowPixelWidthMin and PulseSpeedOfSelected start at 0.
            PointSize         = 20;
            PointSizeMode     = EPointSizeMode.SizeInScreenPixels;
            PointPixelSizeMin = 1;
            
            m_aPointList      = new List<ColorPoint2D>();
        }
        
        public float PulseSpeedOfSelected { get; set; }
        public float PointSize { get; set; }
        public float PointPixelSizeMin { get; set; }
        public EPointSizeMode PointSizeMode { get; set; }
        public float GlowSize { get; set; }
        public float GlowPixelWidthMin { get; set; }
        public EPointSizeMode GlowWidthMode { get; set; }
        
        public override void Clear(bool bUpdate = false)
        {
            m_aPointList.Clear();
            if (bUpdate) Update();
        }

        public override void Update(bool bExec = true)
        {
            try
            {
                // No points means the scene is cleared in the view and no buffer is built.
                if (m_aPointList.Count == 0)
                {
                    m_xViewCtrl.SetVarString("sName", m_sName);
                    m_xViewCtrl.ExecScript("clearScene_2D");        
                    return; // nothing to draw
                }

                var clHelper = new ViewToolBaseHelper();
                var xVbo     = new StdVboMoniker();
                // No ZOrder argument is passed for points.
                clHelper._CreateColorPointList(xVbo, m_aPointList.ToArray(), true);
                
                m_xViewCtrl.SetVarColor("colPicked", MouseOverColor);
                m_xViewCtrl.SetVarColor("colSelected", SelectedColor);
                m_xViewCtrl.SetVarColor("colPickSel", MouseOverSelectedColor);
                m_xViewCtrl.SetVarNumber("iEnablePicking", AllowMouseInteraction);

                // Sizes are sent unchanged. Unlike the line-based scenes, no mode divides them by
                // 100.
                m_xViewCtrl.SetVarNumber("fPointSize", PointSize);
                m_xViewCtrl.SetVarNumber("fPointPixelSizeMin", PointPixelSizeMin);
                m_xViewCtrl.SetVarNumber("iPointSizeMode", (int)PointSizeMode);
                // GlowSize is published under the name fGlowWidth, and the glow mode uses the
                // point size enum.
                m_xViewCtrl.SetVarNumber("fGlowWidth", GlowSize);
                m_xViewCtrl.SetVarNumber("fGlowPixelWidthMin", GlowPixelWidthMin);
                m_xViewCtrl.SetVarNumber("iGlowWidthMode", (int)GlowWidthMode);
                m_xViewCtrl.SetVarNumber("fDegPerSecond", PulseSpeedOfSelected);
                m_xViewCtrl.SetVarNumber("iDrawStyle", (int)DrawStyle);
                m_xViewCtrl.SetVarString("sName", m_sName);
                m_xViewCtrl.SetVarObject("xObject", xVbo);
                if (bExec)
                {
                    m_xViewCtrl.ExecScript("setPointObject_2D");
                }
                xVbo.DeleteVertexList();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the original as the inner exception.
                throw new Exception("Error drawing points", ex);
            }
        }

        public void Add(ColorPoint2D xPoint, bool bUpdate = false)
        {
            m_aPointList.Add(xPoint);
            if (bUpdate) Update();
        }

        /// <summary>
        /// The list keeps the entries, not the array, so reassigning array slots later has no
        /// effect on it.
        /// </summary>
        public void Add(ColorPoint2D[] aPointList, bool bUpdate = false)
        {
            m_aPointList.AddRange(aPointList);
            if (bUpdate) Update();
        }

        private readonly List<ColorPoint2D> m_aPointList;
    }
}
