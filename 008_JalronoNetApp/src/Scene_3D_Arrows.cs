/*
 * Holds coloured 3D arrows, grows the inherited bounding volume as arrows are added, and sends
 * them to the view as one vertex buffer. Update also splits the Corners count into a number of
 * instances and a number of corners per instance for the view script. Clear empties both the list
 * and the bounding volume.
 */
using System;
using System.Collections.Generic;

namespace Jalrono.Net.App
{
    using CLUViz.Net;

    public class Scene_3D_Arrows : PrimitiveScene
    {
        public Scene_3D_Arrows(ViewCtrl xViewCtrl) 
            : base(xViewCtrl, "ArrowScene_3D", true)
        {
            // Defaults are 20 corners, diameter 0.1 and head ratio 0.8. Corners is a float, but
            // only its value divided by 9 and by the instance count is used.
            SpecularFactor        = 0.5f;
            AmbientFactor         = 0.5f;
            LengthMultiplier      = 1.0f;
            LineHeadLengthRatio   = 0.8f;
            
            Diameter              = 0.1f;
            Corners               = 20;

            m_aArrowList          = new List<ColorArrow3D>();
        }

        public float SpecularFactor { get; set; }
        public float AmbientFactor { get; set; }
        public float LengthMultiplier { get; set; }
        public float LineHeadLengthRatio { get; set; }
        public float Diameter { get; set; }
        public float Corners { get; set; }

        public override void Clear(bool bUpdate = false)
        {
            m_aArrowList.Clear();
            // Add only ever grows the bounding volume, so Clear is the one place it is reset.
            m_xBoundingVolume.Clear();
            if (bUpdate) Update();
        }

        public override void Update(bool bExec = true)
        {
            try
            {
                if (m_aArrowList.Count == 0)
                {
                    m_xViewCtrl.SetVarString("sName", m_sName);
                    m_xViewCtrl.ExecScript("clearScene_3D");        
                    return; // nothing to draw
                }

                // For Corners 20, 20/9 truncates to 2, giving 3 instances. 20/3 then truncates to
                // 6, giving 7 corners per instance, and 3×7 = 21 covers all 20. Corners 0 gives 1
                // instance with 1 corner.
                var iMaxInstanceCount = (int)(Corners / 9.0f) + 1;
                var iMaxCorners       = (int)(Corners / iMaxInstanceCount) + 1;
                    
                var clHelper = new ViewToolBaseHelper();
                var xVbo     = new StdVboMoniker();
                clHelper._CreateColorArrowList(xVbo, m_aArrowList.ToArray(), true);
                
                m_xViewCtrl.SetVarColor("colPicked", MouseOverColor);
                m_xViewCtrl.SetVarColor("colSelected", SelectedColor);
                m_xViewCtrl.SetVarColor("colPickSel", MouseOverSelectedColor);
                m_xViewCtrl.SetVarNumber("iEnablePicking", AllowMouseInteraction);
                m_xViewCtrl.SetVarNumber("fSpecularFac", SpecularFactor);
                m_xViewCtrl.SetVarNumber("fAmbientFac", AmbientFactor);
                m_xViewCtrl.SetVarNumber("fArrowHeadLenght", LineHeadLengthRatio);
                // Diameter is sent as fArrowScale and LengthMultiplier as fArrowLength.
                m_xViewCtrl.SetVarNumber("fArrowScale", Diameter);
                m_xViewCtrl.SetVarNumber("fArrowLength", LengthMultiplier);
                m_xViewCtrl.SetVarNumber("iMaxInstanceCount", iMaxInstanceCount);
                m_xViewCtrl.SetVarNumber("iMaxCornerPerInstance", iMaxCorners);

                m_xViewCtrl.SetVarString("sName", m_sName);
                m_xViewCtrl.SetVarObject("xObject", xVbo);
                if (bExec)
                {
                    m_xViewCtrl.ExecScript("setArrowObject_3D");
                }
                xVbo.DeleteVertexList();
            }
            catch (Exception ex)
            {
                throw new Exception("Error Point list", ex);
            }
        }

        public void Add(ColorArrow3D xArrow, bool bUpdate = false)
        {
            m_aArrowList.Add(xArrow);
            // Both Location and Location + Direction are added, so the volume covers both points
            // of every arrow.
            m_xBoundingVolume.AddPoint(xArrow.Location);
            m_xBoundingVolume.AddPoint(xArrow.Location + xArrow.Direction);
            if (bUpdate) Update();
        }

        /// <summary>
        /// Does the same as the single overload for every element. A null array throws before
        /// anything is added.
        /// </summary>
        public void Add(ColorArrow3D[] aArrowList, bool bUpdate = false)
        {
            m_aArrowList.AddRange(aArrowList);
            for (var i = 0; i < aArrowList.Length; i++)
            {
                m_xBoundingVolume.AddPoint(aArrowList[i].Location);
                m_xBoundingVolume.AddPoint(aArrowList[i].Location + aArrowList[i].Direction);
            }
            if (bUpdate) Update();
        }

        private readonly List<ColorArrow3D> m_aArrowList;
    }
}
