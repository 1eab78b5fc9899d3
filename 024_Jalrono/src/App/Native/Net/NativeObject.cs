/*
 * Public base for native wrappers that takes its disposal behaviour from NativeDisposable.
 */
namespace App.Native.Net
{
    public class NativeObject : NativeDisposable
    {
        public NativeObject()
        {
        }
    }
}
