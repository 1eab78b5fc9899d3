/*
 * Keeps coloured 3D points, some with numeric IDs, and draws them as a pickable point cloud
 * through the view control. Every Add puts the position into the bounding volume, and the ID
 * overloads also append to m_aIdList. Update hands points and IDs to the helper to fill a vertex
 * buffer moniker, stages point size, picking colours and draw style, runs setPointObject_3D and
 * deletes the vertex list. With no points it runs the clear script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CLUViz.Net;

namespace Jalrono.Net.App
{
    //*****************************************************************************    
    public class Scene_3D_Points : PrimitiveScene
    {
        //==============================================
        private List<ColorPoint3D> m_aPointList;
        /// <summary>
        /// Filled only by the ColorPointId3D overloads, so it holds fewer entries than m_aPointList
        /// when those overloads are mixed with the plain ones.
        /// </summary>
        private List<UInt32> m_aIdList;
        //==============================================
        public Scene_3D_Points(ViewCtrl xViewCtrl)
            : base(xViewCtrl
                  , "PointScene_3D")
        {
            PointSizePX = 20.0f;
            m_aPointList = new List<ColorPoint3D>();
            m_aIdList = new List<UInt32>();
        }
        //------------------------------------------------
        public float PointSizePX { get; set; }
        //------------------------------------------------
        public override void Clear(bool bUpdate = false)
        {
            m_aPointList.Clear();
            m_xBoundingVolume.Clear();
            m_aIdList.Clear();
            if (bUpdate) Update();
        }
        //------------------------------------------------
        public override void Update(bool bExec = true)
        {
            try
            {
                // An empty list clears the named scene in the view.
                if (m_aPointList.Count == 0)
                {
                    m_xViewCtrl.SetVarString("sName", m_sName);
                    m_xViewCtrl.ExecScript("clearScene_3D");
                    return;
                }
                ViewToolBaseHelper xHelper = new ViewToolBaseHelper();
                StdVboMoniker xMoniker = new StdVboMoniker();
                // Both lists go to the helper as arrays; the ID array is empty when only plain
                // points were added.
                xHelper._CreateColorPointList(xMoniker, m_aPointList.ToArray(), m_aIdList.ToArray(), true);
                m_xViewCtrl.SetVarColor("colPicked", MouseOverColor);
                m_xViewCtrl.SetVarColor("colSelected", SelectedColor);
                m_xViewCtrl.SetVarColor("colPickSel", MouseOverSelectedColor);
                m_xViewCtrl.SetVarNumber("fPointSize", PointSizePX);
                m_xViewCtrl.SetVarNumber("iEnablePicking", AllowMouseInteraction);
                m_xViewCtrl.SetVarNumber("iDrawStyle", (int)DrawStyle);
                m_xViewCtrl.SetVarString("sName", m_sName);
                m_xViewCtrl.SetVarObject("xObject", xMoniker);
                if (bExec) m_xViewCtrl.ExecScript("setPointObject_3D");
                // The vertex list is freed after the script has read it through xObject, and also
                // when bExec is false.
                xMoniker.DeleteVertexList();
            }
            catch (Exception e)
            {
                throw new Exception("Error Point list", e);
            }
        }
        //------------------------------------------------
        public void Add(ColorPoint3D xPoint, bool bUpdate = false)
        {
            m_aPointList.Add(xPoint);
            // Only the position is tracked for the bounding sphere.
            m_xBoundingVolume.AddPoint(xPoint.Pnt);
            if (bUpdate) Update();
        }
        //------------------------------------------------
        public void Add(ColorPoint3D[] aPointList, bool bUpdate = false)
        {
            m_aPointList.AddRange(aPointList);
            // No IDs are recorded for this batch.
            m_xBoundingVolume.AddPoints(aPointList);
            if (bUpdate) Update();
        }
        //------------------------------------------------
        public void Add(ColorPointId3D xPoint, bool bUpdate = false)
        {
            // The position and colour are copied into a ColorPoint3D, while the ID goes to
            // m_aIdList in the same call.
            ColorPoint3D xPointTmp;
            xPointTmp.Pnt = xPoint.Pnt;
            xPointTmp.Col = xPoint.Col;
            m_aPointList.Add(xPointTmp);
            m_aIdList.Add(xPoint.Id);
            m_xBoundingVolume.AddPoint(xPointTmp.Pnt);
            if (bUpdate) Update();
        }
        //------------------------------------------------
        public void Add(ColorPointId3D[] aPointList, bool bUpdate = false)
        {
            // ColorPoint3D is a struct, as its fields are assigned without construction, so
            // reusing one temporary is fine: each Add stores a copy, and later assignments do not
            // change earlier entries.
            ColorPoint3D xPointTmp;
            foreach (var e in aPointList)
            {
                xPointTmp.Pnt = e.Pnt;
                xPointTmp.Col = e.Col;
                m_aPointList.Add(xPointTmp);
                m_aIdList.Add(e.Id);
                m_xBoundingVolume.AddPoint(xPointTmp.Pnt);
            }
            if (bUpdate) Update();
        }
    }
}
