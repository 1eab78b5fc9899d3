/*
 * Ray sequence modes: None at zero, then Read at one and Write at two.
 */
namespace Jalrono.LFR.Net
{
    public enum ERaySeqMode
    {
        None,

        Read,

        Write,
    }
}
