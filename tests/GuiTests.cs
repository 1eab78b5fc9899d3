/*
 * UI tests for the custom WinForms controls. Each UI test places its controls on a form through
 * Show. It then checks behaviour by calling protected handlers through small subclasses, or by
 * rendering with Paint and scanning pixels with Any. Exceptions thrown on the worker thread are
 * rethrown on the calling thread with their original stack, so xUnit reports the real failure.
 * Only the colour test at the end runs without a UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Jalrono.Net;
using Jalrono.Net.GUI;
using Jalrono.Net.UI;
using RxNET.GUI;
using Xunit;

namespace Jalrono.Tests
{
	public class GuiTests
	{
		// Each test runs on its own STA thread with its controls on a shown form (Xvfb).
		static void Ui(Action a)
		{
			Exception x = null;
			var t = new Thread(() => { try { a(); } catch (Exception e) { x = e; } });
			// The apartment state must be set before Start, and WinForms controls and the
			// clipboard need STA.
			t.SetApartmentState(ApartmentState.STA);
			t.Start(); t.Join();
			// Capture(x).Throw() rethrows on the test thread while keeping the worker's stack
			// trace.
			if (x != null) ExceptionDispatchInfo.Capture(x).Throw();
		}
		static Form Show(int w, int h, params Control[] c)
		{
			var f = new Form { ClientSize = new Size(w, h) };
			f.Controls.AddRange(c);
			// DoEvents lets the new form handle its pending messages, such as creating and laying
			// out its controls, before any check runs.
			f.Show(); Application.DoEvents();
			return f;
		}
		static Bitmap Paint(Control c)
		{
			var b = new Bitmap(c.Width, c.Height);
			c.DrawToBitmap(b, new Rectangle(Point.Empty, c.Size));
			return b;
		}
		static MouseEventArgs At(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }

		class Slider : ParamSlider
		{
			/// <summary>
			/// Sends down, up and click at y 10, in the order a real click delivers them.
			/// </summary>
			public void Click(int x) { OnMouseDown(At(x, 10)); OnMouseUp(At(x, 10)); OnMouseClick(At(x, 10)); }
			public void Drag(int x, int dx)
			{
				// Both the real cursor and the event coordinates move by dx between the press and
				// the move.
				Cursor.Position = new Point(100, 100); OnMouseDown(At(x, 10));
				Cursor.Position = new Point(100 + dx, 100); OnMouseMove(At(x + dx, 10)); OnMouseUp(At(x + dx, 10));
			}
		}
		class CheckBox2 : ParamCheckBox { public void Click(int x) { OnMouseClick(At(x, 10)); } }
		/// <summary>
		/// Calls the owner-draw handler for item i with a fixed 200 by 40 rectangle, so an item can
		/// be drawn into any Graphics without opening the dropdown.
		/// </summary>
		class Combo : RxComboBox { public void Draw(Graphics g, int i) { OnDrawItem(new DrawItemEventArgs(g, Font, new Rectangle(0, 0, 200, 40), i, DrawItemState.None)); } }
		class ComboEx : RxComboBoxEx { public void Draw(Graphics g, int i) { OnDrawItem(new DrawItemEventArgs(g, Font, new Rectangle(0, 0, 200, 30), i, DrawItemState.None)); } }
		class Dyeable : DyeableCheckedListBoxControl
		{
			public void Draw(Graphics g, int i) { OnDrawItem(new DrawItemEventArgs(g, Font, new Rectangle(0, 0, 200, 18), i, DrawItemState.None)); }
			public void Click(int y) { OnMouseClick(At(5, y)); }
		}
		class ExceptionForm : FormException { public ExceptionForm(Exception e) : base(e) { } }

		static bool Any(Bitmap b, Rectangle r, Func<Color, bool> p)
		{
			// Returns at the first pixel in r that satisfies p. r must lie inside b, or GetPixel
			// throws.
			for (int y = r.Top; y < r.Bottom; y++) for (int x = r.Left; x < r.Right; x++) if (p(b.GetPixel(x, y))) return true;
			return false;
		}

		[Fact]
		public void NetworkEditBox_TypedAddressAndFieldRules()
		{
			Ui(() =>
			{
				var n = new NetworkEditBox();
				using (var f = Show(200, 40, n))
				{
					// Sorting by Left puts the four address parts in order, from boxes[0] to
					// boxes[3].
					var boxes = n.Controls.OfType<TextBox>().OrderBy(t => t.Left).ToArray();
					// Keys go through the box's own KeyDown/KeyPress handlers; an unhandled digit is then inserted.
					var down = typeof(NetworkEditBox).GetMethod("guiTextBox_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
					var press = typeof(NetworkEditBox).GetMethod("guiTextBox_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
					Action<string> type = keys =>
					{
						foreach (char ch in keys)
						{
							// Each key goes to whichever box has focus, so focus that moves on by
							// itself is followed.
							var box = boxes.Single(b => b.Focused);
							// Space and dot get their own key codes, and any other character is
							// taken as a digit, so '7' gives Keys.D7.
							down.Invoke(n, new object[] { box, new KeyEventArgs(ch == ' ' ? Keys.Space : ch == '.' ? Keys.OemPeriod : Keys.D0 + (ch - '0')) });
							var e = new KeyPressEventArgs(ch);
							press.Invoke(n, new object[] { box, e });
							// When neither handler marks the press as handled, the character
							// replaces the selection, as a TextBox would do.
							if (!e.Handled) box.SelectedText = ch.ToString();
						}
					};
					boxes[0].Focus(); boxes[0].SelectAll();
					// A dot right after a full part moved on by itself stays in the part it moved to.
					type("192.168.1.20");
					Assert.Equal("192.168.1.20", n.IP);
					boxes[3].Focus(); boxes[3].SelectAll();
					type("256");
					// The third digit that would make 256 is refused, which leaves 25.
					Assert.Equal("25", boxes[3].Text);
					// Setting IP with a part above 255 throws instead of clipping the part.
					Assert.Throws<ArgumentException>(() => n.IP = "10.0.0.300");
					boxes[1].Text = "";
					// An emptied part shows up as nothing between two dots.
					Assert.Equal("192..1.25", n.IP);
				}
			});
		}

		[Fact]
		public void ParamSlider_RangeStepsAndScales()
		{
			Ui(() =>
			{
				var s = new Slider { Width = 600 };
				using (Show(600, 40, s))
				{
					// The value 150 lies above Maximum and is clamped to 100.
					s.Step = 1; s.Minimum = 0; s.Maximum = 100; s.Value = 150;
					Assert.Equal(100m, s.Value);
					s.Value = 50;
					EChangeSender? eSender = null; int iChanged = 0;
					s.ValueChanging += (ref decimal d, EChangeSender e) => eSender = e;
					s.ValueChanged += (o, e) => iChanged++;
					// Width 600: left button at 240, right button at 509, track 258..507 (233 px free).
					s.Click(515); Assert.Equal(51m, s.Value);
					// Two left-button clicks take 51 to 49. With the one before, three button
					// clicks raise three ValueChanged events.
					s.Click(245); s.Click(245); Assert.Equal(49m, s.Value);
					Assert.Equal(EChangeSender.Button, eSender); Assert.Equal(3, iChanged);
					// A 58 px drag from 0 covers 58 of the 233 free pixels, about 0.249 of the
					// range 0 to 100, which lands on 25.
					s.Value = 0; s.Drag(262, 58);
					Assert.Equal(25m, s.Value); Assert.Equal(EChangeSender.Slider, eSender);
					// The same drag on the exponential scale lands on 50 instead of 25.
					s.ValueScale = EValueScale.Exponential; s.Value = 0; s.Drag(262, 58);
					Assert.Equal(50m, s.Value);
				}
			});
		}

		[Fact]
		public void ParamCheckBox_ClickTogglesAndRaisesEvent()
		{
			Ui(() =>
			{
				var c = new CheckBox2 { Width = 300, Caption = "Enable" };
				using (Show(300, 40, c))
				{
					int iChanged = 0;
					c.CheckedChanged += (o, e) => iChanged++;
					c.Click(125);
					Assert.False(c.Checked);
					c.Click(290);
					c.Click(5);
					Assert.True(c.Checked); Assert.Equal(2, iChanged);
				}
			});
		}

		[Fact]
		public void ComboBoxes_DrawIconAndDescription()
		{
			Ui(() =>
			{
				var red = new Bitmap(16, 16); using (var g = Graphics.FromImage(red)) g.Clear(Color.Red);
				var il = new ImageList(); il.Images.Add(red);
				// A single red 16 by 16 image at index 0 serves both combos.
				var c = new Combo { ItemsImages = il }; c.Items.Add("Camera"); c.ItemsDescriptions.Add("GigE");
				var x = new ComboEx { ItemImages = il };
				x.Items.Add(new RxComboBoxExItem { HeaderText = "Head", DescriptionText = "Desc", ImageIndex = 0 });
				using (Show(300, 100, c, x))
				{
					Assert.Equal("Head", x.GetItemText(x.Items[0]));
					foreach (var b in new[] { new Bitmap(200, 40), new Bitmap(200, 30) })
					{
						// The bitmap height picks the control: Combo draws into the 40-high bitmap
						// and ComboEx into the 30-high one.
						using (var g = Graphics.FromImage(b)) { if (b.Height == 40) c.Draw(g, 0); else x.Draw(g, 0); }
						Assert.Equal(Color.Red.ToArgb(), b.GetPixel(5, 5).ToArgb());
						// Pixel (5, 5) must be the red icon, and the description is looked for in
						// the lower half, right of x 27, as any pixel with red below 230.
						Assert.True(Any(b, new Rectangle(27, b.Height / 2 - 1, 100, b.Height / 2 - 1), p => p.R < 230), "description drawn");
					}
				}
			});
		}

		[Fact]
		public void CheckedLists_CheckAndColourItems()
		{
			Ui(() =>
			{
				var r = new RxCheckedListBox(); r.Items.AddRange(new object[] { "a", "b" });
				var d = new Dyeable();
				d.Items.Add("plain");
				// Plain strings and base CheckedListBoxItem entries are stored as
				// DyeableCheckedListBoxItem and keep their check state, as the next two assertions
				// check.
				d.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem("x", true));
				d.Items.Add(new DyeableCheckedListBoxItem("red", "Red", CheckState.Unchecked, true, Color.Red));
				var l = new RxListView { View = View.Details }; l.Columns.Add("Name", 80); l.Items.Add("one"); l.Items.Add("two");
				using (Show(300, 300, r, d, l))
				{
					r.SetItemChecked(1, true);
					Assert.Equal(new object[] { "b" }, r.CheckedItems.Cast<object>());
					Assert.True(d.Items[0] is DyeableCheckedListBoxItem && d.Items[1] is DyeableCheckedListBoxItem);
					Assert.Equal(CheckState.Checked, d.Items[1].CheckState);
					// A click halfway down the first row checks it.
					d.Click(d.ItemHeight / 2);
					Assert.Equal(CheckState.Checked, d.Items[0].CheckState);
					var b = new Bitmap(200, 18);
					// Item 2 is the one coloured red, so reddish pixels must appear right of x 20.
					using (var g = Graphics.FromImage(b)) d.Draw(g, 2);
					Assert.True(Any(b, new Rectangle(20, 0, 180, 18), p => p.R > 150 && p.G < 100 && p.B < 100), "red text");
					l.Items[1].Selected = true;
					Assert.Equal("two", l.SelectedItems[0].Text);
				}
			});
		}

		[Fact]
		public void Dialog_HeaderFooterSplitterCommandLinkLayOut()
		{
			Ui(() =>
			{
				var h = new RxDialogHeader { Caption = "Title", Description = "Text" };
				var ft = new RxDialogFooter(); var s = new RxDialogSplitter { Dock = DockStyle.Left };
				var cl = new RxCommandLink { Text = "Go" };
				int iClicks = 0; cl.Click += (o, e) => iClicks++;
				ft.Controls.Add(cl);
				using (Show(600, 300, s, ft, h))
				{
					ft.Height = 100;
					// The footer's Height of 100 ends up as 42 at the bottom, from y 258 to 300.
					// The header takes the top 99 rows, and the splitter fills the 10 px wide gap
					// between them from y 99 to 258.
					Assert.Equal(new Rectangle(0, 0, 600, 99), h.Bounds);
					Assert.Equal(new Rectangle(0, 258, 600, 42), ft.Bounds);
					Assert.Equal(new Rectangle(0, 99, 10, 159), s.Bounds);
					// The splitter must show a light grey pixel in column 5 within its top 20
					// rows.
					Assert.True(Any(Paint(s), new Rectangle(5, 0, 1, 20), p => p.ToArgb() == Color.LightGray.ToArgb()));
					cl.PerformClick();
					Assert.Equal(1, iClicks);
				}
			});
		}

		[Fact]
		public void CaptionPanel_ShowsCaptionAndHostsChild()
		{
			Ui(() =>
			{
				var c = new CaptionPanel { Title = "Lens", Size = new Size(200, 120) };
				var child = new Panel { Dock = DockStyle.Fill, BackColor = Color.Blue };
				// Title and child go to the inner GUIPanel, not to the CaptionPanel itself.
				var p = (GUIPanel)c.Controls[0];
				p.Controls.Add(child);
				using (Show(200, 120, c))
				{
					Assert.Equal("Lens", p.Title);
					// The child fills the panel below a 22 px caption, so its height is 120 - 22 =
					// 98.
					Assert.Equal(new Rectangle(0, 22, 200, 98), child.Bounds);
					Assert.True(Any(Paint(p), new Rectangle(4, 2, 40, 18), x => x.R < 100), "caption text");
				}
			});
		}

		[Fact]
		public void FormException_ListsRowsAndCopies()
		{
			Ui(() =>
			{
				Exception ex;
				// Throwing fills StackTrace, which the row count below depends on.
				try { throw new InvalidOperationException("outer", new RxException("inner", "cam.cpp", "Open", 42)); }
				catch (Exception e) { ex = e; }
				using (var f = new ExceptionForm(ex))
				{
					f.Show(); Application.DoEvents();
					var grid = f.Controls[0].Controls.OfType<DataGridView>().Single();
					var rows = ((BindingList<FormExceptionEntry>)grid.DataSource).ToList();
					// The grid has one row per line of the outer stack trace plus one for the
					// inner exception, so a three-line trace gives four rows.
					Assert.Equal(ex.StackTrace.Split('\n').Length + 1, rows.Count);
					Assert.All(rows.Take(rows.Count - 1), r => Assert.Equal("outer", r.Message));
					Assert.Equal(new[] { "inner", "cam.cpp", "Open", "42" }, new[] { rows.Last().Message, rows.Last().File, rows.Last().Function, rows.Last().Line });
					var t = new System.Windows.Forms.Timer { Interval = 300 };
					// Closes any message box that Copy opens. A modal box would otherwise keep
					// PerformClick from returning, and the timer still ticks inside the box's
					// message loop.
					t.Tick += (o, e) => { foreach (Form m in Application.OpenForms.Cast<Form>().ToList()) if (m.GetType().Name.Contains("MessageBox")) m.Close(); };
					t.Start();
					var copy = f.Controls[0].Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == "Copy");
					copy.AllowFocus = true; copy.PerformClick(); // PerformClick needs a focusable button
					t.Stop();
					string s = Clipboard.GetText();
					// The clipboard text has one CRLF-separated line per grid row.
					Assert.Equal(rows.Count, s.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
					Assert.Contains("inner", s);
				}
			});
		}

		[Fact]
		public void ParamScrollPanel_ListsGroupCollections()
		{
			Ui(() =>
			{
				var sp = new ParamScrollPanel { Dock = DockStyle.Fill };
				var c = new ParamGroupCollection { Text = "Camera" };
				var g1 = new ParamGroup { Text = "Exposure" }; g1.Content.Height = 60;
				var g2 = new ParamGroup { Text = "Gain" }; g2.Content.Height = 40;
				c.AddParamGroup(g1); c.AddParamGroup(g2);
				sp.AddGroupCollection(c);
				using (Show(300, 400, sp))
				{
					Assert.Same(c, sp.Controls[0].Controls[0]);
					Assert.Equal(DockStyle.Top, c.Dock);
					Assert.True(g1.Top < g2.Top);
					// The expected sums are 20 + 10 plus each group as header and content, 80 for
					// Exposure and 60 for Gain. A collapsed group counts only its 20, and a
					// collapsed collection only its own 20.
					Assert.Equal(20 + 10 + 80 + 60, c.Height);
					g1.Collapsed = true;
					Assert.Equal(20 + 10 + 20 + 60, c.Height);
					c.Collapsed = true;
					Assert.Equal(20, c.Height);
				}
			});
		}

		[Fact]
		public void Panels_LineTabsAndButton_Paint()
		{
			Ui(() =>
			{
				var bp = new BorderPanel { Size = new Size(50, 50), Borders = AnchorStyles.Top | AnchorStyles.Left, BorderColor = Color.Red };
				var ln = new Jalrono.Net.UI.Line { Size = new Size(100, 3), LineSize = 3, LineColor = Color.Blue, BackColor = Color.White };
				var tc = new RxTabControl { HideTabs = true, Size = new Size(100, 60) }; tc.TabPages.Add("one");
				var ab = new AnimatedButton { Size = new Size(80, 24), ImageAnimation = new Bitmap(8, 8) };
				using (Show(400, 200, bp, ln, tc, ab))
				{
					var b = Paint(bp);
					// Only the top and left borders are set, so x 0 is red, x 49 is not, and the
					// padding is one pixel on those two sides.
					Assert.Equal(Color.Red.ToArgb(), b.GetPixel(0, 20).ToArgb());
					Assert.NotEqual(Color.Red.ToArgb(), b.GetPixel(49, 20).ToArgb());
					Assert.Equal(new Padding(1, 1, 0, 0), ((Panel)bp).Padding);
					Assert.Equal(Color.Blue.ToArgb(), Paint(ln).GetPixel(50, 1).ToArgb());
					ln.Effect = Jalrono.Net.UI.Line.EEffect.Fade;
					// With Fade, the end pixel moves toward the white back colour, so its red and
					// blue are both high.
					Assert.True(Paint(ln).GetPixel(1, 1).B > 200 && Paint(ln).GetPixel(1, 1).R > 200, "fades to back colour");
					Paint(tc);
					// Turning ShowAnimation off clears Image.
					Assert.NotNull(ab.Image); ab.ShowAnimation = false; Assert.Null(ab.Image);
					Paint(ab);
				}
			});
		}

		[Fact]
		public void Colours_BlendAndContrast()
		{
			// The fraction weights the first colour: 255 × 0.25 = 63.75 truncates to 63 for red,
			// and 255 × 0.75 = 191.25 truncates to 191 for blue.
			Assert.Equal(Color.FromArgb(63, 0, 191), Color.Red.Blend(Color.Blue, 0.25));
			// MoreContrast against white matches blending toward black, and against black matches
			// blending toward white.
			Assert.Equal(Color.Red.Blend(Color.Black, 0.5), Color.Red.MoreContrast(Color.White, 0.5));
			Assert.Equal(Color.Red.Blend(Color.White, 0.5), Color.Red.MoreContrast(Color.Black, 0.5));
		}
	}
}
