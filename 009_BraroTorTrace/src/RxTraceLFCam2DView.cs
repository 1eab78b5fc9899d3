/*
 * Hosts a scripted visualization view for a 2D trace of rays, surfaces, measurement surfaces and a
 * histogram, and pushes a depth-of-field band and a focus point into it. The view control is
 * created and its script loaded only in the Load handler, which also sets m_bInitOK. Until then,
 * DoDrawScene returns false without touching the view. Each redraw through OnUpdateView redraws
 * only the parts whose validity flags are false, then resends the depth-of-field rectangle and the
 * focus point.
 */
namespace BraroTor.Trace
{
	public partial class RxTraceLFCam2DView : System.Windows.Forms.UserControl
	{
		// Fields
		private bool m_bRaysValid;
		private bool m_bSurfsValid;
		private bool m_bLightSourcesValid;
		private bool m_bMeasureSurfsValid;
		private bool m_bMeasureHistValid;
		private double m_dMlaDofRight;
		private double m_dMlaDofLeft;
		private double m_dMicroLensDia;
		private System.Drawing.SizeF m_xDrawSize;
		private System.Drawing.PointF m_xLightFocusPoint;
		private int m_iHistBucketsPerPixel;
		protected bool m_bInitOK;
		protected CLUViz.Net.ViewCtrl m_xCluView;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.Panel panelClu;
		private System.ComponentModel.Container components;

		// Constructors
		public RxTraceLFCam2DView()
		{
			// Tracks whether construction finished, so the finally block can release the base
			// control if InitializeComponent or a flag setter throws.
			bool bConstructed = false;
			try
			{
				InitializeComponent();
				m_bInitOK = false;
				RaysValid = false;
				SurfsValid = false;
				LightSourcesValid = false;
				MeasureSurfsValid = false;
				MeasureHistValid = false;
				bConstructed = true;
			}
			finally
			{
				if (!bConstructed)
				{
					base.Dispose(true);
				}
			}
		}
		
		// Properties
		public bool IsValid
		{
			get { return m_bInitOK; }
		}

		/// <summary>
		/// True only when all five validity flags are set, and false if any part is still marked
		/// invalid.
		/// </summary>
		public bool IsViewValid
		{
			get
			{
				return RaysValid && SurfsValid && MeasureSurfsValid && LightSourcesValid && MeasureHistValid;
			}
		}

		public bool RaysValid
		{
			get { return m_bRaysValid; }
			set { m_bRaysValid = value; }
		}

		public bool SurfsValid
		{
			get { return m_bSurfsValid; }
			set { m_bSurfsValid = value; }
		}

		public bool LightSourcesValid
		{
			get { return m_bLightSourcesValid; }
			set { m_bLightSourcesValid = value; }
		}

		public bool MeasureSurfsValid
		{
			get { return m_bMeasureSurfsValid; }
			set { m_bMeasureSurfsValid = value; }
		}

		public bool MeasureHistValid
		{
			get { return m_bMeasureHistValid; }
			set { m_bMeasureHistValid = value; }
		}

		public double MlaDofRight
		{
			get { return m_dMlaDofRight; }
			set { m_dMlaDofRight = value; }
		}

		public double MlaDofLeft
		{
			get { return m_dMlaDofLeft; }
			set { m_dMlaDofLeft = value; }
		}

		public double MicroLensDia
		{
			get { return m_dMicroLensDia; }
			set { m_dMicroLensDia = value; }
		}

		public System.Drawing.SizeF DrawSize
		{
			get { return m_xDrawSize; }
			set { m_xDrawSize = value; }
		}

		public System.Drawing.PointF LightFocusPoint
		{
			get { return m_xLightFocusPoint; }
			set { m_xLightFocusPoint = value; }
		}

		public int HistBucketsPerPixel
		{
			get { return m_iHistBucketsPerPixel; }
			set { m_iHistBucketsPerPixel = value; }
		}
		
		// Methods
		public void OnUpdateView()
		{
			DoDrawScene();
		}

		private void DisposeComponents()
		{
			System.ComponentModel.Container xComponents = components;
			if (xComponents != null)
			{
				((System.IDisposable)xComponents).Dispose();
			}
		}

