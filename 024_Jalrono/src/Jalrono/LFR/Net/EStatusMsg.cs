/*
 * Message kinds in two numeric blocks that line up with EStatusMsgGrp: text kinds count up from
 * Debug at 0x10000, and progress kinds count up from Progress_Init at 0x20000.
 */
namespace Jalrono.LFR.Net
{
    public enum EStatusMsg
    {
        None = 0x00000,

        // text messages...
        Debug = 0x10000,

        Info,

        QuickInfo,
        
        Error,

        Assertion,

        Exception,

        Fatal,

        Warning,


        // progress status...
        Progress_Init = 0x20000,

        Progress_Value,
        
        Progress_Step,

        Progress_Finished,
        
        Progress_DelayTick,

        Progress_DelayStop,

    }
}
