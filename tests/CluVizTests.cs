/*
 * Tests the visualization controls: a script engine's lifetime, drawing an image or 3D geometry
 * into a view, reading and writing script variables, and a view window managed by the Tool class.
 * The drawing tests dock the view into a 100 by 100 form through InForm, run their setup while it
 * is shown, and render it with Snapshot so pixels can be checked. The centre pixel (50, 50) is
 * where the tests expect their content. RedImage supplies the 4 by 4 all-red image used by both
 * image tests.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CLUViz.Net;
using Jalrono.InteropNet.Runtime28;
using Jalrono.Net;
using Xunit;

namespace Jalrono.Tests
{
	public class CluVizTests
	{
		class PickView : ViewCtrl
		{
			/// <summary>
			/// Exposes the protected mouse-down handler, so a left press at a point can be sent
			/// without real input.
			/// </summary>
			public void Press(int iX, int iY) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, iX, iY, 0)); }
		}

		static unsafe Jalrono.Net.Image RedImage()
		{
			var xImage = new Jalrono.Net.Image(4, 4, EPixelType.RGB, EDataType.UByte);
			byte* p = (byte*)xImage.GetDataPtr();
			// RGB with byte channels takes three bytes per pixel, so each of the 16 pixels gets R
			// 255, G 0, B 0.
			for (int i = 0; i < 16; i++) { p[3 * i] = 255; p[3 * i + 1] = 0; p[3 * i + 2] = 0; }
			return xImage;
		}

		static Bitmap Snapshot(Control x)
		{
			var xBmp = new Bitmap(x.Width, x.Height);
			x.DrawToBitmap(xBmp, new Rectangle(0, 0, x.Width, x.Height));
			return xBmp;
		}

		static T InForm<T>(ViewCtrl xView, Func<T> f)
		{
			// f runs while the form is shown. Disposing the form afterwards also disposes the view
			// it contains, so the view cannot be reused after InForm returns.
			using (var xForm = new Form { ClientSize = new Size(100, 100) })
			{
				xView.Dock = DockStyle.Fill;
				xForm.Controls.Add(xView);
				xForm.Show();
				return f();
			}
		}

		[Fact]
		public void EngineStartsAndEnds()
		{
			using (var xEngine = new EngineCtrl())
			{
				xEngine.Start("", "main.cbn");
				Assert.Equal("main.cbn", xEngine.ScriptPath);
				// A separate Engine reports the running state, which lasts only until the
				// EngineCtrl is disposed.
				Assert.True(new Engine().IsRunning);
			}
			Assert.False(new Engine().IsRunning);
		}

		[Fact]
		public void ViewImageToolShowsImage()
		{
			var xView = new ViewCtrl();
			Color c = InForm(xView, () =>
			{
				new ViewImageTool(xView).SetImage(RedImage(), false);
				return Snapshot(xView).GetPixel(50, 50);
			});
			Assert.Equal(Color.Red.ToArgb(), c.ToArgb());
		}

		[Fact]
		public void ScriptVariablesAndErrorEvent()
		{
			var xView = new ViewCtrl();
			xView.LoadScript("Test.cbn");
			xView.SetVarNumber("dValue", 2.5);
			xView.SetVarTensor("tData", new[] { 2 }, new[] { 1.0, 2.0 });
			double dValue; int[] aiDim; double[] adData;
			xView.GetVarNumber("dValue", out dValue);
			xView.GetVarTensor("tData", out aiDim, out adData);
			Assert.Equal(2.5, dValue);
			Assert.Equal(new[] { 1.0, 2.0 }, adData);
			xView.ExecScript("ClearAll");

			Exception xError = null;
			xView.EnableViewErrorEvents(true);
			xView.ViewErrorEvent += (e, x) => xError = e;
			// With error events enabled, a failing script call both throws and passes its
			// exception to ViewErrorEvent, whose message names the missing sText.
			Assert.Throws<RxException>(() => xView.ExecScript("AddText"));
			bool bIsError;
			xView.GetScriptOutput(out bIsError);
			Assert.True(bIsError);
			Assert.Contains("sText", xError.Message);
		}

		[Fact]
		public void DrawsGeometryAndPicksPart()
		{
			var xView = new PickView();
			SMouseEventData xEvent = null;
			Bitmap xBmp = InForm(xView, () =>
			{
				var x3d = new View3dTool(xView);
				var xLine = new LineStrip3D(2) { Col = new Vector4D(0, 0, 1, 1) };
				xLine.PntList[1].X = 2;
				x3d.AddLineStripList("lines", new[] { xLine }, new LineStripViewPars { fLineWidth = 2 }, true);
				var aPnt = Enumerable.Range(0, 3).Select(i => new ColorPoint3D { Pnt = new Vector3D(i, 0, 0), Col = new Vector4D(0, 1, 0, 1) }).ToArray();
				x3d.AddPointList("points", aPnt, new PointViewPars { fPointSize = 6 }, true);
				new ViewImageTool(xView).AddText("text", new Text2D { Text = "Hello", Pnt = new Vector2D(0, 0), Col = new Vector4D(1, 0, 0, 1), MagStep = 1 });
				xView.EnableViewMouseEvents(true);
				xView.ViewMouseEvent += x => xEvent = x;
				xView.Press(50, 50);
				return Snapshot(xView);
			});
			// Expected colours: lime from the points at the centre, blue from the line left of it,
			// and somewhere in the view a reddish pixel from the text.
			Assert.Equal(Color.Lime.ToArgb(), xBmp.GetPixel(50, 50).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), xBmp.GetPixel(30, 50).ToArgb());
			Assert.Contains(Enumerable.Range(0, 100 * 100), i => xBmp.GetPixel(i % 100, i / 100).R > 128 && xBmp.GetPixel(i % 100, i / 100).B < 64);
			// The press at the centre hits the point list, as part 1 of it.
			Assert.Equal("points", xEvent.sSceneNameList);
			Assert.Equal(1u, xEvent.uScenePartId);
			Assert.Equal(EMouseEventType.Down, xEvent.eMouseEventType);
		}

		[Fact]
		public void ToolViewWindowShowsImageAndCloses()
		{
			CLUViz.Net.Tool.Init();
			try
			{
				int iHandle = CLUViz.Net.Tool.CreateViewImage(10, 10, 120, 120, "Test");
				CLUViz.Net.Tool.ViewSetImage(iHandle, RedImage(), false);
				// The window title is the handle in brackets followed by the name. The form may be
				// created on another thread, so the test polls for it for up to 5 seconds.
				Func<Form> fFind = () => Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "[" + iHandle + "] Test" && x.IsHandleCreated);
				Assert.True(System.Threading.SpinWait.SpinUntil(() => fFind() != null, 5000));
				Form xForm = fFind();
				// Invoke runs the snapshot on the thread that owns the form.
				Color c = (Color)xForm.Invoke(new Func<Color>(() => Snapshot(xForm.Controls[0]).GetPixel(xForm.Controls[0].Width / 2, xForm.Controls[0].Height / 2)));
				Assert.Equal(Color.Red.ToArgb(), c.ToArgb());
				CLUViz.Net.Tool.DestroyView(iHandle);
				Assert.True(xForm.IsDisposed);
			}
			finally
			{
				// End runs even when an assertion fails, so the tool is shut down after every run.
				CLUViz.Net.Tool.End();
			}
		}
	}
}
