/*
 * Keeps a list of coloured 3D planes and draws them through the view control, either in one colour
 * or as a checker pattern of two colours. Add stores a plane and puts its four corners into the
 * bounding volume. Update builds a vertex buffer moniker from all planes, stages the colour mode,
 * colours, blur ratio and moniker, runs the plane script and disposes the moniker. An empty list
 * clears the scene in the view instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CLUViz.Net;
using System.Drawing;

namespace Jalrono.Net.App
{
    //*****************************************************************************
    public class Scene_3D_Planes : DrawingScene
    {
        //==============================================
        public enum EColorMode
        {
            /// <summary>
            /// These numeric values are what the script receives as eColorMode.
            /// </summary>
            SingleColor = 0
            , MultiColor_Checkers = 1
        }
        //==============================================
        private List<ColorPlane3D> m_axPlanes;
        //==============================================
        public Scene_3D_Planes(ViewCtrl xViewCtrl)
            : base(xViewCtrl
            , "PlaneScene_3D")
        {
            BlurRatio = 0.2;
            ColorMode = EColorMode.MultiColor_Checkers;
            // The default checker colours are two close greys, both with alpha 200.
            MultiColor1 = Color.FromArgb(200, 94, 94, 94);
            MultiColor2 = Color.FromArgb(200, 105, 105, 105);
            m_axPlanes = new List<ColorPlane3D>();
        }
        //------------------------------------------------
        public EColorMode ColorMode { get; set; }
        public Color MultiColor1 { get; set; }
        public Color MultiColor2 { get; set; }
        public double BlurRatio { get; set; }
        //------------------------------------------------
        public override void Clear(bool bUpdate = false)
        {
            m_axPlanes.Clear();
            m_xBoundingVolume.Clear();
            if(bUpdate) Update();
        }
        //------------------------------------------------
        public override void Update(bool bExec = true)
        {
            try
            {
                if (m_axPlanes.Count == 0)
                {
                    m_xViewCtrl.SetVarString("sName", m_sName);
                    m_xViewCtrl.ExecScript("clearScene_3D");
                    return;
                }
                ViewToolBaseHelper xHelper = new ViewToolBaseHelper();
                StdVboMoniker xMoniker = new StdVboMoniker();
                xHelper._CreateColorPlanesList(xMoniker, m_axPlanes.ToArray());
                // The enum goes through uint to float, so SingleColor is sent as 0 and
                // MultiColor_Checkers as 1.
                m_xViewCtrl.SetVarNumber("eColorMode", (float)(uint)ColorMode);
                m_xViewCtrl.SetVarColor("xMultiColor1", MultiColor1);
                m_xViewCtrl.SetVarColor("xMultiColor2", MultiColor2);
                m_xViewCtrl.SetVarNumber("fBlurRatio", BlurRatio);
                m_xViewCtrl.SetVarString("sName", m_sName);
                m_xViewCtrl.SetVarObject("xObject", xMoniker);
                if (bExec)
                    m_xViewCtrl.ExecScript("setPlaneObject_3D");
                // The moniker is disposed after the script has run, and also when bExec is false.
                xMoniker.Dispose();                
            }
            catch (Exception e)
            {
                throw new Exception("Error updating 3D planes scene", e);
            }
        }
        //------------------------------------------------
        public void Add(ColorPlane3D xPlane, bool bUpdate = false)
        {
            m_axPlanes.Add(xPlane);
            // The corners are Location ± AxisX ± AxisY, so the axes act as half-extents: location
            // (0,0,0), AxisX (1,0,0) and AxisY (0,2,0) give corners (±1,±2,0).
            m_xBoundingVolume.AddPoint(xPlane.Location + xPlane.AxisX + xPlane.AxisY);
            m_xBoundingVolume.AddPoint(xPlane.Location + xPlane.AxisX - xPlane.AxisY);
            m_xBoundingVolume.AddPoint(xPlane.Location - xPlane.AxisX + xPlane.AxisY);
            m_xBoundingVolume.AddPoint(xPlane.Location - xPlane.AxisX - xPlane.AxisY);
            if (bUpdate) Update();
        }
        //------------------------------------------------
        public void Add(ColorPlane3D[] axPlaneList, bool bUpdate = false)
        {
            foreach (var e in axPlaneList)
            {
                // Single adds do not redraw; the one Update below covers the whole batch.
                Add(e);
            }
            if (bUpdate) Update();
        }
    }
}
