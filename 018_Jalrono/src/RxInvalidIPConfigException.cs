/*
 * Defines an RxException subclass for an invalid IP configuration, marked with its own type GUID.
 * Each constructor sets m_xGuid to TypeGUID. The factories cover four cases: no cause, a managed
 * cause, or a native IException or CIException pointer as the cause. After construction each
 * factory passes its params arguments to SetExceptionData and returns the exception.
 */
using System;
using Jalrono.Net;
using Jalrono.Interop.Runtime30;
using Jalrono.Interop.Runtime31;

namespace Jalrono
{
    public partial class RxInvalidIPConfigException : RxException
    {
        #region Constructor & Destructor

        public RxInvalidIPConfigException(string sMessage, string sFile, string sFunc, int iLine, Exception xEx)
            : base(sMessage, sFile, sFunc, iLine, xEx)
        {
            // Runs after the base constructor, so this type's GUID wins over any value set there.
            m_xGuid = TypeGUID;
        }

        public RxInvalidIPConfigException(string sMessage, string sFile, string sFunc, int iLine)
            : base(sMessage, sFile, sFunc, iLine)
        {
            m_xGuid = TypeGUID;
        }

        #endregion

        #region TypeGUID

        /// <summary>
        /// Hides the base property with new. The result depends on the static type used to access
        /// it.
        /// </summary>
        public static new Guid TypeGUID
        { get { return new Guid("{A8137EFC-47B2-4E6E-8035-140F1ACBE609}"); } }

        #endregion

        #region Create

        /// <summary>
        /// Creates an exception with no inner cause. When no extra arguments are given, args is an
        /// empty array.
        /// </summary>
        public static new RxInvalidIPConfigException CreateFirst(string sMsg, string sFile, string sFunc, int iLine, params object[] args)
        {
            RxInvalidIPConfigException xEx = new RxInvalidIPConfigException(sMsg, sFile, sFunc, iLine);
            xEx.SetExceptionData(args);
            return xEx;
        }

        unsafe public static new RxInvalidIPConfigException Create(string sMsg, string sFile, string sFunc, int iLine, IException* xEx, params object[] args)
        {
            // The IException pointer is forwarded to the constructor as the cause.
            RxInvalidIPConfigException xEx2 = new RxInvalidIPConfigException(sMsg, sFile, sFunc, iLine, xEx);
            xEx2.SetExceptionData(args);
            return xEx2;
        }

        unsafe public static new RxInvalidIPConfigException Create(string sMsg, string sFile, string sFunc, int iLine, CIException* xEx, params object[] args)
        {
            // Mirrors the IException overload, but takes a CIException pointer.
            RxInvalidIPConfigException xEx2 = new RxInvalidIPConfigException(sMsg, sFile, sFunc, iLine, xEx);
            xEx2.SetExceptionData(args);
            return xEx2;
        }

        public static new RxInvalidIPConfigException Create(string sMsg, string sFile, string sFunc, int iLine, Exception xEx, params object[] args)
        {
            // Wraps a managed exception, which the base constructor keeps as the inner exception.
            RxInvalidIPConfigException xEx2 = new RxInvalidIPConfigException(sMsg, sFile, sFunc, iLine, xEx);
            xEx2.SetExceptionData(args);
            return xEx2;
        }
        #endregion
    }
}
