/*
 * A WinForms panel that lets the user set up a light-field camera's main lens and export the
 * depth-path results computed by a native optics object, which it owns through a raw pointer. The
 * constructor builds the designer controls, the view control and the native object. Init must then
 * be called with a container to host the view, fill the unit list, set default lenses and compute
 * the first depth path, with m_bDisableToolEvents held true so the control handlers stay idle
 * during setup. After that, each lens-control handler pushes its value into the native object and
 * refreshes the lens controls and the metric depth path. SaveData and DataToArray emit the same
 * layout, one as a semicolon-separated file and one as row lists: a header block, the lens block,
 * the unit factors, then one row per depth sample. Dispose destroys and frees the native object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using RxOptics;

using System.Runtime.InteropServices;

namespace BraroTor
{
    public partial class RxLFCamCtrl : UserControl
    {
        //----------------------------------------------------------------------------
        // Members

        protected unsafe CRxLFCamera* m_pLFOptics;
        /// <summary>
        /// Camera description set through the Camera property; the exports read its ID, name,
        /// sensor size, pixel pitch and lenslet diameter from it.
        /// </summary>
        protected RxXmlCameraLF m_xCamera;
        /// <summary>
        /// Object shown in the property grid. Its ImageContent value selects the correlation pixel
        /// step that is passed to the native optics.
        /// </summary>
        protected RxLFCamProp m_xCamProp;
        /// <summary>
        /// Starts null and is only ever replaced by OnRxLFCamMeasureDataChanged.
        /// </summary>
        protected RxLFCamMeasureData m_xMeasureData;
        /// <summary>
        /// Re-entrancy guard: while true, the lens handlers and OnPropertyValueChanged return
        /// without touching the optics. Init sets it for its whole body, so that setting combo
        /// items and spinner values from code does not trigger recomputation. The tab-change
        /// handler does not check it.
        /// </summary>
        protected bool m_bDisableToolEvents;
        /// <summary>
        /// Hosts the plots and supplies the DP* sample arrays that both exports read; Init parents
        /// it into the caller's container.
        /// </summary>
        protected RxLFCamCtrlView m_xViewCtrl;

        /// <summary>
        /// Scale factors written into the "Unit Factor" rows of both exports; the virtual-depth
        /// factor is written as a fixed 1.00 instead.
        /// </summary>
        protected double m_dFactorMD;
        protected double m_dFactorLR;
        protected double m_dFactorFV;
        protected double m_dFactorPC;
        protected double m_dFactorDelta;

        /// <summary>
        /// Column titles for the exported sample table. FieldView and PixCnt head two-column groups
        /// whose X/Y members are the separate titles.
        /// </summary>
        protected string m_sPlotTitleX;
        protected string m_sPlotTitleVirtual;
        protected string m_sPlotTitleLatRes;
        protected string m_sPlotTitleMetricDelta;
        protected string m_sPlotTitleFieldView;
        protected string m_sPlotTitleFieldViewX;
        protected string m_sPlotTitleFieldViewY;
        protected string m_sPlotTitlePixCnt;
        protected string m_sPlotTitlePixCntX;
        protected string m_sPlotTitlePixCntY;

        /// <summary>
        /// Designer controls. The single-lens spinners are inputs, while the double-lens width and
        /// height spinners are read-only. cboxLensFixFV is read as the fixed-field-of-view flag
        /// when the focal length or focus changes.
        /// </summary>
        private System.Windows.Forms.CheckBox cboxLensFixFV;
        private System.Windows.Forms.CheckBox cboxLensRetro;
        private System.Windows.Forms.Label labLensObjHUnit;
        private System.Windows.Forms.Label labLensObjWUnit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboxLensFocusUnit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numUDLensObjHeight;
        private System.Windows.Forms.NumericUpDown numUDLensObjWidth;
        private System.Windows.Forms.NumericUpDown numUDLensFocus;
        private System.Windows.Forms.NumericUpDown numUDLensFocLen;
        private System.Windows.Forms.ToolTip toolTipCamera;
        private System.Windows.Forms.ToolTip toolTipLens;
        private System.Windows.Forms.GroupBox grpMainLens;
        private System.Windows.Forms.TabControl tabCtrlMainLens;
        private System.Windows.Forms.TabPage tabPgSingleLens;
        private System.Windows.Forms.TabPage tabPgDoubleLens;
        private System.Windows.Forms.Button butDLUpdate;
        private System.Windows.Forms.NumericUpDown numUDDLObjHeight;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown numUDDLObjWidth;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown numUDDLObjFocus;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numUDDLLensDist;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown numUDDLFocLen2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numUDDLFocLen1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.PropertyGrid propGridCamera;
        /// <summary>
        /// Designer container that owns both tooltips; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //----------------------------------------------------------------------------
        // Construction / Initialization

        public unsafe RxLFCamCtrl()
        {
            // Set only after every step succeeds; otherwise the finally block disposes the base
            // control, and the exception still propagates to the caller.
            bool bSuccess = false;
            try
            {
                // Must come first so that the designer fields exist before anything touches them.
                InitializeComponent();

                // View Control
                m_xViewCtrl = new RxLFCamCtrlView();

                // Camera properties panel
                m_xCamProp = new RxLFCamProp();

                // Optics data
                CRxLFCamera* pMem = (CRxLFCamera*)Module1.@new(4576);
                // If construct throws, the finally block deletes the raw block. On success,
                // ownership passes to m_pLFOptics, which is released in Dispose.
                bool bConstructed = false;
                CRxLFCamera* pOptics;
                try
                {
                    // construct builds the object inside the already allocated block and returns
                    // the usable pointer; a null block yields a null pointer.
                    pOptics = (pMem != null) ? pMem->construct() : null;
                    bConstructed = true;
                }
                finally
                {
                    if (!bConstructed)
                    {
                        Module1.delete(pMem);
                    }
                }
                m_pLFOptics = pOptics;

                m_bDisableToolEvents = false;
                m_xMeasureData = null;
                bSuccess = true;
            }
            finally
            {
                if (!bSuccess)
                {
                    base.Dispose(true);
                }
            }
        }

        // event for changed optics data
        public event MainLensDataModifiedHandler MainLensDataModified;

        /// <summary>
        /// Copies the delegate into a local before the null check, so that an unsubscribe between
        /// the check and the call cannot null it. Handlers receive a raw pointer argument.
        /// </summary>
        unsafe protected void raise_MainLensDataModified(void* value0)
        {
            MainLensDataModifiedHandler d = MainLensDataModified; if (d != null) d(value0);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool Init(Control xViewContainer)
        {
            // A null container leaves everything untouched, including the native lens setup, and
            // reports failure.
            if (xViewContainer == null) return false;

            // add view as a direct child of the container
            xViewContainer.Controls.Add(m_xViewCtrl);
            m_xViewCtrl.Dock = DockStyle.Fill;

            // Plot-origin changes only redraw the plot (OnPlotOriginChanged); they do not
            // recompute the depth path.
            m_xViewCtrl.PlotOriginChanged += new RxLFCamCtrlView.PlotOriginChangedHandler(OnPlotOriginChanged);

            // controls
            m_bDisableToolEvents = true;

            // Tooltip texts are attached at run time rather than in the designer.
            toolTipLens.SetToolTip(this.cboxLensRetro, "Check if the main lens is used in retro setting,\ni.e. front-to-back. In this case the object distance\nis shorter than the image distance.");
            toolTipLens.SetToolTip(this.numUDLensFocLen, "Focal length of main lens.");
            toolTipLens.SetToolTip(this.numUDLensFocus, "Distance between image sensor and\nthe plane the main lens is focused to.");
            toolTipLens.SetToolTip(this.cboxLensFocusUnit, "Select the metric unit used for the\nfocus distance and the field of view settings.");
            toolTipLens.SetToolTip(this.cboxLensFixFV, "Check to keep the field of view constant\nwhile changing the focal length and focus distance.");
            toolTipLens.SetToolTip(this.numUDLensObjWidth, "The field of view width at the farthest distance.");
            toolTipLens.SetToolTip(this.numUDLensObjHeight, "The field of view height at the farthest distance.");

            // Only changes to the ImageContent row have an effect; see OnPropertyValueChanged.
            this.propGridCamera.PropertyValueChanged += new PropertyValueChangedEventHandler(this.OnPropertyValueChanged);

            // Each key is the factor from that unit to millimetres. The handlers multiply spinner
            // values by it: for example, focus 0.44 with "m" gives 0.44 × 1000 = 440 mm.
            cboxLensFocusUnit.Items.AddRange(new object[] {
                new KeyValue(0.001, "µm"),
                new KeyValue(1.0, "mm"),
                new KeyValue(1000.0, "m"),
                new KeyValue(1000000.0, "km")
            });
            // Index 1 is the mm entry, with factor 1. Because the guard is on, the
            // SelectedIndexChanged handler does nothing here.
            cboxLensFocusUnit.SelectedIndex = 1;

            // Initial step; it is replaced when the ImageContent property changes.
            m_pLFOptics->setCorrelationPixelStep(0.3);

            //
            // default lens system (100mm focal length, 440mm focus distance)
            //
            m_pLFOptics->setSingleLens(100, 440, false);
            // The double-lens parameters are set as well, so that switching to the double-lens tab
            // has a configured system to compute.
            m_pLFOptics->setDoubleLens(20, 200, 60, 20);
            UpdateLensCtrls(true);
            // UpdateDepthPath sets the cursor on this.Parent, so the control must already be
            // parented when Init runs.
            UpdateDepthPath();

            // From here on, user edits of the lens controls drive the optics.
            m_bDisableToolEvents = false;

            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public bool SaveData(string sFilename)
        {
            // Any exception from the file or from the data arrays ends in the catch block, which
            // shows a message and returns false.
            try
            {
                // The StreamWriter(path) constructor creates the file or overwrites an existing
                // one.
                StreamWriter sw = new StreamWriter(sFilename);

                // Image content / pixel accuracy factor
                string sLine = "";
                ImageContentConverter xImageContentConverter = new ImageContentConverter();
                double dExpectedAccuracy = 0;
                // Finds ImageContent's position in ImageContentTypes and takes the same index in
                // CorrelationPixelSteps. For example, the third type gives
                // CorrelationPixelSteps[2]. An unknown value, or an index past the steps array,
                // leaves the accuracy at 0.
                int nIdx = Array.IndexOf(xImageContentConverter.ImageContentTypes, this.m_xCamProp.ImageContent);
                if (nIdx >= 0 && nIdx < xImageContentConverter.CorrelationPixelSteps.Length)
                {
                    dExpectedAccuracy = xImageContentConverter.CorrelationPixelSteps[nIdx];
                }

                // Headline
                sLine = "Dorbemex Camera Optics Data";
                sw.WriteLine(sLine);

                // Camera ID and name
                sLine = string.Format("Camera ID;;;{0}", m_xCamera.ID);
                // Each "label;;;value" line leaves columns two and three empty, so the values land
                // in the fourth column. DataToArray places them in the same column by using two
                // null cells.
                sw.WriteLine(sLine);
                sLine = string.Format("Camera Name;;;{0}", m_xCamera.Name);
                sw.WriteLine(sLine);

                // Sensor
                sLine = String.Format("Sensor Resolution;;;{0};{1}", m_xCamera.Sensor.ActiveSize.Width, m_xCamera.Sensor.ActiveSize.Height);
                sw.WriteLine(sLine);
                sLine = String.Format("Sensor Pixel Pitch;;;{0}", m_xCamera.Sensor.PixelSize.Width);
                sw.WriteLine(sLine);

                // MLA
                sLine = String.Format("MLA Lenslet Size (pixel);;;{0}", (float)(m_xCamera.MLA.LensDia / m_xCamera.Sensor.PixelSize.Width));
                // Lenslet size in pixels is the lens diameter divided by the pixel width, so both
                // must be in the same unit. For example, 0.1 / 0.005 gives 20.
                sw.WriteLine(sLine);
                sLine = String.Format("MLA Aperture f/#;;;{0}", m_pLFOptics->getMLAFNumber());
                sw.WriteLine(sLine);
                // The "F" format uses two decimals, for example 0.3 → "0.30". String.Format uses
                // the current culture, so the decimal separator can differ between machines.
                sLine = String.Format("Expected sub-pixel accuracy;;;{0:F}", dExpectedAccuracy);
                sw.WriteLine(sLine);

                // Lens setup
                sw.WriteLine("");
                // The lens block follows the native lens type, which the tab handler sets. A type
                // other than these two writes no lens block at all.
                if (m_pLFOptics->getLensType() == CRxLFCamera.ELensType.SINGLE_LENS)
                {
                    // Single-lens distances are written as the spinners display them, in the
                    // selected unit, and labelled with that unit item's text; only the focal
                    // length is fixed to mm.
                    string sUnit = ((KeyValue)(cboxLensFocusUnit.SelectedItem)).ToString();

                    sLine = String.Format("Lens Type;;;{0}", "Single Lens");
                    sw.WriteLine(sLine);

                    // The retro flag is taken from the checkbox, which UpdateLensCtrls is expected
                    // to keep in step with the native isRetro().
                    string sRetro = cboxLensRetro.Checked ? "yes" : "no";
                    sLine = String.Format("Retro Lens Setting;;;{0}", sRetro);
                    sw.WriteLine(sLine);

                    decimal dvFocLen = numUDLensFocLen.Value;
                    // F9 writes nine decimals. The decimal spinner value is converted to double
                    // first.
                    sLine = String.Format("Focal length;;;{0:F9};mm", Convert.ToDouble(dvFocLen));
                    sw.WriteLine(sLine);

                    decimal dvSensObjDist = numUDLensFocus.Value;
                    // This is not converted to mm. For example, 0.44 shown with "m" is written as
                    // 0.440000000 followed by the unit text.
                    sLine = String.Format("Sensor to object distance;;;{0:F9};{1}", Convert.ToDouble(dvSensObjDist), sUnit);
                    sw.WriteLine(sLine);

                    decimal dvObjW = numUDLensObjWidth.Value;
                    sLine = String.Format("Field of View Width;;;{0:F9};{1}", Convert.ToDouble(dvObjW), sUnit);
                    sw.WriteLine(sLine);

                    decimal dvObjH = numUDLensObjHeight.Value;
                    sLine = String.Format("Field of View Height;;;{0:F9};{1}", Convert.ToDouble(dvObjH), sUnit);
                    sw.WriteLine(sLine);

                    sw.WriteLine("");
                }
                else if (m_pLFOptics->getLensType() == CRxLFCamera.ELensType.DOUBLE_LENS)
                {
                    // Double-lens values are always in mm, matching the fixed "mm" labels on that
                    // tab.
                    sLine = String.Format("Lens Type;;;{0}", "Double Lens");
                    sw.WriteLine(sLine);

                    decimal dvF1 = numUDDLFocLen1.Value;
                    sLine = String.Format("Focal length 1;;;{0:F9};mm", Convert.ToDouble(dvF1));
                    sw.WriteLine(sLine);

                    decimal dvF2 = numUDDLFocLen2.Value;
                    sLine = String.Format("Focal length 2;;;{0:F9};mm", Convert.ToDouble(dvF2));
                    sw.WriteLine(sLine);

                    decimal dvLensDist = numUDDLLensDist.Value;
                    sLine = String.Format("Lens Separation;;;{0:F9};mm", Convert.ToDouble(dvLensDist));
                    sw.WriteLine(sLine);

                    decimal dvObjFocus = numUDDLObjFocus.Value;
                    sLine = String.Format("Object focus;;;{0:F9};mm", Convert.ToDouble(dvObjFocus));
                    sw.WriteLine(sLine);

                    decimal dvObjWidth = numUDDLObjWidth.Value;
                    sLine = String.Format("Field of View Width;;;{0:F9};mm", Convert.ToDouble(dvObjWidth));
                    sw.WriteLine(sLine);

                    decimal dvObjHeight = numUDDLObjHeight.Value;
                    sLine = String.Format("Field of View Height;;;{0:F9};mm", Convert.ToDouble(dvObjHeight));
                    sw.WriteLine(sLine);
                }

                // This blank line is written whatever the lens type, so the unit-factor block
                // always starts after a gap.
                sw.WriteLine("");

                // Unit factors
                sw.WriteLine("Unit Factor X;;;{0:F9}", m_dFactorMD);
                // This uses the WriteLine(format, arg) overload, so no separate sLine is needed.
                sw.WriteLine("Unit Factor Virtual Depth;;;{0:F9}", 1.00);
                sw.WriteLine("Unit Factor Lateral Resolution;;;{0:F9}", m_dFactorLR);
                sw.WriteLine("Unit Factor Depth Resolution;;;{0:F9}", m_dFactorDelta);
                sw.WriteLine("Unit Factor Field of View;;;{0:F9}", m_dFactorFV);
                sw.WriteLine("Unit Factor Pixel Count;;;{0:F9}", m_dFactorPC);

                sw.WriteLine("");

                // Data
                sLine = String.Format(";;;;{0};;{1};", m_sPlotTitleFieldView, m_sPlotTitlePixCnt);
                // Column layout: four empty cells, the field-of-view group title in column five,
                // one empty cell, then the pixel-count group title in column seven. Each group
                // title sits over the first of its X/Y pair in the next row.
                sw.WriteLine(sLine);

                // Column order is X, virtual, metric delta, lateral resolution, then the FoV and
                // pixel-count pairs. This is the order that every data row below must follow.
                sLine = String.Format("{0};{1};{2};{3};{4};{5};{6};{7}",
                    m_sPlotTitleX,
                    m_sPlotTitleVirtual,
                    m_sPlotTitleMetricDelta,
                    m_sPlotTitleLatRes,
                    m_sPlotTitleFieldViewX,
                    m_sPlotTitleFieldViewY,
                    m_sPlotTitlePixCntX,
                    m_sPlotTitlePixCntY);
                sw.WriteLine(sLine);

                // The arrays are fetched once from the view control. The loop is bounded by
                // DPMetric's length, so each other array must be at least that long, or the
                // resulting exception ends in the catch block.
                double[] axDPMetric = m_xViewCtrl.DPMetric;
                double[] axDPMetricDelta = m_xViewCtrl.DPMetricDelta;
                double[] axDPVirtual = m_xViewCtrl.DPVirtual;
                double[] axDPLatRes = m_xViewCtrl.DPLatRes;
                double[] axDPObjW = m_xViewCtrl.DPObjW;
                double[] axDPObjH = m_xViewCtrl.DPObjH;
                double[] axDPPixCntW = m_xViewCtrl.DPPixCntW;
                double[] axDPPixCntH = m_xViewCtrl.DPPixCntH;

                for (int i=0;i< axDPMetric.Length;i++)
                {
                    // Write a line in the file
                    sLine = String.Format("{0:F9};{1:F9};{2:F9};{3:F9};{4:F9};{5:F9};{6:F9};{7:F9}",
                        axDPMetric[i],
                        axDPVirtual[i],
                        axDPMetricDelta[i],
                        axDPLatRes[i],
                        axDPObjW[i],
                        axDPObjH[i],
                        axDPPixCntW[i],
                        axDPPixCntH[i]);
                    sw.WriteLine(sLine);
                }

                sw.Close();
            }
            catch
            {
                // The error message names the file but not the cause of the exception.
                MessageBox.Show(this, String.Format("Error saving to file '{0}'", sFilename));
                return false;
            }

            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public bool DataToArray(ref ArrayList alData)
        {
            // Builds the same rows as SaveData, each as an ArrayList of cells. The caller's
            // variable is replaced at the start, so after a failure it points to the new, partly
            // filled list.
            try
            {
                alData = new ArrayList();

                // Image content / pixel accuracy factor
                ImageContentConverter xImageContentConverter = new ImageContentConverter();
                double dExpectedAccuracy = 0;
                int nIdx = Array.IndexOf(xImageContentConverter.ImageContentTypes, this.m_xCamProp.ImageContent);
                if (nIdx >= 0 && nIdx < xImageContentConverter.CorrelationPixelSteps.Length)
                {
                    dExpectedAccuracy = xImageContentConverter.CorrelationPixelSteps[nIdx];
                }

                // A null cell stands in for each empty column that SaveData writes as ";;".
                object objText = null;

                // Headline
                object[] axRowNmbr3 = new object[] { "Dorbemex Camera Optics Data" };
                alData.Add(new ArrayList(axRowNmbr3));

                // Camera ID and name
                object[] sCamId = new object[] { "Camera ID", objText, objText, m_xCamera.ID };
                alData.Add(new ArrayList(sCamId));

                object[] sCamName = new object[] { "Camera Name", objText, objText, m_xCamera.Name };
                alData.Add(new ArrayList(sCamName));

                // Sensor
                object[] sSensorRes = new object[] { "Sensor Resolution", objText, objText, m_xCamera.Sensor.ActiveSize.Width, m_xCamera.Sensor.ActiveSize.Height };
                alData.Add(new ArrayList(sSensorRes));

                object[] sSensorPitch = new object[] { "Sensor Pixel Pitch", objText, objText, m_xCamera.Sensor.PixelSize.Width };
                alData.Add(new ArrayList(sSensorPitch));

                // MLA
                object[] sMlaLensletSize = new object[] { "MLA Lenslet Size (pixel)", objText, objText, (float)(m_xCamera.MLA.LensDia / m_xCamera.Sensor.PixelSize.Width) };
                alData.Add(new ArrayList(sMlaLensletSize));

                // The f-number is boxed as a double cell, not formatted as text.
                object[] sFfNumber = new object[] { "MLA Aperture f/#", objText, objText, m_pLFOptics->getMLAFNumber() }; 
                alData.Add(new ArrayList(sFfNumber));

                object[] sExpAccuracy = new object[] { "Expected sub-pixel accuracy", objText, objText, dExpectedAccuracy };
                alData.Add(new ArrayList(sExpAccuracy));

                // A one-cell spacer row, matching the blank line in the file.
                object[] sSpace = new object[] { " " };
                alData.Add(new ArrayList(sSpace));

                // As in SaveData, only the two known lens types add a lens block.
                if (m_pLFOptics->getLensType() == CRxLFCamera.ELensType.SINGLE_LENS)
                {
                    string sUnit = ((KeyValue)(cboxLensFocusUnit.SelectedItem)).ToString();

                    object[] sLensType = new object[] { "Lens Type", objText, objText, "Single Lens" };
                    alData.Add(new ArrayList(sLensType));

                    // Retro flag is taken from the checkbox as text "yes"/"no".
                    string sRetoado = cboxLensRetro.Checked ? "yes" : "no";
                    object[] sRetroSetting = new object[] { "Retro Lens Setting", objText, objText, sRetoado };
                    alData.Add(new ArrayList(sRetroSetting));

                    decimal dvFocLen = numUDLensFocLen.Value;
                    object[] sLensFocLen = new object[] { "Focal length", objText, objText, Convert.ToDouble(dvFocLen), "mm" };
                    alData.Add(new ArrayList(sLensFocLen));

                    decimal dvSensObjDist = numUDLensFocus.Value;
                    // The distance stays in the selected unit, with the unit text in the fifth
                    // cell.
                    object[] sSensObjDist = new object[] { "Sensor to object distance", objText, objText, Convert.ToDouble(dvSensObjDist), sUnit };
                    alData.Add(new ArrayList(sSensObjDist));

                    decimal dvObjW = numUDLensObjWidth.Value;
                    object[] sObjW = new object[] { "Field of View Width", objText, objText, Convert.ToDouble(dvObjW), sUnit };
                    alData.Add(new ArrayList(sObjW));

                    decimal dvObjH = numUDLensObjHeight.Value;
                    object[] sObjH = new object[] { "Field of View Height", objText, objText, Convert.ToDouble(dvObjH), sUnit };
                    alData.Add(new ArrayList(sObjH));

                    object[] sSpace2 = new object[] { " " };
                    alData.Add(new ArrayList(sSpace2));
                }
                else if (m_pLFOptics->getLensType() == CRxLFCamera.ELensType.DOUBLE_LENS)
                {
                    // Double lens
                    object[] sLensType = new object[] { "Lens Type", objText, objText, "Double Lens" };
                    // Every double-lens value carries "mm" in its fifth cell.
                    alData.Add(new ArrayList(sLensType));

                    // Focal length 1...Field of view width
                    decimal dvF1 = numUDDLFocLen1.Value;
                    object[] sF1 = new object[] { "Focal length 1", objText, objText, Convert.ToDouble(dvF1), "mm" };
                    alData.Add(new ArrayList(sF1));

                    decimal dvF2 = numUDDLFocLen2.Value;
                    object[] sF2 = new object[] { "Focal length 2", objText, objText, Convert.ToDouble(dvF2), "mm" };
                    alData.Add(new ArrayList(sF2));

                    decimal dvLensDist = numUDDLLensDist.Value;
                    object[] sLensDist = new object[] { "Lens Separation", objText, objText, Convert.ToDouble(dvLensDist), "mm" };
                    alData.Add(new ArrayList(sLensDist));

                    decimal dvObjFocus = numUDDLObjFocus.Value;
                    object[] sObjFocus = new object[] { "Object focus", objText, objText, Convert.ToDouble(dvObjFocus), "mm" };
                    alData.Add(new ArrayList(sObjFocus));

                    decimal dvObjWidth = numUDDLObjWidth.Value;
                    object[] sObjWidth = new object[] { "Field of View Width", objText, objText, Convert.ToDouble(dvObjWidth), "mm" };
                    alData.Add(new ArrayList(sObjWidth));

                    decimal dvObjHeight = numUDDLObjHeight.Value;
                    object[] sObjHeight = new object[] { "Field of View Height", objText, objText, Convert.ToDouble(dvObjHeight), "mm" };
                    alData.Add(new ArrayList(sObjHeight));
                }

                object[] sSpace3 = new object[] { "" };
                alData.Add(new ArrayList(sSpace3));

                // Unit factors
                object[] sUfx = new object[] { "Unit Factor X", objText, objText, m_dFactorMD };
                alData.Add(new ArrayList(sUfx));

                // The virtual-depth factor is fixed at 1.00, as in the file export.
                object[] sUfvd = new object[] { "Unit Factor Virtual Depth", objText, objText, 1.00};
                alData.Add(new ArrayList(sUfvd));

                object[] sUflr = new object[] { "Unit Factor Lateral Resolution", objText, objText, m_dFactorLR}; 
                alData.Add(new ArrayList(sUflr));

                object[] sUfdr = new object[] { "Unit Factor Depth Resolution", objText, objText, m_dFactorDelta}; 
                alData.Add(new ArrayList(sUfdr));

                object[] sUffv = new object[] { "Unit Factor Field of View", objText, objText, m_dFactorFV}; 
                alData.Add(new ArrayList(sUffv));

                object[] sUfpc = new object[] { "Unit Factor Pixel Count", objText, objText, m_dFactorPC }; 
                alData.Add(new ArrayList(sUfpc));

                object[] sSpace4 = new object[] { "" };
                alData.Add(new ArrayList(sSpace4));

                // Group titles at indices 4 and 6 sit over the FoV and pixel-count pairs, the same
                // layout as the file's ";;;;{0};;{1};" row.
                object[] sData1 = new object[] { null, null, null, null, m_sPlotTitleFieldView, null, m_sPlotTitlePixCnt };
                alData.Add(new ArrayList(sData1));

                object[] sData2 = new object[] {
                    m_sPlotTitleX,
                    m_sPlotTitleVirtual,
                    m_sPlotTitleMetricDelta,
                    m_sPlotTitleLatRes,
                    m_sPlotTitleFieldViewX,
                    m_sPlotTitleFieldViewY,
                    m_sPlotTitlePixCntX,
                    m_sPlotTitlePixCntY};
                alData.Add(new ArrayList(sData2));

                double[] axDPMetric = m_xViewCtrl.DPMetric;
                double[] axDPMetricDelta = m_xViewCtrl.DPMetricDelta;
                double[] axDPVirtual = m_xViewCtrl.DPVirtual;
                double[] axDPLatRes = m_xViewCtrl.DPLatRes;
                double[] axDPObjW = m_xViewCtrl.DPObjW;
                double[] axDPObjH = m_xViewCtrl.DPObjH;
                double[] axDPPixCntW = m_xViewCtrl.DPPixCntW;
                double[] axDPPixCntH = m_xViewCtrl.DPPixCntH;

                // One row of eight boxed doubles per depth sample, in the header's column order.
                for (int i = 0; i < axDPMetric.Length; i++)
                {
                    object[] s = new object[] { axDPMetric[i],
                                                axDPVirtual[i],
                                                axDPMetricDelta[i],
                                                axDPLatRes[i],
                                                axDPObjW[i],
                                                axDPObjH[i],
                                                axDPPixCntW[i],
                                                axDPPixCntH[i] };
                    alData.Add(new ArrayList(s));
                }
            }
            catch
            {
                object[] s = new object[0];
                // The text has no placeholder, so String.Format returns it unchanged and the empty
                // argument array is not used.
                MessageBox.Show(this, String.Format("Error exporting data.", s));
                return false;
            }

            return true;
        }

        /// <summary>
        /// The optics data is recomputed first, and then the property grid is rebound so it shows
        /// the updated values.
        /// </summary>
        public void OnCameraDataChanged()
        {
            UpdateLFOpticsData();
            UpdateGUI();
        }

        //----------------------------------------------------------------------------
        // Public properties - Parameters

        unsafe public RxXmlCameraLF Camera
        {
            get { return m_xCamera; }
            // Order matters: store the camera, give it and the native pointer to the property
            // object, then recompute and refresh.
            set { 
            m_xCamera = value;
            m_xCamProp.SetCamera(value, m_pLFOptics);
            OnCameraDataChanged();
            }
        }

        unsafe public bool AnalyzeMLAFrontSpace
        {
            // Passes straight through to the native object; setting it triggers no recomputation
            // here.
            get { return m_pLFOptics->getAnalyzeMLAFrontSpace(); }
            set { m_pLFOptics->setAnalyzeMLAFrontSpace(value); }
        }

        //----------------------------------------------------------------------------
        // Public properties - measure data

        public void OnRxLFCamMeasureDataChanged(RxLFCamMeasureData xMeasureData)
        {
            // Only keeps the reference; nothing is recomputed.
            m_xMeasureData = xMeasureData;
        }

        //----------------------------------------------------------------------------
        // Private: clean up

        protected override unsafe void Dispose(bool disposing)
        {
            // The pointer is nulled before destruct, so a repeated Dispose skips the native
            // object. base.Dispose(true) runs in the finally block even if the cleanup throws.
            if (disposing)
            {
                try
                {
                    if (m_pLFOptics != null)
                    {
                        CRxLFCamera* p = m_pLFOptics;
                        m_pLFOptics = null;
                        p->destruct();
                        Module1.delete(p);
                    }
                    if (components != null)
                    {
                        components.Dispose();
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

        //----------------------------------------------------------------------------
        // Protected: Displayed values

        // helpers
        protected string GetUnitName(double dFactor)
        {
            // Names the unit for a factor relative to mm, using its absolute value. For example,
            // 1e-6 gives "nm", 0.001 gives "microns", 1 gives "mm", 1000 gives "m" and 1e6 gives
            // "km". A value of 1e9 or more, or NaN, gives "".
            dFactor = Math.Abs(dFactor);
            if (dFactor < 0.001) return "nm";
            if (dFactor < 1) return "microns";
            if (dFactor < 1000) return "mm";
            if (dFactor < 1000000) return "m";
            if (dFactor < 1000000000) return "km";
            return "";
        }

        protected string GetUnitNameClu(double dFactor)
        {
            dFactor = Math.Abs(dFactor);
            if (dFactor < 0.001) return "nm";
            // Same thresholds as GetUnitName, but micrometres are written as the TeX-style "\mu m"
            // for plot labels.
            if (dFactor < 1) return "\\mu m";
            if (dFactor < 1000) return "mm";
            if (dFactor < 1000000) return "m";
            if (dFactor < 1000000000) return "km";
            return "";
        }

        protected string GetPixelUnitNameClu(double dFactor)
        {
            // Pairs with factors 0.001, 1, 1000 and 1e6, which give "mPx", "Px", "KPx" and "MPx".
            // A value of 1e9 or more, or NaN, gives "".
            dFactor = Math.Abs(dFactor);
            if (dFactor < 1) return "mPx";
            if (dFactor < 1000) return "Px";
            if (dFactor < 1000000) return "KPx";
            if (dFactor < 1000000000) return "MPx";
            return "";
        }

        protected double EvalUnitFactor(double dValue)
        {
            // Picks a factor relative to mm from a value's magnitude. For example, 2500 gives
            // 1000, which GetUnitName names "m", and 0.0004 gives 1e-6 ("nm"). A value of 1e9 or
            // more, or NaN, falls back to 1.
            dValue = Math.Abs(dValue);
            if (dValue < 0.001) return 0.000001;
            if (dValue < 1) return 0.001;
            if (dValue < 1000) return 1;
            if (dValue < 1000000) return 1000;
            if (dValue < 1000000000) return 1000000;
            return 1;
        }

        //----------------------------------------------------------------------------
        // Protected: Control

        protected void UpdateGUI()
        {
            // Reassigning SelectedObject makes the grid re-read m_xCamProp's values; Update only
            // forces any pending repaint.
            this.propGridCamera.SelectedObject = m_xCamProp;
            this.propGridCamera.Update();
        }

        unsafe protected void UpdateDepthPath()
        {
            // Requires a non-null Parent. This runs the full native recomputation before the
            // metric update, unlike the lens handlers, which call only UpdateMetricDepthPath.
            this.Parent.Cursor = Cursors.WaitCursor;
            m_pLFOptics->computeDepthPath();
            UpdateMetricDepthPath();
            this.Parent.Cursor = Cursors.Default;
        }

        protected void OnPlotOriginChanged()
        {
            // Only the plot is redrawn; the depth path itself is not recomputed.
            this.Parent.Cursor = Cursors.WaitCursor;
            UpdateDepthPathPlot();
            this.Parent.Cursor = Cursors.Default;
        }

        unsafe protected void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // Reacts only to the ImageContent row, and only when the guard is off.
            if (!m_bDisableToolEvents && e.ChangedItem.Label == "ImageContent")
            {
                ImageContentConverter xImageContentConverter = new ImageContentConverter();
                double dImageContent;
                int nIdx = Array.IndexOf(xImageContentConverter.ImageContentTypes, this.m_xCamProp.ImageContent);
                if (nIdx >= 0 && nIdx < xImageContentConverter.CorrelationPixelSteps.Length)
                {
                    dImageContent = xImageContentConverter.CorrelationPixelSteps[nIdx];
                }
                else
                {
                    // An unknown selection falls back to entry 1 of the types list and its step,
                    // and the grid is refreshed. Both arrays must therefore have at least two
                    // entries.
                    this.m_xCamProp.ImageContent = xImageContentConverter.ImageContentTypes[1];
                    dImageContent = xImageContentConverter.CorrelationPixelSteps[1];

                    this.propGridCamera.Update();
                }
                // The new step needs a full recomputation, so UpdateDepthPath is used rather than
                // the metric-only update.
                m_pLFOptics->setCorrelationPixelStep(dImageContent);
                UpdateDepthPath();
            }
        }

        //----------------------------------------------------------------------------
        // Private: Control

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cboxLensFixFV = new System.Windows.Forms.CheckBox();
            this.cboxLensRetro = new System.Windows.Forms.CheckBox();
            this.labLensObjHUnit = new System.Windows.Forms.Label();
            this.labLensObjWUnit = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cboxLensFocusUnit = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numUDLensObjHeight = new System.Windows.Forms.NumericUpDown();
            this.numUDLensObjWidth = new System.Windows.Forms.NumericUpDown();
            this.numUDLensFocus = new System.Windows.Forms.NumericUpDown();
            this.numUDLensFocLen = new System.Windows.Forms.NumericUpDown();
            this.toolTipCamera = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipLens = new System.Windows.Forms.ToolTip(this.components);
            this.grpMainLens = new System.Windows.Forms.GroupBox();
            this.tabCtrlMainLens = new System.Windows.Forms.TabControl();
            this.tabPgSingleLens = new System.Windows.Forms.TabPage();
            this.tabPgDoubleLens = new System.Windows.Forms.TabPage();
            this.butDLUpdate = new System.Windows.Forms.Button();
            this.numUDDLObjHeight = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.numUDDLObjWidth = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.numUDDLObjFocus = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.numUDDLLensDist = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.numUDDLFocLen2 = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.numUDDLFocLen1 = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.propGridCamera = new System.Windows.Forms.PropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.numUDLensObjHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDLensObjWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDLensFocus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDLensFocLen)).BeginInit();
            this.grpMainLens.SuspendLayout();
            this.tabCtrlMainLens.SuspendLayout();
            this.tabPgSingleLens.SuspendLayout();
            this.tabPgDoubleLens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLObjHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLObjWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLObjFocus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLLensDist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLFocLen2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLFocLen1)).BeginInit();
            this.SuspendLayout();
            // 
            // cboxLensFixFV
            // 
            this.cboxLensFixFV.AutoSize = true;
            this.cboxLensFixFV.Location = new System.Drawing.Point(7, 108);
            this.cboxLensFixFV.Margin = new System.Windows.Forms.Padding(4);
            this.cboxLensFixFV.Name = "cboxLensFixFV";
            this.cboxLensFixFV.Size = new System.Drawing.Size(123, 19);
            this.cboxLensFixFV.TabIndex = 4;
            this.cboxLensFixFV.Text = "Fixed Field of View";
            this.cboxLensFixFV.UseVisualStyleBackColor = true;
            this.cboxLensFixFV.CheckedChanged += new System.EventHandler(this.cboxLensFixFV_CheckedChanged);
            // 
            // cboxLensRetro
            // 
            this.cboxLensRetro.AutoSize = true;
            this.cboxLensRetro.Location = new System.Drawing.Point(7, 7);
            this.cboxLensRetro.Margin = new System.Windows.Forms.Padding(4);
            this.cboxLensRetro.Name = "cboxLensRetro";
            this.cboxLensRetro.Size = new System.Drawing.Size(100, 19);
            this.cboxLensRetro.TabIndex = 1;
            this.cboxLensRetro.Text = "Makro Setting";
            this.cboxLensRetro.UseVisualStyleBackColor = true;
            this.cboxLensRetro.CheckedChanged += new System.EventHandler(this.cboxLensRetro_CheckedChanged);
            // 
            // labLensObjHUnit
            // 
            this.labLensObjHUnit.AutoSize = true;
            this.labLensObjHUnit.Location = new System.Drawing.Point(186, 167);
            this.labLensObjHUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labLensObjHUnit.Name = "labLensObjHUnit";
            this.labLensObjHUnit.Size = new System.Drawing.Size(29, 15);
            this.labLensObjHUnit.TabIndex = 4;
            this.labLensObjHUnit.Text = "mm";
            // 
            // labLensObjWUnit
            // 
            this.labLensObjWUnit.AutoSize = true;
            this.labLensObjWUnit.Location = new System.Drawing.Point(186, 137);
            this.labLensObjWUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labLensObjWUnit.Name = "labLensObjWUnit";
            this.labLensObjWUnit.Size = new System.Drawing.Size(29, 15);
            this.labLensObjWUnit.TabIndex = 4;
            this.labLensObjWUnit.Text = "mm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(183, 35);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 15);
            this.label4.TabIndex = 4;
            this.label4.Text = "mm";
            // 
            // cboxLensFocusUnit
            // 
            this.cboxLensFocusUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxLensFocusUnit.FormattingEnabled = true;
            this.cboxLensFocusUnit.Location = new System.Drawing.Point(183, 65);
            this.cboxLensFocusUnit.Margin = new System.Windows.Forms.Padding(4);
            this.cboxLensFocusUnit.Name = "cboxLensFocusUnit";
            this.cboxLensFocusUnit.Size = new System.Drawing.Size(52, 23);
            this.cboxLensFocusUnit.TabIndex = 7;
            this.cboxLensFocusUnit.SelectedIndexChanged += new System.EventHandler(this.cboxLensFocusUnit_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 167);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 15);
            this.label8.TabIndex = 2;
            this.label8.Text = "FoV Height";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 137);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 15);
            this.label7.TabIndex = 2;
            this.label7.Text = "FoV Width";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 67);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Focus Dist.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 35);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Focal Len.";
            // 
            // numUDLensObjHeight
            // 
            this.numUDLensObjHeight.DecimalPlaces = 3;
            this.numUDLensObjHeight.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUDLensObjHeight.Location = new System.Drawing.Point(84, 164);
            this.numUDLensObjHeight.Margin = new System.Windows.Forms.Padding(4);
            this.numUDLensObjHeight.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUDLensObjHeight.Name = "numUDLensObjHeight";
            this.numUDLensObjHeight.Size = new System.Drawing.Size(94, 23);
            this.numUDLensObjHeight.TabIndex = 6;
            this.numUDLensObjHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUDLensObjHeight.Value = new decimal(new int[] {
            440,
            0,
            0,
            0});
            this.numUDLensObjHeight.ValueChanged += new System.EventHandler(this.numUDLensObjHeight_ValueChanged);
            // 
            // numUDLensObjWidth
            // 
            this.numUDLensObjWidth.DecimalPlaces = 3;
            this.numUDLensObjWidth.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUDLensObjWidth.Location = new System.Drawing.Point(84, 134);
            this.numUDLensObjWidth.Margin = new System.Windows.Forms.Padding(4);
            this.numUDLensObjWidth.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUDLensObjWidth.Name = "numUDLensObjWidth";
            this.numUDLensObjWidth.Size = new System.Drawing.Size(94, 23);
            this.numUDLensObjWidth.TabIndex = 5;
            this.numUDLensObjWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUDLensObjWidth.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUDLensObjWidth.ValueChanged += new System.EventHandler(this.numUDLensObjWidth_ValueChanged);
            // 
            // numUDLensFocus
            // 
            this.numUDLensFocus.DecimalPlaces = 3;
            this.numUDLensFocus.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUDLensFocus.Location = new System.Drawing.Point(81, 66);
            this.numUDLensFocus.Margin = new System.Windows.Forms.Padding(4);
            this.numUDLensFocus.Maximum = new decimal(new int[] {
            1100,
            0,
            0,
            0});
            this.numUDLensFocus.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numUDLensFocus.Name = "numUDLensFocus";
            this.numUDLensFocus.Size = new System.Drawing.Size(94, 23);
            this.numUDLensFocus.TabIndex = 3;
            this.numUDLensFocus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUDLensFocus.Value = new decimal(new int[] {
            440,
            0,
            0,
            0});
            this.numUDLensFocus.ValueChanged += new System.EventHandler(this.numUDLensFocus_ValueChanged);
            // 
            // numUDLensFocLen
            // 
            this.numUDLensFocLen.DecimalPlaces = 3;
            this.numUDLensFocLen.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUDLensFocLen.Location = new System.Drawing.Point(81, 32);
            this.numUDLensFocLen.Margin = new System.Windows.Forms.Padding(4);
            this.numUDLensFocLen.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUDLensFocLen.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numUDLensFocLen.Name = "numUDLensFocLen";
            this.numUDLensFocLen.Size = new System.Drawing.Size(94, 23);
            this.numUDLensFocLen.TabIndex = 2;
            this.numUDLensFocLen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUDLensFocLen.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUDLensFocLen.ValueChanged += new System.EventHandler(this.numUDLensFocLen_ValueChanged);
            // 
            // toolTipCamera
            // 
            this.toolTipCamera.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipCamera.ToolTipTitle = "Camera";
            // 
            // toolTipLens
            // 
            this.toolTipLens.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipLens.ToolTipTitle = "Main Lens";
            // 
            // grpMainLens
            // 
            this.grpMainLens.Controls.Add(this.tabCtrlMainLens);
            this.grpMainLens.Location = new System.Drawing.Point(4, 375);
            this.grpMainLens.Margin = new System.Windows.Forms.Padding(4);
            this.grpMainLens.Name = "grpMainLens";
            this.grpMainLens.Padding = new System.Windows.Forms.Padding(4);
            this.grpMainLens.Size = new System.Drawing.Size(272, 319);
            this.grpMainLens.TabIndex = 9;
            this.grpMainLens.TabStop = false;
            this.grpMainLens.Text = "Main Lens";
            // 
            // tabCtrlMainLens
            // 
            this.tabCtrlMainLens.Controls.Add(this.tabPgSingleLens);
            this.tabCtrlMainLens.Controls.Add(this.tabPgDoubleLens);
            this.tabCtrlMainLens.Location = new System.Drawing.Point(10, 22);
            this.tabCtrlMainLens.Margin = new System.Windows.Forms.Padding(4);
            this.tabCtrlMainLens.Name = "tabCtrlMainLens";
            this.tabCtrlMainLens.SelectedIndex = 0;
            this.tabCtrlMainLens.Size = new System.Drawing.Size(252, 289);
            this.tabCtrlMainLens.TabIndex = 0;
            this.tabCtrlMainLens.SelectedIndexChanged += new System.EventHandler(this.tabCtrlMainLens_SelectedIndexChanged);
            // 
            // tabPgSingleLens
            // 
            this.tabPgSingleLens.Controls.Add(this.cboxLensFixFV);
            this.tabPgSingleLens.Controls.Add(this.cboxLensRetro);
            this.tabPgSingleLens.Controls.Add(this.numUDLensFocLen);
            this.tabPgSingleLens.Controls.Add(this.labLensObjHUnit);
            this.tabPgSingleLens.Controls.Add(this.numUDLensFocus);
            this.tabPgSingleLens.Controls.Add(this.labLensObjWUnit);
            this.tabPgSingleLens.Controls.Add(this.numUDLensObjWidth);
            this.tabPgSingleLens.Controls.Add(this.label4);
            this.tabPgSingleLens.Controls.Add(this.numUDLensObjHeight);
            this.tabPgSingleLens.Controls.Add(this.cboxLensFocusUnit);
            this.tabPgSingleLens.Controls.Add(this.label2);
            this.tabPgSingleLens.Controls.Add(this.label8);
            this.tabPgSingleLens.Controls.Add(this.label3);
            this.tabPgSingleLens.Controls.Add(this.label7);
            this.tabPgSingleLens.Location = new System.Drawing.Point(4, 24);
            this.tabPgSingleLens.Margin = new System.Windows.Forms.Padding(4);
            this.tabPgSingleLens.Name = "tabPgSingleLens";
            this.tabPgSingleLens.Padding = new System.Windows.Forms.Padding(4);
            this.tabPgSingleLens.Size = new System.Drawing.Size(244, 261);
            this.tabPgSingleLens.TabIndex = 0;
            this.tabPgSingleLens.Text = "Single Lens";
            this.tabPgSingleLens.UseVisualStyleBackColor = true;
            // 
            // tabPgDoubleLens
            // 
            this.tabPgDoubleLens.Controls.Add(this.butDLUpdate);
            this.tabPgDoubleLens.Controls.Add(this.numUDDLObjHeight);
            this.tabPgDoubleLens.Controls.Add(this.label23);
            this.tabPgDoubleLens.Controls.Add(this.numUDDLObjWidth);
            this.tabPgDoubleLens.Controls.Add(this.label21);
            this.tabPgDoubleLens.Controls.Add(this.numUDDLObjFocus);
            this.tabPgDoubleLens.Controls.Add(this.label19);
            this.tabPgDoubleLens.Controls.Add(this.numUDDLLensDist);
            this.tabPgDoubleLens.Controls.Add(this.label22);
            this.tabPgDoubleLens.Controls.Add(this.label17);
            this.tabPgDoubleLens.Controls.Add(this.label20);
            this.tabPgDoubleLens.Controls.Add(this.numUDDLFocLen2);
            this.tabPgDoubleLens.Controls.Add(this.label18);
            this.tabPgDoubleLens.Controls.Add(this.label15);
            this.tabPgDoubleLens.Controls.Add(this.label16);
            this.tabPgDoubleLens.Controls.Add(this.numUDDLFocLen1);
            this.tabPgDoubleLens.Controls.Add(this.label14);
            this.tabPgDoubleLens.Controls.Add(this.label12);
            this.tabPgDoubleLens.Controls.Add(this.label13);
            this.tabPgDoubleLens.Location = new System.Drawing.Point(4, 22);
            this.tabPgDoubleLens.Margin = new System.Windows.Forms.Padding(4);
            this.tabPgDoubleLens.Name = "tabPgDoubleLens";
            this.tabPgDoubleLens.Padding = new System.Windows.Forms.Padding(4);
            this.tabPgDoubleLens.Size = new System.Drawing.Size(244, 263);
            this.tabPgDoubleLens.TabIndex = 1;
            this.tabPgDoubleLens.Text = "Double Lens";
            this.tabPgDoubleLens.UseVisualStyleBackColor = true;
            // 
            // butDLUpdate
            // 
            this.butDLUpdate.Location = new System.Drawing.Point(148, 226);
            this.butDLUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.butDLUpdate.Name = "butDLUpdate";
            this.butDLUpdate.Size = new System.Drawing.Size(88, 26);
            this.butDLUpdate.TabIndex = 8;
            this.butDLUpdate.Text = "Update";
            this.butDLUpdate.UseVisualStyleBackColor = true;
            this.butDLUpdate.Click += new System.EventHandler(this.butDLUpdate_Click);
            // 
            // numUDDLObjHeight
            // 
            this.numUDDLObjHeight.DecimalPlaces = 3;
            this.numUDDLObjHeight.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUDDLObjHeight.Location = new System.Drawing.Point(85, 194);
            this.numUDDLObjHeight.Margin = new System.Windows.Forms.Padding(4);
            this.numUDDLObjHeight.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUDDLObjHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numUDDLObjHeight.Name = "numUDDLObjHeight";
            this.numUDDLObjHeight.ReadOnly = true;
            this.numUDDLObjHeight.Size = new System.Drawing.Size(94, 23);
            this.numUDDLObjHeight.TabIndex = 6;
            this.numUDDLObjHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUDDLObjHeight.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(186, 195);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(29, 15);
            this.label23.TabIndex = 7;
            this.label23.Text = "mm";
            // 
            // numUDDLObjWidth
            // 
            this.numUDDLObjWidth.DecimalPlaces = 3;
            this.numUDDLObjWidth.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUDDLObjWidth.Location = new System.Drawing.Point(85, 164);
            this.numUDDLObjWidth.Margin = new System.Windows.Forms.Padding(4);
            this.numUDDLObjWidth.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUDDLObjWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numUDDLObjWidth.Name = "numUDDLObjWidth";
            this.numUDDLObjWidth.ReadOnly = true;
            this.numUDDLObjWidth.Size = new System.Drawing.Size(94, 23);
            this.numUDDLObjWidth.TabIndex = 6;
            this.numUDDLObjWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUDDLObjWidth.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(186, 165);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(29, 15);
            this.label21.TabIndex = 7;
            this.label21.Text = "mm";
            // 
            // numUDDLObjFocus
            // 
            this.numUDDLObjFocus.DecimalPlaces = 3;
            this.numUDDLObjFocus.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUDDLObjFocus.Location = new System.Drawing.Point(85, 106);
            this.numUDDLObjFocus.Margin = new System.Windows.Forms.Padding(4);
            this.numUDDLObjFocus.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUDDLObjFocus.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numUDDLObjFocus.Name = "numUDDLObjFocus";
            this.numUDDLObjFocus.Size = new System.Drawing.Size(94, 23);
            this.numUDDLObjFocus.TabIndex = 6;
            this.numUDDLObjFocus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUDDLObjFocus.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(186, 109);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(29, 15);
            this.label19.TabIndex = 7;
            this.label19.Text = "mm";
            // 
            // numUDDLLensDist
            // 
            this.numUDDLLensDist.DecimalPlaces = 3;
            this.numUDDLLensDist.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUDDLLensDist.Location = new System.Drawing.Point(85, 76);
            this.numUDDLLensDist.Margin = new System.Windows.Forms.Padding(4);
            this.numUDDLLensDist.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUDDLLensDist.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numUDDLLensDist.Name = "numUDDLLensDist";
            this.numUDDLLensDist.Size = new System.Drawing.Size(94, 23);
            this.numUDDLLensDist.TabIndex = 6;
            this.numUDDLLensDist.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUDDLLensDist.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(7, 195);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(65, 15);
            this.label22.TabIndex = 5;
            this.label22.Text = "Obj Height";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(186, 79);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(29, 15);
            this.label17.TabIndex = 7;
            this.label17.Text = "mm";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(7, 165);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(64, 15);
            this.label20.TabIndex = 5;
            this.label20.Text = "Obj. Width";
            // 
            // numUDDLFocLen2
            // 
            this.numUDDLFocLen2.DecimalPlaces = 3;
            this.numUDDLFocLen2.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUDDLFocLen2.Location = new System.Drawing.Point(85, 46);
            this.numUDDLFocLen2.Margin = new System.Windows.Forms.Padding(4);
            this.numUDDLFocLen2.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUDDLFocLen2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numUDDLFocLen2.Name = "numUDDLFocLen2";
            this.numUDDLFocLen2.Size = new System.Drawing.Size(94, 23);
            this.numUDDLFocLen2.TabIndex = 6;
            this.numUDDLFocLen2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUDDLFocLen2.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(7, 109);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(63, 15);
            this.label18.TabIndex = 5;
            this.label18.Text = "Obj. Focus";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(186, 49);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 15);
            this.label15.TabIndex = 7;
            this.label15.Text = "mm";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(7, 79);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(57, 15);
            this.label16.TabIndex = 5;
            this.label16.Text = "Lens Dist.";
            // 
            // numUDDLFocLen1
            // 
            this.numUDDLFocLen1.DecimalPlaces = 3;
            this.numUDDLFocLen1.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUDDLFocLen1.Location = new System.Drawing.Point(85, 16);
            this.numUDDLFocLen1.Margin = new System.Windows.Forms.Padding(4);
            this.numUDDLFocLen1.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUDDLFocLen1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numUDDLFocLen1.Name = "numUDDLFocLen1";
            this.numUDDLFocLen1.Size = new System.Drawing.Size(94, 23);
            this.numUDDLFocLen1.TabIndex = 6;
            this.numUDDLFocLen1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUDDLFocLen1.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(7, 49);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 15);
            this.label14.TabIndex = 5;
            this.label14.Text = "Focal 2";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(186, 19);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 15);
            this.label12.TabIndex = 7;
            this.label12.Text = "mm";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 19);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(44, 15);
            this.label13.TabIndex = 5;
            this.label13.Text = "Focal 1";
            // 
            // propGridCamera
            // 
            this.propGridCamera.Location = new System.Drawing.Point(7, 4);
            this.propGridCamera.Margin = new System.Windows.Forms.Padding(4);
            this.propGridCamera.Name = "propGridCamera";
            this.propGridCamera.Size = new System.Drawing.Size(269, 360);
            this.propGridCamera.TabIndex = 10;
            // 
            // RxLFCamCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.propGridCamera);
            this.Controls.Add(this.grpMainLens);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "RxLFCamCtrl";
            this.Size = new System.Drawing.Size(282, 706);
            ((System.ComponentModel.ISupportInitialize)(this.numUDLensObjHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDLensObjWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDLensFocus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDLensFocLen)).EndInit();
            this.grpMainLens.ResumeLayout(false);
            this.tabCtrlMainLens.ResumeLayout(false);
            this.tabPgSingleLens.ResumeLayout(false);
            this.tabPgSingleLens.PerformLayout();
            this.tabPgDoubleLens.ResumeLayout(false);
            this.tabPgDoubleLens.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLObjHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLObjWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLObjFocus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLLensDist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLFocLen2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDDLFocLen1)).EndInit();
            this.ResumeLayout(false);

        }

        //----------------------------------------------------------------------------
        // Private: measure data: Control

        unsafe private void cboxLensRetro_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_bDisableToolEvents)
            {
                // Focal length and focus are read back from the native object, not from the
                // spinners, and are re-applied with only the retro flag changed.
                double dFocLen = m_pLFOptics->getFocalLength();
                double dDistFocus = m_pLFOptics->getFocusDistance();
                bool bRetro = cboxLensRetro.Checked;

                m_pLFOptics->setSingleLens(dFocLen, dDistFocus, bRetro);

                UpdateLensCtrls(true);
                this.UpdateMetricDepthPath();
            }
        }

        unsafe private void numUDLensFocLen_ValueChanged(object sender, EventArgs e)
        {
            if (!m_bDisableToolEvents)
            {
                // Focal length is always in mm, so no unit factor is applied. The retro flag comes
                // from the native object and the fixed-FoV flag from the checkbox.
                double dFocLen = Convert.ToDouble(numUDLensFocLen.Value);
                bool bRetro = m_pLFOptics->isRetro();

                m_pLFOptics->setFocalLength(dFocLen, bRetro, cboxLensFixFV.Checked);
                UpdateLensCtrls(true);
                this.UpdateMetricDepthPath();
            }
        }

        unsafe private void numUDLensFocus_ValueChanged(object sender, EventArgs e)
        {
            if (!m_bDisableToolEvents)
            {
                // Converts the displayed distance to mm. For example, 44 with "cm" is not offered,
                // but 0.44 with "m" gives 0.44 × 1000 = 440.
                double dFactor = (double)((KeyValue)cboxLensFocusUnit.SelectedItem).Key;
                double dDist = Convert.ToDouble(numUDLensFocus.Value) * dFactor;
                bool bRetro = m_pLFOptics->isRetro();

                m_pLFOptics->setFocusDistance(dDist, bRetro, cboxLensFixFV.Checked);
                UpdateLensCtrls(true);
                this.UpdateMetricDepthPath();
            }
        }

        private void cboxLensFocusUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bDisableToolEvents)
            {
                // No optics value is changed here. The lens controls are refreshed with false
                // instead of true, and then the metric path is updated.
                UpdateLensCtrls(false);
                this.UpdateMetricDepthPath();
            }
        }

        /// <summary>
        /// The fixed-FoV state is read only when the focal length or focus changes; toggling it
        /// alone changes no optics.
        /// </summary>
        private void cboxLensFixFV_CheckedChanged(object sender, EventArgs e)
        {

        }

        unsafe private void numUDLensObjWidth_ValueChanged(object sender, EventArgs e)
        {
            if (!m_bDisableToolEvents)
            {
                double dFactor = (double)((KeyValue)cboxLensFocusUnit.SelectedItem).Key;
                // Width is scaled to mm and applied at the current native focus distance.
                double dObjW = Convert.ToDouble(numUDLensObjWidth.Value) * dFactor;
                double dDistFocus = m_pLFOptics->getFocusDistance();
                m_pLFOptics->setObjectSize(dObjW, dDistFocus);

                UpdateLensCtrls(true);
                this.UpdateMetricDepthPath();
            }
        }

        unsafe private void numUDLensObjHeight_ValueChanged(object sender, EventArgs e)
        {
            if (!m_bDisableToolEvents)
            {
                double dFactor = (double)((KeyValue)cboxLensFocusUnit.SelectedItem).Key;
                // setObjectSize takes the field's width: the height is scaled by the field's
                // width/height ratio, at the current focus distance.
                double dObjH = Convert.ToDouble(numUDLensObjHeight.Value) * dFactor;
                double dDistFocus = m_pLFOptics->getFocusDistance();
                double dW, dH;
                // Worked example: with the current field at 60 × 40 and a requested height of 20,
                // the width passed is 20 × 60 / 40 = 30.
                m_pLFOptics->getObjectSize(out dW, out dH);
                m_pLFOptics->setObjectSize(dObjH * dW / dH, dDistFocus);

                UpdateLensCtrls(true);
                this.UpdateMetricDepthPath();
            }
        }

        unsafe private void tabCtrlMainLens_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 selects the single-lens type and index 1 the double-lens type; any other
            // index leaves the type unchanged. This handler ignores m_bDisableToolEvents and
            // refreshes only the metric path.
            switch (this.tabCtrlMainLens.SelectedIndex)
            {
                case 0: m_pLFOptics->setLensType(CRxLFCamera.ELensType.SINGLE_LENS); break;
                case 1: m_pLFOptics->setLensType(CRxLFCamera.ELensType.DOUBLE_LENS); break;
            }

            UpdateMetricDepthPath();
        }
    }
}
