namespace Jalrono.Net {

    // Status message enumerations
    public enum EStatusSource {
        Unknown = 0,
        API = 1,
        API_GrayCapture = 2,
        /// <summary>
        /// Camera-side sources begin at 4096 (0x1000), apart from the API sources at 1 and 2.
        /// </summary>
        Camera = 4096,
        CameraDriver = 4097,
        Compute = 4098,
        App = 4099,
        /// <summary>
        /// The high 16 bits hold the group (0x31 or 0x32) and the low bits the item, so ACG_RMSE =
        /// 0x320002 = 3276802. (value &gt;&gt; 16) gives the group.
        /// </summary>
        MC_CalibrationProgress = (0x31 << 16),
        MC_CreatingModelProgress = (0x31 << 16) + 1,
        MC_Status = (0x31 << 16) + 2,
        MC_AcceptedModels = (0x31 << 16) + 3,
        ACG_Stage = (0x32 << 16),
        ACG_Iteration = (0x32 << 16) + 1,
        ACG_RMSE = (0x32 << 16) + 2,
    }

    // Status message enumerations
    public enum EStatusMessage {
        None = 0,
        /// <summary>
        /// Each message kind holds its group in the high 16 bits, so (value &gt;&gt; 16) &lt;&lt;
        /// 16 gives the matching EStatusMsgGrp. For example, Warning = 0x10007 maps to Text =
        /// 0x10000.
        /// </summary>
        Debug = 1 << 16,
        Info = Debug + 1,
        QuickInfo = Debug + 2,
        Error = Debug + 3,
        Assertion = Debug + 4,
        Exception = Debug + 5,
        Fatal = Debug + 6,
        Warning = Debug + 7,
        /// <summary>
        /// Progress kinds use 2 &lt;&lt; 16, matching EStatusMsgGrp.Progress. A kind added here
        /// needs a low part below 0x10000, or it would land in the next group.
        /// </summary>
        Progress_Init = 2 << 16,
        Progress_Value = Progress_Init + 1,
        Progress_Step = Progress_Init + 2,
        Progress_Finished = Progress_Init + 3,
        Progress_DelayTick = Progress_Init + 4,
        Progress_DelayStop = Progress_Init + 5,
    }

    /// <summary>
    /// Group values equal the high part of the EStatusMessage values, so a message kind can be
    /// tested as (msg &amp; 0xFFFF0000) == group.
    /// </summary>
    public enum EStatusMsgGrp {
        None = 0,
        Text = 1 << 16,
        Progress = 2 << 16,
    }

    // Warning enumeration
    public enum EWarning
    {
		NONE = 0, // No warning.
		GENERAL = 1, // Unspecified warning.
		/// <summary>
		/// Warning values are positive, which keeps them apart from the negative EError codes. The
		/// camera warnings start at 4100, the same size as the CAMERA_ error block.
		/// </summary>
		CAMERA_CORRUPTDB = 4100, // A camera parameter did not conform to the general constraints.
		CAMERA_CAPTURE_NOIMAGE = 4101, // Camera capturing returned no image.
                               // This may occur after abnormal termination or closing the camera while capturing, due to a race condition. 
		CAMERA_INVWHITETYPE = 4102, // Tried to capture in an adaptive white balance mode.
		CAMERA_CAPTURE_STOPPED = 4103, // Camera capturing unexpectedly stopped without notice or interaction.
		CAMERA_TYPE_MISMATCH = 4104, // Camera type is overridden by OS-specific value that reports another camera type, e.g. color instead of gray-level white balancing. 
	}
}
