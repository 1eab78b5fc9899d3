/*
 * Declares a single member, None, whose value is zero.
 */
namespace Jalrono.LFR.Net.Interfaces
{
    public enum ESeqFileWriter
    {
        None,
    }
}
