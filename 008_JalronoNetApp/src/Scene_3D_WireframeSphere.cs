/*
 * Shows a sphere as a wireframe of three great circles and three axis diameters, built as line
 * strips in an inner Scene_3D_LineStrips that does all the drawing. SetSphere clears that scene,
 * generates the six strips around the given centre and radius, sets thinner flat lines and
 * redraws. Update and Clear simply forward to the inner scene. The Vector4D overload takes the
 * xyz-plus-radius layout that BoundingVolume.GetBoundingSphere returns.
 */
using System;
using CLUViz.Net;

namespace Jalrono.Net.App
{
    using Math = System.Math;
    //*****************************************************************************
    public class Scene_3D_WireframeSphere : DrawingScene
    {
        /// <summary>
        /// Holds all the wireframe geometry; this class adds no points to its own bounding volume.
        /// </summary>
        private Scene_3D_LineStrips m_xLineScene;

        public Scene_3D_WireframeSphere(ViewCtrl xViewCtrl)
        {
            m_xLineScene = new Scene_3D_LineStrips(xViewCtrl);
            // The view control and name fields are assigned by hand, because this constructor uses
            // the parameterless base constructor.
            m_xViewCtrl = xViewCtrl;
            m_sName = "wireframeSphere";
        }

        //------------------------------------------------
        public void SetSphere(Vector4D vSphere)
        {
            // W is read as the radius.
            SetSphere(new Vector3D(vSphere.X, vSphere.Y, vSphere.Z), vSphere.W);
        }

        //------------------------------------------------
        public void SetSphere(Vector3D vCenter, double dRadius)
        {
            // Clears without redrawing; the Update at the end draws the new wireframe.
            m_xLineScene.Clear();

            // generate data points
            int iPoints = 60;

            LineStrip3D xLS = new LineStrip3D();  // in the XY plane
            LineStrip3D xLS90 = new LineStrip3D(); // in the ZY plane
            LineStrip3D xLS60 = new LineStrip3D(); // in the XZ plane

            LineStrip3D xLSax = new LineStrip3D();  // x axis
            LineStrip3D xLS90ax = new LineStrip3D();  // y axis
            LineStrip3D xLS60ax = new LineStrip3D();  // z axis

            // x-y plane
            xLS.PntList = new Vector3D[iPoints];
            // The angle runs from 0 to 2π in 59 steps of about 6.1°, so the last point repeats the
            // first and the circle closes. At i = 0 the point is centre + (0, r, 0).
            for (int i = 0; i < iPoints; ++i)
            {
                double dAngle = ((double)i / (double)(iPoints - 1)) * 2 * Math.PI;
                xLS.PntList[i] = new Vector3D(
                   Math.Sin(dAngle) * dRadius,
                   Math.Cos(dAngle) * dRadius, 0.0); ;
                xLS.PntList[i] += vCenter;
            }

            // y-z plane
            xLS90.PntList = new Vector3D[iPoints];
            for (int i = 0; i < iPoints; ++i)
            {
                // Uses the same angles, with the circle lying in the plane x = centre.x.
                double dAngle = ((double)i / (double)(iPoints - 1)) * 2 * Math.PI;
                xLS90.PntList[i] = new Vector3D(0.0,
                   Math.Sin(dAngle) * dRadius,
                   Math.Cos(dAngle) * dRadius); ;
                xLS90.PntList[i] += vCenter;
            }
            // x-z plane
            xLS60.PntList = new Vector3D[iPoints];
            for (int i = 0; i < iPoints; ++i)
            {
                double dAngle = ((double)i / (double)(iPoints - 1)) * 2 * Math.PI;
                xLS60.PntList[i] = new Vector3D(
                   Math.Sin(dAngle) * dRadius,
                   0.0,
                   Math.Cos(dAngle) * dRadius); ;
                xLS60.PntList[i] += vCenter;
            }

            xLSax.PntList = new Vector3D[2];
            xLS90ax.PntList = new Vector3D[2];
            xLS60ax.PntList = new Vector3D[2];
            // Each axis strip is a diameter of length 2r, from +r to −r along one axis.
            xLSax.PntList[0] = new Vector3D(dRadius, 0, 0) + vCenter;
            xLSax.PntList[1] = new Vector3D(-dRadius, 0, 0) + vCenter;
            xLS90ax.PntList[0] = new Vector3D(0, dRadius, 0) + vCenter;
            xLS90ax.PntList[1] = new Vector3D(0, -dRadius, 0) + vCenter;
            xLS60ax.PntList[0] = new Vector3D(0, 0, dRadius) + vCenter;
            xLS60ax.PntList[1] = new Vector3D(0, 0, -dRadius) + vCenter;

            // colors for the spheres
            xLS.Col = new Vector4D(255.0, 255.0, 255.0, 255.0);
            // Circles are white and axes red, with channels on a 0–255 scale at full alpha.
            xLS90.Col = new Vector4D(255.0, 255.0, 255.0, 255.0);
            xLS60.Col = new Vector4D(255.0, 255.0, 255.0, 255.0);
            // colors for the axes (red)
            xLSax.Col = new Vector4D(255.0, 0.0, 0.0, 255.0);
            xLS90ax.Col = new Vector4D(255.0, 0.0, 0.0, 255.0);
            xLS60ax.Col = new Vector4D(255.0, 0.0, 0.0, 255.0);

            // Each strip goes through the single-strip Add, so it is masked true and end-padded
            // there.
            m_xLineScene.Add(xLS);
            m_xLineScene.Add(xLS90);
            m_xLineScene.Add(xLS60);
            m_xLineScene.Add(xLSax);
            m_xLineScene.Add(xLS90ax);
            m_xLineScene.Add(xLS60ax);

            // Setting the style after adding works because the inner scene reads these properties
            // only in Update.
            m_xLineScene.LinePixelWidthMin = 4.0f;
            m_xLineScene.LineWidth = 0.025f;
            m_xLineScene.DrawStyle = EDrawStyle.StyleFlat;

            m_xLineScene.Update();
        }

        //------------------------------------------------
        public override void Update(bool bExec)
        {
            // Redraws the inner scene with the strips from the last SetSphere.
            m_xLineScene.Update(bExec);
        }

        public override void Clear(bool bUpdate = false)
        {
            // Empties the inner scene; with bUpdate, its Update runs the clear script.
            m_xLineScene.Clear(bUpdate);
        }
    }
}
