/*
 * A WinForms slider that maps a double Value onto the integer positions of a TrackBar and shows
 * the title, formatted value and unit in a label above it. Every setter for range, step and text
 * calls UpdateCtrls to bring both child controls back in line with the fields. While that runs,
 * the m_bUpdating flag stops the track bar's own ValueChanged from writing positions back into
 * Value. User moves of the track bar go through the Value setter, so clamping and the ValueChanged
 * event apply to them too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RxNET.GUI
{
	// Horizontal slider with title and value text; the value moves in Step increments between Min and Max.
	public class RxSliderHoriz : UserControl
	{
		private Label m_xLabel = new Label();
		private TrackBar m_xTrackBar = new TrackBar();
		private double m_dMin, m_dMax = 1, m_dStep = 0.01, m_dValue;
		private string m_sTitle = "", m_sUnit = "", m_sFormat = "F2";
		private bool m_bUpdating;

		public event EventHandler ValueChanged;

		public RxSliderHoriz()
		{
			m_xLabel.Dock = DockStyle.Top;
			m_xTrackBar.Dock = DockStyle.Fill;
			m_xTrackBar.TickStyle = TickStyle.None;
			// Positions count steps from Min: with Min 0 and Step 0.01, position 25 gives 0.25.
			m_xTrackBar.ValueChanged += delegate { if (!m_bUpdating) Value = m_dMin + m_xTrackBar.Value * m_dStep; };
			Controls.Add(m_xTrackBar);
			Controls.Add(m_xLabel);
		}

		public double Min { get { return m_dMin; } set { m_dMin = value; UpdateCtrls(); } }
		public double Max { get { return m_dMax; } set { m_dMax = value; UpdateCtrls(); } }
		public double Step { get { return m_dStep; } set { m_dStep = value; UpdateCtrls(); } }
		public string Title { get { return m_sTitle; } set { m_sTitle = value; UpdateCtrls(); } }
		public string Unit { get { return m_sUnit; } set { m_sUnit = value; UpdateCtrls(); } }
		public string Format { get { return m_sFormat; } set { m_sFormat = value; UpdateCtrls(); } }
		public double ValueStringScale { get; set; } = 1;
		public Image Icon { get; set; }
		public bool ShowIcon { get; set; }
		public bool ShowBorder { get; set; }
		public PictureBoxSizeMode SizeMode { get; set; }
		public int ToolTipDelay { get; set; }
		public ToolTipIcon ToolTipIcon { get; set; }
		public string ToolTipSlider { get; set; }
		public string ToolTipTitle { get; set; }
		public string ToolTipValue { get; set; }
		public uint ValueChangedEventDelay { get; set; }

		public double Value
		{
			get { return m_dValue; }
			set
			{
				// The value is clamped into [Min, Max]. An unchanged result returns early, so no
				// redraw and no event.
				double dValue = Math.Max(m_dMin, Math.Min(m_dMax, value));
				if (dValue == m_dValue) return;
				m_dValue = dValue;
				UpdateCtrls();
				if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			}
		}

		private void UpdateCtrls()
		{
			m_bUpdating = true;
			// The number of positions covers the whole range and is at least 1: Min 0, Max 1 and
			// Step 0.01 give 100.
			int iSteps = Math.Max(1, (int)Math.Round((m_dMax - m_dMin) / m_dStep));
			// Maximum is set before Value, so the new position is checked against the new bound.
			m_xTrackBar.Maximum = iSteps;
			// The position is clamped into 0..iSteps, so a Value off the grid, or left outside the
			// range after Min or Max changes, still maps to a legal position.
			m_xTrackBar.Value = Math.Max(0, Math.Min(iSteps, (int)Math.Round((m_dValue - m_dMin) / m_dStep)));
			// ValueStringScale affects only the text: Value 0.25, scale 100 and format F2 show
			// "Title: 25.00 unit".
			m_xLabel.Text = String.Format("{0}: {1} {2}", m_sTitle, (m_dValue * ValueStringScale).ToString(m_sFormat), m_sUnit);
			m_bUpdating = false;
		}
	}
}
