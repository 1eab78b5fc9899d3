/*
 * Holds delegate holders that expose native function pointers, plain geometry structs, and
 * ViewToolBaseHelper, which turns arrays of those structs into vertex and index lists on a
 * StdVboMoniker. Each public builder maps its input to 3D positions and a colour function, then
 * calls _Points for a POINTS list with no index lists, or _Strips for LINE_STRIP or LINE_LOOP with
 * one index list per strip. Circles and ellipses become 32-point loops, arrows become five-point
 * strips and planes become four-corner loops. _V scales every position by m_dUnitFactor but leaves
 * colours as given.
 */
using Jalrono;
using Jalrono.Net;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Jalrono
{
   namespace Net
   {
      public partial class NativeMouseDelegateHolder
      {
         //! Native function pointer of the delegate; the delegate is pinned by a handle until Dispose.
         public long NativeFunction
         {
            get
            {
               // The GCHandle is allocated only on the first read and keeps the delegate
               // reachable, so the returned pointer stays usable by native code; later reads reuse
               // it.
               if (!m_hDelegate.IsAllocated) m_hDelegate = GCHandle.Alloc(m_xDelegate);
               return Marshal.GetFunctionPointerForDelegate(m_xDelegate).ToInt64();
            }
         }
      }

      public partial class NativeErrorDelegateHolder
      {
         public long NativeFunction
         {
            get
            {
               // Same scheme as the mouse holder: one handle allocated on first read, then the
               // function pointer returned as a 64-bit value.
               if (!m_hDelegate.IsAllocated) m_hDelegate = GCHandle.Alloc(m_xDelegate);
               return Marshal.GetFunctionPointerForDelegate(m_xDelegate).ToInt64();
            }
         }
      }

      /// <summary>
      /// Col is read by _V as R, G, B, A from X, Y, Z, W.
      /// </summary>
      public struct ColorPoint2D { public Vector2D Pnt; public Vector4D Col; }

      public struct ColorPoint3D { public Vector3D Pnt; public Vector4D Col; }

      public struct ColorPointId3D { public Vector3D Pnt; public Vector4D Col; public uint Id; }

      /// <summary>
      /// Carries no colour; the circle builder that takes it uses one colour for the whole call.
      /// </summary>
      public struct Circle2D { public Vector2D Center; public double Radius; }

      public struct ColorCircle2D { public Vector2D Center; public double Radius; public Vector4D Col; }

      //! Ellipse with semi-axes Radius.X/Y, turned by Angle (radians).
      public struct ColorEllipse2D { public Vector2D Center; public Vector2D Radius; public double Angle; public Vector4D Col; }

      /// <summary>
      /// Direction includes the length: the tip is Location + Direction.
      /// </summary>
      public struct ColorArrow3D { public Vector3D Location; public Vector3D Direction; public Vector4D Col; }

      //! Rectangle centred at Location with half-extents AxisX and AxisY.
      public struct ColorPlane3D { public Vector3D Location; public Vector3D AxisX; public Vector3D AxisY; public Vector4D Col; }

      public struct Text2D
      {
         public Vector2D Pnt;
         public string Text;
         public Vector4D Col;
         public Vector2D Align;
         public double MagStep;

         /// <summary>
         /// Color reads and writes the Col field itself, so both names give the same value.
         /// </summary>
         public Vector4D Color { get { return Col; } set { Col = value; } }
      }
   }
}

namespace CLUViz
{
   namespace Net
   {
      public abstract partial class ViewToolBase
      {
         //! Detaches this tool from its view control.
         public void Detach()
         {
            m_xViewCtrl = null;
         }
      }

      /// <summary>
      /// Geometry builders: every list becomes vertices (position times UnitFactor, colour, part id = list index or given id)
      /// plus one index list per strip, stored on the StdVboMoniker.
      /// </summary>
      public partial class ViewToolBaseHelper
      {
         /// <summary>
         /// E.g. with m_dUnitFactor 0.001, point (1500, 0, 2) becomes (1.5, 0, 0.002) as floats.
         /// </summary>
         private SStdVertex _V(Vector3D vPnt, Vector4D vCol, uint uId)
         {
            return new SStdVertex { fX = (float)(vPnt.X * m_dUnitFactor), fY = (float)(vPnt.Y * m_dUnitFactor), fZ = (float)(vPnt.Z * m_dUnitFactor), fR = (float)vCol.X, fG = (float)vCol.Y, fB = (float)vCol.Z, fA = (float)vCol.W, uPartId = uId };
         }

         /// <summary>
         /// 2D input is lifted into 3D at z = dZ, 0 unless given.
         /// </summary>
         private static Vector3D _3D(Vector2D v, double dZ = 0) { return new Vector3D(v.X, v.Y, dZ); }

