using System;

namespace RxOptics
{
    public unsafe struct SRxMlaData
    {
        public double nRefrMedium, nRefrBase, nRefrLens;
        public double fLensDia, fLensGap, fLensThick, fLensBase, fSensorDist;
        public int nLensTypeCount;
        public double fLensSpec;
        public fixed double afLensSpecMore[11];
    }

    public struct SRxImageSensorData
    {
        public int nW, nH;
        public double fPixelSize, fPhotosenseFactor, fSubstrateThick, fSensorDist, nRefrSubstrate;
    }

    // Light-field camera optics: thin-lens main lens (single or double), MLA and sensor, in mm.
    public unsafe struct CRxLFCamera
    {
        public enum ELensType { SINGLE_LENS, DOUBLE_LENS }
        const int DP_MAX = 128;

        public double fFn;
        ELensType m_eLensType;
        double m_dFocLen, m_dFocusDist, m_dObjDist;
        bool m_bRetro, m_bFrontSpace;
        double m_dF1, m_dF2, m_dLensDist, m_dObjFocus;
        double m_dPixStep;
        SRxMlaData m_xMla;
        SRxImageSensorData m_xSensor;
        int m_iDPCount;
        fixed double m_adVD[DP_MAX];
        fixed double m_adVDDelta[DP_MAX];

        public CRxLFCamera* construct()
        {
            this = default(CRxLFCamera);
            m_dPixStep = 0.3;
            setSingleLens(100, 440, false);
            setDoubleLens(20, 200, 60, 20);
            fixed (CRxLFCamera* p = &this) return p;
        }

        public void destruct() { m_iDPCount = 0; }

        public void setCorrelationPixelStep(double dStep) { m_dPixStep = dStep; }
        public ELensType getLensType() { return m_eLensType; }
        public void setLensType(ELensType eType) { m_eLensType = eType; }
        public double getMLAFNumber() { return fFn; }
        public double getFocalLength() { return m_dFocLen; }
        public double getFocusDistance() { return m_dFocusDist; }
        public bool isRetro() { return m_bRetro; }
        public bool getAnalyzeMLAFrontSpace() { return m_bFrontSpace; }
        public void setAnalyzeMLAFrontSpace(bool bValue) { m_bFrontSpace = bValue; }

        // Focal length f and sensor-to-focus-plane distance: object distance a from a + b = dist, ab = f dist.
        public void setSingleLens(double dFocLen, double dDist, bool bRetro)
        {
            m_dFocLen = dFocLen;
            m_dFocusDist = System.Math.Max(dDist, 4 * dFocLen);
            m_bRetro = bRetro;
            double dRoot = System.Math.Sqrt(System.Math.Max(0, m_dFocusDist * m_dFocusDist - 4 * dFocLen * m_dFocusDist));
            m_dObjDist = (m_dFocusDist + (bRetro ? -dRoot : dRoot)) / 2;
        }

        public void setDoubleLens(double dF1, double dF2, double dLensDist, double dObjFocus)
        {
            m_dF1 = dF1; m_dF2 = dF2; m_dLensDist = dLensDist; m_dObjFocus = dObjFocus;
        }

        public void getDoubleLens(out double dF1, out double dF2, out double dLensDist, out double dObjFocus)
        {
            dF1 = m_dF1; dF2 = m_dF2; dLensDist = m_dLensDist; dObjFocus = m_dObjFocus;
        }

        // Keeps the focus distance, or with bFixFV the magnification (field of view) at the focus plane.
        public void setFocalLength(double dFocLen, bool bRetro, bool bFixFV)
        {
            double dMag = (m_dFocusDist - m_dObjDist) / m_dObjDist;
            setSingleLens(dFocLen, bFixFV ? dFocLen * (1 + dMag) * (1 + dMag) / dMag : m_dFocusDist, bRetro);
        }

        public void setFocusDistance(double dDist, bool bRetro, bool bFixFV)
        {
            double dMag = (m_dFocusDist - m_dObjDist) / m_dObjDist;
            setSingleLens(bFixFV ? dDist * dMag / ((1 + dMag) * (1 + dMag)) : m_dFocLen, dDist, bRetro);
        }

        // Field of view (sensor width) of size dSize at distance dDist: magnification m = sensor/size, f = dist m/(1+m)^2.
        public void setObjectSize(double dSize, double dDist)
        {
            double dMag = m_xSensor.nW * m_xSensor.fPixelSize / dSize;
            if (dMag <= 0 || double.IsInfinity(dMag)) return;
            setSingleLens(dDist * dMag / ((1 + dMag) * (1 + dMag)), dDist, dMag > 1);
        }

        public void getObjectSize(out double dW, out double dH)
        {
            double dDist, dMag;
            mapVirtualDepth(1, out dDist, out dMag);
            dW = m_xSensor.nW * m_xSensor.fPixelSize / dMag;
            dH = m_xSensor.nH * m_xSensor.fPixelSize / dMag;
        }

        public void setMLAData(SRxMlaData* pData) { m_xMla = *pData; updateFNumber(); }
        public void setSensorData(SRxImageSensorData* pData) { m_xSensor = *pData; updateFNumber(); }

