namespace App.Native.Net
{
    public partial class NativeDisposable
    {
        /// <summary>
        /// Releases the native object only when this object created it.
        /// </summary>
        protected unsafe void ReleaseNative()
        {
            if (m_bIsNativeCreatedInternally && m_pxNative != null)
                Module1.ReleaseNative(m_pxNative);
            m_pxNative = null;
        }
    }
}
