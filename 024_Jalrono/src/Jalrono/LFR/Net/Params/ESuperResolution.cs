/*
 * Super resolution keys: scale, iteration count, temporal radius and optical flow algorithm.
 */
namespace Jalrono.LFR.Net.Params
{
        #region Super resolution
    public enum ESuperResolution : int
    {
        None = 0,
        Scale = 1,
        Iterations = 2,
        TemporalRadius = 3,
        OpticalFlowAlgorithm = 4,

    }
    #endregion
}
