/*
 * Copies each CRxTrace2D vertex list (rays, surfaces, measure surfaces, measure histogram) into
 * the CLU view. DrawList turns the list into a tensor, stores it in a script variable and runs the
 * script that reads that variable. Each DoDraw method then marks its layer as valid.
 */
using Dorbemex;

namespace BraroTor.Trace
{
	public partial class RxTraceLFCam2DView
	{
		unsafe void DrawList(CRxTrace2D.EList eList, string sVar, string sScript)
		{
			double[] adData = null;
			int[] aiDim = null;
			GenCluVexArray(ref adData, ref aiDim, CRxTrace2D.GetVertexList(eList));
			// The variable is set before the script runs, because the script reads it.
			m_xCluView.SetVarTensor(sVar, aiDim, adData);
			m_xCluView.ExecScript(sScript);
		}

		protected void DoDrawRays()
		{
			DrawList(CRxTrace2D.EList.Rays, "tRayData", "SetRayData");
			RaysValid = true;
		}

		protected void DoDrawSurfs()
		{
			DrawList(CRxTrace2D.EList.Surfs, "tSurfData", "SetSurfData");
			SurfsValid = true;
		}

		protected void DoDrawMeasureSurfs()
		{
			DrawList(CRxTrace2D.EList.MeasureSurfs, "tMeasureSurfData", "SetMeasureSurfData");
			MeasureSurfsValid = true;
		}

		protected void DoDrawMeasureHist()
		{
			DrawList(CRxTrace2D.EList.MeasureHist, "tMeasureHistData", "SetMeasureHistData");
			MeasureHistValid = true;
		}
	}
}
