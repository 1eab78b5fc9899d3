/*
 * Hosts a CLUViz ViewCtrl inside a panel of a user control and feeds it depth-path data for a set
 * of graphs. Callers fill the array, range, unit and title properties and then call UpdateGraphs,
 * which copies them into named script variables and runs the script routine DepthPath_SetData. The
 * Load handler creates the view and loads the script, so UpdateGraphs and the menu handlers depend
 * on Load having run first. Two toolbar menus act as radio groups, one for graph type and one for
 * plot origin; a shared flag keeps their check changes from re-entering the handlers. A separate
 * StringConverter gives a property grid a fixed drop-down list of image-content descriptions, with
 * a parallel array of numeric steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.ComponentModel;
using System.ComponentModel.Design;

using CLUViz.Net;

namespace BraroTor
{
    /// <summary>
    /// Provides the ability to display and manipulate 
    /// Dorbemex distance relative to lens focus depth path graph displays. 
    /// </summary>
	public class RxLFCamCtrlView : UserControl
	{
        /// <summary>
        /// Takes no arguments; a subscriber reads PlotOriginX itself to learn the new origin.
        /// </summary>
        public delegate void PlotOriginChangedHandler();

        /// <summary>
        /// Raised only from OnPlotOriginChanged after the user picks an origin in the menu;
        /// assigning PlotOriginX directly does not raise it.
        /// </summary>
        public event PlotOriginChangedHandler PlotOriginChanged;

        /// <summary>
        /// Reads the event into a local before the null test, so a handler removed between the test
        /// and the call cannot leave a null delegate to invoke.
        /// </summary>
        protected void raise_PlotOriginChanged()
        {
            // Copy to a temporary variable to be thread-safe.
            PlotOriginChangedHandler PlotOriginChanged = this.PlotOriginChanged;
            if (PlotOriginChanged != null) PlotOriginChanged();
        }

        /// <summary>
        /// Plain storage with no notification; the constructor sets it to Sensor, matching the
        /// Image Sensor item that the designer code checks.
        /// </summary>
        public ELFCamPlotOriginX PlotOriginX
        {
            get { return m_ePlotOriginX; }
            set { m_ePlotOriginX = value; }
        }
        private ELFCamPlotOriginX m_ePlotOriginX;

        /// <summary>
        /// Each array setter only stores the reference; nothing reaches the view until UpdateGraphs
        /// runs.
        /// </summary>
        public double[] DPMetric
        {
            get { return m_dpMetric; }
            set { m_dpMetric = value; }
        }
        private double[] m_dpMetric;


        public double[] DPMetricDelta
        {
            get { return m_dpMetricDelta; }
            set { m_dpMetricDelta = value; }
        }
        private double[] m_dpMetricDelta;


        public double[] DPVirtual
        {
            get { return m_dpVirtual; }
            set { m_dpVirtual = value; }
        }
        private double[] m_dpVirtual;


        public double[] DPLatRes
        {
            get { return m_dpLatRes; }
            set { m_dpLatRes = value; }
        }
        private double[] m_dpLatRes;


        public double[] DPObjW
        {
            get { return m_dpObjW; }
            set { m_dpObjW = value; }
        }
        private double[] m_dpObjW;


        public double[] DPObjH
        {
            get { return m_dpObjH; }
            set { m_dpObjH = value; }
        }
        private double[] m_dpObjH;


        public double[] DPPixCntW
        {
            get { return m_dpPixCntW; }
            set { m_dpPixCntW = value; }
        }
        private double[] m_dpPixCntW;


        public double[] DPPixCntH
        {
            get { return m_dpPixCntH; }
            set { m_dpPixCntH = value; }
        }
        private double[] m_dpPixCntH;


        /// <summary>
        /// These min and max pairs are copied as script numbers by UpdateGraphs, so changing them
        /// has no visible effect until that method is called again.
        /// </summary>
        public double DPMetricMin
        {
            get { return m_dpMetricMin; }
            set { m_dpMetricMin = value; }
        }
        private double m_dpMetricMin;


        public double DPMetricMax
        {
            get { return m_dpMetricMax; }
            set { m_dpMetricMax = value; }
        }
        private double m_dpMetricMax;


        public double DPVirtualMin
        {
            get { return m_dpVirtualMin; }
            set { m_dpVirtualMin = value; }
        }
        private double m_dpVirtualMin;


        public double DPVirtualMax
        {
            get { return m_dpVirtualMax; }
            set { m_dpVirtualMax = value; }
        }
        private double m_dpVirtualMax;


        public double DPLatResMin
        {
            get { return m_dpLatResMin; }
            set { m_dpLatResMin = value; }
        }
        private double m_dpLatResMin;


        public double DPLatResMax
        {
            get { return m_dpLatResMax; }
            set { m_dpLatResMax = value; }
        }
        private double m_dpLatResMax;


        public double DPFieldViewMin
        {
            get { return m_dpFieldViewMin; }
            set { m_dpFieldViewMin = value; }
        }
        private double m_dpFieldViewMin;


        public double DPFieldViewMax
        {
            get { return m_dpFieldViewMax; }
            set { m_dpFieldViewMax = value; }
        }
        private double m_dpFieldViewMax;


        public double DPPixCntMin
        {
            get { return m_dpPixCntMin; }
            set { m_dpPixCntMin = value; }
        }
        private double m_dpPixCntMin;


        public double DPPixCntMax
        {
            get { return m_dpPixCntMax; }
            set { m_dpPixCntMax = value; }
        }
        private double m_dpPixCntMax;


        public double DPMetricDeltaMin
        {
            get { return m_dpMetricDeltaMin; }
            set { m_dpMetricDeltaMin = value; }
        }
        private double m_dpMetricDeltaMin;


        public double DPMetricDeltaMax
        {
            get { return m_dpMetricDeltaMax; }
            set { m_dpMetricDeltaMax = value; }
        }
        private double m_dpMetricDeltaMax;


        /// <summary>
        /// UnitX and TitleX are shared by every graph's x axis; UpdateGraphs writes them once for
        /// each graph.
        /// </summary>
        public string UnitX
        {
            get { return m_sUnitX; }
            set { m_sUnitX = value; }
        }
        private string m_sUnitX;
        public string UnitVirtual
        {
            get { return m_sUnitVirtual; }
            set { m_sUnitVirtual = value; }
        }
        private string m_sUnitVirtual;
        public string UnitLatRes
        {
            get { return m_sUnitLatRes; }
            set { m_sUnitLatRes = value; }
        }
        private string m_sUnitLatRes;
        public string UnitMetricDelta
        {
            get { return m_sUnitMetricDelta; }
            set { m_sUnitMetricDelta = value; }
        }
        private string m_sUnitMetricDelta;
        public string UnitFieldView
        {
            get { return m_sUnitFieldView; }
            set { m_sUnitFieldView = value; }
        }
        private string m_sUnitFieldView;
        public string UnitPixCnt
        {
            get { return m_sUnitPixCnt; }
            set { m_sUnitPixCnt = value; }
        }
        private string m_sUnitPixCnt;

        /// <summary>
        /// Titles, like units, are only stored here and are sent to the script as strings by
        /// UpdateGraphs.
        /// </summary>
        public string TitleX
        {
            get { return m_sTitleX; }
            set { m_sTitleX = value; }
        }
        private string m_sTitleX;
        public string TitleVirtual
        {
            get { return m_sTitleVirtual; }
            set { m_sTitleVirtual = value; }
        }
        private string m_sTitleVirtual;
        public string TitleLatRes
        {
            get { return m_sTitleLatRes; }
            set { m_sTitleLatRes = value; }
        }
        private string m_sTitleLatRes;
        public string TitleMetricDelta
        {
            get { return m_sTitleMetricDelta; }
            set { m_sTitleMetricDelta = value; }
        }
        private string m_sTitleMetricDelta;
        public string TitleFieldView
        {
            get { return m_sTitleFieldView; }
            set { m_sTitleFieldView = value; }
        }
        private string m_sTitleFieldView;
        public string TitlePixCnt
        {
            get { return m_sTitlePixCnt; }
            set { m_sTitlePixCnt = value; }
        }
        private string m_sTitlePixCnt;

        /// <summary>
        /// Pushes all stored data into the script and then runs DepthPath_SetData, so the routine
        /// sees every variable already set; m_xCluView must already exist, meaning Load has run.
        /// </summary>
        public void UpdateGraphs()
        {
            // DPMetric is the only array checked for null; if it is null nothing is sent and the
            // view keeps its old data.
            if (this.DPMetric == null)
            {
                return;
            }

            // Every tensor is described to the script with the same one-dimensional shape taken
            // from DPMetric, for example 200 samples give dims {200} for all eight arrays.
            int[] atDims = { this.DPMetric.Length };
            this.m_xCluView.SetVarTensor("tMetricDepthPath", atDims, this.DPMetric);
            this.m_xCluView.SetVarTensor("tMetricDelta", atDims, this.DPMetricDelta);
            this.m_xCluView.SetVarTensor("tVirtDepthPath", atDims, this.DPVirtual);
            this.m_xCluView.SetVarTensor("tLatResDepthPath", atDims, this.DPLatRes);
            this.m_xCluView.SetVarTensor("tFVWDepthPath", atDims, this.DPObjW);
            this.m_xCluView.SetVarTensor("tFVHDepthPath", atDims, this.DPObjH);
            this.m_xCluView.SetVarTensor("tPCWDepthPath", atDims, this.DPPixCntW);
            this.m_xCluView.SetVarTensor("tPCHDepthPath", atDims, this.DPPixCntH);

            // The twelve numbers are the axis ranges, written as six min and max pairs.
            this.m_xCluView.SetVarNumber("dMDMin", this.DPMetricMin);
            this.m_xCluView.SetVarNumber("dMDMax", this.DPMetricMax);
            this.m_xCluView.SetVarNumber("dVDMin", this.DPVirtualMin);
            this.m_xCluView.SetVarNumber("dVDMax", this.DPVirtualMax);
            this.m_xCluView.SetVarNumber("dLRMin", this.DPLatResMin);
            this.m_xCluView.SetVarNumber("dLRMax", this.DPLatResMax);
            this.m_xCluView.SetVarNumber("dFVMin", this.DPFieldViewMin);
            this.m_xCluView.SetVarNumber("dFVMax", this.DPFieldViewMax);
            this.m_xCluView.SetVarNumber("dPCMin", this.DPPixCntMin);
            this.m_xCluView.SetVarNumber("dPCMax", this.DPPixCntMax);
            this.m_xCluView.SetVarNumber("dMDeltaMin", this.DPMetricDeltaMin);
            this.m_xCluView.SetVarNumber("dMDeltaMax", this.DPMetricDeltaMax);

            // Each x unit variable receives the same UnitX value, while the y units come from the
            // separate per-graph properties.
            this.m_xCluView.SetVarString("sUnitX_DP", this.UnitX);
            this.m_xCluView.SetVarString("sUnitY_DP", this.UnitVirtual);
            this.m_xCluView.SetVarString("sUnitX_LR", this.UnitX);
            this.m_xCluView.SetVarString("sUnitY_LR", this.UnitLatRes);
            this.m_xCluView.SetVarString("sUnitX_Delta", this.UnitX);
            this.m_xCluView.SetVarString("sUnitY_Delta", this.UnitMetricDelta);
            this.m_xCluView.SetVarString("sUnitX_FV", this.UnitX);
            this.m_xCluView.SetVarString("sUnitY_FV", this.UnitFieldView);

            // Titles follow the same pattern as units: one shared x title and a separate y title
            // for each of the five graph kinds.
            this.m_xCluView.SetVarString("sTitleX_DP", this.TitleX);
            this.m_xCluView.SetVarString("sTitleY_DP", this.TitleVirtual);
            this.m_xCluView.SetVarString("sTitleX_LR", this.TitleX);
            this.m_xCluView.SetVarString("sTitleY_LR", this.TitleLatRes);
            this.m_xCluView.SetVarString("sTitleX_Delta", this.TitleX);
            this.m_xCluView.SetVarString("sTitleY_Delta", this.TitleMetricDelta);
            this.m_xCluView.SetVarString("sTitleX_FV", this.TitleX);
            this.m_xCluView.SetVarString("sTitleY_FV", this.TitleFieldView);
            this.m_xCluView.SetVarString("sTitleX_PC", this.TitleX);
            this.m_xCluView.SetVarString("sTitleY_PC", this.TitlePixCnt);

            // The script routine runs last, after all variables are set.
            this.m_xCluView.ExecScript("DepthPath_SetData");
        }

        /// <summary>
        /// Designer layout code. Each menu item's initial Checked state is set before its
        /// CheckedChanged handler is attached, so no handler runs during construction.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RxLFCamCtrlView));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.panelClu = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.xTSMI_Graph_MetricDepthRel = new System.Windows.Forms.ToolStripMenuItem();
            this.xTSMI_Graph_DepthRes = new System.Windows.Forms.ToolStripMenuItem();
            this.xTSMI_Graph_LatRes = new System.Windows.Forms.ToolStripMenuItem();
            this.xTSMI_Graph_FoV = new System.Windows.Forms.ToolStripMenuItem();
            this.xTSMI_Graph_EffPixCnt = new System.Windows.Forms.ToolStripMenuItem();
            this.xTSMI_Graph_ShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.xTSMI_DistType = new System.Windows.Forms.ToolStripMenuItem();
            this.xTSMI_DistType_ImageSensor = new System.Windows.Forms.ToolStripMenuItem();
            this.xTSMI_DistType_ObjectFocusPlane = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panelClu);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(600, 436);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(600, 475);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // panelClu
            // 
            this.panelClu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClu.Location = new System.Drawing.Point(0, 0);
            this.panelClu.Name = "panelClu";
            this.panelClu.Size = new System.Drawing.Size(600, 436);
            this.panelClu.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton1,
            this.toolStripDropDownButton1});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(96, 39);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xTSMI_Graph_MetricDepthRel,
            this.xTSMI_Graph_DepthRes,
            this.xTSMI_Graph_LatRes,
            this.xTSMI_Graph_FoV,
            this.xTSMI_Graph_EffPixCnt,
            this.xTSMI_Graph_ShowAll});
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(48, 36);
            this.toolStripSplitButton1.Text = "toolStripSplitButton1";
            this.toolStripSplitButton1.ToolTipText = "Select graph type";
            // 
            // xTSMI_Graph_MetricDepthRel
            // 
            this.xTSMI_Graph_MetricDepthRel.Checked = true;
            this.xTSMI_Graph_MetricDepthRel.CheckOnClick = true;
            this.xTSMI_Graph_MetricDepthRel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.xTSMI_Graph_MetricDepthRel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xTSMI_Graph_MetricDepthRel.Name = "xTSMI_Graph_MetricDepthRel";
            this.xTSMI_Graph_MetricDepthRel.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.xTSMI_Graph_MetricDepthRel.Size = new System.Drawing.Size(229, 22);
            this.xTSMI_Graph_MetricDepthRel.Tag = "0";
            this.xTSMI_Graph_MetricDepthRel.Text = "Metric Depth Relation";
            this.xTSMI_Graph_MetricDepthRel.CheckedChanged += new System.EventHandler(this.OnGraphTypeChanged);
            // 
            // xTSMI_Graph_DepthRes
            // 
            this.xTSMI_Graph_DepthRes.CheckOnClick = true;
            this.xTSMI_Graph_DepthRes.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xTSMI_Graph_DepthRes.Name = "xTSMI_Graph_DepthRes";
            this.xTSMI_Graph_DepthRes.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.xTSMI_Graph_DepthRes.Size = new System.Drawing.Size(229, 22);
            this.xTSMI_Graph_DepthRes.Tag = "1";
            this.xTSMI_Graph_DepthRes.Text = "Depth Resolution";
            this.xTSMI_Graph_DepthRes.CheckedChanged += new System.EventHandler(this.OnGraphTypeChanged);
            // 
            // xTSMI_Graph_LatRes
            // 
            this.xTSMI_Graph_LatRes.CheckOnClick = true;
            this.xTSMI_Graph_LatRes.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xTSMI_Graph_LatRes.Name = "xTSMI_Graph_LatRes";
            this.xTSMI_Graph_LatRes.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.xTSMI_Graph_LatRes.Size = new System.Drawing.Size(229, 22);
            this.xTSMI_Graph_LatRes.Tag = "2";
            this.xTSMI_Graph_LatRes.Text = "Lateral Resolution";
            this.xTSMI_Graph_LatRes.CheckedChanged += new System.EventHandler(this.OnGraphTypeChanged);
            // 
            // xTSMI_Graph_FoV
            // 
            this.xTSMI_Graph_FoV.CheckOnClick = true;
            this.xTSMI_Graph_FoV.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xTSMI_Graph_FoV.Name = "xTSMI_Graph_FoV";
            this.xTSMI_Graph_FoV.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.xTSMI_Graph_FoV.Size = new System.Drawing.Size(229, 22);
            this.xTSMI_Graph_FoV.Tag = "3";
            this.xTSMI_Graph_FoV.Text = "Field of View";
            this.xTSMI_Graph_FoV.CheckedChanged += new System.EventHandler(this.OnGraphTypeChanged);
            // 
            // xTSMI_Graph_EffPixCnt
            // 
            this.xTSMI_Graph_EffPixCnt.CheckOnClick = true;
            this.xTSMI_Graph_EffPixCnt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xTSMI_Graph_EffPixCnt.Name = "xTSMI_Graph_EffPixCnt";
            this.xTSMI_Graph_EffPixCnt.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.xTSMI_Graph_EffPixCnt.Size = new System.Drawing.Size(229, 22);
            this.xTSMI_Graph_EffPixCnt.Tag = "4";
            this.xTSMI_Graph_EffPixCnt.Text = "Effective Pixel Count";
            this.xTSMI_Graph_EffPixCnt.CheckedChanged += new System.EventHandler(this.OnGraphTypeChanged);
            // 
            // xTSMI_Graph_ShowAll
            // 
            this.xTSMI_Graph_ShowAll.CheckOnClick = true;
            this.xTSMI_Graph_ShowAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xTSMI_Graph_ShowAll.Name = "xTSMI_Graph_ShowAll";
            this.xTSMI_Graph_ShowAll.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.xTSMI_Graph_ShowAll.Size = new System.Drawing.Size(229, 22);
            this.xTSMI_Graph_ShowAll.Tag = "5";
            this.xTSMI_Graph_ShowAll.Text = "Show All";
            this.xTSMI_Graph_ShowAll.CheckedChanged += new System.EventHandler(this.OnGraphTypeChanged);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xTSMI_DistType});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(45, 36);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.ToolTipText = "Graph settings";
            // 
            // xTSMI_DistType
            // 
            this.xTSMI_DistType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xTSMI_DistType_ImageSensor,
            this.xTSMI_DistType_ObjectFocusPlane});
            this.xTSMI_DistType.Name = "xTSMI_DistType";
            this.xTSMI_DistType.Size = new System.Drawing.Size(183, 22);
            this.xTSMI_DistType.Text = "Distance relative to...";
            // 
            // xTSMI_DistType_ImageSensor
            // 
            this.xTSMI_DistType_ImageSensor.Checked = true;
            this.xTSMI_DistType_ImageSensor.CheckOnClick = true;
            this.xTSMI_DistType_ImageSensor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.xTSMI_DistType_ImageSensor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xTSMI_DistType_ImageSensor.Name = "xTSMI_DistType_ImageSensor";
            this.xTSMI_DistType_ImageSensor.Size = new System.Drawing.Size(175, 22);
            this.xTSMI_DistType_ImageSensor.Tag = "Sensor";
            this.xTSMI_DistType_ImageSensor.Text = "Image Sensor";
            this.xTSMI_DistType_ImageSensor.CheckedChanged += new System.EventHandler(this.OnPlotOriginChanged);
            // 
            // xTSMI_DistType_ObjectFocusPlane
            // 
            this.xTSMI_DistType_ObjectFocusPlane.CheckOnClick = true;
            this.xTSMI_DistType_ObjectFocusPlane.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xTSMI_DistType_ObjectFocusPlane.Name = "xTSMI_DistType_ObjectFocusPlane";
            this.xTSMI_DistType_ObjectFocusPlane.Size = new System.Drawing.Size(175, 22);
            this.xTSMI_DistType_ObjectFocusPlane.Tag = "PrincipalFocusPlane";
            this.xTSMI_DistType_ObjectFocusPlane.Text = "Object Focus Plane";
            this.xTSMI_DistType_ObjectFocusPlane.CheckedChanged += new System.EventHandler(this.OnPlotOriginChanged);
            // 
            // RxLFCamCtrlView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "RxLFCamCtrlView";
            this.Size = new System.Drawing.Size(600, 475);
            this.Load += new System.EventHandler(this.RxLFCamCtrlView_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Only used by Dispose, which disposes it when it is not null.
        /// </summary>
        private IContainer components;
		/// <summary>
		/// InitializeComponent runs first so the menu items exist. m_bEnableEventHandler becomes
		/// true only at the end, so the handlers do nothing until construction is finished.
		/// </summary>
		public RxLFCamCtrlView() : base()
		{
			this.InitializeComponent();
            this.PlotOriginX = ELFCamPlotOriginX.Sensor;

            this.m_bEnableEventHandler = true;
		}


        /// <summary>
        /// Null until the Load handler creates it; every script call in this class goes through it.
        /// </summary>
        protected CLUViz.Net.ViewCtrl m_xCluView;
        /// <summary>
        /// Cleared while OnMenuItemGroupCheckChanged changes check states itself, so the
        /// CheckedChanged events this causes return at once.
        /// </summary>
        protected bool m_bEnableEventHandler;
        /// <summary>
        /// Same order as the graph menu items, whose Tags "0" to "5" are indices into this array.
        /// </summary>
        protected KeyValue[] m_axGraphType;
        /// <summary>
        /// Order matches m_axGraphType and the items' Tag values.
        /// </summary>
        protected ToolStripMenuItem[] m_aMIGraphType;
        /// <summary>
        /// The two plot-origin items, treated as one radio group.
        /// </summary>
        protected ToolStripMenuItem[] m_aMIPlotOriginX;

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.Panel panelClu;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem xTSMI_DistType;
        private System.Windows.Forms.ToolStripMenuItem xTSMI_DistType_ImageSensor;
        private System.Windows.Forms.ToolStripMenuItem xTSMI_DistType_ObjectFocusPlane;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem xTSMI_Graph_MetricDepthRel;
        private System.Windows.Forms.ToolStripMenuItem xTSMI_Graph_DepthRes;
        private System.Windows.Forms.ToolStripMenuItem xTSMI_Graph_LatRes;
        private System.Windows.Forms.ToolStripMenuItem xTSMI_Graph_FoV;
        private System.Windows.Forms.ToolStripMenuItem xTSMI_Graph_EffPixCnt;
        private System.Windows.Forms.ToolStripMenuItem xTSMI_Graph_ShowAll;

        /// <summary>
        /// Creates the view on panelClu, loads the script, then builds the lookup arrays; the
        /// arrays must exist before the last line, because that line fires OnGraphTypeChanged.
        /// </summary>
        private void RxLFCamCtrlView_Load(object sender, EventArgs e)
        {
            this.m_xCluView = new CLUViz.Net.ViewCtrl(this.panelClu);
            this.m_xCluView.FocusOnMouseOver = false;

            // Formats 2 and 10 into the folder name, giving "Runtime 2.10", under the x86 Common
            // Program Files folder.
            string strFilePath =    Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86) +
                                    String.Format("\\Dorbemex Shared\\Runtime {0}.{1}\\Script",
                                                    2,
                                                    10);
            strFilePath += "\\LFCamLens\\View_LFCamLensData_01.cbn";
            this.m_xCluView.LoadScript(strFilePath);

            // Keys are the strings passed to the script as sPlotType; "All" is handled specially
            // by UpdatePlotType.
            this.m_axGraphType = new KeyValue[]
                {
                    new KeyValue("DepthPath",   "Metric Depth Relation"),
                    new KeyValue("DepthDelta",  "Depth Resolution"),
                    new KeyValue("LatRes",      "Lateral Resolution"),
                    new KeyValue("FoV",         "Field of View"),
                    new KeyValue("PixCnt",      "Effective Pixel Count"),
                    new KeyValue("All",          "Show All")
                };

            this.m_aMIGraphType = new ToolStripMenuItem[]
                {
                    this.xTSMI_Graph_MetricDepthRel,
                    this.xTSMI_Graph_DepthRes,
                    this.xTSMI_Graph_LatRes,
                    this.xTSMI_Graph_FoV,
                    this.xTSMI_Graph_EffPixCnt,
                    this.xTSMI_Graph_ShowAll
                };

            this.m_aMIPlotOriginX = new ToolStripMenuItem[]
                {
                    this.xTSMI_DistType_ImageSensor,
                    this.xTSMI_DistType_ObjectFocusPlane
                };

            // Show All at startup
            this.xTSMI_Graph_ShowAll.Checked = true;
        }

        /// <summary>
        /// Maps an index to its key. For example, index 2 gives "LatRes", which is written to
        /// sPlotType before Disable_ShowAll runs, and index 5 gives "All", which only runs
        /// Enable_ShowAll.
        /// </summary>
        protected void UpdatePlotType(int iIdx)
        {
            // An index outside 0 to 5 throws here, because it is used directly on the six-entry
            // array.
            string strVal = (string)(this.m_axGraphType[iIdx].Key);
            if (strVal == "All")
            {
                this.m_xCluView.ExecScript("Enable_ShowAll");
            }
            else
            {
                this.m_xCluView.SetVarString("sPlotType", strVal);
                this.m_xCluView.ExecScript("Disable_ShowAll");
            }
        }

        /// <summary>
        /// Makes aMIGrp behave like radio buttons. It returns true when xActive became the single
        /// checked item, and false when the user tried to uncheck the current item.
        /// </summary>
        protected bool OnMenuItemGroupCheckChanged(ToolStripMenuItem xActive, ToolStripMenuItem[] aMIGrp)
        {
            // Cleared first because every Checked assignment below raises CheckedChanged on that
            // item.
            this.m_bEnableEventHandler = false;
            // With CheckOnClick, clicking the checked item unchecks it; re-checking it keeps at
            // least one item in the group checked, and the false return tells the caller not to
            // update anything.
            if (!xActive.Checked)
            {
                // Don't uncheck an actively checked item
                xActive.Checked = true;
                this.m_bEnableEventHandler = true;
                return false;
            }

            // Unchecks the others one at a time; each of these raises its own CheckedChanged,
            // which the cleared flag ignores.
            for (int i = 0; i < aMIGrp.Length; i++)
            {
                ToolStripMenuItem mi = aMIGrp[i];
                if(mi !=  xActive)
                    mi.Checked = false;
            }
            // Restored on both return paths, otherwise every later menu click would be ignored.
            this.m_bEnableEventHandler = true;
            return true;
        }

        /// <summary>
        /// Shared CheckedChanged handler for all six graph-type items.
        /// </summary>
        protected void OnGraphTypeChanged(object sender, System.EventArgs e)
        {
            if (this.m_bEnableEventHandler)
            {
                ToolStripMenuItem mi = (ToolStripMenuItem)sender;
                if (OnMenuItemGroupCheckChanged(mi, this.m_aMIGraphType))
                {
                    // The item's Tag string, such as "3" for Field of View, becomes the index for
                    // UpdatePlotType.
                    int iIdx = Convert.ToInt32(mi.Tag);
                    UpdatePlotType(iIdx);
                }
            }
        }

        /// <summary>
        /// Shared handler for the two origin items; it updates PlotOriginX from the item's Tag and
        /// then notifies subscribers.
        /// </summary>
        protected void OnPlotOriginChanged(object sender, System.EventArgs e)
        {
            if (this.m_bEnableEventHandler)
            {
                ToolStripMenuItem mi = (ToolStripMenuItem)sender;
                if (OnMenuItemGroupCheckChanged(mi, this.m_aMIPlotOriginX))
                {
                    // If a Tag matched neither string, PlotOriginX would stay unchanged, but the
                    // event below would still be raised.
                    if ((string)(mi.Tag) == "Sensor")
                    {
                        this.PlotOriginX = ELFCamPlotOriginX.Sensor;
                    }
                    else if ((string)(mi.Tag) == "PrincipalFocusPlane")
                    {
                        this.PlotOriginX = ELFCamPlotOriginX.PrincipalFocusPlane;
                    }

                    // Raise Event
                    this.raise_PlotOriginChanged();
                }
            }
        }

		/// <summary>
		/// Disposes components only on an explicit Dispose; the base class is always called with
		/// the same disposing flag.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block makes base.Dispose(true) run even if disposing components
				// throws.
				try
				{
					if (this.components != null)
					{
						this.components.Dispose();
					}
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

    /// <summary>
    /// Custom ComponentModel to retreve list of strings 
    /// </summary>
    public class ImageContentConverter : StringConverter
    {
        /// <summary>
        /// The two arrays are aligned by index, so a caller can map the position of a chosen text
        /// to its step; for example, index 3 pairs the medium-structure text with 0.5.
        /// </summary>
        public ImageContentConverter()
        {
            // String array of combobox values
            this.ImageContentTypes = new string[]
            {   
                "Very fine, very good contrast structure (0.1)", 
                "Finer, good contrast structure (0.2)",
                "Fine, good contrast structure (0.3)", 
                "Medium size and contrast structure (0.5)",
                "Blurred edges (1.0)"
            };
            this.CorrelationPixelSteps = new double[]
            {   
                0.1,
                0.2,
                0.3, 
                0.5,
                1.0
            };
        }
        /// <summary>
        /// Returning true makes the property grid show a drop-down. Because
        /// GetStandardValuesExclusive is not overridden, the TypeConverter default of false still
        /// allows typed text.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Returns the current ImageContentTypes array, so a value assigned through the setter
        /// replaces the drop-down entries.
        /// </summary>
        public override TypeConverter.StandardValuesCollection
            GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(this.ImageContentTypes);
        }

        /// <summary>
        /// Supplies the drop-down entries; keep its length and order in step with
        /// CorrelationPixelSteps.
        /// </summary>
        public string[] ImageContentTypes
        {
            get { return m_aImageContentTypes; }
            set { m_aImageContentTypes = value; }
        }
        private string[] m_aImageContentTypes;

        /// <summary>
        /// The numeric values that match ImageContentTypes entry for entry.
        /// </summary>
        public double[] CorrelationPixelSteps
        {
            get { return m_aCorrelationPixelSteps; }
            set { m_aCorrelationPixelSteps = value; }
        }
        private double[] m_aCorrelationPixelSteps;

    }
    }
