// Stand-in for the native CLUViz view entry points that 020's ViewCtrl calls; all go to CluVizEngine.
using System;
using System.Drawing;
using System.Windows.Forms;
using Jalrono.Net;

public static unsafe partial class Module1
{
	public static int CreateView(Control xCtrl, bool bSharedRC, long hGLRC) { return CluVizEngine.Create(xCtrl); }

	public static void DestroyView(int iHandle) { CluVizEngine.Destroy(iHandle); }

	public static void SetViewPosSize(int iHandle, int iWidth, int iHeight) { CluVizEngine.Redraw(CluVizEngine.Get(iHandle)); }

	public static bool LoadViewScript(int iHandle, string sFile, string sArgs) { CluVizEngine.LoadScript(CluVizEngine.Get(iHandle), sFile); return true; }

	public static bool ExecViewScript(int iHandle, string sFunc) { return CluVizEngine.Exec(CluVizEngine.Get(iHandle), sFunc); }

	public static void ClearViewScript(int iHandle, string sText, Color col) { CluVizEngine.Clear(CluVizEngine.Get(iHandle), sText, col); }

	public static string GetViewScriptOutput(int iHandle, out bool bIsError)
	{
		CluVizEngine.View v = CluVizEngine.Get(iHandle);
		bIsError = v.bOutputError;
		return v.sOutput;
	}

	public static string GetViewLastError(int iHandle) { return CluVizEngine.IsValid(iHandle) ? CluVizEngine.Get(iHandle).sLastError : "Invalid view"; }

	/// <summary>Stores a number (double), string, colour or string list.</summary>
	public static void SetViewVar(int iHandle, string sName, object oValue) { CluVizEngine.Get(iHandle).dictVars[sName] = oValue; }

	public static void SetViewVarTensor(int iHandle, string sName, int[] aiDim, double[] adData)
	{
		SetViewVar(iHandle, sName, new CluVizEngine.Tensor { aiDim = (int[])aiDim.Clone(), adData = (double[])adData.Clone() });
	}

	public static void SetViewVarImage(int iHandle, string sName, Jalrono.InteropNet.Runtime28.IImage xImage) { SetViewVar(iHandle, sName, CluVizEngine.ToBitmap(xImage)); }

	public static void SetViewVarObject(int iHandle, string sName, StdVboMoniker xObject) { SetViewVar(iHandle, sName, CluVizEngine.ToShape(xObject)); }

	public static object GetViewVar(int iHandle, string sName)
	{
		object o;
		CluVizEngine.Get(iHandle).dictVars.TryGetValue(sName, out o);
		return o;
	}

	public static bool GetViewVarTensor(int iHandle, string sName, out int[] aiDim, out double[] adData)
	{
		CluVizEngine.Tensor x = GetViewVar(iHandle, sName) as CluVizEngine.Tensor;
		aiDim = x == null ? null : (int[])x.aiDim.Clone();
		adData = x == null ? null : (double[])x.adData.Clone();
		return x != null;
	}

	public static void SetViewMouseHandler(int iHandle, long lFn, long lContext) { CluVizEngine.View v = CluVizEngine.Get(iHandle); v.lMouseFn = lFn; v.lMouseCtx = lContext; }

	public static void RemoveViewMouseHandler(int iHandle) { CluVizEngine.Get(iHandle).lMouseFn = 0; }

	public static void SetViewErrorHandler(int iHandle, long lFn, long lContext) { CluVizEngine.View v = CluVizEngine.Get(iHandle); v.lErrorFn = lFn; v.lErrorCtx = lContext; }

	public static void EnableViewDrawing(int iHandle, bool bEnable, bool bDoRedisplay)
	{
		CluVizEngine.View v = CluVizEngine.Get(iHandle);
		v.bDrawing = bEnable;
		if (bDoRedisplay) CluVizEngine.Redraw(v);
	}

	public static void EnableView(int iHandle, bool bEnable) { CluVizEngine.Get(iHandle).bEnabled = bEnable; }

	public static CLUViz.Net.SMouseEventData GetMouseEventData(CLUViz.SMouseEventData* pData) { return CluVizEngine.GetMouseEventData(pData); }

	/// <summary>No OpenGL context exists here, so releasing the current one always succeeds.</summary>
	public static int wglMakeCurrent(long hDC, long hGLRC) { return 1; }
}
