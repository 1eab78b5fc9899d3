/*
 * Three members counting up from zero: None, Images and Textures.
 */
namespace Jalrono.LFR.Net.Interfaces
{
    public enum ECudaCompute
    {
        None,

        Images,

        Textures,
    }
}
