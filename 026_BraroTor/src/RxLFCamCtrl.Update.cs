/*
 * Reads and writes the lens settings and depth-path plots of the light-field camera control
 * through the native optics object behind m_pLFOptics. UpdateLFOpticsData copies the camera's
 * microlens-array and image-sensor settings into that object, then refreshes the lens boxes with a
 * freshly chosen focus unit and the depth path. butDLUpdate_Click writes the double-lens boxes
 * back, then refreshes the boxes and the metric curves. UpdateMetricDepthPath scales each curve by
 * its own unit factor and hands it to m_xViewCtrl, then calls UpdateDepthPathPlot for the distance
 * axis. UpdateDepthPathPlot does nothing until DPVirtual has been filled at least once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RxOptics;

namespace BraroTor
{
    /// <summary>
    /// Sensor plots the raw distance column; PrincipalFocusPlane shifts every distance by the
    /// origin that mapVirtualDepth(1, ...) returns.
    /// </summary>
    public enum ELFCamPlotOriginX { Sensor, PrincipalFocusPlane }

    /// <summary>
    /// Raised with the optics pointer at the end of UpdateMetricDepthPath.
    /// </summary>
    public unsafe delegate void MainLensDataModifiedHandler(void* pLFOptics);

    public partial class RxLFCamCtrl
    {
        /// <summary>
        /// NumericUpDown.Value throws outside Minimum..Maximum, so the value is clamped first. For
        /// example, with Maximum 100, a value of 250 shows as 100. The decimal cast still throws
        /// for NaN or for values beyond the decimal range.
        /// </summary>
        static void SetNumUD(NumericUpDown xNumUD, double dValue)
        {
            xNumUD.Value = Math.Min(xNumUD.Maximum, Math.Max(xNumUD.Minimum, (decimal)dValue));
        }

        // Shows the optics in the lens boxes; bAutoUnit picks the unit that fits the focus distance.
        unsafe protected void UpdateLensCtrls(bool bAutoUnit)
        {
            // The caller's value is saved and restored at the end rather than cleared, so a call
            // made while events are already disabled leaves them disabled.
            bool bDisabled = m_bDisableToolEvents;
            m_bDisableToolEvents = true;

            double dDist = m_pLFOptics->getFocusDistance();
            if (bAutoUnit)
            {
                // Takes the last entry whose factor is at most the distance, so the result depends
                // on the items being in ascending order. With factors 1, 10 and 1000 and a
                // distance of 250, index 1 is chosen. If no factor fits, index 0 is chosen.
                int iIdx = 0;
                for (int i = 0; i < cboxLensFocusUnit.Items.Count; i++)
                    if ((double)((KeyValue)cboxLensFocusUnit.Items[i]).Key <= dDist) iIdx = i;
                cboxLensFocusUnit.SelectedIndex = iIdx;
            }
            // The focus distance and the single-lens object sizes are divided by this factor; the
            // double-lens boxes below are not.
            double dFactor = (double)((KeyValue)cboxLensFocusUnit.SelectedItem).Key;
            string sUnit = cboxLensFocusUnit.SelectedItem.ToString();

            CRxLFCamera.ELensType eType = m_pLFOptics->getLensType();
            double dObjW, dObjH;
            // The object size is read once under each lens type, so the type is switched before
            // each read and the caller's type is put back after the double-lens values.
            m_pLFOptics->setLensType(CRxLFCamera.ELensType.SINGLE_LENS);
            m_pLFOptics->getObjectSize(out dObjW, out dObjH);
            cboxLensRetro.Checked = m_pLFOptics->isRetro();
            SetNumUD(numUDLensFocLen, m_pLFOptics->getFocalLength());
            SetNumUD(numUDLensFocus, dDist / dFactor);
            SetNumUD(numUDLensObjWidth, dObjW / dFactor);
            SetNumUD(numUDLensObjHeight, dObjH / dFactor);
            labLensObjWUnit.Text = sUnit;
            labLensObjHUnit.Text = sUnit;

            double dF1, dF2, dLensDist, dObjFocus;
            m_pLFOptics->setLensType(CRxLFCamera.ELensType.DOUBLE_LENS);
            m_pLFOptics->getDoubleLens(out dF1, out dF2, out dLensDist, out dObjFocus);
            m_pLFOptics->getObjectSize(out dObjW, out dObjH);
            // Restoring eType keeps the lens type the optics had before this display-only refresh.
            m_pLFOptics->setLensType(eType);
            SetNumUD(numUDDLFocLen1, dF1);
            SetNumUD(numUDDLFocLen2, dF2);
            SetNumUD(numUDDLLensDist, dLensDist);
            SetNumUD(numUDDLObjFocus, dObjFocus);
            SetNumUD(numUDDLObjWidth, dObjW);
            SetNumUD(numUDDLObjHeight, dObjH);

            m_bDisableToolEvents = bDisabled;
        }

        /// <summary>
        /// Divides one column by dFactor into a new array and only widens dMin/dMax. Callers reset
        /// the pair before each curve, or pass it twice to give width and height one range. For
        /// example, values 2 and 4 with factor 2 give 1 and 2, and a range of 1..2.
        /// </summary>
        static double[] Scale(List<double[]> aRows, int iCol, double dFactor, ref double dMin, ref double dMax)
        {
            double[] adVal = new double[aRows.Count];
            for (int i = 0; i < adVal.Length; i++)
            {
                adVal[i] = aRows[i][iCol] / dFactor;
                dMin = Math.Min(dMin, adVal[i]);
                dMax = Math.Max(dMax, adVal[i]);
            }
            return adVal;
        }

        /// <summary>
        /// Returns 0 for an empty list, which is what EvalUnitFactor then receives.
        /// </summary>
        static double MaxAbs(List<double[]> aRows, int iCol)
        {
            double dMax = 0;
            foreach (double[] adRow in aRows) dMax = Math.Max(dMax, Math.Abs(adRow[iCol]));
            return dMax;
        }

        // Maps the virtual depth path through the main lens to the metric curves of the view.
        unsafe protected void UpdateMetricDepthPath()
        {
            // Each valid point yields eight values. Column 1 is virtual depth, 2 depth resolution,
            // 3 lateral resolution, 4 and 5 field-of-view width and height, and 6 and 7
            // pixel-count width and height. Points for which getDepthPathPoint returns false are
            // skipped.
            List<double[]> aRows = new List<double[]>();
            double* pdVal = stackalloc double[8];
            for (int i = 0; i < m_pLFOptics->getDepthPathCount(); i++)
                if (m_pLFOptics->getDepthPathPoint(i, pdVal))
                {
                    double[] adRow = new double[8];
                    for (int j = 0; j < 8; j++) adRow[j] = pdVal[j];
                    aRows.Add(adRow);
                }
            // With no valid point, the previous curves, factors and titles stay as they were, and
            // the event is not raised.
            if (aRows.Count == 0) return;

            m_dFactorDelta = EvalUnitFactor(MaxAbs(aRows, 2));
            m_dFactorLR = EvalUnitFactor(MaxAbs(aRows, 3));
            // Width and height share one factor, taken from the larger of the two maxima, so both
            // curves use the same unit.
            m_dFactorFV = EvalUnitFactor(Math.Max(MaxAbs(aRows, 4), MaxAbs(aRows, 5)));
            m_dFactorPC = EvalUnitFactor(Math.Max(MaxAbs(aRows, 6), MaxAbs(aRows, 7)));

            double dMin = double.MaxValue, dMax = double.MinValue;
            // Virtual depth is unscaled (factor 1) and has no unit.
            m_xViewCtrl.DPVirtual = Scale(aRows, 1, 1, ref dMin, ref dMax);
            m_xViewCtrl.DPVirtualMin = dMin; m_xViewCtrl.DPVirtualMax = dMax;
            dMin = double.MaxValue; dMax = double.MinValue;
            m_xViewCtrl.DPMetricDelta = Scale(aRows, 2, m_dFactorDelta, ref dMin, ref dMax);
            m_xViewCtrl.DPMetricDeltaMin = dMin; m_xViewCtrl.DPMetricDeltaMax = dMax;
            dMin = double.MaxValue; dMax = double.MinValue;
            m_xViewCtrl.DPLatRes = Scale(aRows, 3, m_dFactorLR, ref dMin, ref dMax);
            m_xViewCtrl.DPLatResMin = dMin; m_xViewCtrl.DPLatResMax = dMax;
            dMin = double.MaxValue; dMax = double.MinValue;
            m_xViewCtrl.DPObjW = Scale(aRows, 4, m_dFactorFV, ref dMin, ref dMax);
            m_xViewCtrl.DPObjH = Scale(aRows, 5, m_dFactorFV, ref dMin, ref dMax);
            m_xViewCtrl.DPFieldViewMin = dMin; m_xViewCtrl.DPFieldViewMax = dMax;
            dMin = double.MaxValue; dMax = double.MinValue;
            m_xViewCtrl.DPPixCntW = Scale(aRows, 6, m_dFactorPC, ref dMin, ref dMax);
            m_xViewCtrl.DPPixCntH = Scale(aRows, 7, m_dFactorPC, ref dMin, ref dMax);
            m_xViewCtrl.DPPixCntMin = dMin; m_xViewCtrl.DPPixCntMax = dMax;

            // The view gets bare titles and separate unit strings, while the m_sPlotTitle fields
            // carry the unit in brackets.
            m_xViewCtrl.UnitVirtual = "";
            m_xViewCtrl.UnitMetricDelta = GetUnitNameClu(m_dFactorDelta);
            m_xViewCtrl.UnitLatRes = GetUnitNameClu(m_dFactorLR);
            m_xViewCtrl.UnitFieldView = GetUnitNameClu(m_dFactorFV);
            m_xViewCtrl.UnitPixCnt = GetPixelUnitNameClu(m_dFactorPC);

            m_sPlotTitleVirtual = "Virtual Depth";
            m_sPlotTitleMetricDelta = String.Format("Depth Resolution [{0}]", GetUnitName(m_dFactorDelta));
            m_sPlotTitleLatRes = String.Format("Lateral Resolution [{0}]", GetUnitName(m_dFactorLR));
            m_sPlotTitleFieldView = String.Format("Field of View [{0}]", GetUnitName(m_dFactorFV));
            m_sPlotTitleFieldViewX = "Width";
            m_sPlotTitleFieldViewY = "Height";
            m_sPlotTitlePixCnt = String.Format("Effective Pixel Count [{0}]", GetPixelUnitNameClu(m_dFactorPC));
            m_sPlotTitlePixCntX = "Width";
            m_sPlotTitlePixCntY = "Height";
            m_xViewCtrl.TitleVirtual = m_sPlotTitleVirtual;
            m_xViewCtrl.TitleMetricDelta = "Depth Resolution";
            m_xViewCtrl.TitleLatRes = "Lateral Resolution";
            m_xViewCtrl.TitleFieldView = "Field of View";
            m_xViewCtrl.TitlePixCnt = "Effective Pixel Count";

            // The metric curves are set first, then the distance axis is rebuilt and redrawn, and
            // then listeners are notified.
            UpdateDepthPathPlot();
            raise_MainLensDataModified(m_pLFOptics);
        }

        // The distance axis, measured from the sensor or from the object focus plane.
        unsafe protected void UpdateDepthPathPlot()
        {
            if (m_xViewCtrl.DPVirtual == null) return;
            // dOrigin stays 0 for the Sensor origin; dMag is not used.
            double dOrigin = 0, dMag;
            if (m_xViewCtrl.PlotOriginX == ELFCamPlotOriginX.PrincipalFocusPlane)
                m_pLFOptics->mapVirtualDepth(1, out dOrigin, out dMag);

            List<double[]> aRows = new List<double[]>();
            double* pdVal = stackalloc double[8];
            // The points are read again, keeping only column 0 minus the origin. These rows line
            // up with the curves from UpdateMetricDepthPath only when the same points succeed both
            // times.
            for (int i = 0; i < m_pLFOptics->getDepthPathCount(); i++)
                if (m_pLFOptics->getDepthPathPoint(i, pdVal))
                    aRows.Add(new double[] { pdVal[0] - dOrigin });

            // The factor uses absolute values, so distances that become negative after the origin
            // shift still count toward the unit.
            m_dFactorMD = EvalUnitFactor(MaxAbs(aRows, 0));
            double dMin = double.MaxValue, dMax = double.MinValue;
            m_xViewCtrl.DPMetric = Scale(aRows, 0, m_dFactorMD, ref dMin, ref dMax);
            m_xViewCtrl.DPMetricMin = dMin; m_xViewCtrl.DPMetricMax = dMax;
            m_xViewCtrl.UnitX = GetUnitNameClu(m_dFactorMD);
            m_xViewCtrl.TitleX = (m_xViewCtrl.PlotOriginX == ELFCamPlotOriginX.Sensor) ? "Distance to Sensor" : "Distance to Focus Plane";
            m_sPlotTitleX = String.Format("{0} [{1}]", m_xViewCtrl.TitleX, GetUnitName(m_dFactorMD));
            m_xViewCtrl.UpdateGraphs();
        }

        // The camera's sensor and MLA go to the optics; then lens boxes and depth path follow.
        unsafe protected void UpdateLFOpticsData()
        {
            SRxMlaData xMla = new SRxMlaData();
            RxXmlMLA xXmlMla = m_xCamera.MLA;
            xMla.nRefrMedium = xXmlMla.MediumMaterial.RefIdx;
            xMla.nRefrBase = xXmlMla.BaseMaterial.RefIdx;
            xMla.nRefrLens = xXmlMla.LensMaterial.RefIdx;
            xMla.fLensDia = xXmlMla.LensDia;
            xMla.fLensGap = xXmlMla.LensGap;
            xMla.fLensThick = xXmlMla.LensThickness;
            xMla.fLensBase = xXmlMla.BaseThickness;
            xMla.fSensorDist = xXmlMla.SensorDist;
            // The cap of 12 bounds how many consecutive doubles the loop writes starting at
            // fLensSpec.
            xMla.nLensTypeCount = Math.Min(xXmlMla.LensTypeCount, 12);
            double* p = &xMla.fLensSpec;
            for (int i = 0; i < xMla.nLensTypeCount; i++)
                p[i] = xXmlMla.GetLensFocalLength(i);
            m_pLFOptics->setMLAData(&xMla);

            SRxImageSensorData xSensor = new SRxImageSensorData();
            RxXmlImageSensor xXmlSensor = m_xCamera.Sensor;
            xSensor.nW = xXmlSensor.ActiveSize.Width;
            xSensor.nH = xXmlSensor.ActiveSize.Height;
            // Only the width of the pixel size is passed on.
            xSensor.fPixelSize = xXmlSensor.PixelSize.Width;
            xSensor.fPhotosenseFactor = 1;
            // Without cover glass, the thickness and distance are zero, while the material's
            // refractive index is still copied.
            xSensor.fSubstrateThick = xXmlSensor.CGUsed ? xXmlSensor.CGThickness : 0;
            xSensor.fSensorDist = xXmlSensor.CGUsed ? xXmlSensor.CGSensorDist : 0;
            xSensor.nRefrSubstrate = xXmlSensor.CGMaterial.RefIdx;
            m_pLFOptics->setSensorData(&xSensor);

            // true re-picks the focus unit for the new optics.
            UpdateLensCtrls(true);
            UpdateDepthPath();
        }

        /// <summary>
        /// The four double-lens boxes are written to the optics in one call. The focus unit is
        /// kept, and the metric curves are recomputed from the new lens.
        /// </summary>
        unsafe private void butDLUpdate_Click(object sender, EventArgs e)
        {
            m_pLFOptics->setDoubleLens(Convert.ToDouble(numUDDLFocLen1.Value), Convert.ToDouble(numUDDLFocLen2.Value),
                Convert.ToDouble(numUDDLLensDist.Value), Convert.ToDouble(numUDDLObjFocus.Value));
            UpdateLensCtrls(false);
            UpdateMetricDepthPath();
        }
    }
}
