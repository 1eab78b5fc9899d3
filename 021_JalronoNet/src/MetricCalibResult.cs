namespace Jalrono.Net
{
    /// <summary>
    /// Class containing the result of the metric calibration or metric calib validation
    /// </summary>
    public class MetricCalibResult
    {
        /// <summary>
        /// Every field defaults to 0.0, so a result that was never filled in cannot be told apart
        /// from a perfect zero residual.
        /// </summary>
        public double                               dMeanResidual;
        public double                               dMeanEuclidean;
        public double                               dMinEuclidean;
        public double                               dMaxEuclidean;
        public double                               dStdDeviation;
        public double                               dInaccuracyPermille;
        public double                               dMeanDistanceFromGT;
        public double                               dMaxDistanceFromGT;
    }
}
