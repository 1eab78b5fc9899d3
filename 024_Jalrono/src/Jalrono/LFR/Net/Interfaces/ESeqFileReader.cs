/*
 * Holds only None, whose underlying value is zero.
 */
namespace Jalrono.LFR.Net.Interfaces
{
    public enum ESeqFileReader
    {
        None,
    }
}
