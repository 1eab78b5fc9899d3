// Stand-in for the native 2D light-field ray tracer (OTL) behind 004/009: traces rays through MLA, cover glass and sensor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using RxOptics;

namespace Dorbemex
{
	public unsafe struct CRxMemBase { public long nCount; public float* pData; }
	public unsafe struct CRxVertexList { public long nCount; public float* pData; }

	public static unsafe class CRxTrace2D
	{
		public enum EList { Rays, Surfs, MeasureSurfs, MeasureHist }

		static SRxMlaData sm_xMla;
		static SRxImageSensorData sm_xSensor;
		static double sm_dFocusX, sm_dFocusY, sm_dFn = 4;
		static uint sm_uRays = 100;
		static int sm_iLensType, sm_iLensOffset, sm_iSuperSample = 1;
		static List<double> sm_adHitY = new List<double>();
		static List<int> sm_aiHitLens = new List<int>();
		static List<double> sm_adEntryY = new List<double>();
		static IntPtr[] sm_apList = new IntPtr[4];
		static List<float>[] sm_aList = { new List<float>(), new List<float>(), new List<float>(), new List<float>() };

		public static void SetMLA(SRxMlaData* p) { sm_xMla = *p; }
		public static void SetSensor(SRxImageSensorData* p) { sm_xSensor = *p; }
		public static void SetLightSource(double dX, double dY, uint uRays, double dFn) { sm_dFocusX = dX; sm_dFocusY = dY; sm_uRays = uRays; sm_dFn = dFn; }
		public static void SetMeasurePlane(int iSuperSample) { sm_iSuperSample = Math.Max(1, iSuperSample); }
		public static void SetScene(int iLensType, int iLensOffset) { sm_iLensType = iLensType; sm_iLensOffset = iLensOffset; }

		public static double MlaPosX { get { return -sm_xMla.fSensorDist; } }
		static double Pitch { get { return sm_xMla.fLensDia + sm_xMla.fLensGap; } }
		static double N(double n) { return n > 0 ? n : 1; }

		static int LensTypeOf(int k)
		{
			int n = Math.Max(1, sm_xMla.nLensTypeCount);
			return ((k + sm_iLensType) % n + n) % n;
		}

		static double LensRadius(int k)
		{
			fixed (double* p = &sm_xMla.fLensSpec)
			{
				double dR = Math.Abs(p[LensTypeOf(k)] * (N(sm_xMla.nRefrLens) - N(sm_xMla.nRefrMedium)));
				return Math.Max(dR, sm_xMla.fLensDia * 0.5001);
			}
		}

		static bool Refract(ref double dx, ref double dy, double nx, double ny, double n1, double n2)
		{
			double dCos = -(nx * dx + ny * dy);
			if (dCos < 0) { nx = -nx; ny = -ny; dCos = -dCos; }
			double dEta = n1 / n2, dK = 1 - dEta * dEta * (1 - dCos * dCos);
			if (dK < 0) return false;
			double dF = dEta * dCos - Math.Sqrt(dK);
			dx = dEta * dx + dF * nx;
			dy = dEta * dy + dF * ny;
			return true;
		}

		static void Seg(EList e, double x0, double y0, double x1, double y1)
		{
			sm_aList[(int)e].AddRange(new float[] { (float)x0, (float)y0, 0, (float)x1, (float)y1, 0 });
		}

