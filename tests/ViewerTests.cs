/*
 * Tests the image viewer control hosted in a shown 300 × 260 form. Covered are drawing a known
 * gradient, rotation, full screen, toolbar tools, mouse picking, cross-section export, 2D and 3D
 * scenes, state push and pop, and global parameters. Assertions either scan pixels of the view
 * drawn into a bitmap, or read script variables back through GetVarNumber. Mouse input calls
 * Control's protected On… methods through reflection. Modal dialogs are answered from a timer, one
 * new visible modal form per answer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CLUViz.Net;
using Jalrono.InteropNet.Runtime28;
using Jalrono.Net;
using Jalrono.Net.App;
using Xunit;
using Math = System.Math;
using Path = System.IO.Path;

namespace Jalrono.Tests
{
	public class ViewerTests
	{
		/// <summary>64x64 grey image whose value rises from 0 (left) to 255 (right).</summary>
		static unsafe Jalrono.Net.Image Gradient()
		{
			// One unsigned byte per pixel, addressed row by row.
			var xImage = new Jalrono.Net.Image(64, 64, EPixelType.Lum, EDataType.UByte);
			byte* p = (byte*)xImage.GetDataPtr();
			// i % 64 is the column, so every row is identical: column 0 gives 0, column 32 gives
			// 32 × 255 / 63 = 129, and column 63 gives 255.
			for (int i = 0; i < 64 * 64; i++) p[i] = (byte)(i % 64 * 255 / 63);
			return xImage;
		}

		static Bitmap Snapshot(Control x)
		{
			var xBmp = new Bitmap(x.Width, x.Height);
			x.DrawToBitmap(xBmp, new Rectangle(0, 0, x.Width, x.Height));
			return xBmp;
		}

		static bool Shows(Control x, Color c)
		{
			// Scans every pixel for an exact ARGB match and returns on the first hit. Blended edge
			// pixels never count.
			Bitmap b = Snapshot(x);
			for (int j = 0; j < b.Height; j++)
				for (int i = 0; i < b.Width; i++)
					if (b.GetPixel(i, j).ToArgb() == c.ToArgb()) return true;
			return false;
		}

		static void Hosted(Action<ViewImageControl> f)
		{
			using (var xForm = new Form { ClientSize = new Size(300, 260) })
			{
				var xViewer = new ViewImageControl();
				xForm.Controls.Add(xViewer);
				xViewer.CluBar.Enabled = true;
				xForm.Show();
				Application.DoEvents();
				f(xViewer);
			}
		}

		/// <summary>Screen point of a 64x64 image pixel in the view.</summary>
		static Point At(ViewImageControl x, double dX, double dY)
		{
			Size s = x.ViewControl.ClientSize;
			// Assumes the image fills the view's shorter side and is centred. For a 280 × 200
			// view, d is 3.125 and the image starts 40 px from the left, so pixel (32, 32) maps to
			// (140, 100).
			double d = Math.Min(s.Width, s.Height) / 64.0;
			return new Point((int)Math.Round((s.Width - 64 * d) / 2 + dX * d), (int)Math.Round((s.Height - 64 * d) / 2 + dY * d));
		}

		static void Mouse(Control x, string sEvent, MouseButtons e, Point p)
		{
			// Calls the protected handler directly with a click count of 1 and no wheel delta,
			// bypassing hit-testing and mouse capture.
			typeof(Control).GetMethod("On" + sEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(x, new object[] { new MouseEventArgs(e, 1, p.X, p.Y, 0) });
		}

		static void Drag(Control x, MouseButtons e, Point a, Point b)
		{
			// A single move event carries the whole drag from a to b.
			Mouse(x, "MouseDown", e, a);
			Mouse(x, "MouseMove", e, b);
			Mouse(x, "MouseUp", e, b);
		}

		static IEnumerable<ToolStripItem> Items(ToolStripItemCollection c)
		{
			// Flattens nested drop-down items depth-first, each parent before its children.
			return c.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0]));
		}

		static IEnumerable<Control> Controls(Control x) { return new[] { x }.Concat(x.Controls.Cast<Control>().SelectMany(Controls)); }

		static ToolStripItem Item(ViewImageControl x, string sCaption)
		{
			// Searches every ToolStrip inside CluBar. First throws if no item has this caption.
			return Controls(x.CluBar).OfType<ToolStrip>().SelectMany(s => Items(s.Items)).First(i => i.Text == sCaption);
		}

		static double Var(ViewImageControl x, string sName)
		{
			double d;
			x.ViewControl.GetVarNumber(sName, out d);
			return d;
		}

		/// <summary>Runs f while answering the modal dialogs it opens, in order.</summary>
		static void Answering(Action f, params Action<Form>[] aAnswers)
		{
			var lDone = new List<Form>();
			using (var xTimer = new Timer { Interval = 50 })
			{
				xTimer.Tick += (s, e) =>
				{
					// Takes the most recently opened visible modal form not yet answered, so each
					// dialog receives one answer. Dialogs that appear after all answers are used
					// are left alone.
					Form x = Application.OpenForms.Cast<Form>().LastOrDefault(y => y.Modal && y.Visible && !lDone.Contains(y));
					if (x == null || lDone.Count == aAnswers.Length) return;
					lDone.Add(x);
					aAnswers[lDone.Count - 1](x);
				};
				xTimer.Start();
				// f runs on this thread. The modal loop of each dialog it opens pumps the timer
				// ticks that answer it.
				f();
			}
			// Fails if fewer dialogs appeared than answers were given.
			Assert.Equal(aAnswers.Length, lDone.Count);
		}

		static Action<Form> Press(string sButton) { return f => f.Controls.OfType<Button>().First(b => b.Text == sButton).PerformClick(); }

		static Action<Form> SaveAs(string sFile)
		{
			return f =>
			{
				// The editable combo box of the save dialog is taken as its file-name field.
				f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = sFile;
				Press("Save")(f);
			};
		}

		[Fact]
		public void ShowsImageResetsRotatesAndGoesFullScreen()
		{
			Hosted(x =>
			{
				x.SetImage(EImageID.ImageMain, Gradient());
				Bitmap b = Snapshot(x.ViewControl);
				Point pL = At(x, 2, 32), pR = At(x, 62, 32), pT = At(x, 32, 2), pB = At(x, 32, 62);
				// Dark on the left and bright on the right of the unrotated gradient.
				Assert.True(b.GetPixel(pL.X, pL.Y).R < 20 && b.GetPixel(pR.X, pR.Y).R > 235);
				x.ResetView();
				ERotation eRotated = ERotation.Rotation0;
				x.RotationChanged += v => eRotated = v.Rotation;
				x.Rotation = ERotation.Rotation90;
				b = Snapshot(x.ViewControl);
				// Once rotated by 90°, the gradient runs from dark at the top to bright at the
				// bottom, and the event and toolbar report the new rotation.
				Assert.True(b.GetPixel(pT.X, pT.Y).R < 20 && b.GetPixel(pB.X, pB.Y).R > 235);
				Assert.Equal(ERotation.Rotation90, eRotated);
				Assert.Equal(ERotation.Rotation90, x.CluBar.Rotation);

				int iHeight = x.ViewControl.Height;
				x.FullScreen = true;
				Assert.False(x.CluBar.Visible);
				// Full screen hides the toolbar and gives its room to the view.
				Assert.True(x.ViewControl.Height > iHeight);
				x.FullScreen = false;
				Assert.True(x.CluBar.Visible);
			});
		}

		[Fact]
		public void ToolbarGroupsSwitchToolsAndToggleFeatures()
		{
			Hosted(x =>
			{
				string[] asTools = { "Move", "Value Picker", "Cross Section Line", "Length Tool" };
				// ETool equals index + 1 and i2DLabelToolID equals index − 1. For example, "Length
				// Tool" gives ETool 4 and ID 2, and "Move" gives ETool 1 and ID −1.
				for (int i = asTools.Length - 1; i >= 0; i--)
				{
					Item(x, asTools[i]).PerformClick();
					Assert.Equal((CluToolbar.ETool)(i + 1), x.CluBar.ActiveTool);
					Assert.Equal(i - 1, Var(x, "i2DLabelToolID"));
					// Exactly one tool button is checked after each click.
					Assert.Equal(new[] { asTools[i] }, asTools.Where(s => ((ToolStripButton)Item(x, s)).Checked));
				}
				Item(x, "270°").PerformClick();
				Assert.Equal(ERotation.Rotation270, x.Rotation);
				Item(x, "Points").PerformClick();
				Item(x, "Orthographic").PerformClick();
				Assert.Equal(Clu3D.EStructure.Points, x.m_xClu3D.Structure);
				Assert.Equal(Clu3D.EProjection.Orthographic, x.m_xClu3D.Projection);

				Item(x, "Identify over- and underexposed areas").PerformClick();
				Item(x, "Show/Hide image histogram").PerformClick();
				Assert.True(x.OverUnderExposureBlinkingEnabled && x.HistogramEnabled && x.Histogram.Enabled);
				Item(x, "Show/Hide image histogram").PerformClick();
				// The second toggle clears both the flag and the histogram control.
				Assert.False(x.HistogramEnabled || x.Histogram.Enabled);
			});
		}

		[Fact]
		public void ClickReportsImagePositionAndCrossSectionExports()
		{
			string sFile = Path.Combine(Path.GetTempPath(), "viewer_csl_" + Guid.NewGuid().ToString("N") + ".csv");
			Hosted(x =>
			{
				x.SetImage(EImageID.ImageMain, Gradient());
				Control v = x.ViewControl;
				SMouseEventData xClick = null;
				x.MouseInvoked += (s, d) => xClick = d;
				// A press at pixel centre (30.5, 20.5) reports local coordinates within 0.3 of it.
				Mouse(v, "MouseDown", MouseButtons.Left, At(x, 30.5, 20.5));
				Assert.InRange(xClick.vMouseDragLocal.X, 30.2, 30.8);
				Assert.InRange(xClick.vMouseDragLocal.Y, 20.2, 20.8);

				Item(x, "Cross Section Line").PerformClick();
				// A horizontal line at y 20.5 from x 8.5 to 48.5.
				Drag(v, MouseButtons.Left, At(x, 8.5, 20.5), At(x, 48.5, 20.5));
				// Two dialogs open in turn: the file-name dialog, then a question that is answered
				// No.
				Answering(() => Item(x, "Save cross section line as...").PerformClick(), SaveAs(sFile), Press("No"));
			});
			string[] asLines = File.ReadAllLines(sFile);
			File.Delete(sFile);
			// The column header is the file's second line, and the data follows it.
			Assert.Equal("Pixel X;Pixel Y;Intensity [0.0 - 1.0]", asLines[1]);
			double[][] aad = asLines.Skip(2).Select(s => s.Split(';').Select(double.Parse).ToArray()).ToArray();
			// The ends of the line fall within one pixel of the drag's endpoints, and y stays on
			// row 20 throughout.
			Assert.InRange(aad[0][0], 8, 9);
			Assert.InRange(aad.Last()[0], 48, 49);
			Assert.All(aad, ad => Assert.InRange(ad[1], 20, 21));
		}

		/// <summary>
		/// Maps colour bytes to 0..1 with full alpha, so a rendered primitive can match Color
		/// exactly.
		/// </summary>
		static Vector4D Col(Color c) { return new Vector4D(c.R / 255.0, c.G / 255.0, c.B / 255.0, 1); }

		/// <summary>Each scene draws in its own colour, reports a selection by id and is gone after Clear.</summary>
		static void CheckScenes(ViewImageControl x, params Tuple<DrawingScene, Color>[] aScenes)
		{
			foreach (var t in aScenes)
			{
				t.Item1.Update();
				Assert.True(Shows(x.ViewControl, t.Item2), t.Item1.Name);
				var xPrim = t.Item1 as PrimitiveScene;
				if (xPrim != null)
				{
					// 9 differs from every valid ID, so the assert shows that the selection event
					// fired.
					uint uSelected = 9;
					xPrim.AllowMouseInteraction = true;
					xPrim.ObjectSelected += u => uSelected = u;
					x.SetSelectedObject(t.Item1.Name, 0);
					Assert.Equal(0u, uSelected);
				}
			}
			foreach (var t in aScenes)
			{
				// Clear(true) must remove the scene's colour from the rendered view.
				t.Item1.Clear(true);
				Assert.False(Shows(x.ViewControl, t.Item2), t.Item1.Name);
			}
		}

		[Fact]
		public void Scenes2DDrawSelectAndClear()
		{
			Hosted(x =>
			{
				x.SetImage(EImageID.ImageMain, Gradient());
				var xPoints = x.CreateScene_2D_Points();
				xPoints.PointSize = 6;
				xPoints.Add(new[] { new ColorPoint2D { Pnt = new Vector2D(10, 10), Col = Col(Color.Red) }, new ColorPoint2D { Pnt = new Vector2D(40, 40), Col = Col(Color.Red) } });
				var xCircles = x.CreateScene_2D_Circles();
				xCircles.Add(new[] { new ColorCircle2D { Center = new Vector2D(20, 30), Radius = 5, Col = Col(Color.Lime) }, new ColorCircle2D { Center = new Vector2D(30, 30), Radius = 5, Col = Col(Color.Lime) } });
				var xEllipses = x.CreateScene_2D_Ellipses();
				xEllipses.Add(new[] { new ColorEllipse2D { Center = new Vector2D(30, 50), Radius = new Vector2D(8, 4), Col = Col(Color.Blue) }, new ColorEllipse2D { Center = new Vector2D(50, 50), Radius = new Vector2D(4, 8), Col = Col(Color.Blue) } });
				var xLines = x.CreateScene_2D_LineStrips();
				xLines.Add(new[] { new LineStrip2D(2) { Col = Col(Color.Magenta) }, new LineStrip2D(2) { Col = Col(Color.Magenta) } });
				// Clear empties the scene. The strips added again below have real endpoints.
				xLines.Clear();
				var xStrip = new LineStrip2D(2) { Col = Col(Color.Magenta) };
				xStrip.PntList[0] = new Vector2D(5, 60);
				xStrip.PntList[1] = new Vector2D(60, 60);
				xLines.Add(new[] { xStrip, xStrip });
				var xTexts = x.CreateScene_2D_Texts();
				// The colour (1, 1, 0) is the yellow that CheckScenes looks for.
				xTexts.Add("Label", new Vector2D(5, 5), new Vector3D(1, 1, 0));

				uint uPicked = 0;
				xPoints.AllowMouseInteraction = true;
				xPoints.Update();
				xPoints.ObjectSelected += u => uPicked = u;
				// A right-drag of 0.2 pixels on the second point selects ID 1.
				Drag(x.ViewControl, MouseButtons.Right, At(x, 40, 40), At(x, 40.2, 40));
				Assert.Equal(1u, uPicked);
				CheckScenes(x, Tuple.Create<DrawingScene, Color>(xPoints, Color.Red), Tuple.Create<DrawingScene, Color>(xCircles, Color.Lime),
					Tuple.Create<DrawingScene, Color>(xEllipses, Color.Blue), Tuple.Create<DrawingScene, Color>(xLines, Color.Magenta), Tuple.Create<DrawingScene, Color>(xTexts, Color.Yellow));
			});
		}

		[Fact]
		public void Scenes3DDrawSelectClearAndSaveJpeg()
		{
			string sFile = Path.Combine(Path.GetTempPath(), "viewer_3d_" + Guid.NewGuid().ToString("N") + ".jpg");
			Hosted(x =>
			{
				// The 3D view is enabled before its scenes are created.
				x.m_xClu3D.Enabled = true;
				var xPoints = x.CreateScene_3D_Points();
				xPoints.PointSizePX = 6;
				xPoints.Add(new[] { new ColorPointId3D { Pnt = new Vector3D(0, 0, 0), Col = Col(Color.Yellow), Id = 0 }, new ColorPointId3D { Pnt = new Vector3D(4, 4, 1), Col = Col(Color.Yellow), Id = 1 } });
				var xLine = new LineStrip3D(2) { Col = Col(Color.Lime) };
				xLine.PntList[1] = new Vector3D(4, 0, 0);
				var xLines = x.CreateScene_3D_LineStrips();
				xLines.LineWidth = 2;
				xLines.Add(new[] { xLine, xLine });
				var xVelocities = x.CreateScene_3D_Velocities();
				// One value and one colour per point of each strip.
				xVelocities.Add(new[] { xLine, xLine }, new[] { new[] { 1.0, 1.0 }, new[] { 1.0, 1.0 } }, new[] { new[] { Col(Color.Blue), Col(Color.Blue) }, new[] { Col(Color.Blue), Col(Color.Blue) } });
				var xArrows = x.CreateScene_3D_Arrows();
				xArrows.Add(new[] { new ColorArrow3D { Location = new Vector3D(0, 2, 0), Direction = new Vector3D(2, 0, 0), Col = Col(Color.Magenta) }, new ColorArrow3D { Location = new Vector3D(0, 3, 0), Direction = new Vector3D(2, 0, 0), Col = Col(Color.Magenta) } });
				var xPlanes = x.CreateScene_3D_Planes();
				xPlanes.Add(new ColorPlane3D { Location = new Vector3D(2, 2, 0), AxisX = new Vector3D(1, 0, 0), AxisY = new Vector3D(0, 1, 0), Col = Col(Color.Cyan) });
				var xFrame = x.CreateScene_3D_Frames();
				xFrame.GridLineColor = Color.Orange;
				var xSphere = x.CreateScene_3D_WireframeSphere();
				xSphere.SetSphere(new Vector3D(2, 2, 0), 1);
				var xModel = x.CreateScene_3D_Model();
				xModel.FocusTextureID = xModel.DepthTextureID = 1;
				xModel.Update();
				// The wireframe sphere draws in white.
				CheckScenes(x, Tuple.Create<DrawingScene, Color>(xPoints, Color.Yellow), Tuple.Create<DrawingScene, Color>(xLines, Color.Lime),
					Tuple.Create<DrawingScene, Color>(xVelocities, Color.Blue), Tuple.Create<DrawingScene, Color>(xArrows, Color.Magenta),
					Tuple.Create<DrawingScene, Color>(xPlanes, Color.Cyan), Tuple.Create<DrawingScene, Color>(xSphere, Color.White));
				// The frame grid is checked separately, and only RemoveAllScenes removes it.
				xFrame.Update();
				Assert.True(Shows(x.ViewControl, Color.Orange));
				Answering(() => Item(x, "Saves 3D view to a file").PerformClick(), SaveAs(sFile));
				x.RemoveAllScenes();
				Assert.False(Shows(x.ViewControl, Color.Orange));
			});
			byte[] ab = File.ReadAllBytes(sFile);
			File.Delete(sFile);
			// FF D8 is the JPEG start-of-image marker.
			Assert.Equal(new byte[] { 0xFF, 0xD8 }, ab.Take(2));
		}

		[Fact]
		public void RestoresToolbarStateAndAppliesGlobalParameters()
		{
			Hosted(x =>
			{
				x.HistogramEnabled = true;
				x.CluBar.ActiveTool = CluToolbar.ETool.Length;
				x.PushState();
				x.HistogramEnabled = false;
				x.OverUnderExposureBlinkingEnabled = true;
				x.CluBar.ActiveTool = CluToolbar.ETool.Value;
				// PopState restores the state saved by PushState: histogram on, blinking off,
				// Length tool active.
				x.PopState();
				Assert.True(x.HistogramEnabled && x.CluBar.HistogramChecked && x.Histogram.Enabled);
				Assert.False(x.OverUnderExposureBlinkingEnabled || x.CluBar.OverUnderExposureBlinkingEnabled);
				Assert.Equal(CluToolbar.ETool.Length, x.CluBar.ActiveTool);
				// The Length tool maps to label tool ID 2, as in the toolbar test.
				Assert.Equal(2, Var(x, "i2DLabelToolID"));

				// The parameter object is a shared instance, so the finally block resets it for
				// the other tests.
				ViewImageParameter xPar = ViewImageParameter.GetInstance();
				try
				{
					xPar.ImageCroppingBorder = new double[] { 1, 2, 3, 4 };
					xPar.UseVirtualDepthUnits = true;
					// The border array feeds fBorderL, R, T and B in that order.
					Assert.Equal(new double[] { 1, 2, 3, 4 }, new[] { "fBorderL", "fBorderR", "fBorderT", "fBorderB" }.Select(s => Var(x, s)));
					Assert.Equal(1, Var(x, "uUseVDUnits"));
					xPar.SuspendUpdate();
					xPar.UseVirtualDepthUnits = false;
					// While updates are suspended, changes do not reach the view, so uUseVDUnits
					// still reads 1.
					Assert.Equal(1, Var(x, "uUseVDUnits"));
				}
				finally
				{
					// Resumed in finally, so a failing assert cannot leave updates suspended.
					xPar.ResumeUpdate();
					xPar.ImageCroppingBorder = new double[4];
					xPar.UseVirtualDepthUnits = false;
				}
			});
		}
	}
}
