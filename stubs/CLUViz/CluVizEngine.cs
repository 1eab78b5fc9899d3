// Stand-in for the native CLUViz OpenGL engine and its script runtime: keeps each view's variables and scripts, runs the
// drawing functions the tool scripts provide, paints image and geometry with GDI+ and raises mouse/error callbacks.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CLUViz.Net;
using Jalrono;
using Jalrono.Net;
using Jalrono.InteropNet.Runtime28;
using Math = System.Math;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

internal static unsafe class CluVizEngine
{
	internal sealed class Shape { public EGlDrawMode.ID eMode; public SStdVertex[] aV; public uint[][] aauIdx; public bool bPick; public float fSize; }
	internal sealed class Tensor { public int[] aiDim; public double[] adData; }
	internal sealed class Label { public string sText; public double dX, dY; public Color col; public float fSize; }

	internal sealed class View
	{
		public Control xCtrl;
		public readonly Dictionary<string, object> dictVars = new Dictionary<string, object>();
		public readonly List<string> lScripts = new List<string>();
		public readonly Dictionary<string, List<object>> dictScenes = new Dictionary<string, List<object>>();
		public Bitmap xImage, xSource;
		public PointF[] axLine;
		public bool b3D;
		public string sOutput = "", sLastError = "", sTitle;
		public Color colTitle;
		public bool bOutputError, bDrawing = true, bEnabled = true, bDragged;
		public long lMouseFn, lMouseCtx, lErrorFn, lErrorCtx;
		public Point xDown;
	}

	static readonly Dictionary<int, View> sm_dictViews = new Dictionary<int, View>();
	static int sm_iLastHandle;
	internal static bool sm_bRunning;

	internal static int Create(Control xCtrl)
	{
		View v = new View { xCtrl = xCtrl };
		xCtrl.Paint += (s, e) => Paint(v, e.Graphics, xCtrl.ClientSize);
		xCtrl.MouseDown += (s, e) => Mouse(v, e, EMouseEventType.Down);
		xCtrl.MouseMove += (s, e) => Mouse(v, e, e.Button == MouseButtons.None ? EMouseEventType.Over : v.bDragged ? EMouseEventType.Drag : EMouseEventType.DragDown);
		xCtrl.MouseUp += (s, e) => Mouse(v, e, v.bDragged ? EMouseEventType.DragEnd : EMouseEventType.Click);
		lock (sm_dictViews) { sm_dictViews[++sm_iLastHandle] = v; return sm_iLastHandle; }
	}

	internal static View Get(int iHandle)
	{
		View v;
		lock (sm_dictViews) if (sm_dictViews.TryGetValue(iHandle, out v)) return v;
		throw new InvalidOperationException("Invalid CLUViz view handle " + iHandle);
	}

	internal static bool IsValid(int iHandle) { lock (sm_dictViews) return sm_dictViews.ContainsKey(iHandle); }

	internal static void Destroy(int iHandle) { lock (sm_dictViews) sm_dictViews.Remove(iHandle); }

	internal static void DestroyAll() { lock (sm_dictViews) sm_dictViews.Clear(); }

	internal static void Redraw(View v) { if (v.bDrawing) v.xCtrl.Invalidate(); }

	internal static void LoadScript(View v, string sFile)
	{
		if (!v.lScripts.Contains(sFile)) v.lScripts.Add(sFile);
		v.sOutput = "";
		v.bOutputError = false;
	}

	internal static void Clear(View v, string sText, Color col)
	{
		v.lScripts.Clear(); v.dictVars.Clear(); v.dictScenes.Clear();
		v.xImage = null; v.sTitle = sText; v.colTitle = col; v.sOutput = "";
		Redraw(v);
	}

	static T Need<T>(View v, string sName)
	{
		object o;
		if (!v.dictVars.TryGetValue(sName, out o) || !(o is T)) throw new Exception("Variable '" + sName + "' is not defined as " + typeof(T).Name);
		return (T)o;
	}

	static double Num(View v, string sName, double dDefault) { object o; return v.dictVars.TryGetValue(sName, out o) && o is double ? (double)o : dDefault; }

	static List<object> Scene(View v, bool bClear)
	{
		string sName = Need<string>(v, "sName");
		List<object> l;
		if (bClear || !v.dictScenes.TryGetValue(sName, out l)) v.dictScenes[sName] = l = new List<object>();
		return l;
	}

