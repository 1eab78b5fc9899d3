/*
 * Builds a 2D light-field ray trace from the camera's microlens array and sensor data and keeps
 * the view control in step with it. UpdateLFOpticsData loads the optics into the native object and
 * clears the valid flags for light source, measure plane and scene. UpdateLightSource,
 * UpdateMeasurePlane and UpdateScene each push their part into CRxTrace2D, mark the matching view
 * layer for redraw and set their own flag again. DoEvalSSR reuses DoTraceScene to sweep the light
 * focus along x and to record spot sizes per lens type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorbemex;
using RxOptics;

namespace BraroTor.Trace
{
	public delegate void RxLFCamMeasureDataChangedHandler(RxLFCamMeasureData xMeasureData);

	public partial class RxTraceLFCam2DCtrl
	{
		public bool Init(Control xViewContainer)
		{
			if (xViewContainer == null) return false;

			xViewContainer.Controls.Add(m_xViewCtrl);
			m_xViewCtrl.Dock = DockStyle.Fill;

			m_uRaysEmitted = 100;
			m_uMeasureSuperSampleCnt = 4;
			m_xViewCtrl.HistBucketsPerPixel = 4;
			m_bInitOK = true;
			return true;
		}

		protected unsafe void UpdateLFOpticsData()
		{
			SRxMlaData xMla = new SRxMlaData();
			SRxImageSensorData xSensor = new SRxImageSensorData();
			FromXML(&xMla, m_xCamera.MLA);
			FromXML(&xSensor, m_xCamera.Sensor);
			m_pLFOptics->setMLAData(&xMla);
			m_pLFOptics->setSensorData(&xSensor);

			m_xTraceData.LensTypeCount = xMla.nLensTypeCount;
			numUDLensType.Maximum = Math.Max(1, xMla.nLensTypeCount);
			m_fBaseSizeX = xMla.fLensBase + xMla.fLensThick;
			// The drawing height spans 11 lens pitches, each the lens diameter plus the gap.
			m_fBaseSizeY = 11 * (xMla.fLensDia + xMla.fLensGap);
			m_xViewCtrl.MicroLensDia = xMla.fLensDia;
			m_xViewCtrl.DrawSize = new SizeF((float)(xMla.fSensorDist + m_fBaseSizeX), (float)m_fBaseSizeY);

			// New optics make every derived part stale, so each one has to be rebuilt against
			// them.
			m_bLightSourceValid = false;
			m_bMeasurePlaneValid = false;
			m_bSceneValid = false;
		}

		protected unsafe void UpdateLightSource()
		{
			// Math.Max keeps at least one ray even when m_uRaysEmitted is 0.
			CRxTrace2D.SetLightSource(m_xLightFocusPoint.X, m_xLightFocusPoint.Y, Math.Max(1, m_uRaysEmitted), m_pLFOptics->getMLAFNumber());
			m_xViewCtrl.LightSourcesValid = false;
			m_bLightSourceValid = true;
		}

		protected void UpdateMeasurePlane()
		{
			CRxTrace2D.SetMeasurePlane((int)m_uMeasureSuperSampleCnt);
			m_xViewCtrl.MeasureSurfsValid = false;
			m_bMeasurePlaneValid = true;
		}

		protected unsafe void UpdateScene()
		{
			CRxTrace2D.SetScene(m_iLensType, m_iLensOffset);
			double dNear, dFar, dMlaX = Module1.abn(m_pLFOptics), dB = Module1.abm(m_pLFOptics);
			m_pLFOptics->getMLADoF(m_iLensType, out dNear, out dFar);
			// The depth-of-field limits become view x positions: with dMlaX 10, dNear 2 and dB 0.5
			// the left limit is 11.
			m_xViewCtrl.MlaDofLeft = dMlaX + dNear * dB;
			m_xViewCtrl.MlaDofRight = dMlaX + dFar * dB;
			m_xViewCtrl.SurfsValid = false;
			m_bSceneValid = true;
		}

		protected void OnUpdateTrace()
		{
			if (DoTraceScene())
				m_xViewCtrl.OnUpdateView();
		}

		// Sweeps the light focus point along the axis and stores the spot size of each lens type.
		protected void DoEvalSSR(double dStart, double dEnd, double dStep, double dPixelIntensityRatio)
		{
			// The focus point is saved here and restored after the sweep.
			PointF xFocus = m_xLightFocusPoint;
			m_xTraceData.InitSSR(dStart, dEnd, dStep);
			double[] adX = m_xTraceData.GetSSR_X();
			progBarEval.Maximum = adX.Length;
			for (int i = 0; i < adX.Length; i++)
			{
				// Each x is recomputed from dStart with the step InitSSR stored: start 1 and step
				// 0.5 give 1, 1.5, 2.
				adX[i] = dStart + i * m_xTraceData.SSR_Step;
				m_xLightFocusPoint = new PointF((float)adX[i], xFocus.Y);
				// Clearing the flag for every sample lets the light source be rebuilt at the new
				// focus.
				m_bLightSourceValid = false;
				// If a trace fails, the method returns with the focus still on the last sample and
				// raises no event.
				if (!DoTraceScene()) return;
				for (int t = 0; t < m_xTraceData.LensTypeCount; t++)
					m_xTraceData.GetSSR_Y(t)[i] = CRxTrace2D.GetSpotSize(t, dPixelIntensityRatio);
				progBarEval.Value = i + 1;
			}
			m_xLightFocusPoint = xFocus;
			m_bLightSourceValid = false;
			OnUpdateTrace();
			raise_RxLFCamMeasureDataChanged(m_xTraceData);
		}
	}
}