         /// <summary>
         /// Masked-out points are skipped, but the default part id stays the original index i, so
         /// ids keep their place in the input. auId and abMask are indexed by i and must be at
         /// least as long as avPnt.
         /// </summary>
         private void _Points(StdVboMoniker xObject, IList<Vector3D> avPnt, Func<int, Vector4D> fCol, uint[] auId, bool[] abMask, bool bPick)
         {
            List<SStdVertex> lV = new List<SStdVertex>();
            for (int i = 0; i < avPnt.Count; i++)
               if (abMask == null || abMask[i]) lV.Add(_V(avPnt[i], fCol(i), auId != null ? auId[i] : (uint)i));
            xObject.SetVertexList(EGlDrawMode.ID.POINTS, lV.ToArray(), null, bPick);
         }

         /// <summary>
         /// Each strip's vertices are appended in a row, and its index list holds their positions
         /// in the shared list; e.g. strips of 3 and 2 points give {0,1,2} and {3,4}. The part id
         /// is the strip index, counted before masking.
         /// </summary>
         private void _Strips(StdVboMoniker xObject, EGlDrawMode.ID eMode, IList<Vector3D[]> aavPnt, Func<int, int, Vector4D> fCol, bool[] abMask, bool bPick)
         {
            List<SStdVertex> lV = new List<SStdVertex>();
            List<uint[]> lIdx = new List<uint[]>();
            for (int i = 0; i < aavPnt.Count; i++)
            {
               if (abMask != null && !abMask[i]) continue;
               uint[] auIdx = new uint[aavPnt[i].Length];
               for (int j = 0; j < auIdx.Length; j++)
               {
                  auIdx[j] = (uint)lV.Count;
                  lV.Add(_V(aavPnt[i][j], fCol(i, j), (uint)i));
               }
               lIdx.Add(auIdx);
            }
            xObject.SetVertexList(eMode, lV.ToArray(), lIdx.ToArray(), bPick);
         }

         private static Vector3D[] _Ellipse(Vector2D vCenter, double dRX, double dRY, double dAngle, double dZ)
         {
            // Each outline is sampled at a fixed 32 points, one every 2π/32 radians.
            Vector3D[] av = new Vector3D[32];
            for (int i = 0; i < av.Length; i++)
            {
               double dA = 2 * System.Math.PI * i / av.Length, dX = dRX * System.Math.Cos(dA), dY = dRY * System.Math.Sin(dA);
               // The axis-aligned point is rotated by dAngle about the centre; e.g. dRX 2, dRY 1,
               // angle π/2, i = 0 gives (cx, cy + 2).
               av[i] = new Vector3D(vCenter.X + dX * System.Math.Cos(dAngle) - dY * System.Math.Sin(dAngle), vCenter.Y + dX * System.Math.Sin(dAngle) + dY * System.Math.Cos(dAngle), dZ);
            }
            return av;
         }

         /// <summary>
         /// 2D strips are lifted to z = 0; the 3D overload below reuses each PntList array as it
         /// is.
         /// </summary>
         private static Vector3D[][] _Lines(LineStrip2D[] a) { return Array.ConvertAll(a, x => Array.ConvertAll(x.PntList, v => _3D(v))); }

         private static Vector3D[][] _Lines(LineStrip3D[] a) { return Array.ConvertAll(a, x => x.PntList); }

         public void CreateColorPointList3D(StdVboMoniker xObject, ColorPoint3D[] a, uint[] auId, bool bPick) { _Points(xObject, Array.ConvertAll(a, x => x.Pnt), i => a[i].Col, auId, null, bPick); }

         public void CreateColorPointList2D(StdVboMoniker xObject, ColorPoint2D[] a, uint[] auId, bool bPick) { _Points(xObject, Array.ConvertAll(a, x => _3D(x.Pnt)), i => a[i].Col, auId, null, bPick); }

         public void CreateColorPointList3D(StdVboMoniker xObject, ColorPoint3D[] a, bool bPick) { CreateColorPointList3D(xObject, a, null, bPick); }

         public void CreateColorPointList2D(StdVboMoniker xObject, ColorPoint2D[] a, bool bPick) { CreateColorPointList2D(xObject, a, null, bPick); }

         public void _FillColorPointList3D(StdVboMoniker xObject, ColorPoint3D[] a, bool[] abMask, bool bPick) { _Points(xObject, Array.ConvertAll(a, x => x.Pnt), i => a[i].Col, null, abMask, bPick); }

         public void _FillPointList(StdVboMoniker xObject, Vector3D[] a, Vector4D vCol, bool bPick) { _Points(xObject, a, i => vCol, null, null, bPick); }

         /// <summary>
         /// The whole strip gets a[i].Col; the second index j is ignored.
         /// </summary>
         public void CreateColorLineList2D(StdVboMoniker xObject, LineStrip2D[] a, bool[] abMask, bool bPick) { _Strips(xObject, EGlDrawMode.ID.LINE_STRIP, _Lines(a), (i, j) => a[i].Col, abMask, bPick); }

