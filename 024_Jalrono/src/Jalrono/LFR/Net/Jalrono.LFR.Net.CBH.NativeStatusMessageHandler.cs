/*
 * Internal pointer form of StatusMessageHandler: the source and message IDs use the Jalrono.LFR ID
 * types, the two names arrive as sbyte pointers instead of strings, and a context pointer comes
 * last.
 */
namespace Jalrono.LFR.Net
{
    internal unsafe delegate void NativeStatusMessageHandler( Jalrono.LFR.EStatusMsgSrc.ID eSource,
                                                              Jalrono.LFR.EStatusMsg.ID eMsg,
                                                              sbyte* pcSourceName,
                                                              sbyte* pcMessage,
                                                              int iValue,
                                                              void* pvContext );
}