	static Color Col(double r, double g, double b, double a)
	{
		Func<double, int> f = d => Math.Max(0, Math.Min(255, (int)Math.Round(d * 255)));
		return Color.FromArgb(f(a), f(r), f(g), f(b));
	}

	static void AddLabels(View v, string[] asText, double[] adPos, double[] adCol, float fSize)
	{
		List<object> l = Scene(v, true);
		for (int i = 0; i < asText.Length; i++)
			l.Add(new Label { sText = asText[i], dX = adPos[2 * i], dY = adPos[2 * i + 1], col = Col(adCol[4 * i], adCol[4 * i + 1], adCol[4 * i + 2], adCol[4 * i + 3]), fSize = fSize });
	}

	/// <summary>Runs one script function; a failure is stored as last error and script output and reported to the error callback.</summary>
	internal static bool Exec(View v, string sFunc)
	{
		try
		{
			v.sOutput = "";
			v.bOutputError = false;
			if (v.lScripts.Count == 0) throw new Exception("Function '" + sFunc + "' is not defined: no script loaded");
			if (sFunc == "Image_Set" || sFunc == "Image_Update") v.xImage = Need<Bitmap>(v, "imgA");
			else if (sFunc == "SetImage1") v.xImage = Rotated(v.xSource = Need<Bitmap>(v, "xImage"), (int)Num(v, "iDegree", 0));
			else if (sFunc == "RotateImage90" && v.xSource != null) v.xImage = Rotated(v.xSource, (int)Num(v, "iDegree", 0));
			else if (sFunc == "Depth3D_Enable" || sFunc == "Depth3D_Disable") v.b3D = sFunc == "Depth3D_Enable";
			else if (sFunc == "Depth3D_Render" || sFunc == "Depth3D_SaveCapture") SaveView(v, Need<string>(v, sFunc == "Depth3D_Render" ? "s3DRenderFilename" : "sFilename"));
			else if (sFunc == "Image2D_Label_UpdateTool") { v.dictScenes.Remove("sceneToolLabel"); v.axLine = null; }
			else if (sFunc == "CopyCrossSectionLineSave") CopyCrossSection(v);
			else if (sFunc == "setFrameObject_3D") Scene(v, true).Add(Frame(Need<double>(v, "iFrameSize"), (int)Need<double>(v, "iFrameSegments"), Need<Color>(v, "vColorLine")));
			else if (sFunc == "setModelObject_3D") { }
			else if (sFunc == "Image_Clear") v.xImage = null;
			else if (sFunc == "ClearAll") v.dictScenes.Clear();
			else if (sFunc.StartsWith("clear") && sFunc.EndsWith("Scene_2D") || sFunc == "clearScene_3D" || sFunc.StartsWith("removeScene_")) v.dictScenes.Remove(Need<string>(v, "sName"));
			else if (sFunc == "AddText")
				AddLabels(v, Need<string>(v, "sText").Split(';'), Need<Tensor>(v, "tPoint").adData, Need<Tensor>(v, "tColor").adData, 10f);
			else if (sFunc == "setTextObject_2D")
				AddLabels(v, Need<string[]>(v, "lStringList"), Need<Tensor>(v, "lTextPosList").adData, Need<Tensor>(v, "lTextColList").adData, (float)Num(v, "fTextSize", 10));
			else if (sFunc.StartsWith("AddObject_") || sFunc.StartsWith("set") && sFunc.Contains("Object_") && !sFunc.StartsWith("setSelected"))
			{
				bool bAdd = sFunc.StartsWith("AddObject_");
				Shape x = Need<Shape>(v, bAdd ? "objData" : "xObject");
				x.fSize = (float)Num(v, x.eMode == EGlDrawMode.ID.POINTS ? "fPointSize" : "fLineWidth", x.eMode == EGlDrawMode.ID.POINTS ? 5 : 1);
				Scene(v, !bAdd || Num(v, "bClearScene", 0) != 0).Add(x);
			}
			Redraw(v);
			return true;
		}
		catch (Exception ex)
		{
			v.sLastError = v.sOutput = ex.Message;
			v.bOutputError = true;
			if (v.lErrorFn != 0)
			{
				CRxException xEx = default(CRxException);
				Marshal.GetDelegateForFunctionPointer<NativeViewErrorEventHandler>(new IntPtr(v.lErrorFn))(&xEx, (void*)v.lErrorCtx);
			}
			return false;
		}
	}

