/*
 * Managed form of the status callback, with enum IDs and the source name and message text as
 * strings.
 */
namespace Jalrono.LFR.Net
{
    public delegate void StatusMessageHandler( EStatusMsgSrc eSource,
                                               EStatusMsg eMsg,
                                               string sSourceName,
                                               string sMessage,
                                               int iValue );
}
