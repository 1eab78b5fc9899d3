/*
 * Defines an RxException subclass for camera initialization failures, identified by its own type
 * GUID. Both constructors write TypeGUID into m_xGuid after the base constructor runs. The static
 * factories create an instance in one of two ways: with no cause, or around a managed Exception,
 * an IException pointer or a CIException pointer. Each factory then calls SetExceptionData with
 * the params arguments and returns the new object.
 */
using System;
using Jalrono.Net;
using Jalrono.Interop.Runtime30;
using Jalrono.Interop.Runtime31;

namespace Jalrono
{
    public partial class RxCameraInitializeException : RxException
    {
        #region Constructor & Destructor

        public RxCameraInitializeException(string sMessage, string sFile, string sFunc, int iLine, Exception xEx)
            : base(sMessage, sFile, sFunc, iLine, xEx)
        {
            // Overrides any GUID the base constructor assigned, so the instance reports this
            // type's identifier.
            m_xGuid = TypeGUID;
        }

        public RxCameraInitializeException(string sMessage, string sFile, string sFunc, int iLine)
            : base(sMessage, sFile, sFunc, iLine)
        {
            m_xGuid = TypeGUID;
        }

        #endregion

        #region TypeGUID

        /// <summary>
        /// Declared with new, so it hides the base property. Callers holding an RxException
        /// reference get the base TypeGUID rather than this one.
        /// </summary>
        public static new Guid TypeGUID
        { get { return new Guid("{E8EBD88B-537D-461E-8667-C686D77A92D1}"); } }

        #endregion

        #region Create

        /// <summary>
        /// Creates an exception with no inner cause. An empty params list reaches SetExceptionData
        /// as an empty array.
        /// </summary>
        public static new RxCameraInitializeException CreateFirst(string sMsg, string sFile, string sFunc, int iLine, params object[] args)
        {
            RxCameraInitializeException xEx = new RxCameraInitializeException(sMsg, sFile, sFunc, iLine);
            xEx.SetExceptionData(args);
            return xEx;
        }

        unsafe public static new RxCameraInitializeException Create(string sMsg, string sFile, string sFunc, int iLine, IException* xEx, params object[] args)
        {
            // The native IException pointer is passed on as the cause.
            RxCameraInitializeException xEx2 = new RxCameraInitializeException(sMsg, sFile, sFunc, iLine, xEx);
            xEx2.SetExceptionData(args);
            return xEx2;
        }

        unsafe public static new RxCameraInitializeException Create(string sMsg, string sFile, string sFunc, int iLine, CIException* xEx, params object[] args)
        {
            // Same pattern as the IException overload, but for a CIException pointer.
            RxCameraInitializeException xEx2 = new RxCameraInitializeException(sMsg, sFile, sFunc, iLine, xEx);
            xEx2.SetExceptionData(args);
            return xEx2;
        }

        /// <summary>
        /// The managed exception becomes the inner exception through the five-argument constructor.
        /// </summary>
        public static new RxCameraInitializeException Create(string sMsg, string sFile, string sFunc, int iLine, Exception xEx, params object[] args)
        {
            RxCameraInitializeException xEx2 = new RxCameraInitializeException(sMsg, sFile, sFunc, iLine, xEx);
            xEx2.SetExceptionData(args);
            return xEx2;
        }
        #endregion
    }
}