	internal static Shape ToShape(StdVboMoniker x)
	{
		Shape s = new Shape { eMode = x.eMode, aV = new SStdVertex[x.iCount], aauIdx = new uint[x.uIndexListCount][], bPick = x.bUsePartId };
		for (int i = 0; i < x.iCount; i++) s.aV[i] = x.pxData[i];
		for (int i = 0; i < s.aauIdx.Length; i++)
		{
			s.aauIdx[i] = new uint[x.puIndexListLengths[i]];
			for (int j = 0; j < s.aauIdx[i].Length; j++) s.aauIdx[i][j] = x.ppuIndexLists[i][j];
		}
		return s;
	}

	internal static Bitmap ToBitmap(IImage xImage)
	{
		int iW = xImage.Width, iH = xImage.Height, iSize;
		switch (xImage.DataType)
		{
			case EDataType.Byte: case EDataType.UByte: iSize = 1; break;
			case EDataType.Short: case EDataType.UShort: iSize = 2; break;
			case EDataType.Double: iSize = 8; break;
			default: iSize = 4; break;
		}
		int iComp = xImage.GetBytesPerPixel() / iSize;
		byte* p = (byte*)xImage.GetDataPtr();
		Func<long, int> fGet = i =>
		{
			switch (xImage.DataType)
			{
				case EDataType.Byte: case EDataType.UByte: return p[i];
				case EDataType.Short: case EDataType.UShort: return ((ushort*)p)[i] >> 8;
				case EDataType.Int: case EDataType.UInt: return (int)(((uint*)p)[i] >> 24);
				case EDataType.Float: return (int)Math.Max(0, Math.Min(255, ((float*)p)[i] * 255));
				default: return (int)Math.Max(0, Math.Min(255, ((double*)p)[i] * 255));
			}
		};
		bool bBGR = xImage.PixelType == EPixelType.BGR || xImage.PixelType == EPixelType.BGRA;
		Bitmap xBmp = new Bitmap(iW, iH, PixelFormat.Format32bppArgb);
		BitmapData xData = xBmp.LockBits(new Rectangle(0, 0, iW, iH), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
		for (int y = 0; y < iH; y++)
			for (int x = 0; x < iW; x++)
			{
				long i = ((long)y * iW + x) * iComp;
				int r = fGet(i), g = iComp >= 3 ? fGet(i + 1) : r, b = iComp >= 3 ? fGet(i + 2) : r;
				int a = iComp == 2 ? fGet(i + 1) : iComp == 4 ? fGet(i + 3) : 255;
				((int*)((byte*)xData.Scan0 + y * xData.Stride))[x] = Color.FromArgb(a, bBGR ? b : r, g, bBGR ? r : b).ToArgb();
			}
		xBmp.UnlockBits(xData);
		return xBmp;
	}

	/// <summary>Maps scene coordinates to the control: image pixels when an image is shown, else all geometry fitted (y up).</summary>
	static Func<double, double, PointF> Mapper(View v, Size xSize, out RectangleF xImageRect)
	{
		xImageRect = RectangleF.Empty;
		if (v.xImage != null && !v.b3D)
		{
			float s = Math.Min((float)xSize.Width / v.xImage.Width, (float)xSize.Height / v.xImage.Height);
			RectangleF r = xImageRect = new RectangleF((xSize.Width - v.xImage.Width * s) / 2, (xSize.Height - v.xImage.Height * s) / 2, v.xImage.Width * s, v.xImage.Height * s);
			return (x, y) => new PointF(r.X + (float)x * s, r.Y + (float)y * s);
		}
		SStdVertex[] aV = v.dictScenes.Values.SelectMany(l => l.OfType<Shape>()).SelectMany(x => x.aV).ToArray();
		if (aV.Length == 0) return (x, y) => new PointF((float)x, (float)y);
		float fMinX = aV.Min(x => x.fX), fMaxX = aV.Max(x => x.fX), fMinY = aV.Min(x => x.fY), fMaxY = aV.Max(x => x.fY);
		float fSX = fMaxX > fMinX ? (xSize.Width - 20) / (fMaxX - fMinX) : float.MaxValue, fSY = fMaxY > fMinY ? (xSize.Height - 20) / (fMaxY - fMinY) : float.MaxValue;
		float fS = Math.Min(fSX, fSY) == float.MaxValue ? 1 : Math.Min(fSX, fSY);
		return (x, y) => new PointF(xSize.Width / 2f + ((float)x - (fMinX + fMaxX) / 2) * fS, xSize.Height / 2f - ((float)y - (fMinY + fMaxY) / 2) * fS);
	}

	static IEnumerable<uint[]> Primitives(Shape x)
	{
		if (x.eMode == EGlDrawMode.ID.POINTS || x.aauIdx.Length == 0) return Enumerable.Range(0, x.aV.Length).Select(i => new[] { (uint)i });
		return x.aauIdx;
	}

	static void Paint(View v, Graphics g, Size xSize)
	{
		if (!v.bDrawing) return;
		object oBG;
		g.Clear(v.dictVars.TryGetValue("BGColor", out oBG) && oBG is Color ? (Color)oBG : Color.Black);
		RectangleF xImageRect;
		Func<double, double, PointF> fMap = Mapper(v, xSize, out xImageRect);
		if (!xImageRect.IsEmpty)
		{
			g.InterpolationMode = InterpolationMode.NearestNeighbor;
			g.PixelOffsetMode = PixelOffsetMode.Half;
			g.DrawImage(v.xImage, xImageRect);
		}
		foreach (object o in v.dictScenes.Values.SelectMany(l => l))
		{
			Label xL = o as Label;
			if (xL != null)
			{
				using (Font f = new Font(FontFamily.GenericSansSerif, xL.fSize)) using (Brush b = new SolidBrush(xL.col)) g.DrawString(xL.sText, f, b, fMap(xL.dX, xL.dY));
				continue;
			}
			Shape x = (Shape)o;
			foreach (uint[] aI in Primitives(x))
			{
				SStdVertex p0 = x.aV[aI[0]];
				Color c = Col(p0.fR, p0.fG, p0.fB, p0.fA);
				PointF[] aP = aI.Select(i => fMap(x.aV[i].fX, x.aV[i].fY)).ToArray();
				if (x.eMode == EGlDrawMode.ID.POINTS)
					using (Brush b = new SolidBrush(c)) g.FillRectangle(b, aP[0].X - x.fSize / 2, aP[0].Y - x.fSize / 2, x.fSize, x.fSize);
				else if (aP.Length > 1)
					using (Pen xPen = new Pen(c, Math.Max(1, x.fSize)))
						if (x.eMode == EGlDrawMode.ID.LINE_LOOP) g.DrawPolygon(xPen, aP); else g.DrawLines(xPen, aP);
			}
		}
		if (v.sTitle != null) using (Brush b = new SolidBrush(v.colTitle)) g.DrawString(v.sTitle, SystemFonts.DefaultFont, b, 2, 2);
	}

	static bool Pick(View v, Point xPos, out string sScene, out uint uPartId)
	{
		RectangleF r;
		Func<double, double, PointF> fMap = Mapper(v, v.xCtrl.ClientSize, out r);
		foreach (KeyValuePair<string, List<object>> xScene in v.dictScenes.Reverse())
			foreach (Shape x in xScene.Value.OfType<Shape>().Where(s => s.bPick).Reverse())
				foreach (uint[] aI in Primitives(x))
				{
					PointF[] aP = aI.Select(i => fMap(x.aV[i].fX, x.aV[i].fY)).ToArray();
					double dMin = Enumerable.Range(0, aP.Length).Min(i => SegDist(xPos, aP[i], aP[Math.Min(i + 1, aP.Length - 1)]));
					if (dMin <= Math.Max(3, x.fSize / 2))
					{
						sScene = xScene.Key;
						uPartId = x.aV[aI[0]].uPartId;
						return true;
					}
				}
		sScene = "";
		uPartId = 0;
		return false;
	}

	static double SegDist(Point p, PointF a, PointF b)
	{
		double dx = b.X - a.X, dy = b.Y - a.Y, l = dx * dx + dy * dy;
		double t = l == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / l));
		return Math.Sqrt(Math.Pow(p.X - a.X - t * dx, 2) + Math.Pow(p.Y - a.Y - t * dy, 2));
	}

	static void Mouse(View v, MouseEventArgs e, EMouseEventType eType)
	{
		if (eType == EMouseEventType.Down) { v.bDragged = false; v.xDown = e.Location; }
		if (eType == EMouseEventType.Drag || eType == EMouseEventType.DragDown) v.bDragged = true;
		if (e.Button == MouseButtons.Left && v.bEnabled) Tool(v, e.Location);
		string sScene;
		uint uPartId;
		if (v.lMouseFn == 0 || !v.bEnabled) return;
		bool bHit = Pick(v, e.Location, out sScene, out uPartId);
		if (eType == EMouseEventType.Over && !bHit) return;
		Keys eMod = Control.ModifierKeys;
		Vector3D vPos = new Vector3D(e.X, e.Y, 0), vStart = new Vector3D(v.xDown.X, v.xDown.Y, 0), vLocal = Local(v, e.Location), vLocalStart = Local(v, v.xDown);
		SMouseEventData x = new SMouseEventData
		{
			bIsScenePickable = bHit, sSceneNameList = sScene, uScenePartId = uPartId,
			bIsLeftButtonDown = e.Button == MouseButtons.Left && eType != EMouseEventType.Click && eType != EMouseEventType.DragEnd,
			bIsRightButtonDown = e.Button == MouseButtons.Right && eType != EMouseEventType.Click && eType != EMouseEventType.DragEnd,
			bIsCtrlDown = (eMod & Keys.Control) != 0, bIsShiftDown = (eMod & Keys.Shift) != 0, bIsAltDown = (eMod & Keys.Alt) != 0,
			iScreenPosX = e.X, iScreenPosY = e.Y, iScreenPosDeltaX = e.X - v.xDown.X, iScreenPosDeltaY = e.Y - v.xDown.Y,
			vMouseDragStart = vStart, vMouseDrag = vPos, vMouseDragDelta = vPos - vStart, vMouseDragLocalStart = vLocalStart, vMouseDragLocal = vLocal, vMouseDragLocalDelta = vLocal - vLocalStart,
			eMouseEventType = eType,
			eMouseEventButton = e.Button == MouseButtons.Left ? EMouseEventButton.Left : e.Button == MouseButtons.Right ? EMouseEventButton.Right : e.Button == MouseButtons.Middle ? EMouseEventButton.Middle : EMouseEventButton.None,
		};
		GCHandle h = GCHandle.Alloc(x);
		try
		{
			CLUViz.SMouseEventData xNative = default(CLUViz.SMouseEventData);
			*(IntPtr*)&xNative = GCHandle.ToIntPtr(h);
			x.pNativeMouseEventData = &xNative;
			Marshal.GetDelegateForFunctionPointer<NativeViewMouseEventHandler>(new IntPtr(v.lMouseFn))(&xNative, (void*)v.lMouseCtx);
		}
		finally { h.Free(); x.pNativeMouseEventData = null; }
		if (x.eMouseEventReturnType == EMouseEventReturnType.ExecScript) Exec(v, x.sExecScriptToolName);
		else if (x.eMouseEventReturnType == EMouseEventReturnType.PostRedisplay) Redraw(v);
	}

	/// <summary>Scene coordinates of a control point (the inverse of Mapper); over an image, y counts up from its bottom edge as in GL.</summary>
	static Vector3D Local(View v, Point p)
	{
		RectangleF r;
		Func<double, double, PointF> fMap = Mapper(v, v.xCtrl.ClientSize, out r);
		PointF o = fMap(0, 0), u = fMap(1, 1);
		double dX = (p.X - o.X) / (u.X - o.X), dY = (p.Y - o.Y) / (u.Y - o.Y);
		return new Vector3D(dX, r.IsEmpty ? dY : v.xImage.Height - dY, 0);
	}

	static Bitmap Rotated(Bitmap x, int iDegree)
	{
		Bitmap b = (Bitmap)x.Clone();
		b.RotateFlip(iDegree == 90 ? RotateFlipType.Rotate90FlipNone : iDegree == 180 ? RotateFlipType.Rotate180FlipNone : iDegree == 270 ? RotateFlipType.Rotate270FlipNone : RotateFlipType.RotateNoneFlipNone);
		return b;
	}

	static void SaveView(View v, string sFile)
	{
		using (Bitmap b = new Bitmap(v.xCtrl.ClientSize.Width, v.xCtrl.ClientSize.Height))
		{
			using (Graphics g = Graphics.FromImage(b)) Paint(v, g, b.Size);
			string sExt = System.IO.Path.GetExtension(sFile).ToLowerInvariant();
			b.Save(sFile, sExt == ".png" ? System.Drawing.Imaging.ImageFormat.Png : sExt == ".bmp" ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Jpeg);
		}
	}

	/// <summary>The frame as a grid of iSegments cells in the XY plane.</summary>
	static Shape Frame(double dSize, int iSegments, Color c)
	{
		var lV = new List<SStdVertex>();
		Action<double, double> fAdd = (x, y) => lV.Add(new SStdVertex { fX = (float)x, fY = (float)y, fR = c.R / 255f, fG = c.G / 255f, fB = c.B / 255f, fA = c.A / 255f });
		for (int i = 0; i <= iSegments; i++)
		{
			double d = dSize * i / iSegments;
			fAdd(d, 0); fAdd(d, dSize); fAdd(0, d); fAdd(dSize, d);
		}
		return new Shape { eMode = EGlDrawMode.ID.LINES, aV = lV.ToArray(), aauIdx = Enumerable.Range(0, lV.Count / 2).Select(i => new[] { (uint)(2 * i), (uint)(2 * i + 1) }).ToArray(), fSize = 1 };
	}

	/// <summary>Mean intensity (0..1) of the tool image (else the shown image) over a square of iArea pixels around (x, y).</summary>
	static double Value(View v, double x, double y, int iArea)
	{
		object o;
		Bitmap b = v.dictVars.TryGetValue("image2DLabel", out o) && o is Bitmap ? (Bitmap)o : v.xImage;
		double dSum = 0; int n = 0;
		for (int j = (int)y - iArea / 2; j <= (int)y + (iArea - 1) / 2; j++)
			for (int i = (int)x - iArea / 2; i <= (int)x + (iArea - 1) / 2; i++)
				if (i >= 0 && j >= 0 && i < b.Width && j < b.Height) { Color c = b.GetPixel(i, j); dSum += (c.R + c.G + c.B) / 765.0; n++; }
		return n == 0 ? double.NaN : dSum / n;
	}

	/// <summary>The 2D label tools (i2DLabelToolID 0 value picker, 1 cross-section line, 2 length) on a left press or drag, in image pixels.</summary>
	static void Tool(View v, Point xPos)
	{
		int iTool = (int)Num(v, "i2DLabelToolID", -1);
		RectangleF r;
		Mapper(v, v.xCtrl.ClientSize, out r);
		if (iTool < 0 || iTool > 2 || r.IsEmpty) return;
		float s = r.Width / v.xImage.Width;
		PointF p = new PointF((xPos.X - r.X) / s, (xPos.Y - r.Y) / s), p0 = new PointF((v.xDown.X - r.X) / s, (v.xDown.Y - r.Y) / s);
		double d = iTool == 0 ? Value(v, p.X, p.Y, Math.Max(1, (int)Num(v, "fValuePickerAreaPX", 1))) : Math.Sqrt(Math.Pow(p.X - p0.X, 2) + Math.Pow(p.Y - p0.Y, 2));
		v.dictVars[iTool == 0 ? "dToolValue" : "dToolLength"] = d;
		if (iTool != 0) v.axLine = new[] { p0, p };
		string sText = iTool == 0 ? d.ToString("0.000") : d.ToString("0.0") + " px";
		v.dictScenes["sceneToolLabel"] = new List<object> { new Label { sText = sText, dX = p.X, dY = p.Y, col = Color.Yellow, fSize = 9 } };
		Redraw(v);
	}

	/// <summary>Samples the drawn cross-section line once per pixel: rows of (line parameter 0..1, intensity, distance in pixels).</summary>
	static void CopyCrossSection(View v)
	{
		if (v.axLine == null) throw new Exception("No cross section line drawn");
		PointF a = v.axLine[0], d = new PointF(v.axLine[1].X - a.X, v.axLine[1].Y - a.Y);
		double dLen = Math.Sqrt(d.X * d.X + d.Y * d.Y);
		int n = (int)Math.Ceiling(dLen) + 1;
		double[] ad = new double[3 * n];
		for (int i = 0; i < n; i++)
		{
			double t = n == 1 ? 0 : (double)i / (n - 1);
			ad[3 * i] = t; ad[3 * i + 1] = Value(v, a.X + t * d.X, a.Y + t * d.Y, 1); ad[3 * i + 2] = t * dLen;
		}
		v.dictVars["lCrossSectionLineSave"] = new Tensor { aiDim = new[] { n, 3 }, adData = ad };
		v.dictVars["dCrossSectionLineSave1X"] = (double)a.X; v.dictVars["dCrossSectionLineSave1Y"] = (double)a.Y;
		v.dictVars["dCrossSectionLineSave2X"] = (double)d.X; v.dictVars["dCrossSectionLineSave2Y"] = (double)d.Y;
	}

	internal static SMouseEventData GetMouseEventData(CLUViz.SMouseEventData* p) { return (SMouseEventData)GCHandle.FromIntPtr(*(IntPtr*)p).Target; }
}
