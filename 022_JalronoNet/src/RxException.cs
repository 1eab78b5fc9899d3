/*
 * An exception that records the file, function and line of the throw site next to the message, and
 * tags each instance with a GUID. The static Create and CreateFirst factories build an instance
 * and then pass their extra arguments to the virtual SetExceptionData, so a subclass can take them
 * once construction is done. Exceptions chain through InnerException, including native IException
 * or CIException errors wrapped by the pointer constructors. HasException and GetException search
 * that chain by GUID, and ToString(true) prints every RxException in it.
 */
using System;

using System.Runtime.InteropServices;

using Jalrono.Interop.Runtime31;
using Jalrono.Interop.Runtime30;

namespace Jalrono.Net
{
    public partial class RxException : System.Exception
    {
        protected string m_sFile;
        protected string m_sFunc;
        protected int m_iLine;

        /// <summary>
        /// Every constructor shown here sets this from TypeGUID, so they all give instances the
        /// same GUID. The field is protected, so a subclass can assign its own value for
        /// HasException to find.
        /// </summary>
        protected Guid m_xGuid;

        /// <summary>
        /// CreateFirst starts a chain with no inner exception; the Create overloads attach a native
        /// or managed inner exception.
        /// </summary>
        public static RxException CreateFirst(string sMsg, string sFile, string sFunc, int iLine, params Object[] args)
        {
            RxException ex = new RxException(sMsg, sFile, sFunc, iLine);
            ex.SetExceptionData(args);
            return ex;
        }

        unsafe public static RxException Create(string sMsg, string sFile, string sFunc, int iLine, IException* xEx, params Object[] args)
        {
            RxException ex = new RxException(sMsg, sFile, sFunc, iLine, xEx);
            ex.SetExceptionData(args);
            return ex;
        }

        unsafe public static RxException Create(string sMsg, string sFile, string sFunc, int iLine, CIException* xEx, params Object[] args)
        {
            RxException ex = new RxException(sMsg, sFile, sFunc, iLine, xEx);
            ex.SetExceptionData(args);
            return ex;
        }

        public static RxException Create(string sMsg, string sFile, string sFunc, int iLine, System.Exception xEx, params Object[] args)
        {
            RxException ex = new RxException(sMsg, sFile, sFunc, iLine, xEx);
            ex.SetExceptionData(args);
            return ex;
        }

        /// <summary>
        /// Does nothing here. The factories call it after the constructor has finished, so an
        /// override works on a fully built exception.
        /// </summary>
        public virtual void SetExceptionData(Object[] args)
        {
        }

        /// <summary>
        /// The native error is wrapped in a new RxException through its pointer constructor and
        /// becomes InnerException, so it joins the chain that HasException searches.
        /// </summary>
        unsafe public RxException(string sMsg, string sFile, string sFunc, int iLine, IException* xEx)
            : base(sMsg, new RxException(xEx))
        {
            this.m_sFile = sFile;
            this.m_sFunc = sFunc;
            this.m_iLine = iLine;

            Guid temp0 = TypeGUID;
            m_xGuid = temp0;
        }

        unsafe public RxException(string sMsg, string sFile, string sFunc, int iLine, CIException* xEx)
            : base(sMsg, new RxException(xEx))
        {
            this.m_sFile = sFile;
            this.m_sFunc = sFunc;
            this.m_iLine = iLine;

            Guid temp1 = TypeGUID;
            m_xGuid = temp1;
        }

        public RxException(string sMsg, string sFile, string sFunc, int iLine, System.Exception xEx)
            : base(sMsg, xEx)
        {
            this.m_sFile = sFile;
            this.m_sFunc = sFunc;
            this.m_iLine = iLine;

            Guid temp2 = TypeGUID;
            m_xGuid = temp2;
        }

        public RxException(string sMsg, string sFile, string sFunc, int iLine)
            : base(sMsg)
        {
            this.m_sFile = sFile;
            this.m_sFunc = sFunc;
            this.m_iLine = iLine;

            Guid temp3 = TypeGUID;
            m_xGuid = temp3;
        }

        /// <summary>
        /// Walks from this exception down through InnerException, skips entries that are not an
        /// RxException, and returns true at the first GUID match. Example: an RxException that
        /// wraps an IOException, which wraps a subclass with a matching GUID, returns true on the
        /// third step.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasException(Guid xGUID)
        {
            System.Exception current = this;
            if (this != null)
            {
                do
                {
                    RxException ex = current as RxException;
                    if (ex != null)
                    {
                        Guid temp0 = ex.GUID;
                        if (temp0.Equals(xGUID))
                        {
                            return true;
                        }
                    }
                    current = current.InnerException;
                }
                while (current != null);
            }
            return false;
        }

        /// <summary>
        /// The same walk as HasException, but it returns the first matching exception, or null when
        /// none matches.
        /// </summary>
        public RxException GetException(Guid xGUID)
        {
            System.Exception current = this;
            if (this != null)
            {
                do
                {
                    RxException ex = current as RxException;
                    if (ex != null)
                    {
                        Guid temp0 = ex.GUID;
                        if (temp0.Equals(xGUID))
                        {
                            return ex;
                        }
                    }
                    current = current.InnerException;
                }
                while (current != null);
            }
            return null;
        }
        /// <summary>
        /// With bIncludeInner false, produces one entry: the type name, the message, then the file,
        /// function and line, as in "Jalrono.Net.RxException: msg\na.cpp - f [42]". With true, it
        /// appends each following RxException entry after a blank line and stops at the first inner
        /// exception that is not an RxException.
        /// </summary>
        public string ToString([MarshalAs(UnmanagedType.U1)] bool bIncludeInner)
        {
            if (bIncludeInner)
            {
                string str = this.ToString(false);
                RxException innerException = this.InnerException as RxException;
                if (innerException != null)
                {
                    str = str + "\n\n" + innerException.ToString(true);
                }
                return str;
            }
            return (this.GetType().ToString() + ": " + Message + "\n" + m_sFile + " - " + m_sFunc + " [" + m_iLine + "]");
        }

        /// <summary>
        /// Replaces the standard Exception output, which adds the stack trace, with the chained
        /// form above.
        /// </summary>
        public override string ToString()
        {
            return this.ToString(true);
        }

        public Guid GUID { get { return this.m_xGuid; } }

        public virtual string Function { get { return this.m_sFunc; } }

        public virtual string File { get { return this.m_sFile; } }

        public virtual int Line { get { return this.m_iLine; } }

        /// <summary>
        /// Builds the same fixed GUID on every read; this is the value the constructors store in
        /// m_xGuid.
        /// </summary>
        public static Guid TypeGUID
        {
            get
            {
                Guid guid = new Guid("{B69FECF9-204D-4683-ADA2-802A6E169852}");
                return guid;
            }
        }
    }
}
