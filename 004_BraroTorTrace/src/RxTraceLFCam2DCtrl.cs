/*
 * Hosts a 2D light-field camera trace panel that keeps an XML camera description alongside a
 * native CRxLFCamera object created in the constructor and destroyed in Dispose. Property setters
 * store lens type, lens offset, ray count and focus point, then clear validity flags. DoTraceScene
 * reads those flags to rebuild only the stale light source, measure plane or scene before calling
 * Module1.Trace. Slider and up-down handlers route user input through the same properties and then
 * call OnUpdateTrace. m_bDisableToolEvents stops handlers from re-entering while properties push
 * values back into the controls. FromXML and ToXML copy MLA and image sensor settings between the
 * XML objects and native structs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RxOptics;

namespace BraroTor.Trace
{
	public partial class RxTraceLFCam2DCtrl : UserControl
	{
		/// <summary>
		/// Assigning a non-null camera marks the scene stale; assigning null leaves every validity
		/// flag as it was.
		/// </summary>
		public RxXmlCameraLF Camera
		{
			get
			{
				return m_xCamera;
			}
			set
			{
				m_xCamera = value;

				if (value != null)
					m_bSceneValid = false;
			}
		}

		/// <summary>
		/// Ignored while no camera is set. The value is clamped to 0 through LensTypeCount - 1, so
		/// with 4 lens types 7 becomes 3 and -2 becomes 0.
		/// </summary>
		public int LensType
		{
			get 
			{ 
				return m_iLensType;
			}
			set
			{
				RxXmlCameraLF xCamera = m_xCamera;

				if (xCamera != null)
				{
					m_iLensType = value;

					if (value < 0)
						m_iLensType = 0;
					else if (m_iLensType >= xCamera.MLA.LensTypeCount)
						m_iLensType = m_xCamera.MLA.LensTypeCount - 1;

					m_bSceneValid = false;

					// The up-down control is one-based, so index 3 shows as 4. Events are
					// suppressed so its ValueChanged handler does not set LensType again and start
					// a second trace.
					m_bDisableToolEvents = true;
						
					numUDLensType.Value = Convert.ToDecimal(m_iLensType + 1);
						
					m_bDisableToolEvents = false;
				}
			}
		}

		public int LensOffset
		{
			get 
			{ 
				return m_iLensOffset;
			}
			set
			{
				if (m_xCamera != null)
				{ 
					// No range check here. The offset invalidates both the scene and the measure
					// plane, and the slider is updated with tool events suppressed.
					m_iLensOffset = value;

					m_bSceneValid = false;
					m_bMeasurePlaneValid = false;

					m_bDisableToolEvents = true;
						
					rxSliderLensOffset.Value = value;
						
					m_bDisableToolEvents = false;
				}
			}
		}

		public uint RaysEmitted
		{
			get 
			{ 
				return m_uRaysEmitted;
			}
			set
			{
				if (m_xCamera != null)
				{
					// Zero is raised to 1, so at least one ray is always requested. Only the light
					// source is marked stale.
					m_uRaysEmitted = (value != 0) ? value : 1;

					m_bLightSourceValid = false;
				}
			}
		}

		public PointF LightFocusPoint
		{
			get 
			{ 
				return m_xLightFocusPoint;
			}
			set
			{
				if (m_xCamera != null)
				{ 
					m_xLightFocusPoint = value;

					// The view control receives the same point so its drawing follows the light
					// source.
					m_xViewCtrl.LightFocusPoint = value;

					m_bLightSourceValid = false;
				}
			}
		}
		
		public bool IsTraceValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get 
			{ 
				// Becomes true only after DoTraceScene has run a trace; nothing shown resets it
				// afterwards.
				return m_bTraceValid;
			}
		}
		
		public bool IsViewValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get 
			{ 
				return m_xViewCtrl.IsViewValid;
			}
		}

		public event RxLFCamMeasureDataChangedHandler RxLFCamMeasureDataChanged;

		public unsafe RxTraceLFCam2DCtrl()
		{
			try
			{
				InitializeComponent();

				m_xViewCtrl = new RxTraceLFCam2DView();

				// Raw memory is allocated and CRxLFCamera_ctor runs in place on it. If the
				// constructor throws, the block is freed before rethrowing. ReleaseResources
				// mirrors this with CRxLFCamera_dtor and delete.
				CRxLFCamera* xLFOptics = (CRxLFCamera*)Module1.@new(3776u);
				try
				{
					m_pLFOptics = (xLFOptics != null) ? Module1.CRxLFCamera_ctor(xLFOptics) : null;
				}
				catch
				{
					Module1.delete(xLFOptics);
					throw;
				}

				m_bDisableToolEvents = false;

				// DoTraceScene does nothing until this becomes true.
				m_bInitOK = false;

				m_bLightSourceValid = false;
				m_bMeasurePlaneValid = false;
				m_bSceneValid = false;
				m_bTraceValid = false;

				m_xTraceData = new RxLFCamMeasureData();
			}
			catch
			{
				// Releases whatever InitializeComponent already created before the exception
				// propagates.
				base.Dispose(true);
				throw;
			}
		}

		public void OnCameraDataChanged()
		{
			// Native optics data is refreshed before the trace so the trace uses the new camera
			// values.
			UpdateLFOpticsData();

			OnUpdateTrace();
		}

		// Secundäre Helfer-Methoden.
		// --------------------------
		private unsafe void ReleaseResources()
		{
			// The trace library is finalized before the native camera it used is destroyed.
			FinalizeOTL();

			// The pointer is acquired again before deletion to pair with the CRxLFCamera_ctor call
			// in the constructor.
			CRxLFCamera* xLFOptics = m_pLFOptics;
			if (xLFOptics != null)
			{
				Module1.CRxLFCamera_dtor(xLFOptics);
				Module1.delete(xLFOptics);
			}

			if (components != null)
				components.Dispose();
		}

		protected void FinalizeOTL()
		{
			Module1.TraceFinalize();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected bool DoTraceScene()
		{ 
			// Returns false without tracing when not initialised or no camera is set. Stale parts
			// are rebuilt in a fixed order: light source, measure plane, then scene.
			if (m_bInitOK && m_xCamera != null)
			{
				if (!m_bLightSourceValid)
					UpdateLightSource();

				if (!m_bMeasurePlaneValid)
					UpdateMeasurePlane();
				
				if (!m_bSceneValid)
					UpdateScene();
				
				Module1.Trace();

				m_bTraceValid = true;
				// The view's rays and measure histogram are marked stale so they are redrawn from
				// the new trace result.
				m_xViewCtrl.RaysValid = false;
				m_xViewCtrl.MeasureHistValid = false;

				return true;
			}

			return false;
		}

		protected unsafe void FromXML(SRxMlaData* xData, RxXmlMLA xXml)
		{ 
			xData->nRefrMedium = xXml.MediumMaterial.RefIdx;
			xData->nRefrBase = xXml.BaseMaterial.RefIdx;
			xData->nRefrLens = xXml.LensMaterial.RefIdx;
			xData->fLensDia = xXml.LensDia;
			xData->fLensGap = xXml.LensGap;
			xData->fLensThick = xXml.LensThickness;
			xData->fLensBase = xXml.BaseThickness;
			xData->fSensorDist = xXml.SensorDist;
							
			// One focal length is written per lens type into consecutive doubles starting at
			// fLensSpec; with a count of 3, that field and the next two are filled. A count of 0
			// or less skips the loop.
			int iCount = xXml.LensTypeCount;
			xData->nLensTypeCount = iCount;

			int i = 0;
			if (i < iCount)
			{
				double* p = &xData->fLensSpec;
				do
				{
					*p = xXml.GetLensFocalLength(i);

					++i;
					++p;
				}
				while (i < xData->nLensTypeCount);
			}

			Module1.SetMlaData(xData, true);
		}

		protected unsafe void FromXML(SRxImageSensorData* xData, RxXmlImageSensor xXml)
		{ 
			System.Drawing.Size size = new System.Drawing.Size();
			size = xXml.ActiveSize;

			xData->nW = size.Width;
			xData->nH = size.Height;

			SizeF szSizeF = xXml.PixelSize;

			// Only the pixel width is read, and the photosensitivity factor is always set to 1.
			xData->fPixelSize = szSizeF.Width;
			xData->fPhotosenseFactor = 1;
			xData->fSubstrateThick = xXml.CGThickness;
			xData->fSensorDist = xXml.CGSensorDist;
			xData->nRefrSubstrate = xXml.CGMaterial.RefIdx;
			
			Module1.SetImageSensorData(xData, true);
		}

		protected unsafe void ToXML(RxXmlMLA xXml, SRxMlaData* xData)
		{ 
			xXml.MediumMaterial.RefIdx = (float)xData->nRefrMedium;
			xXml.BaseMaterial.RefIdx = (float)xData->nRefrBase;
			xXml.LensMaterial.RefIdx = (float)xData->nRefrLens;
			xXml.LensDia = (float)xData->fLensDia;
			xXml.LensGap = (float)xData->fLensGap;
			xXml.LensThickness = (float)xData->fLensThick;
			xXml.BaseThickness = (float)xData->fLensBase;
			xXml.SensorDist = (float)xData->fSensorDist;

			// The count is set before the loop so SetLensFocalLength receives indices within the
			// new count. Every double is narrowed to float.
			xXml.LensTypeCount = xData->nLensTypeCount;

			int i = 0;
			if (i < xData->nLensTypeCount)
			{
				double* p = &xData->fLensSpec;
				do
				{
					xXml.SetLensFocalLength(i, (float)*p);

					++i;
					++p;
				}
				while (i < xData->nLensTypeCount);
			}
		}

		protected unsafe void ToXML(RxXmlImageSensor xXml, SRxImageSensorData* xData)
		{ 
			System.Drawing.Size size = new System.Drawing.Size();
			SizeF szSizeF = new SizeF();

			size.Width = xData->nW;
			size.Height = xData->nH;

			xXml.ActiveSize = size;

			szSizeF.Width = (float)xData->fPixelSize;
			// The single pixel size fills both width and height, so a sensor read through FromXML
			// comes back with square pixels.
			szSizeF.Height = (float)xData->fPixelSize;

			xXml.PixelSize = szSizeF;

			xXml.CGThickness = (float)xData->fSubstrateThick;
			xXml.CGSensorDist = (float)xData->fSensorDist;
			xXml.CGMaterial.RefIdx = (float)xData->nRefrSubstrate;
		}

		// Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.butDoTrace = new System.Windows.Forms.Button();
			this.rxSliderFocusX = new RxNET.GUI.RxSliderHoriz();
			this.numUDLensType = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.butEvalSSR = new System.Windows.Forms.Button();
			this.progBarEval = new System.Windows.Forms.ProgressBar();
			this.rxSliderFocusY = new RxNET.GUI.RxSliderHoriz();
			this.rxSliderLensOffset = new RxNET.GUI.RxSliderHoriz();
			this.numUDPixelIntensityRatio = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numUDLensType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUDPixelIntensityRatio)).BeginInit();
			this.SuspendLayout();
			// 
			// butDoTrace
			// 
			this.butDoTrace.Location = new System.Drawing.Point(156, 151);
			this.butDoTrace.Name = "butDoTrace";
			this.butDoTrace.Size = new System.Drawing.Size(75, 23);
			this.butDoTrace.TabIndex = 0;
			this.butDoTrace.Text = "Trace";
			this.butDoTrace.UseVisualStyleBackColor = true;
			this.butDoTrace.Click += new System.EventHandler(this.butDoTrace_Click);
			// 
			// rxSliderFocusX
			// 
			this.rxSliderFocusX.AutoSize = true;
			this.rxSliderFocusX.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.rxSliderFocusX.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.rxSliderFocusX.Format = "F2";
			this.rxSliderFocusX.Icon = null;
			this.rxSliderFocusX.Location = new System.Drawing.Point(11, 26);
			this.rxSliderFocusX.Margin = new System.Windows.Forms.Padding(0);
			this.rxSliderFocusX.Max = ((double)(10));
			this.rxSliderFocusX.Min = ((double)(-10));
			this.rxSliderFocusX.Name = "rxSliderFocusX";
			this.rxSliderFocusX.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.rxSliderFocusX.ShowBorder = false;
			this.rxSliderFocusX.ShowIcon = false;
			this.rxSliderFocusX.Size = new System.Drawing.Size(232, 38);
			this.rxSliderFocusX.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.rxSliderFocusX.Step = 0.01;
			this.rxSliderFocusX.TabIndex = 1;
			this.rxSliderFocusX.Title = "Focus Point Position X";
			this.rxSliderFocusX.ToolTipDelay = 5000;
			this.rxSliderFocusX.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;
			this.rxSliderFocusX.ToolTipSlider = "";
			this.rxSliderFocusX.ToolTipTitle = "";
			this.rxSliderFocusX.ToolTipValue = "";
			this.rxSliderFocusX.Unit = "";
			this.rxSliderFocusX.Value = 0.016666666666667496;
			this.rxSliderFocusX.ValueChangedEventDelay = ((uint)(80u));
			this.rxSliderFocusX.ValueStringScale = 1;
			this.rxSliderFocusX.ValueChanged += new System.EventHandler(this.rxSliderFocusX_ValueChanged);
			// 
			// numUDLensType
			// 
			this.numUDLensType.Location = new System.Drawing.Point(182, 3);
			this.numUDLensType.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.numUDLensType.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUDLensType.Name = "numUDLensType";
			this.numUDLensType.Size = new System.Drawing.Size(49, 20);
			this.numUDLensType.TabIndex = 2;
			this.numUDLensType.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUDLensType.ValueChanged += new System.EventHandler(this.numUDLensType_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(121, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Lens Type";
			// 
			// butEvalSSR
			// 
			this.butEvalSSR.Location = new System.Drawing.Point(116, 228);
			this.butEvalSSR.Name = "butEvalSSR";
			this.butEvalSSR.Size = new System.Drawing.Size(102, 23);
			this.butEvalSSR.TabIndex = 4;
			this.butEvalSSR.Text = "Evaluate SSR";
			this.butEvalSSR.UseVisualStyleBackColor = true;
			this.butEvalSSR.Click += new System.EventHandler(this.butEvalSSR_Click);
			// 
			// progBarEval
			// 
			this.progBarEval.Enabled = false;
			this.progBarEval.Location = new System.Drawing.Point(30, 257);
			this.progBarEval.Name = "progBarEval";
			this.progBarEval.Size = new System.Drawing.Size(188, 18);
			this.progBarEval.Style = ProgressBarStyle.Continuous;
			this.progBarEval.TabIndex = 5;
			// 
			// rxSliderFocusY
			// 
			this.rxSliderFocusY.AutoSize = true;
			this.rxSliderFocusY.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.rxSliderFocusY.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.rxSliderFocusY.Format = "F2";
			this.rxSliderFocusY.Icon = null;
			this.rxSliderFocusY.Location = new System.Drawing.Point(11, 64);
			this.rxSliderFocusY.Margin = new System.Windows.Forms.Padding(0);
			this.rxSliderFocusY.Max = ((double)(5));
			this.rxSliderFocusY.Min = ((double)(-5));
			this.rxSliderFocusY.Name = "rxSliderFocusY";
			this.rxSliderFocusY.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.rxSliderFocusY.ShowBorder = false;
			this.rxSliderFocusY.ShowIcon = false;
			this.rxSliderFocusY.Size = new System.Drawing.Size(232, 38);
			this.rxSliderFocusY.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.rxSliderFocusY.Step = 0.01;
			this.rxSliderFocusY.TabIndex = 6;
			this.rxSliderFocusY.Title = "Focus Point Position Y";
			this.rxSliderFocusY.ToolTipDelay = 5000;
			this.rxSliderFocusY.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;
			this.rxSliderFocusY.ToolTipSlider = "";
			this.rxSliderFocusY.ToolTipTitle = "";
			this.rxSliderFocusY.ToolTipValue = "";
			this.rxSliderFocusY.Unit = "";
			this.rxSliderFocusY.Value = ((double)(0));
			this.rxSliderFocusY.ValueChangedEventDelay = ((uint)(80u));
			this.rxSliderFocusY.ValueStringScale = 1;
			this.rxSliderFocusY.ValueChanged += new System.EventHandler(this.rxSliderFocusY_ValueChanged);
			// 
			// rxSliderLensOffset
			// 
			this.rxSliderLensOffset.AutoSize = true;
			this.rxSliderLensOffset.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.rxSliderLensOffset.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.rxSliderLensOffset.Format = "F0";
			this.rxSliderLensOffset.Icon = null;
			this.rxSliderLensOffset.Location = new System.Drawing.Point(11, 102);
			this.rxSliderLensOffset.Margin = new System.Windows.Forms.Padding(0);
			this.rxSliderLensOffset.Max = ((double)(5));
			this.rxSliderLensOffset.Min = ((double)(-5));
			this.rxSliderLensOffset.Name = "rxSliderLensOffset";
			this.rxSliderLensOffset.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.rxSliderLensOffset.ShowBorder = false;
			this.rxSliderLensOffset.ShowIcon = false;
			this.rxSliderLensOffset.Size = new System.Drawing.Size(220, 38);
			this.rxSliderLensOffset.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.rxSliderLensOffset.Step = ((double)(1));
			this.rxSliderLensOffset.TabIndex = 6;
			this.rxSliderLensOffset.Title = "Lens Offset";
			this.rxSliderLensOffset.ToolTipDelay = 5000;
			this.rxSliderLensOffset.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;
			this.rxSliderLensOffset.ToolTipSlider = "";
			this.rxSliderLensOffset.ToolTipTitle = "";
			this.rxSliderLensOffset.ToolTipValue = "";
			this.rxSliderLensOffset.Unit = "";
			this.rxSliderLensOffset.Value = ((double)(0));
			this.rxSliderLensOffset.ValueChangedEventDelay = ((uint)(80u));
			this.rxSliderLensOffset.ValueStringScale = 1;
			this.rxSliderLensOffset.ValueChanged += new System.EventHandler(this.rxSliderLensOffset_ValueChanged);
			// 
			// numUDPixelIntensityRatio
			// 
			this.numUDPixelIntensityRatio.Location = new System.Drawing.Point(30, 231);
			this.numUDPixelIntensityRatio.Name = "numUDPixelIntensityRatio";
			this.numUDPixelIntensityRatio.Size = new System.Drawing.Size(47, 20);
			this.numUDPixelIntensityRatio.TabIndex = 7;
			this.numUDPixelIntensityRatio.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(83, 231);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(21, 17);
			this.label2.TabIndex = 8;
			this.label2.Text = "%";
			// 
			// RxTraceLFCam2DCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numUDPixelIntensityRatio);
			this.Controls.Add(this.rxSliderLensOffset);
			this.Controls.Add(this.rxSliderFocusY);
			this.Controls.Add(this.progBarEval);
			this.Controls.Add(this.butEvalSSR);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numUDLensType);
			this.Controls.Add(this.rxSliderFocusX);
			this.Controls.Add(this.butDoTrace);
			this.Name = "RxTraceLFCam2DCtrl";
			this.Size = new System.Drawing.Size(240, 470);
			((System.ComponentModel.ISupportInitialize)(this.numUDLensType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUDPixelIntensityRatio)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void butDoTrace_Click(object sender, EventArgs e)
		{
			// Retraces directly, without checking m_bDisableToolEvents.
			OnUpdateTrace();
		}

		private void rxSliderFocusX_ValueChanged(object sender, EventArgs e)
		{
			if (!m_bDisableToolEvents)
			{ 
				// Both sliders are read so that changing X keeps the current Y, and the reverse.
				PointF value = new PointF((float)rxSliderFocusX.Value, (float)rxSliderFocusY.Value);
				LightFocusPoint = value;
					
				OnUpdateTrace();
			}
		}

		private void numUDLensType_ValueChanged(object sender, EventArgs e)
		{
			if (!m_bDisableToolEvents)
			{ 
				decimal value = numUDLensType.Value;
				// Converts the one-based up-down value to the zero-based index, so 1 becomes 0.
				LensType = Convert.ToInt32(value) - 1;

				OnUpdateTrace();
			}
		}

		private unsafe void butEvalSSR_Click(object sender, EventArgs e)
		{
			if (!m_bDisableToolEvents)
			{
				double fBaseSizeY = Module1.abn(m_pLFOptics);
				double fMeasurePlanePosX = Module1.abm(m_pLFOptics);

				// The range is centred on the abn result with a half-width of six times the abm
				// result, then widened to whole numbers. With 0.2 and 0.1 the bounds are about
				// -0.4 and 0.8, which round out to -1 and 1.
				double fBaseSizeX = fMeasurePlanePosX * 6;
				double fMin = fBaseSizeY - fBaseSizeX;
				double fMinX = Math.Floor(fMin);
				double fMax = fBaseSizeX + fBaseSizeY;
				double fMaxY = Module1.ceil(fMax);

				// A floored minimum of exactly -1 switches to tenths, giving -0.4 and 0.8 in the
				// example. The step is range / 200, here 1.2 / 200 = 0.006.
				if (fMinX == -1)
				{ 
					fMinX = Math.Floor(fMin * 10) / 10;
					fMaxY = Module1.ceil(fMax * 10) / 10;
				}

				// Converts percent to a fraction, so 100 becomes 1.0.
				double fPixelIntensityRatio = Convert.ToDouble(numUDPixelIntensityRatio.Value) / 100;

				DoEvalSSR(fMinX, fMaxY, (fMaxY - fMinX) / 200, fPixelIntensityRatio);
			}
		}

		private void rxSliderFocusY_ValueChanged(object sender, EventArgs e)
		{
			if (!m_bDisableToolEvents)
			{ 
				// Same pairing as the X handler, so the focus point always holds both current
				// slider values.
				PointF value = new PointF((float)rxSliderFocusX.Value, (float)rxSliderFocusY.Value);
				LightFocusPoint = value;
					
				OnUpdateTrace();
			}
		}

		private void rxSliderLensOffset_ValueChanged(object sender, EventArgs e)
		{
			if (!m_bDisableToolEvents)
			{ 
				// Slider values are truncated to int before they are stored as the offset.
				LensOffset = (int)rxSliderLensOffset.Value;
			
				OnUpdateTrace();
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			if (bDisposing)
			{
				try
				{
					// The finally block makes base disposal run even if releasing the native
					// object throws. The finalizer path does not free the native camera.
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		protected void raise_RxLFCamMeasureDataChanged(RxLFCamMeasureData value0)
		{
			// Copying the delegate to a local keeps it from turning null between the check and the
			// call.
			RxLFCamMeasureDataChangedHandler eventHandler = RxLFCamMeasureDataChanged;

			if (eventHandler != null)
				eventHandler(value0);	
		}

		/// <summary>
		/// Set while setters push values into controls, so the controls' ValueChanged handlers
		/// return early.
		/// </summary>
		protected bool m_bDisableToolEvents;

		protected unsafe CRxLFCamera* m_pLFOptics;
		protected RxXmlCameraLF m_xCamera;

		protected RxTraceLFCam2DView m_xViewCtrl;

		// Intern.
		protected bool m_bInitOK;
		protected bool m_bEnableCtrlEventHandler;

		/// <summary>
		/// Dirty flags read by DoTraceScene; setters clear them, and DoTraceScene triggers the
		/// matching Update call for each cleared one.
		/// </summary>
		protected bool m_bLightSourceValid;
		protected bool m_bMeasurePlaneValid;
		protected bool m_bSceneValid;
		protected bool m_bTraceValid;

		protected bool m_bMeasureSurfViewValid;
		protected bool m_bLightSourceViewValid;
		protected bool m_bSurfViewValid;

		/// <summary>
		/// Zero-based lens type index, shown one-based in numUDLensType.
		/// </summary>
		protected int m_iLensType;
		protected int m_iLensOffset;
		
		protected double m_fBaseSizeX;
		protected double m_fBaseSizeY;
		
		protected double m_fMeasurePlanePosX;
		protected uint m_uMeasureSuperSampleCnt;

		protected double m_fLightPosX;
		protected double m_fAperturePosX;

		protected PointF m_xLightFocusPoint;

		protected uint m_uRaysEmitted;

		/// <summary>
		/// Created in the constructor.
		/// </summary>
		protected RxLFCamMeasureData m_xTraceData;

		private System.Windows.Forms.Button butDoTrace;
		private RxNET.GUI.RxSliderHoriz rxSliderFocusX;
		private System.Windows.Forms.NumericUpDown numUDLensType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button butEvalSSR;
		private System.Windows.Forms.ProgressBar progBarEval;
		private RxNET.GUI.RxSliderHoriz rxSliderFocusY;
		private RxNET.GUI.RxSliderHoriz rxSliderLensOffset;
		private System.Windows.Forms.NumericUpDown numUDPixelIntensityRatio;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components;
	}
}
