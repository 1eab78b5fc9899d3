/*
 * A public-field record of one tracked point: a time index, a track id, three coordinates, quality
 * figures, luminance, and a jagged array of 2D points.
 */
namespace Jalrono.Net
{
    public class Particle
    {
        public uint   uTimeIndex;
        public int    iTrackUID;
        public double dPoint3D_Obj_MM_g_X;
        public double dPoint3D_Obj_MM_g_Y;
        public double dPoint3D_Obj_MM_g_Z;
        public double dMaxReprojectionError_PIX;
        public double dMaxBaselineAngle_RAD;
        public double dOverallQuality;
        public double dLuminance;
        public double[][] arrParticles2D_PX_pxa;
    }
}
