/*
 * Adds to three camera exception classes constructors that take a message, source file, function
 * name, line and a pointer to a native exception, either IException* or CIException*, and forward
 * all of it to the base constructor. Each constructor then assigns its own class's TypeGUID to
 * m_xGuid.
 */
using Jalrono.Net;
using Jalrono.Interop.Runtime30;
using Jalrono.Interop.Runtime31;

namespace Jalrono
{
	public partial class RxCameraException
	{
		/// <summary>
		/// The assignment runs after the base constructor, so this class's TypeGUID is the final
		/// value of m_xGuid, whatever the base stored.
		/// </summary>
		unsafe public RxCameraException(string sMessage, string sFile, string sFunc, int iLine, IException* xEx) : base(sMessage, sFile, sFunc, iLine, xEx) { m_xGuid = TypeGUID; }
		unsafe public RxCameraException(string sMessage, string sFile, string sFunc, int iLine, CIException* xEx) : base(sMessage, sFile, sFunc, iLine, xEx) { m_xGuid = TypeGUID; }
	}

	public partial class RxCameraInitializeException
	{
		unsafe public RxCameraInitializeException(string sMessage, string sFile, string sFunc, int iLine, IException* xEx) : base(sMessage, sFile, sFunc, iLine, xEx) { m_xGuid = TypeGUID; }
		unsafe public RxCameraInitializeException(string sMessage, string sFile, string sFunc, int iLine, CIException* xEx) : base(sMessage, sFile, sFunc, iLine, xEx) { m_xGuid = TypeGUID; }
	}

	public partial class RxInvalidIPConfigException
	{
		unsafe public RxInvalidIPConfigException(string sMessage, string sFile, string sFunc, int iLine, IException* xEx) : base(sMessage, sFile, sFunc, iLine, xEx) { m_xGuid = TypeGUID; }
		unsafe public RxInvalidIPConfigException(string sMessage, string sFile, string sFunc, int iLine, CIException* xEx) : base(sMessage, sFile, sFunc, iLine, xEx) { m_xGuid = TypeGUID; }
	}
}
