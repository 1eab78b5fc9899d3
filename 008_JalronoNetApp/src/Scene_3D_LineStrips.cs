/*
 * Holds coloured 3D line strips with a parallel list of per-strip mask flags and renders them
 * through the view control. The Add overloads copy each strip with its first and last points
 * repeated, record its original points in the bounding volume and optionally redraw. Update packs
 * all strips into a vertex buffer moniker, stages the line, picking and animation settings as
 * script variables, runs the creation and object scripts, then deletes the vertex list. With no
 * strips it runs the clear script instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CLUViz.Net;

namespace Jalrono.Net.App
{
    // *****************************************************************************
    public class Scene_3D_LineStrips : PrimitiveScene
    {
        /// <summary>
        /// Index-aligned with m_aLineStripMaskList: every add path appends to both, so the two
        /// arrays passed to _CreateColorLineList line up entry for entry.
        /// </summary>
        private List<LineStrip3D> m_aLineStripList;
        private List<bool> m_aLineStripMaskList;

        public Scene_3D_LineStrips(ViewCtrl xViewCtrl)
            : base(xViewCtrl
                  , "LineStripScene_3D")
        {
            LineWidth = 0.1f;
            LinePixelWidthMin = 2.0f;
            GlowLenght = 0.2f;
            PointsPerUnitLength = 1.0f;
            TimeScale = 10.0f;
            m_aLineStripList = new List<LineStrip3D>();
            m_aLineStripMaskList = new List<bool>();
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
            m_aLineStripMaskList.Clear();
            m_xBoundingVolume.Clear();
            // Redrawing after clearing takes the empty-list branch of Update.
            if (bUpdate) Update();
        }
        //------------------------------------------------
        public override void Update(bool bExec = true)
        {
            try
            {
                // For an empty list, the scene is cleared in the view by name instead of building
                // an empty buffer.
                if (m_aLineStripList.Count == 0)
                {
                    m_xViewCtrl.SetVarString("sName", m_sName);
                    m_xViewCtrl.ExecScript("clearScene_3D");
                    return;
                }
                ViewToolBaseHelper xHelper = new ViewToolBaseHelper();
                StdVboMoniker xMoniker = new StdVboMoniker();
                xHelper._CreateColorLineList(xMoniker, m_aLineStripList.ToArray(), m_aLineStripMaskList.ToArray(), true);
              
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
                // The scripts read the vertex data through xObject, so it is staged before they
                // run.
                m_xViewCtrl.SetVarObject("xObject", xMoniker);
                
                if (bExec )
                {
                    m_xViewCtrl.ExecScript("createLineStripScene_3D");
                    m_xViewCtrl.ExecScript("setLineStripObject_3D");
                }

                // The vertex list is deleted after the scripts run, and also when bExec is false.
                xMoniker.DeleteVertexList();
            }
            catch (Exception e)
            {
                // Any failure is rethrown with the original as the inner exception.
                throw new Exception("Error drawing lineStrip", e);
            }
        }
        //------------------------------------------------
        private void _Add(LineStrip3D aLineStrip, bool bMaskValue, bool bUpdate)
        {            
            // A new strip is built, so the caller's point array is left unchanged.
            LineStrip3D xLineStrip = new LineStrip3D();
            xLineStrip.Col = aLineStrip.Col;
            // The padded array repeats the first and last points: A,B,C becomes A,A,B,C,C (length
            // 3+2). A strip needs at least one point, since indices 0 and Count-1 are read.
            xLineStrip.PntList = new Vector3D[aLineStrip.PntList.Count()+2];
            xLineStrip.PntList[0] = aLineStrip.PntList[0]; 
            
            for(int i=0; i<aLineStrip.PntList.Count();++i)
            {
                xLineStrip.PntList[i+1] = aLineStrip.PntList[i];                
            }
            xLineStrip.PntList[aLineStrip.PntList.Count() + 1] = aLineStrip.PntList[aLineStrip.PntList.Count()-1];
            
            m_aLineStripList.Add(xLineStrip);
            m_aLineStripMaskList.Add(bMaskValue);
            // Only the original points go into the bounding volume; the repeated ends would add
            // nothing new.
            foreach (Vector3D xPnt in aLineStrip.PntList) 
            {
                m_xBoundingVolume.AddPoint(xPnt);
            }

            if (bUpdate) Update();
        }
        //------------------------------------------------
        public void Add(LineStrip3D aLineStrip, bool bUpdate = false)
        {
            // Single strips are always stored with mask true.
            _Add(aLineStrip, true, bUpdate);
        }
        //------------------------------------------------
        public void Add(LineStrip3D[] aLineStripList, bool bUpdate = false)
        {
            foreach (var e in aLineStripList)
            {
                // Each strip goes through the single-strip overload, so it is masked true and not
                // redrawn on its own; one Update follows at the end if asked.
                Add(e, false);
            }
            if (bUpdate) Update();
        }
        //------------------------------------------------
        public void Add(LineStrip3D[] aLineStripList, bool[] aLineStripListMask, bool bUpdate = false)
        {
            // aLineStripListMask needs at least as many entries as aLineStripList, and each flag
            // is stored with its strip.
            for (int i = 0; i < aLineStripList.Length; ++i)
            {
                _Add(aLineStripList[i], aLineStripListMask[i], false);  
            }
            if (bUpdate) Update();
        }
    }
}
