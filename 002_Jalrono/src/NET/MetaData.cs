/*
 * Wraps a native CRxMetaData object that lives in unmanaged memory and is reached through
 * m_pxMetaData. Both constructors allocate 16 bytes with Module1.@new and store the pointer
 * returned by Module1.mh. The copy constructor and op_Assign then pass both pointers to
 * Module1.mf. Dispose hands the pointer to Module1.mg, frees it and nulls it, and GetDataIntPtr
 * exposes the raw address for interop.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalrono.NET
{
    public class MetaData : IDisposable
    {
        private unsafe CRxMetaData* m_pxMetaData;

        public unsafe MetaData(MetaData xData)
        {
            // If Module1.@new returns null, mh is skipped and m_pxMetaData stays null. If mh
            // throws, the catch frees the block and rethrows, so no memory is left behind.
            CRxMetaData* pxMemory = (CRxMetaData*)Module1.@new(16u);
            CRxMetaData* pxData = null;
            try
            {
                if (pxMemory != null)
                {
                    pxData = Module1.mh(pxMemory);
                }
            }
            catch
            {
                Module1.delete((void*)pxMemory);
                throw;
            }
            m_pxMetaData = pxData;
            // Runs only after this object owns its own block. xData must be non-null, and its
            // pointer goes in as the second argument.
            Module1.mf(m_pxMetaData, xData.m_pxMetaData);
        }

        public unsafe MetaData()
        {
            CRxMetaData* pxMemory = (CRxMetaData*)Module1.@new(16u);
            CRxMetaData* pxData = null;
            try
            {
                if (pxMemory != null)
                {
                    pxData = Module1.mh(pxMemory);
                }
            }
            catch
            {
                Module1.delete((void*)pxMemory);
                throw;
            }
            m_pxMetaData = pxData;
        }

        private unsafe void ReleaseMetaData()
        {
            CRxMetaData* rxMetaDataPointer = this.m_pxMetaData;
            if (rxMetaDataPointer != null)
            {
                CRxMetaData* rxMetaDataPointer1 = rxMetaDataPointer;
                Module1.mg(rxMetaDataPointer1);
                Module1.delete((void*)rxMetaDataPointer1);
                this.m_pxMetaData = null;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public unsafe MetaData op_Assign(MetaData xData)
        {
            Module1.mf(this.m_pxMetaData, xData.m_pxMetaData);
            return this;
        }


        public unsafe void Clear()
        {
            Module1.me(this.m_pxMetaData);
        }

        public unsafe uint GetElementCount()
        {
            return Module1.md(this.m_pxMetaData);
        }

        public unsafe IntPtr GetDataIntPtr()
        {
            // Returns the native address itself, not a copy. After Dispose the pointer is null, so
            // this returns IntPtr.Zero.
            return (IntPtr)(void*)this.m_pxMetaData;
        }

        /// <summary>
        /// With disposing false nothing is freed. Nulling the pointer after the free makes a second
        /// Dispose find null and do nothing.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                CRxMetaData* rxMetaDataPointer = this.m_pxMetaData;
                if (rxMetaDataPointer != null)
                {
                    CRxMetaData* rxMetaDataPointer1 = rxMetaDataPointer;
                    Module1.mg(rxMetaDataPointer1);
                    Module1.delete((void*)rxMetaDataPointer1);
                    this.m_pxMetaData = null;
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
} // namespace Jalrono.NET
