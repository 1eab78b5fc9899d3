namespace App.Native.Net
{
    /// <summary>
    /// Holds a native image pointer owned by the runtime.
    /// </summary>
    public class NativeImageBase
    {
        protected unsafe CRxImage* m_pxNative;

        public NativeImageBase()
        {
        }

        public unsafe NativeImageBase(CRxImage* pxNative)
        {
            m_pxNative = pxNative;
        }
    }
}
