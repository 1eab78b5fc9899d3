/*
 * Hands a texture image and a depth image, with object width, scale and depth range, to a viewer
 * script that builds a 3D depth view. Each constructor runs _Init, which gives the tool its own
 * helper set to a unit factor of 0.02. If _Init fails, the constructor disposes the tool before
 * the exception leaves. SetImageDepth sets every named script variable first and then runs
 * Depth3D_Create, so the script sees a complete set.
 */
using Jalrono.InteropNet.Runtime28;
using Jalrono.Net;

using System;


namespace CLUViz.Net
{
    public class ViewImageDepth3dTool : ViewToolBase
    {
        private ViewToolBaseHelper m_xViewToolBaseHelper;

        public ViewImageDepth3dTool(ViewCtrl xViewCtrl) : base(xViewCtrl)
        {
            // bCon is set only after _Init has returned, so the finally block disposes the object
            // just when construction failed.
            bool bCon = false;
            try
            {
                _Init();
                bCon = true;
            }
            finally
            {
                if (!bCon)
                    this.Dispose(true);
            }
        }

        public ViewImageDepth3dTool()
        {
            bool bCon = false;
            try
            {
                _Init();
                bCon = true;
            }
            finally
            {
                if (!bCon)
                    this.Dispose(true);
            }
        }

        protected void _Init()
        {
            m_xViewToolBaseHelper = new ViewToolBaseHelper();
            // A factor of 0.02 replaces the helper's default of 1.0, and UnitsPerMM reads and
            // writes this same helper value.
            m_xViewToolBaseHelper.UnitFactor = 0.02;
        }

        //## overridden from base class

        protected override void _LoadToolScript()
        {
            try
            {
                // Nothing is inserted between the runtime script folder and the relative path, so
                // that folder string has to end with a separator.
                this.m_xViewCtrl.LoadScript(Jalrono.Net.Path.GetRuntimeScriptPath() + @"Jalrono.CluVizNet.Core\ViewImageDepth3d\ViewImageDepth3dTool.cbn");
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error loading tool script", "ViewImageDepth3dTool.cpp", "CLUViz::Net::ViewImageDepth3dTool::_LoadToolScript", 52, ex, new object[0]);
            }
        }

        //##properties

        public double UnitsPerMM
        {
            get { return this.m_xViewToolBaseHelper.UnitFactor; }
            set { this.m_xViewToolBaseHelper.UnitFactor = value; }
        }


        //##methods

        public void Clear()
        {
        }


        public void SetImageDepth(IImage imgTexture, IImage imgDepth, double dObjectWidth, double dObjectScale, double dDepthMin, double dDepthMax)
        {
            try
            {
                if (m_xViewCtrl == null)
                    throw RxException.CreateFirst("ViewImageDepth3dTool instance not initialized", "ViewImageDepth3dTool.cpp", "CLUViz::Net::ViewImageDepth3dTool::SetImageDepth", 101, new object[0]);


                // Each name here has to match the variable that Depth3D_Create reads.
                m_xViewCtrl.SetVarImage("imgTex", imgTexture);
                m_xViewCtrl.SetVarImage("imgDepth", imgDepth);
                m_xViewCtrl.SetVarNumber("dObjW", dObjectWidth);
                m_xViewCtrl.SetVarNumber("dObjScale", dObjectScale);
                // Gamma is always sent as 1.0, and callers have no parameter to change it.
                m_xViewCtrl.SetVarNumber("dObjGamma", 1.0);
                m_xViewCtrl.SetVarNumber("dDepthMin", dDepthMin);
                m_xViewCtrl.SetVarNumber("dDepthMax", dDepthMax);
                // This method fills no object buffer, so there is nothing to empty after the
                // script runs.
                m_xViewCtrl.ExecScript("Depth3D_Create");
            }
            catch (Exception ex)
            {
                throw RxException.Create("Error setting image and depth", "ViewImageDepth3dTool.cpp", "CLUViz::Net::ViewImageDepth3dTool::SetImageDepth", 116, ex, new object[0]);
            }

        }

    }
}
