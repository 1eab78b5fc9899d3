/*
 * Draws 3D line strips coloured along their length from per-point speeds and colours, using the
 * view control's line strip script. Each strip is stored with its speed array and colour array in
 * three index-aligned lists, and its points go into the bounding volume. Update packs the three
 * lists into a vertex buffer moniker, stages line, picking and animation settings, runs
 * setLineStripObject_3D and deletes the vertex list. With no strips it runs the clear script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CLUViz.Net;

namespace Jalrono.Net.App
{
    // *****************************************************************************
    public class Scene_3D_Velocities : PrimitiveScene
    {
        /// <summary>
        /// Entry i of m_aLineStripList, m_laxColors and m_ladSpeed belong together; Clear and Add
        /// keep the three lists the same length.
        /// </summary>
        private List<LineStrip3D> m_aLineStripList;
        private List<Vector4D[]> m_laxColors;
        /// <summary>
        /// The lists hold the caller's arrays by reference, so changing an array after Add changes
        /// what the next Update sends.
        /// </summary>
        private List<double[]> m_ladSpeed;

        public Scene_3D_Velocities(ViewCtrl xViewCtrl)
            : base(xViewCtrl
                  , "LineStripScene_3D")
        {
            LineWidth = 0.1f;
            LinePixelWidthMin = 2.0f;
            GlowLenght = 0.2f;
            PointsPerUnitLength = 1.0f;
            TimeScale = 10.0f;
            m_aLineStripList = new List<LineStrip3D>();
            m_laxColors = new List<Vector4D[]>();
            m_ladSpeed = new List<double[]>();
        }
        //------------------------------------------------
        public float LineWidth { get; set; }
        public float GlowLenght { get; set; }
        public float PointsPerUnitLength { get; set; }
        public float TimeScale { get; set; }
        public float LinePixelWidthMin { get; set; }
        public bool AnimatePointsOnly { get; set; }
        public bool AnimateAll { get; set; }

        //------------------------------------------------
        public override void Clear(bool bUpdate = false)
        {
            m_aLineStripList.Clear();
            m_laxColors.Clear();
            m_ladSpeed.Clear();
            m_xBoundingVolume.Clear();
            if (bUpdate) Update();
        }
        //------------------------------------------------
        public override void Update(bool bExec = true)
        {
            try
            {
                if (m_aLineStripList.Count == 0)
                {
                    m_xViewCtrl.SetVarString("sName", m_sName);
                    m_xViewCtrl.ExecScript("clearScene_3D");
                    return;
                }
                ViewToolBaseHelper xHelper = new ViewToolBaseHelper();
                StdVboMoniker xMoniker = new StdVboMoniker();
                // The helper receives strips, speeds and colours as three arrays of equal length,
                // matched by index.
                xHelper._CreateColorVelocityLineList(xMoniker, 
                    m_aLineStripList.ToArray(), 
                    m_ladSpeed.ToArray(), 
                    m_laxColors.ToArray(), 
                    true);
                
                m_xViewCtrl.SetVarColor("colPicked", MouseOverColor);
                m_xViewCtrl.SetVarColor("colSelected", SelectedColor);
                m_xViewCtrl.SetVarColor("colPickSel", MouseOverSelectedColor);
                m_xViewCtrl.SetVarNumber("fLineWidth", LineWidth);
                m_xViewCtrl.SetVarNumber("iEnablePicking", AllowMouseInteraction);
                m_xViewCtrl.SetVarNumber("fTimeScale", TimeScale);
                m_xViewCtrl.SetVarNumber("fPointsPerUnitLength", PointsPerUnitLength);
                m_xViewCtrl.SetVarNumber("fGlowLength", GlowLenght);
                m_xViewCtrl.SetVarNumber("fLinePixelWidthMin", LinePixelWidthMin);
                m_xViewCtrl.SetVarNumber("iDrawStyle", (int)DrawStyle);
                m_xViewCtrl.SetVarNumber("iAnimatePointsOnly", AnimatePointsOnly);
                m_xViewCtrl.SetVarNumber("iAnimateAll", AnimateAll);

                m_xViewCtrl.SetVarString("sName", m_sName);
                m_xViewCtrl.SetVarObject("xObject", xMoniker);
                // Only the object script runs here, not createLineStripScene_3D as in
                // Scene_3D_LineStrips.
                if (bExec)
                {
                    m_xViewCtrl.ExecScript("setLineStripObject_3D");
                }
                xMoniker.DeleteVertexList();
            }
            catch (Exception e)
            {
                throw new Exception("Error drawing lineStrip", e);
            }
        }
        //------------------------------------------------
        public void Add(LineStrip3D aLineStrip, double[] adSpeeds, Vector4D[] axColors, bool bUpdate = false)
        {
            m_aLineStripList.Add(aLineStrip);
            m_laxColors.Add(axColors);
            m_ladSpeed.Add(adSpeeds);
            // Points are stored as given, without the end padding that Scene_3D_LineStrips
            // applies.
            for (int i = 0; i < aLineStrip.PntList.Length; ++i) m_xBoundingVolume.AddPoint(aLineStrip.PntList[i]);
            if (bUpdate) Update();
        }
        //------------------------------------------------
        public void Add(LineStrip3D[] aLineStripList, double[][] aadSpeeds, Vector4D[][] aaxColors, bool bUpdate = false)
        {
            // aadSpeeds and aaxColors need at least as many entries as aLineStripList; the scene
            // is redrawn only once, at the end.
            for(int i = 0; i < aLineStripList.Length; ++i)
            {
                Add(aLineStripList[i], aadSpeeds[i], aaxColors[i], false); 
            } 
            if(bUpdate) Update();
        }        
    }
}