		/// <summary>
		/// Returns false and draws nothing before the Load handler has run, because m_xCluView is
		/// still unset then. Invalid parts are redrawn in a fixed order: rays, surfaces,
		/// measurement surfaces, histogram. The light-source flag is not consulted here.
		/// </summary>
		protected bool DoDrawScene()
		{
			if (!IsValid)
			{
				return false;
			}
			if (!RaysValid)
			{
				DoDrawRays();
			}
			if (!SurfsValid)
			{
				DoDrawSurfs();
			}
			if (!MeasureSurfsValid)
			{
				DoDrawMeasureSurfs();
			}
			if (!MeasureHistValid)
			{
				DoDrawMeasureHist();
			}
			DoDrawDofRange();

			m_xCluView.SetVarNumber("dX", (double)LightFocusPoint.X);
			m_xCluView.SetVarNumber("dY", (double)LightFocusPoint.Y);
			m_xCluView.ExecScript("SetFocusPoint");
			return true;
		}

		/// <summary>
		/// Copies a flat float vertex buffer into doubles and describes it as an N-by-3 tensor. For
		/// example, 9 elements give aiDim {3, 3}. Elements are fetched one at a time by index, from
		/// 0 up to the element count minus one.
		/// </summary>
		protected unsafe void GenCluVexArray(ref double[] adData, ref int[] aiDim, Dorbemex.CRxVertexList* mVexList)
		{
			int iCount = (int)global::Module1.GetElementCount((Dorbemex.CRxMemBase*)mVexList);
			aiDim = new int[2];
			adData = new double[iCount];
			aiDim[0] = iCount / 3;
			aiDim[1] = 3;
			for (int i = 0; i < iCount; i++)
			{
				float* pValue = global::Module1.GetElement(mVexList, (ulong)i);
				adData[i] = *pValue;
			}
		}

		protected void DoDrawLightSources()
		{
			LightSourcesValid = true;
		}

		/// <summary>
		/// Builds a 4-by-3 tensor of rectangle corners. The rectangle spans from MlaDofLeft to
		/// MlaDofRight horizontally and the full DrawSize height centred on zero, with a third
		/// coordinate of -2. For example, with height 10 the corners run (left,-5), (right,-5),
		/// (right,5), (left,5).
		/// </summary>
		protected void DoDrawDofRange()
		{
			double dHeight = DrawSize.Height;
			int[] aiDim = new int[2];
			aiDim[0] = 4;
			aiDim[1] = 3;
			double[] adData = new double[12];
			double dBottom = dHeight * -0.5;
			double dTop = dHeight * 0.5;
			adData[0] = MlaDofLeft;
			adData[1] = dBottom;
			adData[2] = -2.0;
			adData[3] = MlaDofRight;
			adData[4] = dBottom;
			adData[5] = -2.0;
			adData[6] = MlaDofRight;
			adData[7] = dTop;
			adData[8] = -2.0;
			adData[9] = MlaDofLeft;
			adData[10] = dTop;
			adData[11] = -2.0;
			m_xCluView.SetVarTensor("tDofData", aiDim, adData);
			m_xCluView.ExecScript("SetDofData");
		}

		private void InitializeComponent()
		{
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.panelClu = new System.Windows.Forms.Panel();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.panelClu);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(660, 528);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(660, 553);
			this.toolStripContainer1.TabIndex = 0;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// panelClu
			// 
			this.panelClu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClu.Location = new System.Drawing.Point(0, 0);
			this.panelClu.Name = "panelClu";
			this.panelClu.Size = new System.Drawing.Size(660, 528);
			this.panelClu.TabIndex = 0;
			// 
			// RxTraceLFCam2DView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStripContainer1);
			this.Name = "RxTraceLFCam2DView";
			this.Size = new System.Drawing.Size(660, 553);
			this.Load += new System.EventHandler(this.RxTraceLFCam2DView_Load);
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Creates the view inside panelClu and loads its script from the common program files
		/// folder. m_bInitOK is set only after LoadScript returns, so a throw there leaves
		/// DoDrawScene disabled.
		/// </summary>
		private void RxTraceLFCam2DView_Load(object sender, System.EventArgs e)
		{
			m_xCluView = new CLUViz.Net.ViewCtrl(panelClu);
			m_xCluView.FocusOnMouseOver = false;

			string sScriptPath = string.Concat(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFilesX86), string.Format("\\Dorbemex Shared\\Runtime {0}.{1}\\Script", 2, 10));
			sScriptPath = string.Concat(sScriptPath, "\\RayTrace\\View_TraceData_01.cbn");
			m_xCluView.LoadScript(sScriptPath);
			m_bInitOK = true;
		}

		/// <summary>
		/// When disposing, the finally block releases the base control even if disposing the
		/// component container throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

	}

}
