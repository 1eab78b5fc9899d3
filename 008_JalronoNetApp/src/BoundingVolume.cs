/*
 * Collects 3D points and derives an axis-aligned box from them, which is turned into an enclosing
 * sphere: its centre is the middle of the box and its radius is half the box diagonal. The add
 * methods append points and raise the update flag, and only Add(BoundingVolume) recomputes at
 * once. Otherwise _CalculateMinMax recomputes the box lazily when a sphere getter runs. The scene
 * classes feed it the positions they draw through m_xBoundingVolume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CLUViz.Net;

namespace Jalrono.Net.App
{
    using Math = System.Math;
    //*****************************************************************************
    public class BoundingVolume
    {
        /// <summary>
        /// The extents mean something only after _CalculateMinMax has run with at least two points.
        /// Until then they keep their previous values, starting with the default vector.
        /// </summary>
        private Vector3D m_vMin;
        private Vector3D m_vMax;
        private List<Vector3D> m_lvPoints;

        //--------------------------------------------------------
        private bool m_bMinMaxUpdateRequested;
        //--------------------------------------------------------
        public BoundingVolume()
        {
            m_lvPoints = new List<Vector3D>();
            m_vMin = new Vector3D();
            m_vMax = new Vector3D();
            m_bMinMaxUpdateRequested = false;
        }
        //------------------------------------------------
        public BoundingVolume(Vector3D vCenter, double dRadius )
        {
            // The centre and one point at radius along X are stored; the extents are computed
            // on first use, since the update flag is set here.
            m_lvPoints = new List<Vector3D>();
            m_vMin = new Vector3D();
            m_vMax = new Vector3D();
            m_lvPoints.Add(vCenter);
            m_lvPoints.Add(vCenter + new Vector3D(dRadius,0,0));
            m_bMinMaxUpdateRequested = true;
        }
        //------------------------------------------------
        public bool IsValid()
        {
            // Two points are needed because _CalculateMinMax ignores lists with fewer, so a single
            // point leaves the extents as they were.
            return m_lvPoints.Count>1;            
        }
        //------------------------------------------------
        public void Add(BoundingVolume xVolume)
        {
            // The other volume's points are appended, not merged, so shared points are stored
            // twice; duplicates do not change the extents.
            m_lvPoints.AddRange(xVolume.m_lvPoints);
            // set the flag that the minMaxRoutine needs to be called
            m_bMinMaxUpdateRequested = true;
            // call it
            _CalculateMinMax();
        }
        //------------------------------------------------
        public void AddPoints(ColorPoint3D[] aPointList)
        {
            // Only the positions are kept; the colours are dropped.
            foreach (var e in aPointList) 
            {
                m_lvPoints.Add(e.Pnt);
            }            
            // set the flag that the minMaxRoutine needs to be called
            m_bMinMaxUpdateRequested = true;            
        }
        //------------------------------------------------
        public void AddPoints(Vector3D[] aPointList)
        {
            m_lvPoints.AddRange(aPointList);
            // set the flag that the minMaxRoutine needs to be called
            m_bMinMaxUpdateRequested = true;
        }
        //------------------------------------------------
        public void AddPoint(Vector3D vPoint)
        {
            m_lvPoints.Add(vPoint);
            // set the flag that the minMaxRoutine needs to be called
            m_bMinMaxUpdateRequested = true;
        }
        //------------------------------------------------
        public void Clear()
        {
            // Only the points are removed. m_vMin and m_vMax keep the last computed values, and
            // the sphere getters return those until at least two new points have been added.
            m_lvPoints.Clear();
            m_bMinMaxUpdateRequested = false;
        }
        //------------------------------------------------
        public Vector4D GetBoundingSphere()
        {
            // The centre and radius getters also call _CalculateMinMax, but the cleared flag makes
            // those later calls skip the loop.
            _CalculateMinMax();
             Vector3D vCenter = GetBoundingSphereCenter();
             double dRadius = GetBoundingSphereRadius();
             return new Vector4D(vCenter.X, vCenter.Y, vCenter.Z, dRadius);
        }
        //------------------------------------------------
        public Vector3D GetBoundingSphereCenter()
        {
            _CalculateMinMax();
            // The centre is the box midpoint: for example, min (0,0,0) and max (2,4,4) give
            // (1,2,2).
            Vector3D vCenter = (m_vMax + m_vMin) / 2.0;
            return vCenter;
        }
        //------------------------------------------------
        public double GetBoundingSphereRadius()
        {
            _CalculateMinMax();
            // The radius is half the box diagonal, so the sphere passes through the box corners.
            // For the same box the half-diagonal is (1,2,2) and the radius is sqrt(1+4+4) = 3.
            Vector3D vTmp = (m_vMax - m_vMin) / 2.0;
            return Math.Sqrt(vTmp.X * vTmp.X + vTmp.Y * vTmp.Y + vTmp.Z * vTmp.Z);
        }
        //------------------------------------------------
        private void _CalculateMinMax()
        {
            // Recomputes only when points were added since the last run and at least two exist.
            if (m_bMinMaxUpdateRequested && m_lvPoints.Count > 1)
            {
                // Seeding with the float limits makes the first point replace both bounds on every
                // axis.
                m_vMin = new Vector3D(float.MaxValue, float.MaxValue, float.MaxValue);
                m_vMax = new Vector3D(float.MinValue, float.MinValue, float.MinValue);
                foreach (var v in m_lvPoints)
                {
                    m_vMin.X = Math.Min(m_vMin.X, v.X);
                    m_vMax.X = Math.Max(m_vMax.X, v.X);
                    m_vMin.Y = Math.Min(m_vMin.Y, v.Y);
                    m_vMax.Y = Math.Max(m_vMax.Y, v.Y);
                    m_vMin.Z = Math.Min(m_vMin.Z, v.Z);
                    m_vMax.Z = Math.Max(m_vMax.Z, v.Z);
                }
                // Clearing the flag lets repeated getter calls reuse the cached box.
                m_bMinMaxUpdateRequested = false;
            }
        }
    }
}
