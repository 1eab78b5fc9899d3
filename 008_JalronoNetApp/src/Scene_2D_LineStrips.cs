/*
 * Holds 2D line strips together with a parallel list of visibility flags and draws them through
 * one vertex buffer. Every add goes through _Add, which drops strips with fewer than two points
 * and appends each strip together with its flag, so both lists always have equal length. Update
 * passes both arrays to the buffer builder and sets animation, picking, width, pulse and dash
 * variables. When bExec is true it then runs the create and set scripts, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalrono.Net.App
{
    using CLUViz.Net;

    public class Scene_2D_LineStrips : PrimitiveScene
    {
        public Scene_2D_LineStrips(ViewCtrl xViewCtrl) 
            : base(xViewCtrl, "LineStripScene_2D", false)
        {
            // Line width 1 and glow width 2, both in screen pixels. The animation values start at
            // 1 unit per second, 1 point per unit length and glow length 0.25.
            LineWidth           = 1;
            LinePixelWidthMin   = 1;
            LineWidthMode       = EWidthMode.WidthInScreenPixels;
            GlowWidth           = 2; 
            GlowPixelWidthMin   = 2;
            GlowWidthMode       = EWidthMode.WidthInScreenPixels;
            
            UnitsPerSecond      = 1.0f;
            PointsPerUnitLength = 1.0f;
            GlowLenght          = 0.25f;

            AnimatePointsOnly   = false;
            AnimateAll          = false;
            DrawStyle           = EDrawStyle.Style3D;
            DrawDashStyle       = false;
            
            m_aLineStripList    = new List<LineStrip2D>();
            m_aLineStripMaskList= new List<bool>();
        }
        
        public float PulseSpeedOfSelected { get; set; }
        public float LineWidth { get; set; }
        public float GlowLenght { get; set; }
        public float PointsPerUnitLength { get; set; }
        public float UnitsPerSecond { get; set; }
        public float LinePixelWidthMin { get; set; }
        public EWidthMode LineWidthMode { get; set; }
        public float GlowWidth { get; set; }
        public float GlowPixelWidthMin { get; set; }
        public EWidthMode GlowWidthMode { get; set; }
        public bool DrawDashStyle { get; set; }
        public bool AnimatePointsOnly { get; set; }
        public bool AnimateAll { get; set; }
        
        public override void Clear(bool bUpdate = false)
        {
            m_aLineStripList.Clear();
            // Both lists are cleared together so strips and flags stay aligned.
            m_aLineStripMaskList.Clear();
            if (bUpdate) Update();
        }

        public override void Update(bool bExec = true)
        {
            try
            {
                if (m_aLineStripList.Count == 0)
                {
                    m_xViewCtrl.SetVarString("sName", m_sName);
                    m_xViewCtrl.ExecScript("clearScene_2D");
                    return; // nothing to draw
                }

                var clHelper = new ViewToolBaseHelper();
                var xVbo = new StdVboMoniker();
                // Unlike the circle and ellipse scenes, no ZOrder value is passed here.
                clHelper._CreateColorLineList(xVbo, m_aLineStripList.ToArray(), m_aLineStripMaskList.ToArray(), true);

                // Animation settings are sent before the shared picking and width variables. The
                // bool flags are passed to SetVarNumber directly.
                m_xViewCtrl.SetVarNumber("fUnitsPerSecond",   UnitsPerSecond);
                m_xViewCtrl.SetVarNumber("fPointsPerUnitLength",  PointsPerUnitLength);
                m_xViewCtrl.SetVarNumber("fGlowLength",      GlowLenght);
                m_xViewCtrl.SetVarNumber("iAnimatePointsOnly", AnimatePointsOnly);
                m_xViewCtrl.SetVarNumber("iAnimateAll", AnimateAll);
                m_xViewCtrl.SetVarColor("colPicked", MouseOverColor);
                m_xViewCtrl.SetVarColor("colSelected", SelectedColor);
                m_xViewCtrl.SetVarColor("colPickSel", MouseOverSelectedColor);
                m_xViewCtrl.SetVarNumber("iEnablePicking", AllowMouseInteraction);
                
                // adjust the line width and width min - base on "radio"  - check on shader
                m_xViewCtrl.SetVarNumber("fLineWidth",(LineWidthMode == EWidthMode.WidthInPercentageOfRadius ? LineWidth / 100.0f : LineWidth));
                m_xViewCtrl.SetVarNumber("fLinePixelWidthMin", LinePixelWidthMin);
                m_xViewCtrl.SetVarNumber("iLineWidthMode", (int)LineWidthMode);
                // Percentage mode divides by 100, so LineWidth 25 is sent as 0.25. The pixel
                // minimums are never scaled.
                m_xViewCtrl.SetVarNumber("fGlowWidth", (GlowWidthMode == EWidthMode.WidthInPercentageOfRadius ? GlowWidth / 100.0f : GlowWidth));
                m_xViewCtrl.SetVarNumber("fGlowPixelWidthMin", GlowPixelWidthMin);
                m_xViewCtrl.SetVarNumber("iGlowWidthMode", (int)GlowWidthMode);
                m_xViewCtrl.SetVarNumber("fDegPerSecond", PulseSpeedOfSelected);
                m_xViewCtrl.SetVarNumber("iDrawStyle", (int)DrawStyle);
                m_xViewCtrl.SetVarNumber("iDrawDashStyle", DrawDashStyle);
                
                m_xViewCtrl.SetVarString("sName", m_sName);
                m_xViewCtrl.SetVarObject("xObject", xVbo);
                if (bExec)
                {
                    // Whenever bExec is true, createLineStripScene_2D runs before every set, not
                    // only in the constructor.
                    m_xViewCtrl.ExecScript("createLineStripScene_2D");
                    m_xViewCtrl.ExecScript("setLineStripObject_2D");
                }
                xVbo.DeleteVertexList();
            }
            catch (Exception ex)
            {
                throw new Exception("Error drawing line strip", ex);
            }
        }

        private void _Add(LineStrip2D xLineStrip, bool bVisible, bool bUpdate)
        {
            // Empty or single-point strips are discarded without error, and their visibility flag
            // is not stored. A strip of 1 point leaves both lists unchanged.
            if (xLineStrip.PntList.Count() < 2) return;
            m_aLineStripList.Add(xLineStrip);
            m_aLineStripMaskList.Add(bVisible);
            if (bUpdate) Update();
        }

        public void Add(LineStrip2D xLineStrip, bool bUpdate = false)
        {
            _Add(xLineStrip, true, bUpdate);
        }

        /// <summary>
        /// Adds each strip as visible and defers the redraw until after the loop, so at most one
        /// Update runs.
        /// </summary>
        public void Add(LineStrip2D[] aLineStripList, bool bUpdate = false)
        {
            for (var i = 0; i < aLineStripList.Length; i++)
            {
                _Add(aLineStripList[i], true, false);
            }
            if (bUpdate) Update();
        }

        /// <summary>
        /// aLineStripListMask needs at least as many entries as aLineStripList, otherwise indexing
        /// throws IndexOutOfRangeException. Flags of discarded strips are dropped with them.
        /// </summary>
        public void Add(LineStrip2D[] aLineStripList, bool[] aLineStripListMask, bool bUpdate = false)
        {
            for (var i = 0; i < aLineStripList.Length; i++)
            {
                _Add(aLineStripList[i], aLineStripListMask[i], false);
            }
            if (bUpdate) Update();
        }

        private readonly List<LineStrip2D> m_aLineStripList;
        private readonly List<bool> m_aLineStripMaskList;
    }
}
