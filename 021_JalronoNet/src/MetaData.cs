/*
 * Wraps a native metadata object, held through a MetaDataHolder, and forwards assign, clear and
 * count operations to Module1 functions that take the holder's native pointer. Each constructor
 * creates a fresh holder, and the copy constructor then copies the source's contents into it.
 * Construction failures are rethrown wrapped in RxException. Dispose releases the holder and nulls
 * the field.
 */
using System;
using System.IO;
using Common;
using System.Runtime.InteropServices;


namespace Jalrono.Net
{
    public class MetaData : IDisposable
    {
        /// <summary>
        /// Created by each constructor and set to null once released.
        /// </summary>
        private MetaDataHolder m_xMetaData;

        public MetaData(MetaData xData)
        {
            try
            {
                m_xMetaData = new MetaDataHolder();
                // xData must still hold its holder, because its native pointer is read here.
                op_Assign(xData);
            }
            catch (System.Exception xEx)
            {
                throw RxException.Create("Error creating metadata", "Jalrono.Net.MetaData.cpp", "Jalrono::Net::MetaData::MetaData", 39, xEx, new object[0]);
            }
        }

        public MetaData()
        {
            try
            {
                m_xMetaData = new MetaDataHolder();
            }
            catch (System.Exception xEx)
            {
                throw RxException.Create("Error creating metadata", "Jalrono.Net.MetaData.cpp", "Jalrono::Net::MetaData::MetaData", 25, xEx, new object[0]);
            }
        }

        private void Destruct()
        {
            ReleaseMetaData();
        }

        private void ReleaseMetaData()
        {
            MetaDataHolder xHolder = m_xMetaData;

            // The null check means that a second Dispose does nothing.
            if (xHolder != null)
            {
                xHolder.Dispose();
                m_xMetaData = null;
            }
        }

        public unsafe MetaData op_Assign(MetaData xData)
        {
            // Copies native contents from xData into this object's data and returns this.
            Module1.CRxMetaData_Assign(m_xMetaData.Ref(), xData.m_xMetaData.Ref());
            return this;
        }

        public unsafe void Clear()
        {
            Module1.CRxMetaData_Clear(m_xMetaData.Ref());
        }

        public unsafe uint GetElementCount()
        {
            return Module1.CRxMetaData_GetElementCount(m_xMetaData.Ref());
        }

        public unsafe System.IntPtr GetDataIntPtr()
        {
            // Returns the same native pointer that the Module1 calls work on.
            return (System.IntPtr)(void*)m_xMetaData.Ref();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bDisposing)
        {
            // Either value of bDisposing releases the holder.
            if (bDisposing)
                ReleaseMetaData();
            else
            {
                ReleaseMetaData();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

    }
}
