using System;
using System.Runtime.InteropServices;

// Heap of the C++ runtime, here the process heap through Marshal.AllocHGlobal.
public static unsafe partial class Module1
{
    public static void* @new(uint uSize) { return Marshal.AllocHGlobal((IntPtr)uSize).ToPointer(); }
    public static void delete(void* p) { Marshal.FreeHGlobal((IntPtr)p); }
}
