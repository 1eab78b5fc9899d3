/*
 * A plain record of summary statistics held as public doubles, with no logic; each field stays at
 * 0 until it is assigned.
 */
namespace Jalrono.Net
{
    public class MetricCalibResult
    {
	    public double dMeanResidual;
	    public double dMeanEuclidean;
	    public double dMinEuclidean;
	    public double dMaxEuclidean;
	    public double dStdDeviation;
	    public double dInaccuracyPermille;

	    public double dMeanDistanceFromGT;
	    public double dMaxDistanceFromGT;


    }
}