         public void CreateColorLineList2D(StdVboMoniker xObject, LineStrip2D[] a, bool bPick) { CreateColorLineList2D(xObject, a, null, bPick); }

         public void CreateColorLineList3D(StdVboMoniker xObject, LineStrip3D[] a, bool[] abMask, bool bPick) { _Strips(xObject, EGlDrawMode.ID.LINE_STRIP, _Lines(a), (i, j) => a[i].Col, abMask, bPick); }

         public void _FillLineStripList3D(StdVboMoniker xObject, LineStrip3D[] a, bool bPick) { CreateColorLineList3D(xObject, a, null, bPick); }

         /// <summary>
         /// Colours come per point, so aavCol[i] must be at least as long as strip i.
         /// </summary>
         public void _FillLineStripList3D(StdVboMoniker xObject, LineStrip3D[] a, Vector4D[][] aavCol, bool bPick) { _Strips(xObject, EGlDrawMode.ID.LINE_STRIP, _Lines(a), (i, j) => aavCol[i][j], null, bPick); }

         //! Velocities are not drawn; the per-point colours carry them.
         public void CreateColorVelocityLineList2D(StdVboMoniker xObject, LineStrip2D[] a, double[][] aadVelocity, Vector4D[][] aavCol, bool bPick) { _Strips(xObject, EGlDrawMode.ID.LINE_STRIP, _Lines(a), (i, j) => aavCol[i][j], null, bPick); }

         public void CreateColorVelocityLineList3D(StdVboMoniker xObject, LineStrip3D[] a, double[][] aadVelocity, Vector4D[][] aavCol, bool bPick) { _FillLineStripList3D(xObject, a, aavCol, bPick); }

         public void _FillLineStripListWithVelocity(StdVboMoniker xObject, LineStrip3D[] a, double[][] aadVelocity, Vector4D[][] aavCol, bool bPick) { _FillLineStripList3D(xObject, a, aavCol, bPick); }

         /// <summary>
         /// A circle is an ellipse with equal radii and no rotation, placed at height fZ.
         /// </summary>
         public void _CreateColorCircleList(StdVboMoniker xObject, ColorCircle2D[] a, bool bPick, float fZ = 0f) { _Strips(xObject, EGlDrawMode.ID.LINE_LOOP, Array.ConvertAll(a, x => _Ellipse(x.Center, x.Radius, x.Radius, 0, fZ)), (i, j) => a[i].Col, null, bPick); }

         /// <summary>
         /// Every circle gets vCol and lies at z = 0.
         /// </summary>
         public void _CreateColorCircleList(StdVboMoniker xObject, Circle2D[] a, Vector4D vCol, bool bPick) { _Strips(xObject, EGlDrawMode.ID.LINE_LOOP, Array.ConvertAll(a, x => _Ellipse(x.Center, x.Radius, x.Radius, 0, 0)), (i, j) => vCol, null, bPick); }

         public void _CreateEllipseList(StdVboMoniker xObject, ColorEllipse2D[] a, bool bPick, float fZ) { _Strips(xObject, EGlDrawMode.ID.LINE_LOOP, Array.ConvertAll(a, x => _Ellipse(x.Center, x.Radius.X, x.Radius.Y, x.Angle, fZ)), (i, j) => a[i].Col, null, bPick); }

         //! Each arrow is one strip: tail, tip and a head barb back from the tip.
         public void _CreateColorArrowList(StdVboMoniker xObject, ColorArrow3D[] a, bool bPick)
         {
            _Strips(xObject, EGlDrawMode.ID.LINE_STRIP, Array.ConvertAll(a, x =>
            {
               // vSide is perpendicular to Direction in the xy plane at 0.1 of its length, and the
               // barbs sit 0.2 of Direction back from the tip. E.g. Location (0,0,0), Direction
               // (1,0,0) gives (0,0,0), (1,0,0), (0.8,0.1,0), (0.8,-0.1,0), (1,0,0); for a
               // direction along z, vSide is zero and both barbs lie on the shaft.
               Vector3D vTip = x.Location + x.Direction, vSide = new Vector3D(-x.Direction.Y, x.Direction.X, 0) * 0.1;
               return new[] { x.Location, vTip, vTip - x.Direction * 0.2 + vSide, vTip - x.Direction * 0.2 - vSide, vTip };
            }), (i, j) => a[i].Col, null, bPick);
         }

         public void _CreateColorPlanesList(StdVboMoniker xObject, ColorPlane3D[] a)
         {
            // Corners run around the rectangle in order, so LINE_LOOP closes the outline; picking
            // is always on.
            _Strips(xObject, EGlDrawMode.ID.LINE_LOOP, Array.ConvertAll(a, x => new[] { x.Location - x.AxisX - x.AxisY, x.Location + x.AxisX - x.AxisY, x.Location + x.AxisX + x.AxisY, x.Location - x.AxisX + x.AxisY }), (i, j) => a[i].Col, null, true);
         }
      }
   }
}
