using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraroTor;
using BraroTor.Trace;
using CLUViz.Net;
using Jalrono.NET;
using Xunit;

namespace Jalrono.Tests
{
	public class OpticsTests
	{
		static string Samples()
		{
			string s = System.IO.Path.GetDirectoryName(typeof(OpticsTests).Assembly.Location);
			while (!Directory.Exists(System.IO.Path.Combine(s, "026_BraroTor"))) s = Directory.GetParent(s).FullName;
			return System.IO.Path.Combine(s, "026_BraroTor", "samples");
		}

		static T Find<T>(Control x, Func<T, bool> fOk = null) where T : Control
		{
			foreach (Control c in x.Controls)
			{
				T t = c as T ?? Find(c, fOk);
				if (t != null && (fOk == null || fOk(t))) return t;
			}
			return null;
		}

		static RxLFCameraFile LoadCamera()
		{
			var xFile = new RxLFCameraFile();
			Assert.True(xFile.Load(System.IO.Path.Combine(Samples(), "sample_camera.xml")));
			return xFile;
		}

		static string[] Export(RxLFCamCtrl xCtrl)
		{
			string sFile = System.IO.Path.GetTempFileName();
			Assert.True(xCtrl.SaveData(sFile));
			return File.ReadAllLines(sFile);
		}

		static double Val(string[] asLines, string sKey)
		{
			return double.Parse(asLines.First(s => s.StartsWith(sKey + ";")).Split(';')[3], CultureInfo.InvariantCulture);
		}

		static double[][] Rows(string[] asLines)
		{
			return asLines.SkipWhile(s => !s.StartsWith("Distance")).Skip(1).Select(s => s.Split(';').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
		}

		[Fact]
		public void DatabasesLoadFromFolderAndABadFileAbortsThem()
		{
			var xMatDB = new RxMaterialDB();
			var xSenDB = new RxImgSensDB();
			Assert.True(xMatDB.Init(Samples()));
			Assert.True(xSenDB.Init(Samples()));
			Assert.Equal(4, xMatDB.Count);
			Assert.Equal(1.5195f, xMatDB.FromID("MAT-NBK7").RefIdx);
			Assert.Equal(4096, xSenDB.FromID("SEN-IMX253").ActiveSize.Width);

			string sDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "optics_db_" + Guid.NewGuid());
			Directory.CreateDirectory(sDir);
			File.Copy(System.IO.Path.Combine(Samples(), "nbk7.rxmat"), System.IO.Path.Combine(sDir, "nbk7.rxmat"));
			File.WriteAllText(System.IO.Path.Combine(sDir, "broken.rxmat"), "<rx_optics version=\"1.0\"><material>");
			Assert.Throws<ExXmlInvalidElement>(() => xMatDB.Init(sDir));
		}

		[Fact]
		public void CameraFileLoadEditSaveReadBack()
		{
			RxLFCameraFile xFile = LoadCamera();
			var xProp = new RxLFCamProp();
			unsafe { xProp.SetCamera(xFile.Camera, null); }
			Assert.Equal("2048 x 2048", xProp.Resolution);
			Assert.Equal("38 pixels", xProp.LensSize);

			xFile.Camera.Name = "Edited";
			xFile.Camera.MLA.SetLensFocalLength(1, 0.8f);
			xFile.Camera.Sensor.CGThicknessUnit = EUnit.Micrometer;
			string sFile = System.IO.Path.GetTempFileName();
			Assert.True(xFile.Save(sFile));

			var xBack = new RxLFCameraFile();
			Assert.True(xBack.Load(sFile));
			Assert.Equal("Edited", xBack.Camera.Name);
			Assert.Equal(0.8f, xBack.Camera.MLA.GetLensFocalLength(1));
			Assert.Equal(EUnit.Micrometer, xBack.Camera.Sensor.CGThicknessUnit);
			Assert.Equal(0.5f, xBack.Camera.Sensor.CGThickness);
		}