		// Sequential trace of one ray; records its hit on the sensor plane and the lens it passed (int.MinValue: none).
		static void TraceRay(double px, double py, double dx, double dy)
		{
			double xL = MlaPosX, xBack = xL - sm_xMla.fLensThick, xFront = xBack - sm_xMla.fLensBase;
			double nMed = N(sm_xMla.nRefrMedium), nCG = N(sm_xSensor.nRefrSubstrate);
			int iLens = int.MinValue;
			double dEntryY = 0;

			double t = (xFront - px) / dx;
			Seg(EList.Rays, px, py, px + t * dx, py + t * dy); px += t * dx; py += t * dy;
			if (!Refract(ref dx, ref dy, -1, 0, 1, N(sm_xMla.nRefrBase))) return;
			t = (xBack - px) / dx;
			Seg(EList.Rays, px, py, px + t * dx, py + t * dy); px += t * dx; py += t * dy;

			int k = (int)Math.Round(py / Pitch);
			if (Math.Abs(py - k * Pitch) <= sm_xMla.fLensDia / 2)
			{
				iLens = k;
				dEntryY = py;
				if (!Refract(ref dx, ref dy, -1, 0, N(sm_xMla.nRefrBase), N(sm_xMla.nRefrLens))) return;
				double dR = LensRadius(k), cx = xL - dR, cy = k * Pitch;
				double ox = px - cx, oy = py - cy, b = ox * dx + oy * dy, c = ox * ox + oy * oy - dR * dR;
				t = -b + Math.Sqrt(Math.Max(0, b * b - c));
				Seg(EList.Rays, px, py, px + t * dx, py + t * dy); px += t * dx; py += t * dy;
				if (!Refract(ref dx, ref dy, (px - cx) / dR, (py - cy) / dR, N(sm_xMla.nRefrLens), nMed)) return;
			}
			else if (!Refract(ref dx, ref dy, -1, 0, N(sm_xMla.nRefrBase), nMed)) return;

			if (sm_xSensor.fSubstrateThick > 0)
			{
				foreach (double[] aS in new[] { new[] { -sm_xSensor.fSensorDist - sm_xSensor.fSubstrateThick, nMed, nCG }, new[] { -sm_xSensor.fSensorDist, nCG, 1.0 } })
				{
					t = (aS[0] - px) / dx;
					Seg(EList.Rays, px, py, px + t * dx, py + t * dy); px += t * dx; py += t * dy;
					if (!Refract(ref dx, ref dy, -1, 0, aS[1], aS[2])) return;
				}
			}
			t = -px / dx;
			Seg(EList.Rays, px, py, px + t * dx, py + t * dy);
			sm_adHitY.Add(py + t * dy);
			sm_aiHitLens.Add(iLens);
			sm_adEntryY.Add(dEntryY);
		}

		// Rays from a cone of the MLA f-number converging on the light focus point.
		public static void Trace()
		{
			foreach (List<float> a in sm_aList) a.Clear();
			sm_adHitY.Clear(); sm_aiHitLens.Clear(); sm_adEntryY.Clear();
			double xFront = MlaPosX - sm_xMla.fLensThick - sm_xMla.fLensBase, xStart = xFront - 1;
			double dTheta = Math.Atan(1 / (2 * sm_dFn));
			for (uint i = 0; i < sm_uRays; i++)
			{
				double dPhi = -dTheta + 2 * dTheta * (i + 0.5) / sm_uRays, dx = Math.Cos(dPhi), dy = Math.Sin(dPhi);
				double t = (sm_dFocusX - xStart) / dx;
				TraceRay(sm_dFocusX - t * dx, sm_dFocusY - t * dy, dx, dy);
			}

			double y0 = (sm_iLensOffset - 5.5) * Pitch, y1 = (sm_iLensOffset + 5.5) * Pitch, xL = MlaPosX;
			Seg(EList.Surfs, xFront, y0, xFront, y1);
			for (int k = sm_iLensOffset - 5; k <= sm_iLensOffset + 5; k++)
			{
				double dR = LensRadius(k), cx = xL - dR, cy = k * Pitch, dA = Math.Asin(sm_xMla.fLensDia / 2 / dR);
				Seg(EList.Surfs, xL - sm_xMla.fLensThick, cy - Pitch / 2, xL - sm_xMla.fLensThick, cy - sm_xMla.fLensDia / 2);
				for (int j = 0; j < 16; j++)
				{
					double a0 = -dA + 2 * dA * j / 16, a1 = -dA + 2 * dA * (j + 1) / 16;
					Seg(EList.Surfs, cx + dR * Math.Cos(a0), cy + dR * Math.Sin(a0), cx + dR * Math.Cos(a1), cy + dR * Math.Sin(a1));
				}
			}
			if (sm_xSensor.fSubstrateThick > 0)
			{
				Seg(EList.Surfs, -sm_xSensor.fSensorDist - sm_xSensor.fSubstrateThick, y0, -sm_xSensor.fSensorDist - sm_xSensor.fSubstrateThick, y1);
				Seg(EList.Surfs, -sm_xSensor.fSensorDist, y0, -sm_xSensor.fSensorDist, y1);
			}
			Seg(EList.MeasureSurfs, 0, y0, 0, y1);

			double dBucket = sm_xSensor.fPixelSize / sm_iSuperSample;
			int[] aiHist = new int[Math.Max(1, (int)Math.Ceiling((y1 - y0) / dBucket))];
			foreach (double y in sm_adHitY)
				if (y >= y0 && y < y1) aiHist[(int)((y - y0) / dBucket)]++;
			int iMax = 1;
			foreach (int h in aiHist) iMax = Math.Max(iMax, h);
			for (int i = 0; i < aiHist.Length; i++)
				if (aiHist[i] > 0) Seg(EList.MeasureHist, 0, y0 + (i + 0.5) * dBucket, sm_xMla.fSensorDist * 0.5 * aiHist[i] / iMax, y0 + (i + 0.5) * dBucket);
		}

