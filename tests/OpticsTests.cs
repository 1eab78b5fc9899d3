/*
 * Tests the optics components on files from a samples folder found by walking up from the test
 * assembly. Covered are the material and sensor databases, the camera file round trip, the
 * depth-of-field control with its export and graph view, and the 2D ray tracer's spot-size sweep.
 * UI tests host each control in a shown form, pass a Panel to the control's Init as its view host,
 * and drive named child controls found with Find. Exports are semicolon-separated; Val and Rows
 * parse them with the invariant culture.
 */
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
				// A control of type T is judged itself, and its children are not searched. Other
				// controls are searched depth-first. When fOk rejects a match, the loop moves on
				// to the next sibling.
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
			// GetTempFileName creates an empty file, which SaveData then overwrites.
			string sFile = System.IO.Path.GetTempFileName();
			Assert.True(xCtrl.SaveData(sFile));
			return File.ReadAllLines(sFile);
		}

		static double Val(string[] asLines, string sKey)
		{
			// Takes the first line that begins with the key and a separator, and parses its fourth
			// field. For example, "Lens Type;;;Single Lens" keeps its value after three
			// separators.
			return double.Parse(asLines.First(s => s.StartsWith(sKey + ";")).Split(';')[3], CultureInfo.InvariantCulture);
		}

		static double[][] Rows(string[] asLines)
		{
			// Every line after the header that begins with "Distance" becomes a row of doubles. A
			// non-numeric line after the header throws.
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

			// A new GUID-named folder keeps earlier runs out of this load.
			string sDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "optics_db_" + Guid.NewGuid());
			Directory.CreateDirectory(sDir);
			File.Copy(System.IO.Path.Combine(Samples(), "nbk7.rxmat"), System.IO.Path.Combine(sDir, "nbk7.rxmat"));
			// A truncated XML file makes Init throw ExXmlInvalidElement instead of returning
			// false, so one bad file aborts loading the whole folder.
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
				// The Fill panel is added first, so the Left control docks first and the panel
				// takes the remaining width.
				var xCtrl = new RxLFCamCtrl { Dock = DockStyle.Left };
				var xPanel = new Panel { Dock = DockStyle.Fill };
				xForm.Controls.Add(xPanel);
				xForm.Controls.Add(xCtrl);
				Assert.True(xCtrl.Init(xPanel));
				// Showing and pumping once creates handles and lays out the control before a
				// camera is set.
				xForm.Show();
				Application.DoEvents();
				xCtrl.Camera = LoadCamera().Camera;

				// single lens f = 100 mm focused at 440 mm: the path starts at the focus plane
				string[] asSingle = Export(xCtrl);
				Assert.Contains("Lens Type;;;Single Lens", asSingle);
				// the default image content is not in the converter's list: no accuracy step
				Assert.Equal(0, Val(asSingle, "Expected sub-pixel accuracy"));
				Assert.InRange(Val(asSingle, "MLA Aperture f/#"), 3.0, 3.1);
				double[][] adRows = Rows(asSingle);
				Assert.Equal(128, adRows.Length);
				// The first row's distance, converted by the unit factor, is the 440 mm focus
				// distance.
				Assert.Equal(440, adRows[0][0] * Val(asSingle, "Unit Factor X"), 6);
				Assert.Equal(1, adRows[0][1], 9);
				// Consecutive rows are compared pairwise: distance falls at every step while
				// column 2 rises.
				Assert.True(adRows.Zip(adRows.Skip(1), (a, b) => b[0] < a[0] && b[2] > a[2]).All(b => b));

				// fixed field of view: halving the focal length halves the focus distance
				Find<CheckBox>(xCtrl, c => c.Name == "cboxLensFixFV").Checked = true;
				NumericUpDown xObjW = Find<NumericUpDown>(xCtrl, c => c.Name == "numUDLensObjWidth");
				decimal dObjW = xObjW.Value;
				// With the field of view fixed, a focal length of 50 instead of 100 moves focus
				// from 440 to 220, and the object width stays unchanged.
				Find<NumericUpDown>(xCtrl, c => c.Name == "numUDLensFocLen").Value = 50;
				Assert.Equal(220, (double)Find<NumericUpDown>(xCtrl, c => c.Name == "numUDLensFocus").Value, 3);
				Assert.Equal((double)dObjW, (double)xObjW.Value, 3);

				// double lens 20/200 mm, object at 20 mm: magnification 10
				Find<TabControl>(xCtrl).SelectedIndex = 1;
				string[] asDouble = Export(xCtrl);
				Assert.Contains("Lens Type;;;Double Lens", asDouble);
				adRows = Rows(asDouble);
				// 2048 × 0.0055 / 10 = 1.1264, compared after conversion with the field-of-view
				// unit factor.
				Assert.Equal(2048 * 0.0055 / 10, adRows[0][4] * Val(asDouble, "Unit Factor Field of View"), 6);

				// every graph kind, and the focus plane as origin
				RxLFCamCtrlView xView = Find<RxLFCamCtrlView>(xPanel);
				ViewCtrl xClu = Find<ViewCtrl>(xView);
				int[] aiDim; double[] adData; string sType;
				xClu.GetVarTensor("tMetricDepthPath", out aiDim, out adData);
				Assert.Equal(128, aiDim[0]);
				ToolStrip xBar = Find<ToolStrip>(xView);
				// The first toolbar item's drop-down holds the plot types in the order listed
				// below. Checking an entry sets the script variable sPlotType to its name.
				var aItems = ((ToolStripDropDownItem)xBar.Items[0]).DropDownItems.Cast<ToolStripMenuItem>().ToArray();
				foreach (var x in new[] { "DepthPath", "DepthDelta", "LatRes", "FoV", "PixCnt" }.Select((s, i) => new { s, i }))
				{
					aItems[x.i].Checked = true;
					xClu.GetVarString("sPlotType", out sType);
					Assert.Equal(x.s, sType);
				}
				((ToolStripMenuItem)((ToolStripMenuItem)((ToolStripDropDownItem)xBar.Items[1]).DropDownItems[0]).DropDownItems[1]).Checked = true;
				xClu.GetVarTensor("tMetricDepthPath", out aiDim, out adData);
				// After the origin entry is checked, the path starts at 0 instead of at the focus
				// distance.
				Assert.Equal(0, adData[0], 9);

				// a typed field height gives that height, on a sensor wider than high
				RxLFCameraFile xWide = LoadCamera();
				// On a 2448 × 2048 sensor, a height of 20 gives a width of 20 × 2448 / 2048 ≈
				// 23.91.
				xWide.Camera.Sensor.ActiveSize = new System.Drawing.Size(2448, 2048);
				xCtrl.Camera = xWide.Camera;
				Find<TabControl>(xCtrl).SelectedIndex = 0;
				Find<NumericUpDown>(xCtrl, c => c.Name == "numUDLensObjHeight").Value = 20;
				Assert.Equal(20, (double)Find<NumericUpDown>(xCtrl, c => c.Name == "numUDLensObjHeight").Value, 2);
				Assert.Equal(20 * 2448 / 2048.0, (double)xObjW.Value, 2);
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
				// At least one ray, with three values per ray.
				Assert.True(aiDim[0] > 0 && aiDim[1] == 3);

				RxLFCamMeasureData xData = null;
				xCtrl.RxLFCamMeasureDataChanged += d => xData = d;
				// Saved so the sweep can be shown to restore it.
				var xFocus = xCtrl.LightFocusPoint;
				Find<Button>(xCtrl, b => b.Text == "Evaluate SSR").PerformClick();
				Assert.NotNull(xData);
				// 200 equal steps between bounds rounded outward, a spot size of each lens type at each step; the focus point is restored
				double[] adX = xData.GetSSR_X();
				// 201 samples are 200 steps plus both ends. The first value times 10 is whole, so
				// the lower bound is rounded to 0.1. The step at 100–101 equals the average step.
				Assert.Equal(201, adX.Length);
				Assert.Equal(System.Math.Round(adX[0] * 10), adX[0] * 10, 6);
				Assert.Equal((adX[200] - adX[0]) / 200, adX[101] - adX[100], 6);
				Assert.True(xData.GetSSR_Y(2).Any(d => d > 0));
				Assert.Equal(xFocus, xCtrl.LightFocusPoint);
			}
		}
	}
}
