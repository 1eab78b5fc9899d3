/*
 * Defines a camera error type built on RxException and tagged with its own type GUID. Each
 * constructor stores TypeGUID in m_xGuid so every instance carries that identifier. The static
 * factories build an instance in one of two ways: with no cause, or wrapping a managed exception
 * or a native IException or CIException pointer. They then attach the extra arguments through
 * SetExceptionData before returning it.
 */
using System;
using Jalrono.Net;
using Jalrono.Interop.Runtime30;
using Jalrono.Interop.Runtime31;

namespace Jalrono
{
    public partial class RxCameraException : RxException
    {
        #region Constructor & Destructor

        public RxCameraException(string sMessage, string sFile, string sFunc, int iLine, Exception xEx)
            : base(sMessage, sFile, sFunc, iLine, xEx)
        {
            // Assigned after the base constructor has run, so it replaces any GUID the base set.
            m_xGuid = TypeGUID;
        }

        public RxCameraException(string sMessage, string sFile, string sFunc, int iLine)
            : base(sMessage, sFile, sFunc, iLine)
        {
            m_xGuid = TypeGUID;
        }

        #endregion

        #region TypeGUID
        
        /// <summary>
        /// Hides the base TypeGUID. A new Guid is parsed on each call, and it is always the same
        /// value.
        /// </summary>
        public static new Guid TypeGUID 
            {get{ return new Guid("{2CF53043-6D01-4599-908C-CE28307FBD8F}");}}
        
        #endregion

        #region Create
        
        /// <summary>
        /// Used for an error with no inner cause. When no extra arguments are given, args is an
        /// empty array.
        /// </summary>
        public static new RxCameraException CreateFirst(string sMsg, string sFile, string sFunc, int iLine, params object[] args)
        {
            RxCameraException xEx = new RxCameraException(sMsg, sFile, sFunc, iLine);
            xEx.SetExceptionData(args);
            return xEx;
        }

        unsafe public static new RxCameraException Create(string sMsg, string sFile, string sFunc, int iLine, IException* xEx, params object[] args)
        {
            // The native exception pointer is handed to the constructor as the inner cause.
            RxCameraException xEx2 = new RxCameraException(sMsg, sFile, sFunc, iLine, xEx);
            xEx2.SetExceptionData(args);            
            return xEx2;
        }

        unsafe public static new RxCameraException Create(string sMsg, string sFile, string sFunc, int iLine, CIException* xEx, params object[] args)
        {
            RxCameraException xEx2 = new RxCameraException(sMsg, sFile, sFunc, iLine, xEx);
            xEx2.SetExceptionData(args);
            return xEx2;
        }

        /// <summary>
        /// Used when wrapping a managed exception, which becomes the inner exception through the
        /// base constructor.
        /// </summary>
        public static new RxCameraException Create(string sMsg, string sFile, string sFunc, int iLine, Exception xEx, params object[] args)
        {
            RxCameraException xEx2 = new RxCameraException(sMsg, sFile, sFunc, iLine, xEx);
            xEx2.SetExceptionData(args);
            return xEx2;
        }
        #endregion
    }
}
