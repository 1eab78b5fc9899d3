namespace Jalrono.Net.App
{
    /// <summary>
    /// Handles the event of changed reference points
    /// </summary>
    /// <param name="vd3Points3D"></param>
    public delegate void ReferencePointsChangedHandler(double[] vd3Points3D);
}
