namespace Jalrono.Net {
	// Error codes
	public enum EError {
		//
		// Util, math, general error codes
		//
		NONE = 0,
		/// <summary>
		/// Codes from every module share this one enum, each module in its own negative block:
		/// general from -1, API from -1000, parameters from -2000, CUDA from -3000, driver from
		/// -4000, camera from -4100, calibration from -4200, GL from -5000, image from -6000, ray
		/// data from -7000. New codes must stay inside their module's block.
		/// </summary>
		COMPUTE = -1,
		OUTOFMEMORY = -100,
		OUTOFRANGE = -101,
		INVALID_POINTER = -102,
		INSTALL = -103,
		INTERNAL = -104,
		//
		// ApiLFInstance error codes
		//
		API_INIT = -1000,
		/// <summary>
		/// API codes run in order from -1000 with no gaps, so a new API code takes -1019.
		/// </summary>
		API_NOINIT = -1001,
		API_LOADFILE = -1002,
		API_INVALID_IMGID = -1003,
		API_NOLFIBOUND = -1004,
		API_INVALID_IMAGE = -1005,
		API_SAVEFILE = -1006,
		API_INITAGAIN = -1007,
		API_UNKNOWN = -1008,
		API_INSTPATH = -1009,
		API_DONGLE = -1010,
		API_FEATURE = -1011,
		API_INVALID_GLTEX = -1012,
		API_INVALID_IMGTYPE = -1013,
		API_INVALID_VALUE = -1014,
		API_LFI_BIND = -1015,
		API_LFI_BOUND = -1016,
		API_VERSION = -1017,
		API_NOLFPPIBOUND = -1018,
		//
		// Parameter object error codes
		//
		PAR_EXIST = -2000,
		PAR_TYPE = -2001,
		PAR_ACSREAD = -2002, // Read action not allowed.
		PAR_ACSWRITE = -2003, // Write action not allowed.
		PAR_READ = -2004, // Read error.
		PAR_WRITE = -2005, // Write error.
		PAR_VALUE = -2006, // Invalid value.
		PAR_NOCONSTR = -2007, // Constraint not available.
		PAR_INVCONSTR = -2008, // Invalid constraint.
		PAR_GRPEXIST = -2009, // Group parameter already exists.
		PAR_NOTSUPPORTED = -2010, // Functionality not yet supported.
		PAR_NOTAVAILABLE = -2011, // Availability condition not fulfilled.
		//
		// CUDA error codes
		//
		CUDA_MAX = -3000, // Maximum Limit, no actual error code
		/// <summary>
		/// CUDA_INIT has the same value as CUDA_MAX. A switch on EError cannot list both as cases,
		/// and converting -3000 to a name may give either one.
		/// </summary>
		CUDA_INIT = -3000,
		CUDA_NODEVICE = -3001,
		CUDA_CAPA = -3002,
		CUDA_ALGO = -3003,
		CUDA_INITAGAIN = -3004,
		CUDA_NOINIT = -3005,
		CUDA_INVDEVID = -3006, // Invalid device id
		/// <summary>
		/// CUDA codes lie between CUDA_MIN and CUDA_MAX. With negative values the test is CUDA_MIN
		/// &lt;= code &lt;= CUDA_MAX, so -3006 falls in the range.
		/// </summary>
		CUDA_MIN = -3999, // Minimum Limit, no actual error code
		//
		// ALCamDriver error codes
		//
		CAMDRV_INIT = -4000,
		CAMDRV_INITAGAIN = -4001,
		CAMDRV_NOINIT = -4002,
		CAMDRV_INVCAMID = -4003,
		//
		// ALCamera error codes
		//
		CAMERA_OPEN = -4100, // Connection to camera could not be established.
		CAMERA_CLOSE = -4101,
		CAMERA_STARTCAP = -4102, // Starting image acquisition failed.
		CAMERA_STOPCAP = -4103, // Stopping image aquisition failed.
		CAMERA_CAPACTIVE = -4104, // Image acquisition already activated.
		CAMERA_CAPNOTACTIVE = -4105, // Image acquisition not active.
		CAMERA_CAPTURE = -4106, // Image capturing failed.
		CAMERA_ACTIVE = -4107,
		CAMERA_NOTACTIVE = -4108, // Camera not active.
		CAMERA_NOCALFILE = -4109, // No calibration file loaded.
		CAMERA_INVCALFILE = -4110, // Calibration file is at least partly invalid.
		CAMERA_STORECALFILE = -4111,
		CAMERA_LENSSETNEW = -4112, // The given lens set already exists.
		CAMERA_LENSSETEXIST = -4113,
		CAMERA_LENSSETDEL = -4114,
		CAMERA_LENSNEW = -4115, // The given lens ID already exists.
		CAMERA_LENSIDEXIST = -4116,
		CAMERA_LENSDEL = -4117,
		/// <summary>
		/// -4118 is skipped. Nothing here maps to it, so it converts to no named member.
		/// </summary>
		CAMERA_NOIMGWHITE = -4119,
		CAMERA_UPDATECALIB = -4120,
		CAMERA_SUSPENDCAP = -4121,
		CAMERA_CALFILEEXIST = -4122,
		CAMERA_CREATECALFILE = -4123,
		CAMERA_LENSDEL_LAST_LENS = -4124, // It is not possbile to delete the last remaining lens.
		CAMERA_TIMEOUT = -4125, // Timeout in the interaction with camera driver.
		CAMERA_TRIGGERMODE_NOT_AVAILABLE = -4126, 
		CAMERA_CAPTURE_STOPPED_UNEXPECTED = -4127, // Camera capturing stopped unexpectedly.
		CAMERA_CAPTURE_EXCEPTION = -4128, // Exception caught on camera capturing thread.
		CAMERA_CAPTURE_INTERNAL_API = -4129, // Internal ApiLF errors during camera capturing.
		CAMERA_IP_INVALID_IPCONFIG = -4130, // IP config invalid
		/// <summary>
		/// -4131 is skipped.
		/// </summary>
		CAMERA_IP_SUBNET_DIFFERENT = -4132, // IP config subnet doesn't match 
		CAMERA_IP_NIC_SAMEIP = -4133, // IP config NIC has same IP address as camera
		CAMERA_IP_NOT_SUPPORTED = -4134, // IP controls not supported
		CAMERA_BIND = -4135, // Only one single camera can be bound to the API. Can be caused by other camera properties.
		CAMERA_NOTBOUND = -4136, // Operation failed, because no camera was bound to the API.
		CAMERA_BOUND = -4137, // Operation failed, because another LFCamera is already bound to the API.
		//
		// ALCamCal error codes
		//
		CAMCAL_NOLENS = -4200,
		CAMCAL_NOLENSSET = -4201,
		CAMCAL_INVLENSIDX = -4202,
		CAMCAL_INVLENSSETIDX = -4203, // Index of current lens set differs from camera lens set index.
		//
		// ALGLWindow error codes
		//
		GL_NOINTEROP = -5000,
		GL_TEXNOTSUPPORTED = -5001,
		//
		// ALLFImage error codes
		//
		IMG_NOTSUPPORTED = -6000,
		IMG_DITNOTSUPPORTED = -6001,
		//
		// ALLFRayData error codes
		//
		RAYSEQ_OPENREAD = -7000, // Could not open file for reading.
		RAYSEQ_OPENWRITE = -7001, // Could not open file for writing.
		RAYSEQ_READ = -7002, // Failed to read from file. 
		RAYSEQ_WRITE = -7003,
		RAYSEQ_INVALID = -7004, // Invalid file format.
		RAYSEQ_VERSION = -7005,
		RAYSEQ_CLOSE = -7006,
		RAYSEQ_NOTOPEN = -7007, // File not open.
		RAYSEQ_EOF = -7008, // Reached end of file.
		RAYSEQ_SOF = -7009, // Reached start of file.
		RAYSEQ_COMPRESS = -7010, // Error during image compression.
		RAYSEQ_UNCOMPRESS = -7011, // Error during image decompression.
		RAYSEQ_UNKOWNCOMP = -7012, // Unknown compression type (only JPEG and PNG specified).
		RAYSEQ_UNSUPPIXTYPE = -7013,  // Unsupported pixel type. Currently only UINT8, UINT16 and FLOAT32 supported.
		RAYSEQ_WHITEIMAGE = -7014, // Failed to get white image.
		RAYSEQ_BIND = -7015, // Could not bind ray data sequence.
		RAYSEQ_IMAGEFORMAT = -7016, // Unsopported image format or bit depth (only monochrome supported)
		RAYSEQ_WRITEINIT = -7017, // Failed to initialize writing. Potentially due to an already existing directory.
		RAYSEQ_SETFRAMEIDX = -7018, // Failed to set a frame index.
		/// <summary>
		/// The codes from -7094 to -7100 sit apart from the ordinary sequence, which ends at -7018.
		/// Ordinary sequence codes should stay below -7094.
		/// </summary>
		RAYSEQ_AUTOWRITE = -7094, // Internal error when trying to write data to file.
		RAYSEQ_NOREAD = -7095, // ALLFRayDataSequence was not initialized for reading.
		RAYSEQ_NOWRITE = -7096, // ALLFRayDataSequence was not initialized for writing.
		RAYSEQ_NOT_BOUND = -7097, // operation requires ray data sequence to be bound
		RAYSEQ_ALREADY_BOUND = -7098, // cannot reinit bound ray data sequence 
		RAYSEQ_INVALID_ID = -7099, // invalid id specified
		RAYSEQ_INTERNAL = -7100
	}
}