		// Mean width in pixels of the spots of fully lit lenses of one type that hold the given share of their rays (NaN: none).
		public static double GetSpotSize(int iLensType, double dRatio)
		{
			Dictionary<int, List<double>> xSpots = new Dictionary<int, List<double>>(), xEntries = new Dictionary<int, List<double>>();
			for (int i = 0; i < sm_adHitY.Count; i++)
			{
				int k = sm_aiHitLens[i];
				if (k == int.MinValue || LensTypeOf(k) != iLensType) continue;
				if (!xSpots.ContainsKey(k)) { xSpots[k] = new List<double>(); xEntries[k] = new List<double>(); }
				xSpots[k].Add(sm_adHitY[i]);
				xEntries[k].Add(sm_adEntryY[i]);
			}
			foreach (int k in xEntries.Keys)
				if (xEntries[k].Max() - xEntries[k].Min() < 0.8 * sm_xMla.fLensDia) xSpots.Remove(k);
			double dSum = 0;
			foreach (List<double> a in xSpots.Values)
			{
				a.Sort();
				int iLo = (int)Math.Floor(a.Count * (1 - dRatio) / 2);
				dSum += (a[a.Count - 1 - iLo] - a[iLo]) / sm_xSensor.fPixelSize;
			}
			return xSpots.Count > 0 ? dSum / xSpots.Count : double.NaN;
		}

		public static CRxVertexList* GetVertexList(EList e)
		{
			List<float> a = sm_aList[(int)e];
			Free(e);
			CRxVertexList* p = (CRxVertexList*)Marshal.AllocHGlobal(sizeof(CRxVertexList) + a.Count * sizeof(float));
			p->nCount = a.Count;
			p->pData = (float*)(p + 1);
			for (int i = 0; i < a.Count; i++) p->pData[i] = a[i];
			sm_apList[(int)e] = (IntPtr)p;
			return p;
		}

		static void Free(EList e)
		{
			if (sm_apList[(int)e] != IntPtr.Zero) Marshal.FreeHGlobal(sm_apList[(int)e]);
			sm_apList[(int)e] = IntPtr.Zero;
		}

		public static void Finish()
		{
			for (int i = 0; i < 4; i++) Free((EList)i);
		}
	}
}

public static unsafe partial class Module1
{
	public static CRxLFCamera* CRxLFCamera_ctor(CRxLFCamera* p) { return p->construct(); }
	public static void CRxLFCamera_dtor(CRxLFCamera* p) { p->destruct(); }
	public static void TraceFinalize() { Dorbemex.CRxTrace2D.Finish(); }
	public static void Trace() { Dorbemex.CRxTrace2D.Trace(); }
	public static void SetMlaData(SRxMlaData* p, bool bUpdate) { Dorbemex.CRxTrace2D.SetMLA(p); }
	public static void SetImageSensorData(SRxImageSensorData* p, bool bUpdate) { Dorbemex.CRxTrace2D.SetSensor(p); }
	public static double abn(CRxLFCamera* p) { return Dorbemex.CRxTrace2D.MlaPosX; }
	public static double abm(CRxLFCamera* p) { return p->getEffSensorDist(); }
	public static double ceil(double d) { return Math.Ceiling(d); }
	public static ulong GetElementCount(Dorbemex.CRxMemBase* p) { return (ulong)p->nCount; }
	public static float* GetElement(Dorbemex.CRxVertexList* p, ulong i) { return p->pData + i; }
}