		[Fact]
		public void DepthCurvesSingleAndDoubleLensExportAndGraphs()
		{
			using (var xForm = new Form { Width = 1000, Height = 800 })
			{
				var xCtrl = new RxLFCamCtrl { Dock = DockStyle.Left };
				var xPanel = new Panel { Dock = DockStyle.Fill };
				xForm.Controls.Add(xPanel);
				xForm.Controls.Add(xCtrl);
				Assert.True(xCtrl.Init(xPanel));
				xForm.Show();
				Application.DoEvents();
				xCtrl.Camera = LoadCamera().Camera;

				// single lens f = 100 mm focused at 440 mm: the path starts at the focus plane
				string[] asSingle = Export(xCtrl);
				Assert.Contains("Lens Type;;;Single Lens", asSingle);
				Assert.Equal(0.30, Val(asSingle, "Expected sub-pixel accuracy"));
				Assert.InRange(Val(asSingle, "MLA Aperture f/#"), 3.0, 3.1);
				double[][] adRows = Rows(asSingle);
				Assert.Equal(128, adRows.Length);
				Assert.Equal(440, adRows[0][0] * Val(asSingle, "Unit Factor X"), 6);
				Assert.Equal(1, adRows[0][1], 9);
				Assert.True(adRows.Zip(adRows.Skip(1), (a, b) => b[0] < a[0] && b[2] > a[2]).All(b => b));

				// fixed field of view: halving the focal length halves the focus distance
				Find<CheckBox>(xCtrl, c => c.Name == "cboxLensFixFV").Checked = true;
				NumericUpDown xObjW = Find<NumericUpDown>(xCtrl, c => c.Name == "numUDLensObjWidth");
				decimal dObjW = xObjW.Value;
				Find<NumericUpDown>(xCtrl, c => c.Name == "numUDLensFocLen").Value = 50;
				Assert.Equal(220, (double)Find<NumericUpDown>(xCtrl, c => c.Name == "numUDLensFocus").Value, 3);
				Assert.Equal((double)dObjW, (double)xObjW.Value, 3);

				// double lens 20/200 mm, object at 20 mm: magnification 10
				Find<TabControl>(xCtrl).SelectedIndex = 1;
				string[] asDouble = Export(xCtrl);
				Assert.Contains("Lens Type;;;Double Lens", asDouble);
				adRows = Rows(asDouble);
				Assert.Equal(2048 * 0.0055 / 10, adRows[0][4] * Val(asDouble, "Unit Factor Field of View"), 6);

				// every graph kind, and the focus plane as origin
				RxLFCamCtrlView xView = Find<RxLFCamCtrlView>(xPanel);
				ViewCtrl xClu = Find<ViewCtrl>(xView);
				int[] aiDim; double[] adData; string sType;
				xClu.GetVarTensor("tMetricDepthPath", out aiDim, out adData);
				Assert.Equal(128, aiDim[0]);
				ToolStrip xBar = Find<ToolStrip>(xView);
				var aItems = ((ToolStripDropDownItem)xBar.Items[0]).DropDownItems.Cast<ToolStripMenuItem>().ToArray();
				foreach (var x in new[] { "DepthPath", "DepthDelta", "LatRes", "FoV", "PixCnt" }.Select((s, i) => new { s, i }))
				{
					aItems[x.i].Checked = true;
					xClu.GetVarString("sPlotType", out sType);
					Assert.Equal(x.s, sType);
				}
				((ToolStripMenuItem)((ToolStripMenuItem)((ToolStripDropDownItem)xBar.Items[1]).DropDownItems[0]).DropDownItems[1]).Checked = true;
				xClu.GetVarTensor("tMetricDepthPath", out aiDim, out adData);
				Assert.Equal(0, adData[0], 9);
			}
		}

		[Fact]
		public void RayTracerTracesSampleCameraAndSweepsSSR()
		{
			using (var xForm = new Form { Width = 1000, Height = 700 })
			{
				var xCtrl = new RxTraceLFCam2DCtrl { Dock = DockStyle.Left };
				var xPanel = new Panel { Dock = DockStyle.Fill };
				xForm.Controls.Add(xPanel);
				xForm.Controls.Add(xCtrl);
				Assert.True(xCtrl.Init(xPanel));
				xForm.Show();
				Application.DoEvents();
				xCtrl.Camera = LoadCamera().Camera;
				xCtrl.OnCameraDataChanged();
				Assert.True(xCtrl.IsTraceValid);
				int[] aiDim; double[] adData;
				Find<ViewCtrl>(xPanel).GetVarTensor("tRayData", out aiDim, out adData);
				Assert.True(aiDim[0] >= 2 * 100 && aiDim[1] == 3);

				RxLFCamMeasureData xData = null;
				xCtrl.RxLFCamMeasureDataChanged += d => xData = d;
				Find<Button>(xCtrl, b => b.Text == "Evaluate SSR").PerformClick();
				Assert.NotNull(xData);
				double[] adX = xData.GetSSR_X(), adY2 = xData.GetSSR_Y(2), adY0 = xData.GetSSR_Y(0);
				Assert.Equal(201, adX.Length);
				// the f = 0.85 mm lenses focus about 2.4 mm behind the MLA (x = -0.8), the f = 0.68 mm lenses far beyond
				int iMin = Array.IndexOf(adY2, adY2.Where(d => !double.IsNaN(d)).Min());
				Assert.InRange(adX[iMin], 1.0, 2.6);
				Assert.True(adY2[iMin] < 2 && adY0[iMin] > adY2[iMin]);
			}
		}
	}
}
