/*
 * Bridges managed code and native image, light-field and camera code. It declares the unmanaged
 * entry points the class calls and adds small managed bodies that forward, convert or release
 * native objects. Log callbacks turn native char pointers into strings for StaticData.xLogWndMgr.
 * bii and bij copy focus and iris between a camera device and its CalibDB, and bir builds a
 * hexagonal lens-grid layout and then rotates or mirrors it. The remaining code keeps module load
 * and unload state in shared static fields, ref-counts an object through ayh, and wraps Win32
 * mutex and event handles stored in the first pointer slot of CRxMutex and CRxEvent.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using c;
using Jalrono;
using Jalrono.ApiLF;
using Jalrono.ApiLF.NET;
using Jalrono.Camera.NET;
using Jalrono.Interop.Runtime28;
using Dorbemex;
using Dorbemex.File;
using std;


internal partial class Module1
{
	/// <summary>
	/// Progress.State value that only bqk resets here, to None. Like every field in this block, the
	/// FixedAddressValueType attribute keeps the static value at one address for its whole
	/// lifetime, so a pointer taken to it stays valid.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State axb;

	/// <summary>
	/// Flag that bqj clears to false; nothing else in this class writes it.
	/// </summary>
	[FixedAddressValueType]
	internal static bool axd;

	/// <summary>
	/// Progress.State value that bqn resets to None.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State axg;

	/// <summary>
	/// Progress.State value that bql resets to None.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State axj;

	/// <summary>
	/// One-shot latch for bqy. Interlocked.Exchange writes 1 and returns the old value, so only the
	/// first caller that sees 0 runs the exit work, even under concurrent unload events. bqi sets
	/// it back to 0, which lets the work run once more.
	/// </summary>
	[FixedAddressValueType]
	internal static int axm;

	/// <summary>
	/// Gate for bqy: while this is 0 the unload handler does nothing at all. bqh sets it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int axo;

	/// <summary>
	/// Progress.State value that bqm resets to None.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State axr;

	/// <summary>
	/// Capacity of the app-domain exit list, counted in entries. _initatexit_app_domain sets it to
	/// 32, the number of 8-byte function pointers that fit in the 256-byte block it allocates.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list. It is stored in EncodePointer form rather than as a raw
	/// address, so it must be decoded before it is dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End of the filled part of the exit list, also encoded. Right after initialization it equals
	/// the start pointer, which means the list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Reference count for the object that bro installs through brj. bro restarts it at 0 whenever
	/// brn reports no object, then increments it. brp decrements it and calls brm when it reaches
	/// 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int ayh;

	/// <summary>
	/// Raw GCHandle value, or null when there is none. bri turns it back into a boxed GCHandle, and
	/// brj clears it before calling brk.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* ayi;

	/// <summary>
	/// Win32 call that reverses EncodePointer and recovers the raw address from an encoded one.
	/// </summary>
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	public unsafe static extern void* DecodePointer(void* Ptr);

	/// <summary>
	/// Returns the encoded form of a null pointer, so that a stored encoded slot can be tested
	/// against null without decoding it first.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null")]
	public unsafe static extern void* _encoded_null();

	/// <summary>
	/// Win32 call that the exit-list initializers use to keep list addresses in encoded form. The
	/// result has to go through DecodePointer before it can be used as an address.
	/// </summary>
	[SecurityCritical]
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* EncodePointer(void* Ptr);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxQueryExceptionSize();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Takes no arguments and returns a double. bdo returns exactly this value.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern double btd();

	/// <summary>
	/// First of many externs without DllImport. MethodImplOptions.Unmanaged declares the body as
	/// unmanaged code, and PreserveSig keeps the signature exactly as written, so native pointers
	/// pass straight through in both directions.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern CRxException* bmm(CRxException* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int bte(CRxException* p0);

	/// <summary>
	/// The return attribute marshals the bool as a single byte instead of the four-byte default.
	/// The same attribute recurs on every bool-returning native call below.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btf(CRxLibLF* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btg(CRxLibLF* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bth(CRxLibLF* p0, double p1, double p2, EImgID.ID p3);

	/// <summary>
	/// The bool parameter is marshaled as one byte too, matching the return convention, so true and
	/// false reach the native side as 1 and 0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bti(CRxLibLF* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btj(CRxLibLF* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btk(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btl(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btm(CRxLibLF* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btn(CRxLibLF* p0, EPar.ID p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bto(CRxLibLF* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btp(CRxLibLF* p0, double p1, int p2, int p3, double* p4, uint p5, EImgID.ID p6);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btq(CRxLibLF* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btr(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bts(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btt(CRxLibLF* p0, EImgID.ID p1, CRxArrayUInt* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btu(CRxLibLF* p0, double* p1, double p2, EDepthImageType.ID p3, EDepthImageType.ID p4);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btv(CRxLibLF* p0, EImgID.ID p1);

	/// <summary>
	/// btw has two overloads that differ only in the image pointer type, IImage* or CRxImage*. The
	/// static type of the caller's pointer picks which native entry runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btw(CRxLibLF* p0, EImgID.ID p1, IImage* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btw(CRxLibLF* p0, EImgID.ID p1, CRxImage* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btx(CRxLibLF* p0, CRxImage* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bty(CRxLibLF* p0, EImgID.ID p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool btz(CRxLibLF* p0, EImgID.ID p1, CRxImageFormat* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bua(CRxLibLF* p0, EImgID.ID p1, void** p2);

	/// <summary>
	/// bub also comes in two forms. Only the IImage* form takes the extra one-byte bool, so passing
	/// a CRxImage* selects the shorter signature.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bub(CRxLibLF* p0, EImgID.ID p1, IImage* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bub(CRxLibLF* p0, EImgID.ID p1, CRxImage* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buc(CRxLibLF* p0, IImage* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buc(CRxLibLF* p0, CRxImage* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bud(CRxLibLF* p0, IImage* p1, IImage* p2, EPixelType.ID p3, EDataType.ID p4, [MarshalAs(UnmanagedType.U1)] bool p5);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bue(CRxLibLF* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buf(CRxLibLF* p0, int* p1, int* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bug(CRxLibLF* p0, uint p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buh(CRxLibLF* p0, uint p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bui(CRxLibLF* p0, uint p1, uint* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buj(CRxLibLF* p0, uint p1, ulong* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buk(CRxLibLF* p0, uint p1, uint* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bul(CRxLibLF* p0, uint p1, uint* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bum(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bun(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buo(CRxLibLF* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bup(CRxLibLF* p0, uint p1, uint* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buq(CRxLibLF* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bur(CRxLibLF* p0, uint* p1, CRxString* p2, uint p3, uint p4, int p5, int p6);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bus(CRxLibLF* p0, uint p1, CRxMetaData* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool but(CRxLibLF* p0, uint p1, CRxMetaData* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buu(CRxLibLF* p0, uint p1, IImage* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buu(CRxLibLF* p0, uint p1, CRxImage* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buv(CRxLibLF* p0, uint p1, CRxImageFormat* p2, CRxLFImageFormat* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buw(CRxLibLF* p0, uint p1, CRxImageFormat* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bux(CRxLibLF* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buy(CRxLibLF* p0, uint p1, sbyte* p2, int p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool buz(CRxLibLF* p0, uint* p1, sbyte* p2, int p3, int p4);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bva(CRxLibLF* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvb(CRxLibLF* p0, uint* p1, CRxImageFormat* p2);

	/// <summary>
	/// The two bvc overloads differ only in whether the pair of outputs is double* or uint*. The
	/// caller's pointer type decides which native entry fills them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvc(CRxLibLF* p0, EPar.ID p1, double* p2, double* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvc(CRxLibLF* p0, EPar.ID p1, uint* p2, uint* p3);

	/// <summary>
	/// bvd has three overloads, writing into a CRxString*, a uint* or a double*. bve and bvf below
	/// follow the same pattern keyed on EPar.ID.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvd(CRxLibLF* p0, EPar.ID p1, CRxString* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvd(CRxLibLF* p0, EPar.ID p1, uint* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvd(CRxLibLF* p0, EPar.ID p1, double* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bve(CRxLibLF* p0, EPar.ID p1, CRxString* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvf(CRxLibLF* p0, EPar.ID p1, CRxString* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvf(CRxLibLF* p0, EPar.ID p1, uint* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvf(CRxLibLF* p0, EPar.ID p1, double* p2);

	/// <summary>
	/// bdy calls this as the destroy step on a CRxLibLF before it optionally frees the memory.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bvg(CRxLibLF* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvh(CRxLibLF* p0, ulong* p1, ulong* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvi(CRxLibLF* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvj(CRxLibLF* p0, int p1, CRxString* p2, uint* p3, uint* p4);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvk(CRxLibLF* p0, int* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void bvl();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvm(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bvn(CRxLibLF* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvo(CRxLibLF* p0, CRxString* p1, CRxString* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	/// <summary>
	/// Overloads of bvp accept a CRxString*, an al* or an sbyte* as the second argument. blw uses
	/// the sbyte* form to hand over text it has just marshaled to ANSI.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern CRxString* bvp(CRxString* p0, CRxString* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern ulong bvq(CRxString* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CRxString* bvr(CRxString* p0, CRxString* p1, sbyte* p2);

	/// <summary>
	/// Shell call that writes a folder path as ANSI text into the caller's buffer p4. The int
	/// result is an HRESULT, so 0 means success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int SHGetFolderPathA(HWND__* p0, int p1, void* p2, uint p3, sbyte* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxLibLF* bvs(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxDongle* bvt(CRxDongle* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern double bvu(CRxLibLF* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern int bvv(CRxLibLF* p0, CRxIncidentReport* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxString* bvp(CRxString* p0, al* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int bvv(CRxLibLF* p0, CRxString* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern CRxString* bvw(CRxString* p0, CRxString* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern CRxString* bvw(CRxString* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern sbyte* bvx(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvy(CRxLibLF* p0, al* p1, al* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxString* bvp(CRxString* p0, sbyte* p1);

	/// <summary>
	/// Returns a long with no arguments. bdp returns this value unchanged.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern long bvz();

	/// <summary>
	/// Receives the uint that bdn forwards.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void bwa(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern CRxString* bwb(CRxString* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte* bwc(CRxString* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void bwd(CRxString* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CRxString* bwb(CRxString* p0, sbyte* p1);

	/// <summary>
	/// Native sized allocation. The matching release is delete at 576, which the destructor
	/// wrappers call when bit 0 of their flag is set.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* @new(ulong p0);

	/// <summary>
	/// Raises a native C++ exception from an exception object pointer and its throw description.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Releases memory for a native object. Every destroy-then-free wrapper below calls it only
	/// after the object's own destroy step has run.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void delete(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bwe(aq* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bwf(at* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bwg(aw* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bwh(ax* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bwi(bb* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bwj(bc* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern exception* bwo(exception* p0, exception* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void bwp(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bwq(exception* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern CRxImageFormat* bwr(CRxImageFormat* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bws(CRxImageFormat* p0, CRxImageFormat* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int bwt(CRxImageFormat* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint bwu(CRxImageFormat* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CRxImageFormat* bwv(CRxImage* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* bww(CRxImage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern CRxImageFormat* bwx(CRaySeq* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bwy(CRxLibLF* p0, EStatusSource.ID p1, EStatusMessage.ID p2, sbyte* p3, sbyte* p4, int p5);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bwz(CRxLibLF* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bxa(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bxb(CRxLibLF* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bxc(CRxLibLF* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bxd(CRxLibLF* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bxe(CRxLibLF* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern dr* bxf(ao* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cv* bxg(ao* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cw* bxh(ao* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cz* bxi(cv* p0, EPar.ID* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern dq* bxj(dr* p0, EPar.ID* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bxk(dq* p0, al* p1, EParType p2, EParGrp.ID p3, ar* p4, ba* p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cy* bxl(cw* p0, EPar.ID* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ar* bxm(ar* p0, ar* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern ar* bxm(ar* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bxn(ar* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ar* bxo(ar* p0, ar* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern ba* bxp(ba* p0, ba* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern ba* bxp(ba* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bxq(ba* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ba* bxr(ba* p0, ba* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bxs(CRxArrayUInt* p0, ulong p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bxt(CRxLibLF* p0, XRxParBase* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern dq* bxu(ao* p0, dq* p1, EPar.ID p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern uint* bxv(CRxArrayUInt* p0, ulong p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void bxw(CRxArrayUInt* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxArrayUInt* bxx(CRxArrayUInt* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bxy(CRxCompute* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bxz(CRxMetaData* p0, CRxString* p1, double p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bxz(CRxMetaData* p0, CRxString* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bya(CRxImage* p0, CRxImage* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxString* bvr(CRxString* p0, sbyte* p1, CRxString* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byb(CRxLFImgDB* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byc(CRxMetaData* p0, CRxString* p1, CRxString* p2, double p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byc(CRxMetaData* p0, CRxString* p1, CRxString* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxMetaData* byd(CRxLFImgDB* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern uint bye(CRxLFImgDB* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byf(CRxImage* p0, CRxImage* p1, EPixelType.ID p2, EDataType.ID p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byf(IImage* p0, IImage* p1, EPixelType.ID p2, EDataType.ID p3, [MarshalAs(UnmanagedType.U1)] bool p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byg(CRxImageMoniker* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byh(CRxImageMoniker* p0, CRxImageFormat* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void byi(CRxImageMoniker* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxImageMoniker* byj(CRxImageMoniker* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byk(CRxCompute* p0, CRxImage* p1, byte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxLFImageFormat* byl(CRxLFImageFormat* p0, CRxLFImageFormat* p1);

	/// <summary>
	/// C runtime heap calls. Blocks from malloc and realloc are released with free at 1007, never
	/// with delete.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* malloc(ulong p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bym(CRxImage* p0, int p1, int p2, EPixelType.ID p3, EDataType.ID p4);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byn(CRxCompute* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool byo(CRxCompute* p0, int p1, CRxLFImage* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bym(CRxImage* p0, CRxImage* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxImage* byp(CRxLFImgDB* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byq(CRay* p0, sbyte* p1, CRxLFImage* p2, CRxImage* p3, int p4, int p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bym(CRxImage* p0, CRxImageFormat* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byr(CRay* p0, sbyte* p1, CRxLFImage* p2, CRxImage* p3, int p4, int p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bys(CRay* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern CRay* byt(CRay* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool byu(CRxCompute* p0, CRxLFImageFormat* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void byv(CRxLFImage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern CRxLFImage* byw(CRxLFImage* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void byx(CRxImage* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CRxImage* byy(CRxImage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern CRxCompute.SRxPreProcPar* byz(CRxLibLF* p0, CRxCompute.SRxPreProcPar* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bza(CRxCompute* p0, CRxCompute.SRxPreProcPar* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte* bzb(CRxString* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bzc(CRxLibLF* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bzd(CRaySeq* p0, CRxImage* p1, double p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern CRaySeq* bze(CRxRaySeqDB* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool bzf(CRxLibLF* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern CRxLFImage* bzg(CRxLFImgDB* p0, uint p1);

	/// <summary>
	/// SetEvent, ResetEvent and the two wait calls below are the primitives behind the CRxEvent and
	/// CRxMutex wrappers at the end of the class.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int SetEvent(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern uint WaitForMultipleObjects(uint p0, void** p1, int p2, uint p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ResetEvent(void* p0);

	/// <summary>
	/// Returns 0 when the object is signaled and 258 when the timeout runs out. A timeout of
	/// 0xFFFFFFFF waits without limit.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern uint WaitForSingleObject(void* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void free(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bzh(XRxParBase* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bzi(ao* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bzj(du* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bzk(df* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bzl(de* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bzm(dd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bzn(ef* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bzo(eg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bzp(eh* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bzq(er* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bzr(es* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bzs(et* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bym(CRxImage* p0, int p1, int p2, EPixelType.ID p3, EDataType.ID p4, void* p5);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bzt(CRxCompute* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bzu(CRxLFImgDB* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bzv(am* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxImage* byy(CRxImage* p0, CRxImage* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bzw(CRxCudaDeviceLFImage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bzx(CRxGlTex2D* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void bzy(CRxCudaDeviceGlTex2D* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bzz(CRxCudaDeviceTexture2D* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void caa(CRxCudaDeviceImage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void cab(CRxCudaDeviceLFTex2D* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRxImage* cac(CRxImage* p0, CRxImage* p1);

	/// <summary>
	/// Writes formatted text into buffer p0, never beyond p1 bytes, using format p2 and the
	/// argument list p3. Returns the character count, or a negative value on failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int vsprintf_s(sbyte* p0, ulong p1, sbyte* p2, sbyte* p3);

	/// <summary>
	/// Copies p2 bytes from p1 to p0. Unlike memcpy, the source and destination ranges may overlap.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* memmove(void* p0, void* p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void cae(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void caf(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern exception* bwo(exception* p0, sbyte** p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memchr(void* p0, int p1, ulong p2);

	/// <summary>
	/// zlib compression. On input p1 holds the capacity of destination p0, and on return it holds
	/// the compressed size. p4 is the compression level, and 0 means success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int compress2(byte* p0, uint* p1, byte* p2, uint p3, int p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* realloc(void* p0, ulong p1);

	/// <summary>
	/// C stdio file calls. fopen_s returns 0 on success and writes the stream through p0, and fread
	/// and fwrite return the number of whole items transferred.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int fclose(_iobuf* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong fwrite(void* p0, ulong p1, ulong p2, _iobuf* p3);

	/// <summary>
	/// Fills a __timeb64 with the current time in seconds plus milliseconds.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _ftime64(__timeb64* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ulong fread(void* p0, ulong p1, ulong p2, _iobuf* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);

	/// <summary>
	/// zlib inflate. p1 carries the destination capacity on entry and the unpacked size on return.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int uncompress(byte* p0, uint* p1, byte* p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* cag(ulong p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* _getFiberPtrId();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _amsg_exit(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Suspends the calling thread for p0 milliseconds.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Runs C runtime exit-time cleanup without ending the process. bqw calls it only when axx is
	/// set.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void terminate();

	/// <summary>
	/// Returns nonzero on success. brv relies on this to decide whether it may clear its stored
	/// handle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int CloseHandle(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReleaseMutex(void* p0);

	/// <summary>
	/// bru passes null security attributes, 0 for the initial owner and a null name. The result is
	/// an unnamed mutex that no thread owns at creation.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CreateMutexW(_SECURITY_ATTRIBUTES* p0, int p1, char* p2);

	/// <summary>
	/// bry passes 1 for manual reset and 0 for the initial state. The result is an unnamed event
	/// that starts unsignaled and stays signaled until it is reset.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);

	/// <summary>
	/// Reports whether a log window manager is installed. bdk makes the same test before it
	/// forwards anything.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bde()
	{
		return StaticData.xLogWndMgr != null;
	}

	/// <summary>
	/// Log callback for native code. It converts the two zero-terminated ANSI pointers into strings
	/// and passes them, with the source, message id and value, to StaticData.xLogWndMgr.AddMessage.
	/// The call does nothing when no manager is installed, and pvContext is not read.
	/// </summary>
	internal unsafe static void bdf(EStatusSource.ID eSource, EStatusMessage.ID eMsg, sbyte* pcSourceName, sbyte* pcMessage, int iValue, void* pvContext)
	{
		if (StaticData.xLogWndMgr != null)
		{
			// Both strings start empty, so a null native pointer reaches the log as "" instead of
			// null. Only non-null pointers are read, up to their terminating zero byte.
			string text = "";
			string source = text;
			string message = text;
			if (pcSourceName != null)
			{
				source = new string(pcSourceName);
			}
			if (pcMessage != null)
			{
				message = new string(pcMessage);
			}
			StaticData.xLogWndMgr.AddMessage(eSource, eMsg, source, message, iValue);
		}
	}

	/// <summary>
	/// Logs a message with a null context and reports whether a manager was there. It returns false
	/// and logs nothing when StaticData.xLogWndMgr is null, and true otherwise.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bdk(EStatusSource.ID eSource, EStatusMessage.ID eMsg, sbyte* pcSource, sbyte* pcMessage, int iValue)
	{
		if (StaticData.xLogWndMgr == null)
		{
			return false;
		}
		bdf(eSource, eMsg, pcSource, pcMessage, iValue, null);
		return true;
	}

	/// <summary>
	/// Thin forward of the uint to bwa.
	/// </summary>
	internal static void bdn(uint uTime)
	{
		bwa(uTime);
	}

	/// <summary>
	/// Returns the double from btd without changing it.
	/// </summary>
	internal static double bdo()
	{
		return btd();
	}

	/// <summary>
	/// Returns the long from bvz without changing it.
	/// </summary>
	internal static long bdp()
	{
		return bvz();
	}

	/// <summary>
	/// Convenience overload that calls the four-argument bdx with true as its leading argument and
	/// passes the library path, calibration path and data pointer unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bdx(CRxString* sxLibPath, CRxString* sxCalibPath, void* pData)
	{
		return bdx(true, sxLibPath, sxCalibPath, pData);
	}

	/// <summary>
	/// Destroy-then-optionally-free pattern shared by bia, bju, bkb through bks, bkw, blu and blv.
	/// The object's destroy step always runs, and delete runs only when bit 0 of uFlag is set, so
	/// flag 1 or 3 frees the memory and flag 0 or 2 does not. The original address is returned in
	/// both cases, so after a freeing call it must not be dereferenced.
	/// </summary>
	internal unsafe static void* bdy(CRxLibLF* ASimPtr, uint uFlag)
	{
		bvn(ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	/// <summary>
	/// Overload for CRxImage pointers. It views both images as IImage* and calls the five-argument
	/// bgj with true as the last argument.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bgj(CRxImage* xDstImage, CRxImage* xSrcImage, EPixelType.ID eDstPixelType, EDataType.ID eDstDataType)
	{
		return bgj((IImage*)xDstImage, (IImage*)xSrcImage, eDstPixelType, eDstDataType, true);
	}

	/// <summary>
	/// Views the pointer as std.dc* and hands it to bht. bhv, bhx, bjl and bjz below are the same
	/// kind of one-line retyping forward.
	/// </summary>
	internal unsafe static void bhs(std.db* ASimPtr)
	{
		bht((std.dc*)ASimPtr);
	}

	internal unsafe static void bhv(std.au* ASimPtr)
	{
		bwg((std.aw*)ASimPtr);
	}

	internal unsafe static void bhx(std.av* ASimPtr)
	{
		bwh((std.ax*)ASimPtr);
	}

	/// <summary>
	/// Destroy-then-optionally-free as in bdy: bib runs on the object viewed as std.dh*, then
	/// delete runs when uFlag bit 0 is set.
	/// </summary>
	internal unsafe static void* bia(std.dg* ASimPtr, uint uFlag)
	{
		bib((std.dh*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	/// <summary>
	/// Copies the camera's current focus and iris readings into the calibration database for camera
	/// uCamIdx. Both the device and the CalibDB are looked up by the same index, so the index must
	/// be valid for Static.m_CamServ and Static.m_aCamCal. Every path returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bii(CRxLibLF* xLibLF, uint uCamIdx)
	{
		IDevice device = Static.m_CamServ.GetDevice((int)uCamIdx);
		CalibDB calibDB = Static.m_aCamCal[(int)uCamIdx].m_CalibDB;
		bool hasFocus = device.IsPropertyAvailable(EProperty.PROP_COMMON_FOCUS);
		bool hasIris = device.IsPropertyAvailable(EProperty.PROP_COMMON_IRIS);
		// A camera with neither property leaves the CalibDB untouched; in particular no main-lens
		// record is created for it.
		if (!hasFocus && !hasIris)
		{
			return true;
		}
		// Creates the main-lens record on demand, so the setters below always have a record to
		// write into.
		if (!calibDB.HasMainLensData())
		{
			calibDB.CreateMainLensData();
		}
		float irisValue = 0f;
		float focusValue = 0f;
		if (hasFocus)
		{
			device.GetProperty(EProperty.PROP_COMMON_FOCUS, ref focusValue);
			calibDB.SetMainLensFocus(Convert.ToDouble(focusValue));
		}
		else
		{
			calibDB.SetMainLensFocus(0.0);
		}
		if (hasIris)
		{
			device.GetProperty(EProperty.PROP_COMMON_IRIS, ref irisValue);
			calibDB.SetMainLensIris(Convert.ToDouble(irisValue));
		}
		else
		{
			calibDB.SetMainLensIris(0.0);
		}
		return true;
	}

	/// <summary>
	/// Reverse of bii: pushes the focus and iris values stored in the CalibDB back onto the camera
	/// device. It returns true when the camera has neither property, false when it has one or both
	/// but the CalibDB has no main-lens record, and true after writing otherwise.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bij(CRxLibLF* xLibLF, uint uCamIdx)
	{
		IDevice device = Static.m_CamServ.GetDevice((int)uCamIdx);
		CalibDB calibDB = Static.m_aCamCal[(int)uCamIdx].m_CalibDB;
		bool hasFocus = device.IsPropertyAvailable(EProperty.PROP_COMMON_FOCUS);
		bool hasIris = device.IsPropertyAvailable(EProperty.PROP_COMMON_IRIS);
		if (!hasFocus && !hasIris)
		{
			return true;
		}
		// Unlike bii, this direction never creates the record; a camera without stored lens data
		// is reported as failure.
		if (!calibDB.HasMainLensData())
		{
			return false;
		}
		if (hasFocus)
		{
			double focus = 0.0;
			calibDB.GetMainLensFocus(ref focus);
			// The stored double is narrowed to float for the device API, so precision beyond float
			// is lost on the way to the camera.
			float uiValue = Convert.ToSingle(focus);
			device.SetProperty(EProperty.PROP_COMMON_FOCUS, uiValue);
		}
		if (hasIris)
		{
			double iris = 0.0;
			calibDB.GetMainLensIris(ref iris);
			float uiValue = Convert.ToSingle(iris);
			device.SetProperty(EProperty.PROP_COMMON_IRIS, uiValue);
		}
		return true;
	}

	/// <summary>
	/// Builds a hexagonal micro-lens grid for a lens-type count of 1, 3, 4, 9 or 12. adLGO receives
	/// up to 12 (x,y) offsets, adLSGB a two-value grid base, adLBX and adLBY two basis vectors, and
	/// dTCPVirtDepth a depth value. The layout is then rotated by iRot90Cnt quarter turns and
	/// optionally mirrored. It returns false for any other count.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bir(CRxLibLF* ASimPtr, ref double[] adLGO, ref double[] adLSGB, ref double[] adLBX, ref double[] adLBY, double* dTCPVirtDepth, int iLensTypeCount, int iRot90Cnt, [MarshalAs(UnmanagedType.U1)] bool bReflectX, [MarshalAs(UnmanagedType.U1)] bool bReflectY)
	{
		// The four arrays are allocated before the count is checked. On failure the caller still
		// receives fresh zero-filled arrays, while dTCPVirtDepth is left unwritten.
		adLGO = new double[24];
		adLSGB = new double[2];
		adLBX = new double[2];
		adLBY = new double[2];
		double[] offsets = adLGO;
		// Every slot starts at 0.0, so pairs that a layout does not assign stay at (0,0). For
		// example, a count of 3 fills pairs 0 to 2 and leaves pairs 3 to 11 at zero.
		for (int i = 0; i < 24; i++)
		{
			offsets[i] = 0.0;
		}
		// tan(60°) = √3 ≈ 1.7320508. Every vertical spacing below is a multiple of it.
		double tan60 = Math.Tan(Math.PI / 3.0);
		double[] baseX = adLBX;
		// The basis vectors (1,0) and (0.5, √3/2 ≈ 0.866) both have length 1 and lie 60° apart,
		// which gives the hexagonal lattice.
		baseX[0] = 1.0;
		baseX[1] = 0.0;
		double[] baseY = adLBY;
		baseY[0] = 0.5;
		double halfTan60 = tan60 * 0.5;
		baseY[1] = halfTan60;
		double[] gridBase = adLSGB;
		double negHalfTan60;
		switch (iLensTypeCount)
		{
		// Single lens type: depth 1, grid base (1, √3), and only pair 0 used, at the origin.
		case 1:
			*dTCPVirtDepth = 1.0;
			gridBase[0] = 1.0;
			gridBase[1] = tan60;
			offsets[0] = 0.0;
			offsets[1] = 0.0;
			break;
		// Three types on one row at x = 0, 1 and -1. The grid base widens to (3, √3) and the depth
		// is 2.
		case 3:
			*dTCPVirtDepth = 2.0;
			gridBase[0] = 3.0;
			gridBase[1] = tan60;
			offsets[0] = 0.0;
			offsets[1] = 0.0;
			offsets[2] = 1.0;
			offsets[3] = 0.0;
			offsets[4] = -1.0;
			offsets[5] = 0.0;
			break;
		// Four types: the origin, (1,0), (-0.5, +0.866) and (-0.5, -0.866). The depth is
		// 1/cos(30°) + 1 = 1/0.8660254 + 1 ≈ 2.1547, and the grid base is (2, 2√3 ≈ 3.464).
		case 4:
			*dTCPVirtDepth = 1.0 / Math.Cos(Math.PI / 6.0) + 1.0;
			gridBase[0] = 2.0;
			gridBase[1] = tan60 * 2.0;
			offsets[0] = 0.0;
			offsets[1] = 0.0;
			offsets[2] = 1.0;
			offsets[3] = 0.0;
			offsets[4] = -0.5;
			offsets[5] = halfTan60;
			offsets[6] = -0.5;
			offsets[7] = tan60 * -0.5;
			break;
		// Nine types: the depth is 3/(2·cos 30°) + 1 = 3/1.7320508 + 1 ≈ 2.7321, and the grid base
		// is (3, 3√3 ≈ 5.196). Pairs 0 to 8 are filled, and pairs 4 and 6 sit at (0, ±√3).
		case 9:
			*dTCPVirtDepth = 3.0 / (Math.Cos(Math.PI / 6.0) * 2.0) + 1.0;
			gridBase[0] = 3.0;
			gridBase[1] = tan60 * 3.0;
			offsets[0] = 0.0;
			offsets[1] = 0.0;
			offsets[2] = 1.0;
			offsets[3] = 0.0;
			offsets[4] = -1.0;
			offsets[5] = 0.0;
			offsets[6] = 0.5;
			negHalfTan60 = tan60 * -0.5;
			offsets[7] = negHalfTan60;
			offsets[8] = 0.0;
			offsets[9] = tan60;
			offsets[10] = -0.5;
			offsets[11] = negHalfTan60;
			offsets[12] = 0.0;
			offsets[13] = 0.0 - tan60;
			offsets[14] = -0.5;
			offsets[15] = halfTan60;
			offsets[16] = 0.5;
			offsets[17] = halfTan60;
			break;
		// Twelve types fill all 24 slots. The depth is 3 and the grid base is (6, 2√3), with
		// offsets reaching out to x = ±2.
		case 12:
			*dTCPVirtDepth = 3.0;
			gridBase[0] = 6.0;
			gridBase[1] = tan60 * 2.0;
			offsets[0] = 0.0;
			offsets[1] = 0.0;
			offsets[2] = 1.0;
			offsets[3] = 0.0;
			offsets[4] = 2.0;
			offsets[5] = 0.0;
			offsets[6] = 0.5;
			negHalfTan60 = tan60 * -0.5;
			offsets[7] = negHalfTan60;
			offsets[8] = 1.5;
			offsets[9] = negHalfTan60;
			offsets[10] = -0.5;
			offsets[11] = halfTan60;
			offsets[12] = 0.0;
			offsets[13] = 0.0 - tan60;
			offsets[14] = -2.0;
			offsets[15] = 0.0;
			offsets[16] = -1.0;
			offsets[17] = 0.0;
			offsets[18] = 0.5;
			offsets[19] = halfTan60;
			offsets[20] = 1.5;
			offsets[21] = halfTan60;
			offsets[22] = -0.5;
			offsets[23] = negHalfTan60;
			break;
		// Any other count, such as 2 or 0, fails without writing dTCPVirtDepth, which leaves the
		// caller's value unchanged.
		default:
			return false;
		}
		// The flags are crossed over the components: bReflectY negates the first (x) component of
		// each pair and of each basis vector, and bReflectX negates the second (y) component.
		// Because they are multiplied in, these factors are applied together with the rotation
		// below.
		double reflectYFactor = 1.0;
		double reflectXFactor = 1.0;
		if (bReflectY)
		{
			reflectYFactor = -1.0;
		}
		if (bReflectX)
		{
			reflectXFactor = -1.0;
		}
		double temp;
		switch (iRot90Cnt)
		{
		// No rotation: the factors are applied only if a flag is set. The grid base keeps its sign
		// and order, since its two values act as magnitudes.
		case 0:
			if (bReflectX || bReflectY)
			{
				for (int i = 0; i < 24; i += 2)
				{
					offsets[i] *= reflectYFactor;
					offsets[i + 1] *= reflectXFactor;
				}
				baseX[0] *= reflectYFactor;
				baseX[1] *= reflectXFactor;
				baseY[0] *= reflectYFactor;
				baseY[1] *= reflectXFactor;
			}
			break;
		// Quarter turn, (x,y) becomes (-y·rx, x·ry), where rx and ry are the X and Y factors. With
		// no mirroring, baseY (0.5, 0.866) becomes (-0.866, 0.5), and baseX (1,0) becomes (0,1),
		// or more exactly (-0.0, 1).
		case 1:
			for (int i = 0; i < 24; i += 2)
			{
				temp = offsets[i];
				offsets[i] = -(offsets[i + 1] * reflectXFactor);
				offsets[i + 1] = temp * reflectYFactor;
			}
			temp = baseX[0];
			baseX[0] = -(baseX[1] * reflectXFactor);
			baseX[1] = temp * reflectYFactor;
			temp = baseY[0];
			baseY[0] = -(baseY[1] * reflectXFactor);
			baseY[1] = temp * reflectYFactor;
			// A quarter turn exchanges the horizontal and vertical extents, so the grid base
			// swaps. For a count of 3, (3, 1.732) becomes (1.732, 3).
			temp = gridBase[0];
			gridBase[0] = gridBase[1];
			gridBase[1] = temp;
			break;
		// Half turn: both components are negated on top of the factors, so baseY becomes (-0.5,
		// -0.866). With bReflectY set, x is negated twice and returns to its original sign. The
		// grid base is unchanged.
		case 2:
			for (int i = 0; i < 24; i += 2)
			{
				offsets[i] = -(offsets[i] * reflectYFactor);
				offsets[i + 1] = -(offsets[i + 1] * reflectXFactor);
			}
			baseX[0] = -(baseX[0] * reflectYFactor);
			baseX[1] = -(baseX[1] * reflectXFactor);
			baseY[0] = -(baseY[0] * reflectYFactor);
			baseY[1] = -(baseY[1] * reflectXFactor);
			break;
		// Three quarter turns: (x,y) becomes (y·rx, -x·ry), so baseX (1,0) maps to (0,-1). As in
		// case 1, the grid base values swap.
		case 3:
			for (int i = 0; i < 24; i += 2)
			{
				temp = offsets[i];
				offsets[i] = offsets[i + 1] * reflectXFactor;
				offsets[i + 1] = -(temp * reflectYFactor);
			}
			temp = baseX[0];
			baseX[0] = baseX[1] * reflectXFactor;
			baseX[1] = -(temp * reflectYFactor);
			temp = baseY[0];
			baseY[0] = baseY[1] * reflectXFactor;
			baseY[1] = -(temp * reflectYFactor);
			temp = gridBase[0];
			gridBase[0] = gridBase[1];
			gridBase[1] = temp;
			break;
		}
		// Any iRot90Cnt outside 0 to 3, such as 4 or -1, matches no case. The unrotated layout is
		// then returned with both mirror flags ignored, and the result is still true.
		return true;
	}

	/// <summary>
	/// Maps a parameter id onto the matching camera property. The id is shifted down by a fixed
	/// base value so that the first mapped id lands on 0.
	/// </summary>
	internal unsafe static EProperty bjg(CRxLibLF* xLibLF, EPar.ID ePar)
	{
		// For example, the base id plus 15 gives offset 15 and PROP_COMMON_FOCUS, and plus 16
		// gives iris. Offsets 12 and 17, anything above 25, and ids below the base (which give
		// negative offsets) all fall through.
		switch ((int)ePar - 131076)
		{
		case 0:
			return EProperty.PROP_COMMON_WHITEBAL_RED;
		case 1:
			return EProperty.PROP_COMMON_PALETTE_SATURATION;
		case 2:
			return EProperty.PROP_COMMON_PALETTE_BRIGHTNESS;
		case 3:
			return EProperty.PROP_COMMON_PALETTE_CONTRAST;
		case 4:
			return EProperty.PROP_COMMON_PALETTE_HUE;
		case 5:
			return EProperty.PROP_COMMON_PALETTE_GAMMA;
		case 6:
			return EProperty.PROP_COMMON_BRIGHTNESS;
		case 7:
			return EProperty.PROP_COMMON_CONTRAST;
		case 8:
			return EProperty.PROP_COMMON_SATURATION;
		case 9:
			return EProperty.PROP_COMMON_HUE;
		case 10:
			return EProperty.PROP_COMMON_GAMMA;
		case 11:
			return EProperty.PROP_COMMON_SHARPNESS;
		case 13:
			return EProperty.PROP_COMMON_WHITEBAL_BLUE;
		case 14:
			return EProperty.PROP_COMMON_GAIN;
		case 15:
			return EProperty.PROP_COMMON_FOCUS;
		case 16:
			return EProperty.PROP_COMMON_IRIS;
		case 18:
			return EProperty.PROP_COMMON_BACKLIGHT;
		case 19:
			return EProperty.PROP_COMMON_FRAMERATE;
		case 20:
			return EProperty.PROP_COMMON_EXP_SHUTTER;
		case 21:
			return EProperty.PROP_COMMON_EXP_GAIN;
		case 22:
			return EProperty.PROP_COMMON_EXP_AUTOCTRL;
		case 23:
			return EProperty.PROP_COMMON_TRIGGER;
		case 24:
			return EProperty.PROP_COMMON_TEMP_OBJECT;
		case 25:
			return EProperty.PROP_COMMON_TEMP_AMBIENT;
		}
		// PROP_DUMMY tells the caller that the parameter has no camera counterpart.
		return EProperty.PROP_DUMMY;
	}

	/// <summary>
	/// Retyping forward: the pointer is passed to bjm as std.dt*.
	/// </summary>
	internal unsafe static void bjl(std.ds* ASimPtr)
	{
		bjm((std.dt*)ASimPtr);
	}

	/// <summary>
	/// Destroy-then-optionally-free as in bdy, with bjv as the destroy step.
	/// </summary>
	internal unsafe static void* bju(std.dv* ASimPtr, uint uFlag)
	{
		bjv((std.dw*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	/// <summary>
	/// Same destroy step as bia, but the memory is never freed.
	/// </summary>
	internal unsafe static void bjz(std.dg* ASimPtr)
	{
		bib((std.dh*)ASimPtr);
	}

	/// <summary>
	/// Destroy-then-optionally-free as in bdy. bkb, bkc, bkd, bke, bkf, bkg and bkh differ only in
	/// which native destroy call they make, and in which pointer type they cast to first.
	/// </summary>
	internal unsafe static void* bkb(std.dr* ASimPtr, uint uFlag)
	{
		bzj((std.du*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	internal unsafe static void* bkc(std.cv* ASimPtr, uint uFlag)
	{
		bzl((std.de*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	internal unsafe static void* bkd(std.cw* ASimPtr, uint uFlag)
	{
		bzm((std.dd*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	internal unsafe static void* bke(std.cx* ASimPtr, uint uFlag)
	{
		bzk((std.df*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	internal unsafe static void* bkf(std.ec* ASimPtr, uint uFlag)
	{
		bzn((std.ef*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	internal unsafe static void* bkg(std.ed* ASimPtr, uint uFlag)
	{
		bzo((std.eg*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	internal unsafe static void* bkh(std.ee* ASimPtr, uint uFlag)
	{
		bzp((std.eh*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	/// <summary>
	/// Same pattern with a managed destroy step, bkt. bkr and bks below use bku and bkv.
	/// </summary>
	internal unsafe static void* bkq(std.ei* ASimPtr, uint uFlag)
	{
		bkt((std.el*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	internal unsafe static void* bkr(std.ej* ASimPtr, uint uFlag)
	{
		bku((std.em*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	internal unsafe static void* bks(std.ek* ASimPtr, uint uFlag)
	{
		bkv((std.en*)ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	/// <summary>
	/// Same pattern for std.al, destroyed by bly before the optional delete.
	/// </summary>
	internal unsafe static void* bkw(std.al* ASimPtr, uint uFlag)
	{
		bly(ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	/// <summary>
	/// Same pattern for the compute image set, destroyed by blg before the optional delete. blv
	/// does the same for the light-field image set with blh.
	/// </summary>
	internal unsafe static void* blu(CRxCompute.SRxImgSet* ASimPtr, uint uFlag)
	{
		blg(ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	internal unsafe static void* blv(CRxCompute.SRxLFImgSet* ASimPtr, uint uFlag)
	{
		blh(ASimPtr);
		if ((uFlag & 1u) != 0u)
		{
			delete((void*)ASimPtr);
		}
		return (void*)ASimPtr;
	}

	/// <summary>
	/// Copies a managed string into a native std.al. The text is marshaled to a temporary ANSI
	/// buffer on the unmanaged heap, assigned through blz, and the buffer is then freed. The callee
	/// must therefore copy the bytes rather than keep the pointer.
	/// </summary>
	internal unsafe static void blw(string sInput, std.al* sOutput)
	{
		// Characters with no equivalent in the system ANSI code page are converted by the
		// marshaler, not preserved. A null sInput gives a null pointer.
		IntPtr intPtr = Marshal.StringToHGlobalAnsi(sInput);
		sbyte* ptr = (sbyte*)intPtr.ToPointer();
		blz(sOutput, ptr);
		IntPtr intPtr2 = new IntPtr(ptr);
		// The buffer is freed right after the assignment. Every call allocates and frees exactly
		// one block, so nothing is left to release later.
		Marshal.FreeHGlobal(intPtr2);
	}

	/// <summary>
	/// Same marshal-assign-free sequence for a CRxString target, using the sbyte* overload of bvp.
	/// </summary>
	internal unsafe static void blw(string sInput, CRxString* sOutput)
	{
		IntPtr intPtr = Marshal.StringToHGlobalAnsi(sInput);
		sbyte* ptr = (sbyte*)intPtr.ToPointer();
		bvp(sOutput, ptr);
		IntPtr intPtr2 = new IntPtr(ptr);
		Marshal.FreeHGlobal(intPtr2);
	}

	/// <summary>
	/// Delegates to bmf with the two trailing arguments fixed at 0 and ulong.MaxValue, so every
	/// caller of blz gets the same widest bounds.
	/// </summary>
	internal unsafe static std.al* blz(std.al* ASimPtr, std.al* _Right)
	{
		return bmf(ASimPtr, _Right, 0uL, ulong.MaxValue);
	}

	/// <summary>
	/// Assignment-style member that returns the left operand as it is. Nothing is read from right.
	/// </summary>
	[SpecialName]
	internal unsafe static std.ap* bmd(std.ap* ASimPtr, std.ap* right)
	{
		return ASimPtr;
	}

	/// <summary>
	/// Initializes the report through bmx, viewing the reporting object as a CRxIncidentReport, and
	/// returns the same pointer for chaining.
	/// </summary>
	internal unsafe static CRxIncidentReporting* bnw(CRxIncidentReporting* ASimPtr)
	{
		bmx((CRxIncidentReport*)ASimPtr);
		return ASimPtr;
	}

	/// <summary>
	/// Passes the other reporting object to bna with both viewed as CRxIncidentReport and returns
	/// the left pointer. bod below makes the same call and returns true.
	/// </summary>
	internal unsafe static CRxIncidentReporting* bnx(CRxIncidentReporting* ASimPtr, CRxIncidentReporting* xIncReping)
	{
		bna((CRxIncidentReport*)ASimPtr, (CRxIncidentReport*)xIncReping);
		return ASimPtr;
	}

	/// <summary>
	/// Returns bng's int for the report view of this object.
	/// </summary>
	internal unsafe static int bny(CRxIncidentReporting* ASimPtr)
	{
		return bng((CRxIncidentReport*)ASimPtr);
	}

	/// <summary>
	/// Passes xIncRep and this object to bna, clears this object with bnc only when bClear is true,
	/// and returns bnh evaluated on xIncRep. The bna call comes before the optional clear, so
	/// xIncRep is handed this object's contents before they are cleared.
	/// </summary>
	internal unsafe static ulong boa(CRxIncidentReporting* ASimPtr, CRxIncidentReport* xIncRep, [MarshalAs(UnmanagedType.U1)] bool bClear)
	{
		bna(xIncRep, (CRxIncidentReport*)ASimPtr);
		if (bClear)
		{
			bnc((CRxIncidentReport*)ASimPtr);
		}
		return bnh(xIncRep);
	}

	/// <summary>
	/// Clears the reporting object through bnc. boa runs the same step when bClear is set.
	/// </summary>
	internal unsafe static void bob(CRxIncidentReporting* ASimPtr)
	{
		bnc((CRxIncidentReport*)ASimPtr);
	}

	/// <summary>
	/// Returns bnd's result for a single incident. The overload below passes another reporting
	/// object instead.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool boc(CRxIncidentReporting* ASimPtr, CRxIncident* xInc)
	{
		return bnd((CRxIncidentReport*)ASimPtr, xInc);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool boc(CRxIncidentReporting* ASimPtr, CRxIncidentReporting* xIncReping)
	{
		return bnd((CRxIncidentReport*)ASimPtr, (CRxIncidentReport*)xIncReping);
	}

	/// <summary>
	/// Hands the incident to bna and always returns true, so the result carries no success
	/// information.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bod(CRxIncidentReporting* ASimPtr, CRxIncident* xInc)
	{
		bna((CRxIncidentReport*)ASimPtr, xInc);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bod(CRxIncidentReporting* ASimPtr, CRxIncidentReporting* xIncReping)
	{
		bna((CRxIncidentReport*)ASimPtr, (CRxIncidentReport*)xIncReping);
		return true;
	}

	/// <summary>
	/// Views the out-of-memory exception as a CRxException and runs bmn on it. bsj at the end does
	/// the same for the end-of-file exception.
	/// </summary>
	internal unsafe static void bog(COStream.ExOutOfMem* ASimPtr)
	{
		bmn((CRxException*)ASimPtr);
	}

	/// <summary>
	/// Finalizes the reporting object by running bmz on its CRxIncidentReport view.
	/// </summary>
	internal unsafe static void bpk(CRxIncidentReporting* ASimPtr)
	{
		bmz((CRxIncidentReport*)ASimPtr);
	}

	/// <summary>
	/// Returns true when __native_dllmain_reason is still uint.MaxValue, or when
	/// __native_vcclrit_reason is anything but uint.MaxValue. Otherwise it returns false only for a
	/// dllmain reason of 0 or 1; a reason of 2 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bpu()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
	}

	/// <summary>
	/// Always throws. The exception carries both the primary exception and the one raised while
	/// handling it, so the caller sees neither one lost.
	/// </summary>
	internal static void bpv(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	/// <summary>
	/// Always throws ModuleLoadException with the given text. The overload below adds an inner
	/// exception.
	/// </summary>
	internal static void bpw(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void bpw(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Registers the handler with ModuleUninitializer. bqt uses it to subscribe bqy.
	/// </summary>
	internal static void bpx(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Ignores the cookie and returns 0. GC.KeepAlive on a boxed constant has no effect on any
	/// object this code owns.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int bqb(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// By De Morgan, returns true when bqc() holds and axq is clear, or when bqd() holds, axt is
	/// clear and __native_startup_state is 0. It returns false only if both conditions fail.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bqe()
	{
		if ((!bqc() || axq) && (!bqd() || axt || __native_startup_state != 0))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Exposes axs without changing it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bqf()
	{
		return axs;
	}

	/// <summary>
	/// The setters from here through bqn each reset a single static field: bqh sets axo to 0, bqi
	/// sets axm to 0, bqj sets axd to false, and the other four set a Progress.State field to None.
	/// </summary>
	internal static void bqh()
	{
		axo = 0;
	}

	internal static void bqi()
	{
		axm = 0;
	}

	internal static void bqj()
	{
		axd = false;
	}

	internal static void bqk()
	{
		axb = Progress.State.None;
	}

	internal static void bql()
	{
		axj = Progress.State.None;
	}

	internal static void bqm()
	{
		axr = Progress.State.None;
	}

	internal static void bqn()
	{
		axg = Progress.State.None;
	}

	/// <summary>
	/// Records the message that describes this phase before calling bqg. If bqg throws, brc's
	/// handler reads this text through brg and reports it in ModuleLoadException.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void bqp(LanguageSupport* ASimPtr)
	{
		brf((ft*)ASimPtr, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		bqg();
	}

	/// <summary>
	/// Records the unload-registration failure message first, then subscribes bqy to module
	/// unloading. A failed registration is therefore reported with this text.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void bqt(LanguageSupport* ASimPtr)
	{
		brf((ft*)ASimPtr, "The C++ module failed to load during registration for the unload events.\n");
		bpx(bqy);
	}

	/// <summary>
	/// Runs _app_exit_callback. Both bqy and bqz call it after decrementing axu.
	/// </summary>
	[SecurityCritical]
	internal static void bqv()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Exit cleanup: it runs _exit_callback, then clears axq and axt. When axx is set it also runs
	/// _cexit, resets __native_startup_state to __uninitialized and clears axx, so the C runtime
	/// cleanup runs at most once per setting of axx. It always returns 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int bqw(void* cookie)
	{
		_exit_callback();
		axq = false;
		if (axx)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			axx = false;
		}
		axt = false;
		return 0;
	}

	/// <summary>
	/// Unload handler. It does nothing while axo is 0, and the axm latch lets only the first call
	/// get through. The decrement of axu happens before bqv so that its result tells whether this
	/// was the last user. bqx runs only when the count reaches 0 and bqv returned normally.
	/// </summary>
	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void bqy(object source, EventArgs arguments)
	{
		if (axo != 0 && Interlocked.Exchange(ref axm, 1) == 0)
		{
			bool flag = Interlocked.Decrement(ref axu) == 0;
			bqv();
			if (flag)
			{
				bqx();
			}
		}
	}

	/// <summary>
	/// Undo step for a failed load: it does the same decrement, bqv and conditional bqx sequence as
	/// bqy, but without the gates. Any exception raised here is wrapped by bpv together with
	/// innerException, so neither failure is lost.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void bqz(LanguageSupport* ASimPtr, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref axu) == 0;
			bqv();
			if (flag)
			{
				bqx();
			}
		}
		catch (Exception nestedException)
		{
			bpv(innerException, nestedException);
		}
		catch
		{
			bpv(innerException, null);
		}
	}

	/// <summary>
	/// Constructor-style setup: gives the embedded ft its GCHandle through brd and returns the same
	/// pointer.
	/// </summary>
	[SecurityCritical]
	internal unsafe static LanguageSupport* bra(LanguageSupport* ASimPtr)
	{
		brd((ft*)ASimPtr);
		return ASimPtr;
	}

	/// <summary>
	/// Releases the GCHandle created by bra. After this, brf and brg must not be called on this
	/// object.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void brb(LanguageSupport* ASimPtr)
	{
		bre((ft*)ASimPtr);
	}

	/// <summary>
	/// Module load driver. It stores a generic failure message, counts this load in axu, and runs
	/// bqu. On any exception the count is undone through bqz, but only if it was actually taken. A
	/// ModuleLoadException is then thrown with whatever message the last stage stored.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void brc(LanguageSupport* ASimPtr)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			brf((ft*)ASimPtr, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The increment and the flag update sit in the finally block of an empty try inside a
			// constrained region. The two steps then cannot be split by an asynchronous abort, so
			// flag is true exactly when axu was incremented.
			try { }
			finally
			{
				Interlocked.Increment(ref axu);
				flag = true;
			}
			// Later stages such as bqp and bqt overwrite the stored message before their own work.
			// A failure inside bqu is therefore reported with the most specific text.
			bqu(ASimPtr);
		}
		catch (Exception ex)
		{
			// Without this check, a failure before the increment would still decrement axu and
			// could wrongly run the last-user cleanup in bqx.
			if (flag)
			{
				bqz(ASimPtr, ex);
			}
			// brg reads the message at the time of failure, which may differ from the text set at
			// the start of this method.
			bpw(brg((ft*)ASimPtr), ex);
		}
		catch
		{
			// The catch without an exception type handles throws that are not Exception objects.
			// It takes the same undo path with no inner exception.
			if (flag)
			{
				bqz(ASimPtr, null);
			}
			bpw(brg((ft*)ASimPtr), (Exception)null);
		}
	}

	/// <summary>
	/// Allocates a GCHandle with no target and stores its raw value in the first pointer-sized slot
	/// of the ft. That slot is what brf, brg and bre read back, so brd has to run first.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ft* brd(ft* ASimPtr)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(void**)ASimPtr = handle.ToPointer();
		return ASimPtr;
	}

	/// <summary>
	/// Frees the handle and nulls the slot. The handle is freed before the slot is nulled, and
	/// freeing the same handle twice is not allowed.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void bre(ft* ASimPtr)
	{
		IntPtr handle = new IntPtr(*(void**)ASimPtr);
		GCHandle gCHandle = (GCHandle)handle;
		gCHandle.Free();
		*(void**)ASimPtr = null;
	}

	/// <summary>
	/// Points the stored handle at a new string and returns the same ft for chaining. A handle
	/// allocated by brd can be retargeted any number of times.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ft* brf(ft* ASimPtr, string value)
	{
		IntPtr handle = new IntPtr(*(void**)ASimPtr);
		GCHandle gCHandle = (GCHandle)handle;
		gCHandle.Target = value;
		return ASimPtr;
	}

	/// <summary>
	/// Reads the current handle target as a string. This is the text that brc puts into
	/// ModuleLoadException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string brg(ft* ASimPtr)
	{
		IntPtr handle = new IntPtr(*(void**)ASimPtr);
		GCHandle gCHandle = (GCHandle)handle;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Returns the handle stored in ayi as a boxed GCHandle, or null when ayi is null. Callers must
	/// unbox it before they use it.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType bri()
	{
		if (ayi != null)
		{
			IntPtr handle = new IntPtr(ayi);
			return GCHandle.FromIntPtr(handle);
		}
		return null;
	}

	/// <summary>
	/// Clears ayi first, then passes the value to brk.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void brj(object value)
	{
		ayi = null;
		brk(value);
	}

	/// <summary>
	/// Reports whether brl currently returns an object. bro and brq use it to decide whether
	/// anything is installed.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool brn()
	{
		return brl() != null;
	}

	/// <summary>
	/// Acquires a reference. On first use it installs a fresh object through brj and restarts ayh
	/// at 0, so the count starts at 1. A second call only increments it, giving 2.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void bro()
	{
		if (!brn())
		{
			brj(new object());
			ayh = 0;
		}
		ayh++;
	}

	/// <summary>
	/// Releases a reference. When the count goes from 1 to 0, brm runs. Calling brp more often than
	/// bro drives ayh negative and brm does not run.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void brp()
	{
		ayh--;
		if (ayh == 0)
		{
			brm();
		}
	}

	/// <summary>
	/// Acquires a reference and then confirms that an object is present. The exit-list initializers
	/// proceed only when this returns true.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool brq()
	{
		bro();
		return brn();
	}

	/// <summary>
	/// Release counterpart of brq; it calls brp unchanged.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void brr()
	{
		brp();
	}

	/// <summary>
	/// Sets up the process-wide exit list: 256 bytes from the unmanaged heap, its start pointer
	/// stored encoded in ayf, the end pointer ayg equal to it (empty), and the capacity aye set to
	/// 32 entries. It returns 1 on success and 0 when brq reports no object.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (brq())
		{
			// 256 bytes hold 32 function pointers of 8 bytes each, which is the 32 stored as the
			// capacity two lines below.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			ayf = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			ayg = ayf;
			aye = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the app-domain exit list, stored in __onexitbegin_app_domain,
	/// __onexitend_app_domain and __exit_list_size_app_domain.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (brq())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		// Unlike _initatexit_m, this returns 1 even when brq fails and no list was allocated.
		return 1;
	}

	/// <summary>
	/// Returns the ModuleHandle of the module that declares ThisModule. brt uses it to resolve
	/// metadata tokens.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle brs()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The function-pointer argument carries a metadata method token, not a callable address. It is
	/// resolved in this module and replaced by the method's real entry point.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> brt(delegate*<void*> methodToken)
	{
		RuntimeMethodHandle runtimeMethodHandle = brs().ResolveMethodHandle((int)(nint)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// Creates an unnamed mutex that no thread owns at creation and stores the handle in the first
	/// pointer slot of CRxMutex. A failed creation leaves null in the slot.
	/// </summary>
	internal unsafe static CRxMutex* bru(CRxMutex* ASimPtr)
	{
		*(void**)ASimPtr = CreateMutexW(null, 0, null);
		return ASimPtr;
	}

	/// <summary>
	/// Closes the stored handle when there is one. The slot is nulled only if CloseHandle succeeds,
	/// so a failed close keeps the handle visible.
	/// </summary>
	internal unsafe static void brv(CRxMutex* ASimPtr)
	{
		void* handle = *(void**)ASimPtr;
		if (handle != null && CloseHandle(handle) != 0)
		{
			*(void**)ASimPtr = null;
		}
	}

	/// <summary>
	/// Waits up to iTimeout milliseconds. It returns false only on 258, the timeout code, so a wait
	/// that fails or finds the mutex abandoned still counts as acquired. A negative timeout such as
	/// -1 becomes 0xFFFFFFFF, which waits without limit.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool brw(CRxMutex* ASimPtr, int iTimeout)
	{
		return WaitForSingleObject(*(void**)ASimPtr, (uint)iTimeout) != 258u;
	}

	/// <summary>
	/// Releases the mutex. This only works for the thread that acquired it through brw.
	/// </summary>
	internal unsafe static void brx(CRxMutex* ASimPtr)
	{
		ReleaseMutex(*(void**)ASimPtr);
	}

	/// <summary>
	/// The slot is cleared before creation, so a failed CreateEventW leaves null instead of an old
	/// value. The event is manual reset and starts unsignaled.
	/// </summary>
	internal unsafe static CRxEvent* bry(CRxEvent* ASimPtr)
	{
		*(void**)ASimPtr = null;
		*(void**)ASimPtr = CreateEventW(null, 1, 0, null);
		return ASimPtr;
	}

	/// <summary>
	/// Closes the event handle without clearing the slot, unlike brv, so the pointer must not be
	/// used afterwards.
	/// </summary>
	internal unsafe static void brz(CRxEvent* ASimPtr)
	{
		CloseHandle(*(void**)ASimPtr);
	}

	/// <summary>
	/// Signals the event. As a manual-reset event it stays signaled for every waiter until bsb
	/// resets it.
	/// </summary>
	internal unsafe static void bsa(CRxEvent* ASimPtr)
	{
		SetEvent(*(void**)ASimPtr);
	}

	/// <summary>
	/// Returns the event to unsignaled, so later waits in bsc and bsd block or fail again.
	/// </summary>
	internal unsafe static void bsb(CRxEvent* ASimPtr)
	{
		ResetEvent(*(void**)ASimPtr);
	}

	/// <summary>
	/// Waits for the event. Only WAIT_OBJECT_0, that is 0, counts as success, so timeouts and
	/// failures both return false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bsc(CRxEvent* ASimPtr, int iTimeout)
	{
		// Any negative timeout becomes -1, which as a uint is 0xFFFFFFFF, an unlimited wait. For
		// example, -5 waits forever, 0 polls once, and 100 waits 100 ms.
		int timeout = (iTimeout < 0) ? (-1) : iTimeout;
		return WaitForSingleObject(*(void**)ASimPtr, (uint)timeout) == 0;
	}

	/// <summary>
	/// Non-blocking check: a timeout of 0 returns at once, true only if the event is signaled right
	/// now.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bsd(CRxEvent* ASimPtr)
	{
		return WaitForSingleObject(*(void**)ASimPtr, 0u) == 0;
	}

	/// <summary>
	/// Views the end-of-file exception as a CRxException and runs bmn on it, just as bog does for
	/// out-of-memory.
	/// </summary>
	internal unsafe static void bsj(CIStream.ExEOF* ASimPtr)
	{
		bmn((CRxException*)ASimPtr);
	}
}