        // Air-equivalent MLA-sensor distance: medium, cover glass and the air gap to the sensor.
        public double getEffSensorDist()
        {
            double dCG = m_xSensor.fSubstrateThick + m_xSensor.fSensorDist;
            if (dCG >= m_xMla.fSensorDist) return m_xMla.fSensorDist / Ref(m_xMla.nRefrMedium);
            return (m_xMla.fSensorDist - dCG) / Ref(m_xMla.nRefrMedium) + m_xSensor.fSubstrateThick / Ref(m_xSensor.nRefrSubstrate) + m_xSensor.fSensorDist;
        }

        static double Ref(double n) { return n > 0 ? n : 1; }

        void updateFNumber() { fFn = m_xMla.fLensDia > 0 ? getEffSensorDist() / m_xMla.fLensDia : 0; }

        public double getLensFocalLength(int iType)
        {
            fixed (double* p = &m_xMla.fLensSpec) return p[iType];
        }

        // Virtual object distances behind the MLA (in MLA-sensor distances) whose blur on the sensor stays within one pixel.
        public void getMLADoF(int iType, out double dNear, out double dFar)
        {
            double dB = getEffSensorDist(), dD = m_xMla.fLensDia, dP = m_xSensor.fPixelSize, dF = getLensFocalLength(iType);
            double dInvNear = (dD + dP) / (dB * dD) - 1 / dF;
            double dInvFar = (dD - dP) / (dB * dD) - 1 / dF;
            dNear = 1 / dInvNear / dB;
            dFar = dInvFar > 0 ? 1 / dInvFar / dB : 100;
            if (dNear <= 0 || dNear > 100) dNear = 100;
        }

        // Samples the virtual depth from the focus plane (v = 1) to the far end of the MLA depth of field.
        public void computeDepthPath()
        {
            m_iDPCount = 0;
            if (m_xMla.fLensDia <= 0 || m_xSensor.fPixelSize <= 0 || m_xMla.nLensTypeCount <= 0) return;

            double dVMax = 1, dNear, dFar;
            for (int i = 0; i < m_xMla.nLensTypeCount && i < 12; i++)
            {
                getMLADoF(i, out dNear, out dFar);
                dVMax = System.Math.Max(dVMax, System.Math.Min(dFar, 100));
            }
            int iHalf = m_bFrontSpace ? DP_MAX / 2 : DP_MAX;
            double dPitch = m_xMla.fLensDia + m_xMla.fLensGap;
            for (int i = 0; i < DP_MAX; i++)
            {
                double dV = 1 + (dVMax - 1) * (i % iHalf) / (iHalf - 1);
                if (i < DP_MAX - iHalf) dV = -(dVMax + 1) + dV;
                m_adVD[i] = dV;
                m_adVDDelta[i] = dV * dV * m_dPixStep * m_xSensor.fPixelSize / dPitch;
            }
            m_iDPCount = DP_MAX;
        }

        public int getDepthPathCount() { return m_iDPCount; }

        // Main lens system matrix (first lens to last lens) and its length.
        void getSystem(double* pM, out double dLen)
        {
            if (m_eLensType == ELensType.SINGLE_LENS)
            {
                pM[0] = 1; pM[1] = 0; pM[2] = -1 / m_dFocLen; pM[3] = 1; dLen = 0;
                return;
            }
            double dA = 1 - m_dLensDist / m_dF1;
            pM[0] = dA; pM[1] = m_dLensDist;
            pM[2] = -1 / m_dF1 - dA / m_dF2; pM[3] = 1 - m_dLensDist / m_dF2;
            dLen = m_dLensDist;
        }

        // Image distance behind the last lens of the focus plane (imaged onto the sensor, v = 1).
        double getFocusImageDist()
        {
            if (m_eLensType == ELensType.SINGLE_LENS) return m_dFocusDist - m_dObjDist;
            double* pM = stackalloc double[4];
            double dLen;
            getSystem(pM, out dLen);
            return -(pM[0] * m_dObjFocus + pM[1]) / (pM[2] * m_dObjFocus + pM[3]);
        }

        // Object-to-sensor distance and magnification of the object plane imaged to virtual depth dV.
        public bool mapVirtualDepth(double dV, out double dDist, out double dMag)
        {
            double* pM = stackalloc double[4];
            double dLen;
            getSystem(pM, out dLen);
            double dB0 = getFocusImageDist();
            double dB = dB0 + (dV - 1) * getEffSensorDist();
            double dA = pM[0] + dB * pM[2];
            double dObj = -(pM[1] + dB * pM[3]) / dA;
            dDist = dObj + dLen + dB0;
            dMag = System.Math.Abs(dA);
            return dObj > 0 && dMag > 0;
        }

        // Metric distance, virtual depth, depth resolution, lateral resolution, field of view W/H, pixel count W/H.
        public bool getDepthPathPoint(int iIdx, double* pdVal)
        {
            double dV = m_adVD[iIdx], dDist, dMag, dDist2, dMag2;
            if (!mapVirtualDepth(dV, out dDist, out dMag) || !mapVirtualDepth(dV + m_adVDDelta[iIdx], out dDist2, out dMag2))
                return false;
            double dP = m_xSensor.fPixelSize, dAbsV = System.Math.Abs(dV);
            pdVal[0] = dDist;
            pdVal[1] = dV;
            pdVal[2] = System.Math.Abs(dDist2 - dDist);
            pdVal[3] = dP * dAbsV / dMag;
            pdVal[4] = m_xSensor.nW * dP / dMag;
            pdVal[5] = m_xSensor.nH * dP / dMag;
            pdVal[6] = m_xSensor.nW / dAbsV;
            pdVal[7] = m_xSensor.nH / dAbsV;
            return true;
        }
    }
}
