namespace Jalrono.Net {
	// Callback delegate definitions
	// These hold function signatures which callback handlers must adhere to.

	/// <param name="pvContext">[O] Context passed to both functions.</param>
	/// <param name="eSource">[O] Source which generated the message</param>
	/// <param name="eMsg">[O] Status message type</param>
	/// <param name="pcSourceName">[O] Source name</param>
	/// <param name="pcMessage">[O] CCLI: Message text must be copied to DLL-available memory within the function. Ownership of argument string memory belongs to the caller!</param>
	/// <param name="iValue">[O] Message value</param>
	public unsafe delegate void NativeStatusMessageHandler(
		Jalrono.ApiLF.EStatusSource.ID eSource, Jalrono.ApiLF.EStatusMessage.ID eMsg,
		sbyte* pcSourceName, sbyte* pcMessage, int iValue,
		void* pvContext );

	/// <param name="eSource">[O] Source which generated the message</param>
	/// <param name="eMsg">[O] Status message type</param>
	/// <param name="sSourceName">[O] Source name</param>
	/// <param name="sMessage">[O] CCLI: Message text must be copied to DLL-available memory within the function. Ownership of argument string memory belongs to the caller!</param>
	/// <param name="iValue">[O] Message value</param>
	public delegate void StatusMessageHandler(
		EStatusSource eSource, EStatusMessage eMsg,
		string sSourceName, string sMessage, int iValue );
}
