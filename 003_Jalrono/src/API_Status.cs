using System;
using System.Security.Permissions;

//
// Purpose:
// From native and platform independent C implementation to system specific .NET interoperation.
// Access to native C functions.
//
// Specification for:
// Manages status messages from API DLL itself and all other native objects.
//

namespace Jalrono
{
    namespace ApiLF.NET
    {
        /// <summary>
        /// Message types of API.
        /// </summary>
        public enum EStatusMsgGrp : int
        {
            /// <summary>
            /// Each group owns a block of 65536 values. Text is 0x10000 and Progress is 0x20000, so
            /// a message's group is its value with the low 16 bits cleared.
            /// </summary>
            None = 0,
            /// <summary>
            /// Text messages range from 65536 to 131071.
            /// </summary>
            Text = (1 << 16),
            /// <summary>
            /// Progress messages start at 131072. A further group would be 3 &lt;&lt; 16.
            /// </summary>
            Progress = (2 << 16)
        }

        /// <summary>Source of status messages: API, camera, open frame compute library or external camera processing library.</summary>
        public enum EStatusSource
        {
            /// <summary>
            /// The values are explicit, so the descending declaration order does not affect them.
            /// Unknown is 0, the default of an uninitialized field.
            /// </summary>
            App = 5,
            Compute = 4,
            CameraDriver = 3,
            Camera = 2,
            API = 1,
            Server = API,
            Unknown = 0
        }


        /// <summary>
        /// Message types of API.
        /// </summary>
        public enum EStatusMessage : int
        {
            /// <summary>
            /// None is outside both groups, so clearing its low 16 bits gives 0, which is
            /// EStatusMsgGrp.None.
            /// </summary>
            None = 0,
            // this range (decimal: 65536...131071) is reserved for EStatusMsgGrp.Text
            Debug = ((int)EStatusMsgGrp.Text) + 0,
            Info = ((int)EStatusMsgGrp.Text) + 1,
            Information = Info,
            Error = ((int)EStatusMsgGrp.Text) + 2,
            /// <summary>
            /// Exception and Assertion are declared out of numeric order. Their explicit offsets, 4
            /// and 3, decide their values, not their position.
            /// </summary>
            Exception = ((int)EStatusMsgGrp.Text) + 4,
            Assertion = ((int)EStatusMsgGrp.Text) + 3,
            /// <summary>
            /// Offsets in the Text block must stay below 65536 to remain inside the group.
            /// </summary>
            Fatal = ((int)EStatusMsgGrp.Text) + 5,
            Warning = ((int)EStatusMsgGrp.Text) + 6,
            // this range (decimal: 131072...196607) is reserved for EStatusMsgGrp.Progress
            Progress_Init = ((int)EStatusMsgGrp.Progress) + 0,
            /// <summary>
            /// Progress_Init starts a sequence. Value and Step report through iValue, and Finished
            /// ends it. Offsets must stay below 65536.
            /// </summary>
            Progress_Value = ((int)EStatusMsgGrp.Progress) + 1,
            Progress_Step = ((int)EStatusMsgGrp.Progress) + 2,
            /// <summary>
            /// Progress_Finished is Progress+3, which is 131075.
            /// </summary>
            Progress_Finished = ((int)EStatusMsgGrp.Progress) + 3
        }

        /// <summary>
        /// Function handle of status messaging system.
        /// </summary>
        /// <param name="eSource">Message source ID.</param>
        /// <param name="eMsg">Message ID.</param>
        /// <param name="pcSourceName">Pointer to 0-terminated source name character array.</param>
        /// <param name="pcMessage">Pointer to 0-terminated message character array.</param>
        /// <param name="iValue">(Only progress info) Value of message or progress state data.</param>
        /// <param name="pvContext">Pointer to key that triggered status message or NULL.</param>
        public unsafe delegate void NativeStatusMessageHandler(
            Jalrono.ApiLF.EStatusSource.ID eSource
            , Jalrono.ApiLF.EStatusMessage.ID eMsg
            , sbyte* pcSourceName
            , sbyte* pcMessage
            , System.Int32 iValue
            , void* pvContext);

        /// <summary>
        /// Function handle of .NET status messaging system.
        /// </summary>
        /// <param name="eSource">Message source ID.</param>
        /// <param name="eMsg">Message ID.</param>
        /// <param name="sSourceName">String representation of source name character array.</param>
        /// <param name="sMessage">String representation of source along with any additional context information.</param>
        /// <param name="iValue">(Only progress info) Value of message or progress state data.</param>
        public delegate void StatusMessageHandler(
            EStatusSource eSource
            , EStatusMessage eMsg
            , string sSourceName
            , string sMessage
            , System.Int32 iValue);
    }
}
