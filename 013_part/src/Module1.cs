/*
 * Connects the native light-field library to managed camera, calibration and logging code, and
 * carries the native runtime helpers that a mixed-mode module needs. Many extern declarations
 * expose native routines that take library objects, images, strings and parameter sets as raw
 * pointers, and the managed methods reach into those native objects at fixed byte offsets. Main
 * lens focus and iris move between camera devices and calibration data, and microlens grid
 * geometry is built and then written into a native image format block. Incident lists, growable
 * memory blocks, strings, mutexes, events and a seeded random generator are all handled over raw
 * memory. Module load, unload and at-exit tables are set up through reference-counted statics that
 * the startup methods share.
 */
using c;
using Dorbemex;
using Jalrono;
using Jalrono.ApiLF;
using Jalrono.ApiLF.NET;
using Jalrono.Camera.NET;
using Jalrono.Interop.Runtime28;
using std;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal unsafe partial class Module1
{
	/// <summary>
	/// Camera property identifier for main lens focus. awr reads it and aws writes it, and axq
	/// returns it for one parameter.
	/// </summary>
	private const EProperty PropMainLensFocus = (EProperty)458753;

	/// <summary>
	/// Camera property identifier for main lens iris, used in the same places as the focus constant
	/// above.
	/// </summary>
	private const EProperty PropMainLensIris = (EProperty)458754;

	/// <summary>
	/// FixedAddressValueType keeps each of these static values at one storage location for its
	/// whole lifetime, so native code and raw pointers into it stay valid. amq is the once-only
	/// latch: bfk sets it with Interlocked.Exchange before doing unload work, and beu clears it
	/// again.
	/// </summary>
	[FixedAddressValueType]
	internal static int amq;

	/// <summary>
	/// amt, amy, ane and anh each hold a Progress.State. bez, bex, bew and bey reset them, in that
	/// order, to the default state.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State amt;

	/// <summary>
	/// Reset to false by bev.
	/// </summary>
	[FixedAddressValueType]
	internal static bool amv;

	[FixedAddressValueType]
	internal static Progress.State amy;

	/// <summary>
	/// Gate for bfk: while this is zero the unload handler does nothing. bet sets it back to zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int ana;

	[FixedAddressValueType]
	internal static Progress.State ane;

	[FixedAddressValueType]
	internal static Progress.State anh;

	/// <summary>
	/// At-exit table for each application domain: a capacity in slots, plus begin and end pointers
	/// in encoded form. _initatexit_app_domain points both at the same new block, so equal begin
	/// and end mean an empty list.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal static delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw pointer form of a GCHandle. bfu turns a non-null value back into a handle, and bfv
	/// clears it before passing a new object to bfw.
	/// </summary>
	[FixedAddressValueType]
	internal static void* anx;

	/// <summary>
	/// Reference count for the object that bfx reports. bga raises the count and creates the object
	/// on first use; bgb lowers it and calls bfy when it reaches zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int any;

	/// <summary>
	/// Windows pointer encoding pair: EncodePointer scrambles a pointer with a per-process value
	/// and DecodePointer reverses it. The at-exit table pointers below are stored in encoded form,
	/// so they must be decoded before they are dereferenced.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern void* DecodePointer(void* Ptr);

	/// <summary>
	/// Returns the C runtime's encoded form of a null pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public static extern void* _encoded_null();

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern void* EncodePointer(void* Ptr);

	/// <summary>
	/// Native C++ exception support routines. SetLastError on these DllImport declarations makes
	/// the marshaller save the Windows last-error value after each call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxDetectRethrow(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double bhp();

	/// <summary>
	/// Methods marked Unmanaged with PreserveSig have native bodies inside this mixed module and
	/// are called directly with raw pointers. Where a bool return is marshalled as U1, the native
	/// side returns a single byte.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxException* bay(CRxException* p0, int p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int bhq(CRxException* p0);

	/// <summary>
	/// Most externs from here on take the native library object as their first pointer. Unless
	/// another return type is declared, they return a one-byte success flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bhr(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bhs(CRxLibLF* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bht(CRxLibLF* p0, double p1, double p2, EImgID.ID p3);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bhu(CRxLibLF* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bhv(CRxLibLF* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bhw(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bhx(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bhy(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bhz(CRxLibLF* p0, EPar.ID p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bia(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bib(CRxLibLF* p0, double p1, int p2, int p3, double* p4, uint p5, EImgID.ID p6);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bic(CRxLibLF* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bid(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bie(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bif(CRxLibLF* p0, EImgID.ID p1, CRxArrayUInt* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool big(CRxLibLF* p0, double* p1, double p2, EDepthImageType.ID p3, EDepthImageType.ID p4);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bih(CRxLibLF* p0, EImgID.ID p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bii(CRxLibLF* p0, EImgID.ID p1, IImage* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bii(CRxLibLF* p0, EImgID.ID p1, CRxImage* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bij(CRxLibLF* p0, CRxImage* p1, int p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bik(CRxLibLF* p0, EImgID.ID p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bil(CRxLibLF* p0, EImgID.ID p1, CRxImageFormat* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bim(CRxLibLF* p0, EImgID.ID p1, void** p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bin(CRxLibLF* p0, EImgID.ID p1, IImage* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bin(CRxLibLF* p0, EImgID.ID p1, CRxImage* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bio(CRxLibLF* p0, IImage* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bio(CRxLibLF* p0, CRxImage* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bip(CRxLibLF* p0, IImage* p1, IImage* p2, EPixelType.ID p3, EDataType.ID p4, [MarshalAs(UnmanagedType.U1)] bool p5);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool biq(CRxLibLF* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bir(CRxLibLF* p0, int* p1, int* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bis(CRxLibLF* p0, uint p1, int p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bit(CRxLibLF* p0, uint p1, uint p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool biu(CRxLibLF* p0, uint p1, uint* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool biv(CRxLibLF* p0, uint p1, ulong* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool biw(CRxLibLF* p0, uint p1, uint* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bix(CRxLibLF* p0, uint p1, uint* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool biy(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool biz(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bja(CRxLibLF* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjb(CRxLibLF* p0, uint p1, uint* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjc(CRxLibLF* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjd(CRxLibLF* p0, uint* p1, CRxString* p2, uint p3, uint p4, int p5, int p6);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bje(CRxLibLF* p0, uint p1, CRxMetaData* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjf(CRxLibLF* p0, uint p1, CRxMetaData* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjg(CRxLibLF* p0, uint p1, IImage* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjg(CRxLibLF* p0, uint p1, CRxImage* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjh(CRxLibLF* p0, uint p1, CRxImageFormat* p2, CRxLFImageFormat* p3);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bji(CRxLibLF* p0, uint p1, CRxImageFormat* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjj(CRxLibLF* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjk(CRxLibLF* p0, uint p1, sbyte* p2, int p3, int p4);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjl(CRxLibLF* p0, uint* p1, sbyte* p2, int p3, int p4);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjm(CRxLibLF* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjn(CRxLibLF* p0, uint* p1, CRxImageFormat* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjo(CRxLibLF* p0, EPar.ID p1, double* p2, double* p3);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjo(CRxLibLF* p0, EPar.ID p1, uint* p2, uint* p3);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjp(CRxLibLF* p0, EPar.ID p1, CRxString* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjp(CRxLibLF* p0, EPar.ID p1, uint* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjp(CRxLibLF* p0, EPar.ID p1, double* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjq(CRxLibLF* p0, EPar.ID p1, CRxString* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjr(CRxLibLF* p0, EPar.ID p1, CRxString* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjr(CRxLibLF* p0, EPar.ID p1, uint* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjr(CRxLibLF* p0, EPar.ID p1, double* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bjs(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjt(CRxLibLF* p0, uint* p1, uint* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bju(CRxLibLF* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjv(CRxLibLF* p0, int p1, CRxString* p2, uint* p3, uint* p4);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjw(CRxLibLF* p0, int* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bjx();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bjy(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bjz(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bka(CRxLibLF* p0, CRxString* p1, CRxString* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	/// <summary>
	/// CallingConvention.ThisCall passes the first pointer as the object the native member function
	/// works on. Overloads share a name and differ only in their argument types.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxString* bkb(CRxString* p0, CRxString* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint bkc(CRxString* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxString* bkd(CRxString* p0, CRxString* p1, sbyte* p2);

	/// <summary>
	/// Shell API that writes a special-folder path into the ANSI buffer given as the last argument.
	/// p1 selects the folder, p2 is an access token and p3 holds flags.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int SHGetFolderPathA(HWND__* p0, int p1, void* p2, uint p3, sbyte* p4);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxLibLF* bke(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxDongle* bkf(CRxDongle* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double bkg(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int bkh(CRxLibLF* p0, CRxIncidentReport* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxString* bkb(CRxString* p0, ak* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int bkh(CRxLibLF* p0, CRxString* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxString* bki(CRxString* p0, CRxString* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxString* bki(CRxString* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern sbyte* bkj(int p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bkk(CRxLibLF* p0, ak* p1, ak* p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxString* bkb(CRxString* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern long bkl();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bkm(uint p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxString* bkn(CRxString* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern sbyte* bko(CRxString* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bkp(CRxString* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxString* bkn(CRxString* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* @new(uint p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void delete(void* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bkq(aq* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bkr(at* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bks(aw* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bkt(ax* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bku(bb* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bkv(bc* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern exception* bla(exception* p0, exception* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void blb(void* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void blc(exception* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxImageFormat* bld(CRxImageFormat* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool ble(CRxImageFormat* p0, CRxImageFormat* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int blf(CRxImageFormat* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint blg(CRxImageFormat* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxImageFormat* blh(CRxImage* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* bli(CRxImage* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxImageFormat* blj(Dorbemex.File.CRaySeq* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void blk(CRxLibLF* p0, EStatusSource.ID p1, EStatusMessage.ID p2, sbyte* p3, sbyte* p4, int p5);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bll(CRxLibLF* p0, int p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void blm(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bln(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool blo(CRxLibLF* p0, int p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool blp(CRxLibLF* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool blq(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern dr* blr(ao* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern cv* bls(ao* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern cw* blt(ao* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern cz* blu(cv* p0, EPar.ID* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern dq* blv(dr* p0, EPar.ID* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void blw(dq* p0, ak* p1, EParType p2, EParGrp.ID p3, ar* p4, ba* p5);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern cy* blx(cw* p0, EPar.ID* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ar* bly(ar* p0, ar* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ar* bly(ar* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void blz(ar* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ar* bma(ar* p0, ar* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ba* bmb(ba* p0, ba* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ba* bmb(ba* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bmc(ba* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ba* bmd(ba* p0, ba* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bme(CRxArrayUInt* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmf(CRxLibLF* p0, XRxParBase* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern dq* bmg(ao* p0, dq* p1, EPar.ID p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint* bmh(CRxArrayUInt* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bmi(CRxArrayUInt* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxArrayUInt* bmj(CRxArrayUInt* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmk(CRxCompute* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bml(CRxMetaData* p0, CRxString* p1, double p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bml(CRxMetaData* p0, CRxString* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmm(CRxImage* p0, CRxImage* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxString* bkd(CRxString* p0, sbyte* p1, CRxString* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmn(CRxLFImgDB* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmo(CRxMetaData* p0, CRxString* p1, CRxString* p2, double p3);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmo(CRxMetaData* p0, CRxString* p1, CRxString* p2, uint p3);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxMetaData* bmp(CRxLFImgDB* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint bmq(CRxLFImgDB* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmr(CRxImage* p0, CRxImage* p1, EPixelType.ID p2, EDataType.ID p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmr(IImage* p0, IImage* p1, EPixelType.ID p2, EDataType.ID p3, [MarshalAs(UnmanagedType.U1)] bool p4);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bms(CRxImageMoniker* p0, void* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmt(CRxImageMoniker* p0, CRxImageFormat* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bmu(CRxImageMoniker* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxImageMoniker* bmv(CRxImageMoniker* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmw(CRxCompute* p0, CRxImage* p1, byte* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxLFImageFormat* bmx(CRxLFImageFormat* p0, CRxLFImageFormat* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* malloc(uint p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmy(CRxImage* p0, int p1, int p2, EPixelType.ID p3, EDataType.ID p4);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmz(CRxCompute* p0, int p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bna(CRxCompute* p0, int p1, CRxLFImage* p2);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmy(CRxImage* p0, CRxImage* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxImage* bnb(CRxLFImgDB* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bnc(Dorbemex.File.CRay* p0, sbyte* p1, CRxLFImage* p2, CRxImage* p3, int p4, int p5);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmy(CRxImage* p0, CRxImageFormat* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bnd(Dorbemex.File.CRay* p0, sbyte* p1, CRxLFImage* p2, CRxImage* p3, int p4, int p5);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bne(Dorbemex.File.CRay* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Dorbemex.File.CRay* bnf(Dorbemex.File.CRay* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bng(CRxCompute* p0, CRxLFImageFormat* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bnh(CRxLFImage* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxLFImage* bni(CRxLFImage* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bnj(CRxImage* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxImage* bnk(CRxImage* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxCompute.SRxPreProcPar* bnl(CRxLibLF* p0, CRxCompute.SRxPreProcPar* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bnm(CRxCompute* p0, CRxCompute.SRxPreProcPar* p1);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern sbyte* bnn(CRxString* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bno(CRxLibLF* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bnp(Dorbemex.File.CRaySeq* p0, CRxImage* p1, double p2, uint p3);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Dorbemex.File.CRaySeq* bnq(CRxRaySeqDB* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bnr(CRxLibLF* p0, int p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxLFImage* bns(CRxLFImgDB* p0, uint p1);

	/// <summary>
	/// Windows event and wait functions behind the CRxEvent and CRxMutex helpers.
	/// WaitForSingleObject returns 0 when the object is signalled and 0x102 when the wait times
	/// out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int SetEvent(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint WaitForMultipleObjects(uint p0, void** p1, int p2, uint p3);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int ResetEvent(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint WaitForSingleObject(void* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void free(void* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bnt(XRxParBase* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bnu(ao* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bnv(du* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bnw(df* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bnx(de* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bny(dd* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bnz(ef* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void boa(eg* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bob(eh* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void boc(eo* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bod(ep* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void boe(eq* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bmy(CRxImage* p0, int p1, int p2, EPixelType.ID p3, EDataType.ID p4, void* p5);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bof(CRxCompute* p0, int p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool bog(CRxLFImgDB* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void boh(CRxCudaDeviceArray2D* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void boi(al* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void boj(fh* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxImage* bnk(CRxImage* p0, CRxImage* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bok(CRxCudaDeviceLFImage* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxCudaDeviceLFImage* baa(CRxCudaDeviceLFImage* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxGlTex2D* azz(CRxGlTex2D* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bol(CRxGlTex2D* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxCudaDeviceGlTex2D* azy(CRxCudaDeviceGlTex2D* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bom(CRxCudaDeviceGlTex2D* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bon(CRxCudaDeviceTexture2D* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxCudaDeviceTexture2D* azx(CRxCudaDeviceTexture2D* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void boo(CRxCudaDeviceImage* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxCudaDeviceImage* azw(CRxCudaDeviceImage* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bop(CRxCudaDeviceLFTex2D* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxCudaDeviceLFTex2D* boq(CRxCudaDeviceLFTex2D* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern CRxImage* bor(CRxImage* p0, CRxImage* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern SRxCudaLFImageFormat* bos(SRxCudaLFImageFormat* p0, SRxCudaLFImageFormat* p1);

	/// <summary>
	/// vsprintf_s formats into a buffer of p1 bytes from a format string and a prepared argument
	/// list. memmove copies ranges that may overlap, and memchr scans p2 bytes for a given byte
	/// value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int vsprintf_s(sbyte* p0, uint p1, sbyte* p2, sbyte* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* memmove(void* p0, void* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bou(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void bov(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern exception* bla(exception* p0, sbyte** p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* memchr(void* p0, int p1, uint p2);

	/// <summary>
	/// zlib routines. compress2 packs p2 (p3 bytes long) into p0 at level p4 and writes the packed
	/// length back through p1, and uncompress reverses the process. Both return zero on success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int compress2(byte* p0, uint* p1, byte* p2, uint p3, int p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double ceil(double p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* realloc(void* p0, uint p1);

	/// <summary>
	/// C stream I/O. fopen_s opens a file into the stream pointer at p0; fread and fwrite move p2
	/// items of p1 bytes each and return the number of items actually moved.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int fclose(_iobuf* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

	/// <summary>
	/// _ftime64 fills a time structure whose first field is a 64-bit count of seconds. bdy reads
	/// only that field.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _ftime64(__timeb64* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int uncompress(byte* p0, uint* p1, byte* p2, uint p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* bow(uint p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* _getFiberPtrId();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Sleep blocks the calling thread for p0 milliseconds.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// _cexit runs the C runtime's exit processing without ending the process. bfi calls it only
	/// while anq is set.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int CloseHandle(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int ReleaseMutex(void* p0);

	/// <summary>
	/// Create an unnamed mutex or event when the name pointer is null. A null first argument means
	/// default security. For CreateEventW, the second and third arguments choose manual reset and
	/// the initial state.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* CreateMutexW(_SECURITY_ATTRIBUTES* p0, int p1, char* p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);

	/// <summary>
	/// Reports whether a log window manager exists. arn and ars make the same check before
	/// forwarding anything.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool arm()
	{
		return StaticData.xLogWndMgr != null;
	}

	/// <summary>
	/// Forwards a native status message to the managed log window manager and does nothing when no
	/// manager is set. The context pointer is ignored. Each C string is converted separately,
	/// reading up to its zero byte, and a null pointer becomes an empty string, so a missing source
	/// name does not drop the message text.
	/// </summary>
	internal static void arn(EStatusSource.ID eSource, EStatusMessage.ID eMsg, sbyte* pcSourceName, sbyte* pcMessage, int iValue, void* pvContext)
	{
		if (StaticData.xLogWndMgr != null)
		{
			string sEmpty = "";
			string sSource = sEmpty;
			string sMessage = sEmpty;
			if (pcSourceName != null)
			{
				sSource = new string(pcSourceName);
			}
			if (pcMessage != null)
			{
				sMessage = new string(pcMessage);
			}
			StaticData.xLogWndMgr.AddMessage(eSource, eMsg, sSource, sMessage, iValue);
		}
	}

	/// <summary>
	/// Same forwarding as arn with no context, but returns whether a manager existed. Callers can
	/// use this to tell whether the message was passed on at all.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ars(EStatusSource.ID eSource, EStatusMessage.ID eMsg, sbyte* pcSource, sbyte* pcMessage, int iValue)
	{
		if (StaticData.xLogWndMgr != null)
		{
			arn(eSource, eMsg, pcSource, pcMessage, iValue, null);
			return true;
		}
		return false;
	}

	/// <summary>
	/// arv, arw and arx each pass straight through to one native routine and add no checks of their
	/// own.
	/// </summary>
	internal static void arv(uint uTime)
	{
		bkm(uTime);
	}

	internal static double arw()
	{
		return bhp();
	}

	internal static long arx()
	{
		return bkl();
	}

	/// <summary>
	/// Forwards to the four-argument overload, passing true as its first argument.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool asf(CRxString* sxLibPath, CRxString* sxCalibPath, void* pData)
	{
		return asf(true, sxLibPath, sxCalibPath, pData);
	}

	/// <summary>
	/// Destroy-then-maybe-free helper: runs bjz on the object, then releases the memory with delete
	/// only when bit 0 of __flags is set. With flags 1 the object is destroyed and freed; with
	/// flags 0 it is only destroyed, as for an object that lives inside another. The pointer is
	/// returned in both cases, so a caller must not use it after passing bit 0.
	/// </summary>
	internal static void* asg(CRxLibLF* _this, uint __flags)
	{
		bjz(_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	/// <summary>
	/// Casts both images to IImage* and calls the five-argument overload with true as its last
	/// flag.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool aur(CRxImage* xDstImage, CRxImage* xSrcImage, EPixelType.ID eDstPixelType, EDataType.ID eDstDataType)
	{
		return aur((IImage*)xDstImage, (IImage*)xSrcImage, eDstPixelType, eDstDataType, true);
	}

	/// <summary>
	/// Destructor forwarders that reinterpret the object pointer as the type the native routine
	/// expects. The object must therefore begin with that type.
	/// </summary>
	internal static void awd(au* _this)
	{
		bks((aw*)_this);
	}

	internal static void awf(av* _this)
	{
		bkt((ax*)_this);
	}

	/// <summary>
	/// Destroys the member that starts 4 bytes into the object, then frees the whole object when
	/// bit 0 of __flags is set. The first 4 bytes are not touched by the destructor call.
	/// </summary>
	internal static void* awg(ay* _this, uint __flags)
	{
		bku((bb*)((nint)_this + 4));
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	/// <summary>
	/// Same shape as awg, but the member at offset 4 is destroyed through bkv.
	/// </summary>
	internal static void* awh(az* _this, uint __flags)
	{
		bkv((bc*)((nint)_this + 4));
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	/// <summary>
	/// Runs awj on the object, then frees it under the same bit 0 rule as asg.
	/// </summary>
	internal static void* awi(dg* _this, uint __flags)
	{
		awj(_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	/// <summary>
	/// Tells the camera service to release its devices when the byte at offset 33038 of the native
	/// library object is nonzero. The method returns true whether or not the release happens.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool awn(CRxLibLF* m_pImplLFCmp)
	{
		if (*((byte*)(nint)m_pImplLFCmp + 33038) != 0)
		{
			Jalrono.ApiLF.Static.m_CamServ.ReleaseDevices();
		}
		return true;
	}

	/// <summary>
	/// Copies the current main lens focus and iris readings from camera uCamIdx into that camera's
	/// calibration data. If the camera has neither property, the calibration is left untouched.
	/// Otherwise main lens data is created when missing, and any property the camera lacks is
	/// stored as 0.0. Every path returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool awr(CRxLibLF* pLib, uint uCamIdx)
	{
		// uCamIdx indexes both the device list and the calibration array, so the two must be kept
		// in the same order.
		IDevice device = Jalrono.ApiLF.Static.m_CamServ.GetDevice((int)uCamIdx);
		CalibDB calibDB = Jalrono.ApiLF.Static.m_aCamCal[(int)uCamIdx].m_CalibDB;
		bool bHasFocus = device.IsPropertyAvailable(PropMainLensFocus);
		bool bHasIris = device.IsPropertyAvailable(PropMainLensIris);
		if (!bHasFocus && !bHasIris)
		{
			return true;
		}
		// Creating the missing main lens data here is what lets aws succeed for this camera later,
		// because aws refuses to write when the data is absent.
		if (!calibDB.HasMainLensData())
		{
			calibDB.CreateMainLensData();
		}
		float fIris = 0f;
		float fFocus = 0f;
		if (bHasFocus)
		{
			device.GetProperty(PropMainLensFocus, ref fFocus);
			calibDB.SetMainLensFocus(Convert.ToDouble(fFocus));
		}
		else
		{
			calibDB.SetMainLensFocus(0.0);
		}
		if (bHasIris)
		{
			device.GetProperty(PropMainLensIris, ref fIris);
			calibDB.SetMainLensIris(Convert.ToDouble(fIris));
		}
		else
		{
			calibDB.SetMainLensIris(0.0);
		}
		return true;
	}

	/// <summary>
	/// Reverse of awr: writes the stored main lens focus and iris from calibration data back to
	/// camera uCamIdx, setting only the properties the camera has. Returns true when the camera has
	/// neither property, false when it has at least one but the calibration holds no main lens
	/// data, and true after writing otherwise.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool aws(CRxLibLF* pLib, uint uCamIdx)
	{
		IDevice device = Jalrono.ApiLF.Static.m_CamServ.GetDevice((int)uCamIdx);
		CalibDB calibDB = Jalrono.ApiLF.Static.m_aCamCal[(int)uCamIdx].m_CalibDB;
		bool bHasFocus = device.IsPropertyAvailable(PropMainLensFocus);
		bool bHasIris = device.IsPropertyAvailable(PropMainLensIris);
		if (!bHasFocus && !bHasIris)
		{
			return true;
		}
		// Unlike awr, nothing is created here. A camera with lens properties but no stored data
		// reports false, and no property is written.
		if (!calibDB.HasMainLensData())
		{
			return false;
		}
		if (bHasFocus)
		{
			// Values are narrowed to float for the device, so precision beyond single precision is
			// lost; for example, 0.1 becomes about 0.100000001.
			double dFocus = 0.0;
			calibDB.GetMainLensFocus(ref dFocus);
			float fFocus = Convert.ToSingle(dFocus);
			device.SetProperty(PropMainLensFocus, fFocus);
		}
		if (bHasIris)
		{
			double dIris = 0.0;
			calibDB.GetMainLensIris(ref dIris);
			float fIris = Convert.ToSingle(dIris);
			device.SetProperty(PropMainLensIris, fIris);
		}
		return true;
	}

	/// <summary>
	/// Builds the microlens grid for a given number of lens types on a hexagonal lattice, then
	/// applies the requested reflections and quarter turns. The method allocates all four output
	/// arrays, fills the base vectors, the sub-grid base and up to 12 per-type offset pairs, and
	/// writes the virtual depth through dTCPVirtDepth. An unsupported count returns false, with the
	/// arrays already allocated and the depth left unwritten.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool axa(CRxLibLF* pLib, ref double[] adLGO, ref double[] adLSGB, ref double[] adLBX, ref double[] adLBY, double* dTCPVirtDepth, int iLensTypeCount, int iRot90Cnt, [MarshalAs(UnmanagedType.U1)] bool bReflectX, [MarshalAs(UnmanagedType.U1)] bool bReflectY)
	{
		// The arrays are replaced rather than filled, so any arrays the caller passed in are
		// dropped. adLGO holds 12 (x, y) offset pairs; each of the other arrays holds one 2D
		// vector.
		adLGO = new double[24];
		adLSGB = new double[2];
		adLBX = new double[2];
		adLBY = new double[2];
		double[] adOffset = adLGO;
		for (int i = 0; i < 24; i++)
		{
			adOffset[i] = 0.0;
		}
		// tan(60°) = √3 ≈ 1.732. With base X = (1, 0) and base Y = (0.5, 0.866), neighbouring lens
		// centres sit one unit apart at a 60° angle.
		double dTan = Math.Tan(Math.PI / 3.0);
		double[] adBaseX = adLBX;
		adBaseX[0] = 1.0;
		adBaseX[1] = 0.0;
		double[] adBaseY = adLBY;
		adBaseY[0] = 0.5;
		double dHalfTan = dTan * 0.5;
		adBaseY[1] = dHalfTan;
		double[] adSubGrid = adLSGB;
		double dNegHalfTan;
		switch (iLensTypeCount)
		{
		// One lens type: a sub-grid cell 1 wide and √3 high, with the only type at the origin.
		case 1:
			*dTCPVirtDepth = 1.0;
			adSubGrid[0] = 1.0;
			adSubGrid[1] = dTan;
			adOffset[0] = 0.0;
			adOffset[1] = 0.0;
			break;
		// Three types sit in a row at x = -1, 0 and 1, so the sub-grid repeats every 3 units in x,
		// and the virtual depth is 2.
		case 3:
			*dTCPVirtDepth = 2.0;
			adSubGrid[0] = 3.0;
			adSubGrid[1] = dTan;
			adOffset[0] = 0.0;
			adOffset[1] = 0.0;
			adOffset[2] = 1.0;
			adOffset[3] = 0.0;
			adOffset[4] = -1.0;
			adOffset[5] = 0.0;
			break;
		// Four types: the depth is 1/cos(30°) + 1 ≈ 2.155, and the sub-grid spans 2 by 2√3 ≈
		// 3.464.
		case 4:
			*dTCPVirtDepth = 1.0 / Math.Cos(Math.PI / 6.0) + 1.0;
			adSubGrid[0] = 2.0;
			adSubGrid[1] = dTan * 2.0;
			adOffset[0] = 0.0;
			adOffset[1] = 0.0;
			adOffset[2] = 1.0;
			adOffset[3] = 0.0;
			adOffset[4] = -0.5;
			adOffset[5] = dHalfTan;
			adOffset[6] = -0.5;
			adOffset[7] = dTan * -0.5;
			break;
		// Nine types: the depth is 3/(2·cos 30°) + 1 ≈ 2.732, and the offsets place the nine types
		// around the origin inside a cell of 3 by 3√3.
		case 9:
			*dTCPVirtDepth = 3.0 / (Math.Cos(Math.PI / 6.0) * 2.0) + 1.0;
			adSubGrid[0] = 3.0;
			adSubGrid[1] = dTan * 3.0;
			adOffset[0] = 0.0;
			adOffset[1] = 0.0;
			adOffset[2] = 1.0;
			adOffset[3] = 0.0;
			adOffset[4] = -1.0;
			adOffset[5] = 0.0;
			adOffset[6] = 0.5;
			dNegHalfTan = dTan * -0.5;
			adOffset[7] = dNegHalfTan;
			adOffset[8] = 0.0;
			adOffset[9] = dTan;
			adOffset[10] = -0.5;
			adOffset[11] = dNegHalfTan;
			adOffset[12] = 0.0;
			adOffset[13] = -dTan;
			adOffset[14] = -0.5;
			adOffset[15] = dHalfTan;
			adOffset[16] = 0.5;
			adOffset[17] = dHalfTan;
			break;
		// Twelve types use all 24 offset slots. The depth is 3 and the sub-grid spans 6 by 2√3.
		case 12:
			*dTCPVirtDepth = 3.0;
			adSubGrid[0] = 6.0;
			adSubGrid[1] = dTan * 2.0;
			adOffset[0] = 0.0;
			adOffset[1] = 0.0;
			adOffset[2] = 1.0;
			adOffset[3] = 0.0;
			adOffset[4] = 2.0;
			adOffset[5] = 0.0;
			adOffset[6] = 0.5;
			dNegHalfTan = dTan * -0.5;
			adOffset[7] = dNegHalfTan;
			adOffset[8] = 1.5;
			adOffset[9] = dNegHalfTan;
			adOffset[10] = -0.5;
			adOffset[11] = dHalfTan;
			adOffset[12] = 0.0;
			adOffset[13] = -dTan;
			adOffset[14] = -2.0;
			adOffset[15] = 0.0;
			adOffset[16] = -1.0;
			adOffset[17] = 0.0;
			adOffset[18] = 0.5;
			adOffset[19] = dHalfTan;
			adOffset[20] = 1.5;
			adOffset[21] = dHalfTan;
			adOffset[22] = -0.5;
			adOffset[23] = dNegHalfTan;
			break;
		// Any other count, such as 2 or 6, is rejected.
		default:
			return false;
		}
		// bReflectY flips the x components and bReflectX flips the y components. Offset pairs that
		// a lens count does not use stay zero under every transform.
		double dFactor0 = 1.0;
		double dFactor1 = 1.0;
		if (bReflectY)
		{
			dFactor0 = -1.0;
		}
		if (bReflectX)
		{
			dFactor1 = -1.0;
		}
		double dTemp;
		// Without rotation only the reflections are applied, and with neither reflection nothing
		// changes.
		if (iRot90Cnt == 0)
		{
			if (bReflectX || bReflectY)
			{
				for (int i = 0; i < 24; i += 2)
				{
					adOffset[i] = adOffset[i] * dFactor0;
					adOffset[i + 1] = adOffset[i + 1] * dFactor1;
				}
				adBaseX[0] = adBaseX[0] * dFactor0;
				adBaseX[1] = adBaseX[1] * dFactor1;
				adBaseY[0] = adBaseY[0] * dFactor0;
				adBaseY[1] = adBaseY[1] * dFactor1;
			}
		}
		else if (iRot90Cnt == 1)
		{
			// A quarter turn maps each reflected (x, y) to (-y, x). For example, base X (1, 0)
			// becomes (0, 1), and base Y (0.5, 0.866) becomes (-0.866, 0.5). The sub-grid width
			// and height swap because the cell now lies on its side.
			for (int i = 0; i < 24; i += 2)
			{
				dTemp = adOffset[i];
				adOffset[i] = -(adOffset[i + 1] * dFactor1);
				adOffset[i + 1] = dTemp * dFactor0;
			}
			dTemp = adBaseX[0];
			adBaseX[0] = -(adBaseX[1] * dFactor1);
			adBaseX[1] = dTemp * dFactor0;
			dTemp = adBaseY[0];
			adBaseY[0] = -(adBaseY[1] * dFactor1);
			adBaseY[1] = dTemp * dFactor0;
			dTemp = adSubGrid[0];
			adSubGrid[0] = adSubGrid[1];
			adSubGrid[1] = dTemp;
		}
		else if (iRot90Cnt == 2)
		{
			// A half turn negates both components after reflection. The sub-grid size is kept.
			for (int i = 0; i < 24; i += 2)
			{
				adOffset[i] = -(adOffset[i] * dFactor0);
				adOffset[i + 1] = -(adOffset[i + 1] * dFactor1);
			}
			adBaseX[0] = -(adBaseX[0] * dFactor0);
			adBaseX[1] = -(adBaseX[1] * dFactor1);
			adBaseY[0] = -(adBaseY[0] * dFactor0);
			adBaseY[1] = -(adBaseY[1] * dFactor1);
		}
		else if (iRot90Cnt == 3)
		{
			// Three quarter turns map (x, y) to (y, -x), so base X (1, 0) becomes (0, -1). The
			// sub-grid sides swap, as they do for one turn.
			for (int i = 0; i < 24; i += 2)
			{
				dTemp = adOffset[i];
				adOffset[i] = adOffset[i + 1] * dFactor1;
				adOffset[i + 1] = -(dTemp * dFactor0);
			}
			dTemp = adBaseX[0];
			adBaseX[0] = adBaseX[1] * dFactor1;
			adBaseX[1] = -(dTemp * dFactor0);
			dTemp = adBaseY[0];
			adBaseY[0] = adBaseY[1] * dFactor1;
			adBaseY[1] = -(dTemp * dFactor0);
			dTemp = adSubGrid[0];
			adSubGrid[0] = adSubGrid[1];
			adSubGrid[1] = dTemp;
		}
		// Rotation counts outside 0 to 3 match no branch, so the grid comes back unrotated and
		// unreflected, and the method still returns true.
		return true;
	}

	/// <summary>
	/// Copies microlens array calibration into the native light-field image format block at fixed
	/// byte offsets, converting the angle from degrees and scaling the lens size. Per-type arrays
	/// are copied for as many entries as adLensVirtDepthMin holds, and the remaining slots up to 12
	/// are zeroed. Up to 10 radial distortion parameters are copied and the rest are zeroed, so no
	/// earlier values remain in those slots.
	/// </summary>
	internal static void axb(CRxLibLF* _this, CRxLFImageFormat* xLF, Jalrono.Camera.NET.CalibMLAData xMLAData)
	{
		(*(sbyte*)((nint)xLF + 528)) = 1;
		(*(double*)((nint)xLF + 520)) = 1.0;
		(*(double*)((nint)xLF + 32)) = xMLAData.dAngle * Math.PI / 180.0;
		(*(double*)((nint)xLF + 40)) = xMLAData.dMISize * xMLAData.dScale * xMLAData.dPixSizeX;
		(*(double*)((nint)xLF + 64)) = xMLAData.dLensBorder;
		(*(int*)((nint)xLF + 80)) = xMLAData.iLensTypeCount;
		(*(int*)((nint)xLF + 640)) = xMLAData.iLensGridRot90;
		(*(bool*)((nint)xLF + 644)) = xMLAData.iLensGridReflectX != 0;
		(*(bool*)((nint)xLF + 645)) = xMLAData.iLensGridReflectY != 0;
		(*(double*)((nint)xLF + 72)) = xMLAData.dTCPVirtDepth;
		(*(double*)((nint)xLF + 88)) = xMLAData.adLensBaseX[0];
		(*(double*)((nint)xLF + 96)) = xMLAData.adLensBaseX[1];
		(*(double*)((nint)xLF + 104)) = xMLAData.adLensBaseY[0];
		(*(double*)((nint)xLF + 112)) = xMLAData.adLensBaseY[1];
		(*(double*)((nint)xLF + 120)) = xMLAData.adLensSubGridBase[0];
		(*(double*)((nint)xLF + 128)) = xMLAData.adLensSubGridBase[1];
		// The angle is stored in radians (30° becomes 0.5236). Offset 40 holds MISize × Scale ×
		// PixSizeX, e.g. 20 × 1.0 × 0.0055 = 0.11, while offsets 48 and 56 receive MISize × Scale
		// without the pixel size. Lens type i keeps its offset pair at 328 + 16i, and its depth
		// range at 136 + 8i and 232 + 8i.
		int iLens = 0;
		// The loop count comes from adLensVirtDepthMin, so adLensVirtDepthMax must be at least as
		// long and adLensGridOffset at least twice as long.
		while (iLens < xMLAData.adLensVirtDepthMin.Length)
		{
			(*(double*)((nint)xLF + 328 + iLens * 16)) = xMLAData.adLensGridOffset[iLens * 2];
			(*(double*)((nint)xLF + 336 + iLens * 16)) = xMLAData.adLensGridOffset[iLens * 2 + 1];
			(*(double*)((nint)xLF + 136 + iLens * 8)) = xMLAData.adLensVirtDepthMin[iLens];
			(*(double*)((nint)xLF + 232 + iLens * 8)) = xMLAData.adLensVirtDepthMax[iLens];
			iLens++;
		}
		// Slots from the copied count up to 12 are zeroed; with 3 lens types, slots 3 to 11 get
		// 0.0.
		for (; iLens < 12; iLens++)
		{
			(*(double*)((nint)xLF + 328 + iLens * 16)) = 0.0;
			(*(double*)((nint)xLF + 336 + iLens * 16)) = 0.0;
			(*(double*)((nint)xLF + 136 + iLens * 8)) = 0.0;
			(*(double*)((nint)xLF + 232 + iLens * 8)) = 0.0;
		}
		(*(double*)xLF) = xMLAData.dPixSizeX;
		(*(double*)((nint)xLF + 8)) = xMLAData.dPixSizeY;
		(*(double*)((nint)xLF + 16)) = xMLAData.dX;
		(*(double*)((nint)xLF + 24)) = xMLAData.dY;
		(*(double*)((nint)xLF + 48)) = xMLAData.dMISize * xMLAData.dScale;
		(*(double*)((nint)xLF + 56)) = xMLAData.dMISize * xMLAData.dScale;
		(*(int*)((nint)xLF + 532)) = (int)xMLAData.uRadDistType;
		(*(int*)((nint)xLF + 536)) = (int)xMLAData.uRadDistParCnt;
		(*(double*)((nint)xLF + 624)) = xMLAData.adRadDistCenter[0];
		(*(double*)((nint)xLF + 632)) = xMLAData.adRadDistCenter[1];
		// Offsets 544 to 616 hold up to 10 distortion parameters. Offsets 532 and 536 above hold
		// the distortion type and the parameter count as integers.
		double[] adRadDistPar = xMLAData.adRadDistPar;
		int iPar = 0;
		// Copying stops at whichever is shorter, the array or 10. For example, 4 parameters fill
		// slots 0 to 3 and the next loop zeroes 4 to 9; parameters beyond the tenth are dropped.
		for (; iPar < adRadDistPar.Length && iPar < 10; iPar++)
		{
			(*(double*)((nint)xLF + 544 + iPar * 8)) = adRadDistPar[iPar];
		}
		for (; iPar < 10; iPar++)
		{
			(*(double*)((nint)xLF + 544 + iPar * 8)) = 0.0;
		}
	}

	/// <summary>
	/// Assigns the object at _Right to _this field by field: three leading bytes, the string member
	/// at offset 4 through bal, two ints, then the members at offsets 40 and 52 through their own
	/// assignment routines. Returns _this so calls can be chained.
	/// </summary>
	internal static dq* axp(dq* _this, dq* _Right)
	{
		(*(byte*)_this) = *(byte*)_Right;
		(*(byte*)((nint)_this + 1)) = *(byte*)((nint)_Right + 1);
		(*(byte*)((nint)_this + 2)) = *(byte*)((nint)_Right + 2);
		bal((ak*)((nint)_this + 4), (ak*)((nint)_Right + 4));
		(*(int*)((nint)_this + 32)) = *(int*)((nint)_Right + 32);
		(*(int*)((nint)_this + 36)) = *(int*)((nint)_Right + 36);
		bma((ar*)((nint)_this + 40), (ar*)((nint)_Right + 40));
		bmd((ba*)((nint)_this + 52), (ba*)((nint)_Right + 52));
		return _this;
	}

	/// <summary>
	/// Maps a library parameter identifier to a camera property identifier by its distance from the
	/// first mapped value. Identifiers below that value or past the table, and the gaps at
	/// distances 12 and 17, yield default(EProperty). Distance 15 maps to PropMainLensFocus and
	/// distance 16 to PropMainLensIris.
	/// </summary>
	internal static EProperty axq(CRxLibLF* pLib, EPar.ID ePar)
	{
		// Subtracting the base turns the parameter into a table position, so supporting a new
		// parameter means adding a case at its distance from the base.
		switch ((int)ePar - 131076)
		{
		case 0:
			return (EProperty)196608;
		case 1:
			return (EProperty)262148;
		case 2:
			return (EProperty)262144;
		case 3:
			return (EProperty)262145;
		case 4:
			return (EProperty)262146;
		case 5:
			return (EProperty)262147;
		case 6:
			return (EProperty)131076;
		case 7:
			return (EProperty)131077;
		case 8:
			return (EProperty)327682;
		case 9:
			return (EProperty)327683;
		case 10:
			return (EProperty)327680;
		case 11:
			return (EProperty)327681;
		case 13:
			return (EProperty)196609;
		case 14:
			return (EProperty)196610;
		case 15:
			return PropMainLensFocus;
		case 16:
			return PropMainLensIris;
		case 18:
			return (EProperty)262149;
		case 19:
			return (EProperty)1048576;
		case 20:
			return (EProperty)131074;
		case 21:
			return (EProperty)131075;
		case 22:
			return (EProperty)65540;
		case 23:
			return (EProperty)131078;
		case 24:
			return (EProperty)1179648;
		case 25:
			return (EProperty)1245184;
		}
		return default(EProperty);
	}

	/// <summary>
	/// Destructor forwarders. axv casts the whole object, while axz, aya, ayb and ayc destroy only
	/// the member that starts 4 bytes into their object.
	/// </summary>
	internal static void axv(ds* _this)
	{
		axw((dt*)_this);
	}

	internal static void axz(ay* _this)
	{
		bku((bb*)((nint)_this + 4));
	}

	internal static void aya(az* _this)
	{
		bkv((bc*)((nint)_this + 4));
	}

	internal static void ayb(bd* _this)
	{
		bku((bb*)((nint)_this + 4));
	}

	internal static void ayc(be* _this)
	{
		bkv((bc*)((nint)_this + 4));
	}

	/// <summary>
	/// Runs aye on the object and frees it when bit 0 of __flags is set, following the same rule as
	/// asg.
	/// </summary>
	internal static void* ayd(dv* _this, uint __flags)
	{
		aye((dw*)_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	/// <summary>
	/// Destroys the member at offset 4 through axo. The object itself is not freed.
	/// </summary>
	internal static void ayh(dv* _this)
	{
		axo((dq*)((nint)_this + 4));
	}

	/// <summary>
	/// The destroy helpers from here through bah share one shape: run the matching destructor on
	/// the object cast to the type that routine expects, free it with delete when bit 0 of __flags
	/// is set, and return the pointer either way.
	/// </summary>
	internal static void* ayj(dr* _this, uint __flags)
	{
		bnv((du*)_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* ayk(cv* _this, uint __flags)
	{
		bnx((de*)_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* ayl(cw* _this, uint __flags)
	{
		bny((dd*)_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* aym(cx* _this, uint __flags)
	{
		bnw((df*)_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* ayn(ec* _this, uint __flags)
	{
		bnz((ef*)_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* ayo(ed* _this, uint __flags)
	{
		boa((eg*)_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* ayp(ee* _this, uint __flags)
	{
		bob((eh*)_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* ayy(ei* _this, uint __flags)
	{
		azb(_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* ayz(ej* _this, uint __flags)
	{
		azc(_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* aza(ek* _this, uint __flags)
	{
		azd(_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* aze(ak* _this, uint __flags)
	{
		bak(_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* bag(CRxCompute.SRxImgSet* _this, uint __flags)
	{
		azp(_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal static void* bah(CRxCompute.SRxLFImgSet* _this, uint __flags)
	{
		azr(_this);
		if ((__flags & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	/// <summary>
	/// Converts a managed string into a temporary ANSI copy in unmanaged memory, assigns it to the
	/// native string, then frees the copy. The native string must be done with the buffer by the
	/// time the assignment returns, because the buffer is released right afterwards.
	/// </summary>
	internal static void bai(string sInput, ak* sOutput)
	{
		IntPtr hInput = Marshal.StringToHGlobalAnsi(sInput);
		sbyte* pcInput = (sbyte*)(void*)hInput;
		bal(sOutput, pcInput);
		IntPtr hFree = new IntPtr((void*)pcInput);
		Marshal.FreeHGlobal(hFree);
	}

	/// <summary>
	/// Same conversion as the overload above, but the native string is assigned through bkb instead
	/// of bal.
	/// </summary>
	internal static void bai(string sInput, CRxString* sOutput)
	{
		IntPtr hInput = Marshal.StringToHGlobalAnsi(sInput);
		sbyte* pcInput = (sbyte*)(void*)hInput;
		bkb(sOutput, pcInput);
		IntPtr hFree = new IntPtr((void*)pcInput);
		Marshal.FreeHGlobal(hFree);
	}

	/// <summary>
	/// Puts a string object into the empty state: capacity 15 at offset 20, length 0 at offset 16,
	/// and a zero terminator in the first byte. A capacity below 16 means the characters live in
	/// the 16-byte inline buffer at offset 0; from 16 up, offset 0 holds a heap pointer instead.
	/// </summary>
	internal static ak* baj(ak* _this)
	{
		(*(int*)((nint)_this + 20)) = 15;
		(*(int*)((nint)_this + 16)) = 0;
		(*(sbyte*)_this) = 0;
		return _this;
	}

	/// <summary>
	/// Releases the heap buffer when the capacity is 16 or more, then resets the object to the
	/// empty inline state. A second call therefore finds capacity 15 and does not delete again.
	/// </summary>
	internal static void bak(ak* _this)
	{
		if (16u <= (uint)(*(int*)((nint)_this + 20)))
		{
			delete((void*)*(int*)_this);
		}
		(*(int*)((nint)_this + 20)) = 15;
		(*(int*)((nint)_this + 16)) = 0;
		(*(sbyte*)_this) = 0;
	}

	/// <summary>
	/// Assigns all of _Right by passing bar a start of 0 and uint.MaxValue as the count, the widest
	/// possible range.
	/// </summary>
	internal static ak* bal(ak* _this, ak* _Right)
	{
		return bar(_this, _Right, 0u, uint.MaxValue);
	}

	/// <summary>
	/// Measures the C string by scanning to its zero byte, then assigns that many bytes through
	/// bar. "abc" gives length 3 and an empty string gives 0. _Ptr must not be null, because it is
	/// read before any check.
	/// </summary>
	internal static ak* bal(ak* _this, sbyte* _Ptr)
	{
		sbyte* pcEnd = _Ptr;
		if (*_Ptr != 0)
		{
			do
			{
				pcEnd++;
			}
			while (*pcEnd != 0);
		}
		int iLength = (int)((nint)pcEnd - (nint)_Ptr);
		return bar(_this, _Ptr, (uint)iLength);
	}

	/// <summary>
	/// Returns __new_this and reads nothing from _Right.
	/// </summary>
	[SpecialName]
	internal static ap* bap(ap* __new_this, ap* _Right)
	{
		return __new_this;
	}

	/// <summary>
	/// Reports whether _Ptr points into the current characters, meaning within [data, data +
	/// length) of either the inline buffer or the heap buffer. With length 5, data + 4 gives true
	/// and data + 5 (the terminator) gives false. A null pointer is always false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bav(ak* _this, sbyte* _Ptr)
	{
		if (_Ptr != null)
		{
			uint uCapacity = (uint)(*(int*)((nint)_this + 20));
			sbyte* pcStart;
			if (16u <= uCapacity)
			{
				pcStart = (sbyte*)(*(int*)_this);
			}
			else
			{
				pcStart = (sbyte*)_this;
			}
			if ((nuint)_Ptr >= (nuint)pcStart)
			{
				sbyte* pcData;
				if (16u <= uCapacity)
				{
					pcData = (sbyte*)(*(int*)_this);
				}
				else
				{
					pcData = (sbyte*)_this;
				}
				if ((nuint)((nint)(*(int*)((nint)_this + 16)) + (nint)pcData) > (nuint)_Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Copy-constructs: sets the empty state first so bar starts from valid fields, then assigns
	/// all of _Right.
	/// </summary>
	[SpecialName]
	internal static ak* baj(ak* __new_this, ak* _Right)
	{
		baj(__new_this);
		bar(__new_this, _Right, 0u, uint.MaxValue);
		return __new_this;
	}

	/// <summary>
	/// Compares _Count bytes as unsigned values and returns -1, 0 or 1 at the first difference; a
	/// count of 0 returns 0. Because bytes are unsigned, 0x80 sorts after 0x7F. The loop does not
	/// stop at a zero byte.
	/// </summary>
	internal static int bba(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		for (uint i = 0; i < _Count; i++)
		{
			byte b1 = (byte)_First1[i];
			byte b2 = (byte)_First2[i];
			if (b1 < b2)
			{
				return -1;
			}
			if (b1 > b2)
			{
				return 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// Copies one incident into another: three integer fields, plus four string members, each
	/// assigned through bar over its full range. Returns _this.
	/// </summary>
	internal static Dorbemex.CRxIncident* bbe(Dorbemex.CRxIncident* _this, Dorbemex.CRxIncident* xIncident)
	{
		(*(int*)((nint)_this + 36)) = *(int*)((nint)xIncident + 36);
		(*(int*)((nint)_this + 4)) = *(int*)((nint)xIncident + 4);
		bar((ak*)((nint)_this + 8), (ak*)((nint)xIncident + 8), 0u, uint.MaxValue);
		bar((ak*)((nint)_this + 40), (ak*)((nint)xIncident + 40), 0u, uint.MaxValue);
		bar((ak*)((nint)_this + 68), (ak*)((nint)xIncident + 68), 0u, uint.MaxValue);
		bar((ak*)((nint)_this + 96), (ak*)((nint)xIncident + 96), 0u, uint.MaxValue);
		(*(int*)((nint)_this + 124)) = *(int*)((nint)xIncident + 124);
		return _this;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bbi(Dorbemex.CRxIncidentReport* _this)
	{
		if (*(int*)((nint)_this + 4) != 0)
		{
			return false;
		}
		Dorbemex.fm* pList;
		// The 40 bytes requested here must match the size of the object that bca constructs into
		// the block.
		Dorbemex.fm* pMemory = (Dorbemex.fm*)@new(40u);
		bool bConstructed = false;
		try
		{
			if (pMemory != null)
			{
				pList = bca(pMemory, 0u);
				bConstructed = true;
			}
			else
			{
				pList = null;
				bConstructed = true;
			}
		}
		finally
		{
			// bConstructed stays false only when bca throws, so the block is freed in exactly that
			// case. A null allocation is never passed to delete.
			if (!bConstructed)
			{
				delete(pMemory);
			}
		}
		(*(int*)((nint)_this + 4)) = (int)pList;
		// The pointer is stored even when it is null, so after a failed allocation offset 4 reads
		// zero and a later call tries again.
		if (pList != null)
		{
			bcc(pList, 0u);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Replaces the list contents with the single incident by resizing the list to zero and then
	/// appending. With no list, the report is returned unchanged.
	/// </summary>
	internal static Dorbemex.CRxIncidentReport* bbm(Dorbemex.CRxIncidentReport* _this, Dorbemex.CRxIncident* xIncident)
	{
		uint uList = (uint)(*(int*)((nint)_this + 4));
		if (uList == 0)
		{
			return _this;
		}
		Dorbemex.fm* pList = (Dorbemex.fm*)(nint)uList;
		bcc(pList, 0u);
		bcd(pList, xIncident);
		return _this;
	}

	/// <summary>
	/// Appends without clearing. With no list, nothing happens.
	/// </summary>
	internal static Dorbemex.CRxIncidentReport* bbn(Dorbemex.CRxIncidentReport* _this, Dorbemex.CRxIncident* xIncident)
	{
		uint uList = (uint)(*(int*)((nint)_this + 4));
		if (uList != 0)
		{
			bcd((Dorbemex.fm*)(nint)uList, xIncident);
		}
		return _this;
	}

	/// <summary>
	/// Empties the list. Returns false when there is no list, and otherwise the result of the
	/// resize.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bbo(Dorbemex.CRxIncidentReport* _this)
	{
		uint uList = (uint)(*(int*)((nint)_this + 4));
		if (uList == 0)
		{
			return false;
		}
		return bcc((Dorbemex.fm*)(nint)uList, 0u);
	}

	/// <summary>
	/// Appends like bbn, but reports false when there is no list.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bbp(Dorbemex.CRxIncidentReport* _this, Dorbemex.CRxIncident* xIncident)
	{
		uint uList = (uint)(*(int*)((nint)_this + 4));
		if (uList == 0)
		{
			return false;
		}
		bcd((Dorbemex.fm*)(nint)uList, xIncident);
		return true;
	}

	/// <summary>
	/// Copies the incident at uIdx into xIncident. The count lives at offset 24 of the list and the
	/// array of element pointers at offset 36. A missing list, or an index equal to or above the
	/// count, returns false without touching xIncident.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bbq(Dorbemex.CRxIncidentReport* _this, Dorbemex.CRxIncident* xIncident, uint uIdx)
	{
		uint uList = (uint)(*(int*)((nint)_this + 4));
		if (uList == 0)
		{
			return false;
		}
		Dorbemex.fm* pList = (Dorbemex.fm*)(nint)uList;
		if (uIdx >= (uint)(*(int*)((nint)pList + 24)))
		{
			return false;
		}
		// Both bounds tests read the same count at offset 24, so once the first test passes this
		// always selects slot uIdx, at 4 bytes per pointer. For example, uIdx 2 reads the pointer
		// at the array base + 8.
		Dorbemex.CRxIncident** ppIncident = ((uIdx < (uint)(*(int*)((nint)pList + 12 + 12))) ? ((Dorbemex.CRxIncident**)((int)(uIdx * 4u) + *(int*)((nint)pList + 12 + 24))) : ((Dorbemex.CRxIncident**)(*(int*)((nint)pList + 12 + 24))));
		bbe(xIncident, *ppIncident);
		return true;
	}

	/// <summary>
	/// Constructs from a C string: sets the empty state, measures up to the zero byte, then assigns
	/// that many bytes. Unlike bal, the empty state is set first, so bar starts from valid fields
	/// even on fresh memory.
	/// </summary>
	internal static ak* baj(ak* _this, sbyte* _Ptr)
	{
		(*(int*)((nint)_this + 20)) = 15;
		(*(int*)((nint)_this + 16)) = 0;
		(*(sbyte*)_this) = 0;
		sbyte* pcEnd = _Ptr;
		if (*_Ptr != 0)
		{
			do
			{
				pcEnd++;
			}
			while (*pcEnd != 0);
		}
		int iLength = (int)((nint)pcEnd - (nint)_Ptr);
		bar(_this, _Ptr, (uint)iLength);
		return _this;
	}

	/// <summary>
	/// Move-assigns: frees any heap buffer of _this, then either copies a short string's inline
	/// bytes or takes over _Right's heap pointer, and finally leaves _Right in the empty state.
	/// Self-assignment does nothing.
	/// </summary>
	internal static ak* bar(ak* _this, ak* _Right)
	{
		if (_this != _Right)
		{
			if (16u <= (uint)(*(int*)((nint)_this + 20)))
			{
				delete((void*)*(int*)_this);
			}
			(*(int*)((nint)_this + 20)) = 15;
			(*(int*)((nint)_this + 16)) = 0;
			(*(sbyte*)_this) = 0;
			// Short strings copy length + 1 bytes so the zero terminator comes along; "abc" moves
			// 4 bytes.
			if ((uint)(*(int*)((nint)_Right + 20)) < 16u)
			{
				memmove(_this, _Right, (uint)(*(int*)((nint)_Right + 16) + 1));
			}
			else
			{
				*(int*)_this = *(int*)_Right;
				(*(int*)_Right) = 0;
			}
			(*(int*)((nint)_this + 16)) = *(int*)((nint)_Right + 16);
			(*(int*)((nint)_this + 20)) = *(int*)((nint)_Right + 20);
			(*(int*)((nint)_Right + 20)) = 15;
			(*(int*)((nint)_Right + 16)) = 0;
			(*(sbyte*)_Right) = 0;
		}
		return _this;
	}

	/// <summary>
	/// Sets the list's element count to ano, returning true at once when the count already equals
	/// ano. When the value at offset 8 is below ano, the storage block at offset 12 is resized
	/// before bch runs; when it is above ano, the block is resized after bch. When the two are
	/// equal, neither is called and the method returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bcc(fm* _this, uint ano)
	{
		if ((uint)(*(int*)((nint)_this + 24)) == ano)
		{
			return true;
		}
		uint uCapacity = (uint)(*(int*)((nint)_this + 8));
		if (uCapacity > ano)
		{
			if (!bch(_this, ano))
			{
				return false;
			}
			if (!bdq((CRxMemBase*)((nint)_this + 12), ano))
			{
				return false;
			}
		}
		else if (uCapacity < ano)
		{
			if (!bdq((CRxMemBase*)((nint)_this + 12), ano))
			{
				return false;
			}
			if (!bch(_this, ano))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Incident reporting wrappers: each one casts the reporting object to the report type and
	/// forwards to the matching report routine, adding at most a fixed return value.
	/// </summary>
	internal static CRxIncidentReporting* bci(CRxIncidentReporting* _this)
	{
		bbj((CRxIncidentReport*)_this);
		return _this;
	}

	internal static CRxIncidentReporting* bcj(CRxIncidentReporting* _this, CRxIncidentReporting* xIncReping)
	{
		bbm((CRxIncidentReport*)_this, (CRxIncidentReport*)xIncReping);
		return _this;
	}

	internal static int bck(CRxIncidentReporting* _this)
	{
		return bbs((CRxIncidentReport*)_this);
	}

	/// <summary>
	/// Passes this report's contents to xIncRep through bbm, empties this report when bClear is
	/// set, and returns bbt of the target. With bClear false, both reports keep the incidents.
	/// </summary>
	internal static uint bcm(CRxIncidentReporting* _this, CRxIncidentReport* xIncRep, [MarshalAs(UnmanagedType.U1)] bool bClear)
	{
		bbm(xIncRep, (CRxIncidentReport*)_this);
		if (bClear)
		{
			bbo((CRxIncidentReport*)_this);
		}
		return bbt(xIncRep);
	}

	internal static void bcn(CRxIncidentReporting* _this)
	{
		bbo((CRxIncidentReport*)_this);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bco(CRxIncidentReporting* _this, Dorbemex.CRxIncident* xInc)
	{
		return bbp((CRxIncidentReport*)_this, xInc);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bco(CRxIncidentReporting* _this, CRxIncidentReporting* xIncReping)
	{
		return bbp((CRxIncidentReport*)_this, (CRxIncidentReport*)xIncReping);
	}

	/// <summary>
	/// Always returns true, unlike bco, even when no list exists and nothing is stored.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bcp(CRxIncidentReporting* _this, Dorbemex.CRxIncident* xInc)
	{
		bbm((CRxIncidentReport*)_this, xInc);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bcp(CRxIncidentReporting* _this, CRxIncidentReporting* xIncReping)
	{
		bbm((CRxIncidentReport*)_this, (CRxIncidentReport*)xIncReping);
		return true;
	}

	/// <summary>
	/// Grows the element count by ano through bdq; count 5 with ano 3 requests 8.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bcq(CRxMemBase* _this, uint ano)
	{
		return bdq(_this, (uint)(*(int*)((nint)_this + 12)) + ano);
	}

	/// <summary>
	/// Forwards destruction of this exception to the base exception routine baz.
	/// </summary>
	internal static void bcs(Dorbemex.COStream.ExOutOfMem* _this)
	{
		baz((CRxException*)_this);
	}

	/// <summary>
	/// Returns the address of byte pos in the buffer whose pointer is at offset 24. A pos at or
	/// beyond the count at offset 12 returns the buffer start instead of failing.
	/// </summary>
	internal static sbyte* bda(cj* _this, uint pos)
	{
		if (pos < (uint)(*(int*)((nint)_this + 12)))
		{
			return (sbyte*)(*(int*)((nint)_this + 24)) + (int)pos;
		}
		return (sbyte*)(*(int*)((nint)_this + 24));
	}

	internal static sbyte* bdb(cj* _this)
	{
		return (sbyte*)(*(int*)((nint)_this + 24));
	}

	/// <summary>
	/// Memory block layout as used here: offset 4 a flag byte, 8 the element size, 12 the element
	/// count, 16 the allocated elements, 20 the block size and 24 the data pointer. This method
	/// resizes the data to element size × uElNo bytes, treating 0 as 1 so a block always exists;
	/// size 8 with 0 elements gives 8 bytes. Each call also raises the static aln counter.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bdm(CRxMemBase* _this, uint uElNo)
	{
		aln++;
		uint uCount = 1u;
		if (uElNo != 0)
		{
			uCount = uElNo;
		}
		uint uSize = (uint)(*(int*)((nint)_this + 8)) * uCount;
		uint uData = (uint)(*(int*)((nint)_this + 24));
		// A failed realloc returns false and keeps the old pointer. A failed first malloc stores
		// null and returns false.
		if (uData != 0)
		{
			sbyte* pcData = (sbyte*)realloc((void*)uData, uSize);
			if (pcData == null)
			{
				return false;
			}
			*(int*)((nint)_this + 24) = (int)pcData;
		}
		else
		{
			void* pvData = malloc(uSize);
			*(int*)((nint)_this + 24) = (int)pvData;
			if (pvData == null)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Rounds a requested element count to whole blocks of the size at offset 20; block sizes 0 and
	/// 1 return the request unchanged. A request of 0 yields one block, and 70 with block 16 yields
	/// 5 blocks, or 80. When fewer blocks are needed than are allocated, the allocation shrinks
	/// only if the count exceeds the request by more than one and a half blocks.
	/// </summary>
	internal static uint bdn(CRxMemBase* _this, uint uElNo)
	{
		uint uBlock = (uint)(*(int*)((nint)_this + 20));
		if (uBlock > 1)
		{
			uint uBlockSize = (uint)(*(int*)((nint)_this + 20));
			uint uCurBlocks = (uint)(*(int*)((nint)_this + 16)) / uBlockSize;
			uint uNewBlocks = uElNo / uBlockSize;
			if (uElNo % uBlockSize > 0)
			{
				uNewBlocks++;
			}
			if (uNewBlocks == 0)
			{
				uElNo = uBlock;
			}
			else if (uNewBlocks < uCurBlocks)
			{
				uint uThreshold = (uint)(*(int*)((nint)_this + 20));
				if ((uint)(*(int*)((nint)_this + 12)) - uElNo > (uThreshold >> 1) + uThreshold)
				{
					uElNo = uBlock * uNewBlocks;
				}
				else
				{
					uElNo = uBlock * uCurBlocks;
				}
			}
			else
			{
				uElNo = uBlock * uNewBlocks;
			}
		}
		return uElNo;
	}

	/// <summary>
	/// Reserves room for at least uNo elements, never fewer than the current count, rounded by bdn.
	/// On success it records the new allocation and clears the flag byte at offset 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bdo(CRxMemBase* _this, uint uNo)
	{
		uint uCount = (uint)(*(int*)((nint)_this + 12));
		if (uNo < uCount)
		{
			uNo = uCount;
		}
		uint uAllocNo = bdn(_this, uNo);
		if (!bdm(_this, uAllocNo))
		{
			return false;
		}
		(*(int*)((nint)_this + 16)) = (int)uAllocNo;
		(*(byte*)((nint)_this + 4)) = 0;
		return true;
	}

	/// <summary>
	/// Trims the allocation to the rounded count when the flag byte is zero and the allocation
	/// differs from the count. With the flag set, nothing happens. A failed reallocation returns
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bdp(CRxMemBase* _this)
	{
		if (*(byte*)((nint)_this + 4) == 0)
		{
			uint uElNo = (uint)(*(int*)((nint)_this + 12));
			if (*(int*)((nint)_this + 16) != (int)uElNo)
			{
				uint uAllocNo = bdn(_this, uElNo);
				if (!bdm(_this, uAllocNo))
				{
					return false;
				}
				(*(int*)((nint)_this + 16)) = (int)uAllocNo;
				return true;
			}
		}
		return true;
	}

	/// <summary>
	/// Sets the element count to ano, reallocating as needed. With the flag byte set, the block is
	/// resized whenever its rounded size differs, so it can shrink. With the flag clear, the block
	/// only grows, and a smaller count keeps the existing memory. Asking for the current nonzero
	/// count does nothing, but a count of 0 still goes through rounding.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bdq(CRxMemBase* _this, uint ano)
	{
		uint uCount = (uint)(*(int*)((nint)_this + 12));
		if (ano == uCount && uCount > 0)
		{
			return true;
		}
		// With block 16, the flag clear and 32 allocated, ano 40 rounds to 48 and reallocates,
		// while ano 10 rounds to 16 and only sets the count.
		uint uAllocNo = bdn(_this, ano);
		if (*(byte*)((nint)_this + 4) != 0)
		{
			if ((int)uAllocNo != *(int*)((nint)_this + 16))
			{
				if (!bdm(_this, uAllocNo))
				{
					return false;
				}
				(*(int*)((nint)_this + 16)) = (int)uAllocNo;
			}
			(*(int*)((nint)_this + 12)) = (int)ano;
		}
		else if (uAllocNo <= (uint)(*(int*)((nint)_this + 16)))
		{
			(*(int*)((nint)_this + 12)) = (int)ano;
		}
		else
		{
			if (!bdm(_this, uAllocNo))
			{
				return false;
			}
			(*(int*)((nint)_this + 12)) = (int)ano;
			(*(int*)((nint)_this + 16)) = (int)uAllocNo;
		}
		return true;
	}

	/// <summary>
	/// Removes mno elements starting at pos by moving the tail down over them, then lowers the
	/// count through bdq. For count 10, pos 2 and mno 3, elements 5 to 9 move to 2 to 6 and the
	/// count becomes 7. When pos is the last index or beyond, no bytes move and only the count
	/// drops. If the range test fails, it returns false with nothing changed.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bdr(CRxMemBase* _this, uint pos, uint mno)
	{
		uint uCount = (uint)(*(int*)((nint)_this + 12));
		if (pos + 1 < uCount)
		{
			uint uCurCount = (uint)(*(int*)((nint)_this + 12));
			uint uTail = uCurCount - pos - mno;
			uint uSrc = pos + mno;
			if (uTail + pos <= uCurCount && uSrc + uTail <= uCount)
			{
				uint uElSize = (uint)(*(int*)((nint)_this + 8));
				int iData = *(int*)((nint)_this + 24);
				// memmove is required because the source and destination overlap whenever the
				// removed gap is shorter than the tail.
				memmove((void*)((int)(uElSize * pos) + iData), (void*)((int)(uElSize * uSrc) + iData), uElSize * uTail);
			}
			else
			{
				return false;
			}
		}
		uCount = (uint)(*(int*)((nint)_this + 12));
		uint uNewCount;
		// An mno at or above the count clamps the new count to 0 rather than letting the
		// subtraction wrap.
		if (mno >= uCount)
		{
			uNewCount = 0u;
		}
		else
		{
			uNewCount = uCount - mno;
		}
		bdq(_this, uNewCount);
		return true;
	}

	/// <summary>
	/// Forwards to bbl with the reporting object cast to the report type.
	/// </summary>
	internal static void bdw(CRxIncidentReporting* _this)
	{
		bbl((CRxIncidentReport*)_this);
	}

	/// <summary>
	/// Mixes the next random value with the current time. _ftime64 writes into the object's own
	/// storage at offset 576, the low 32 bits of the seconds count are kept, and they are XORed
	/// with the next value from the generator at offset 16. Two calls within the same second
	/// therefore differ only through the generator.
	/// </summary>
	internal static uint bdy(CEncode* _this)
	{
		CEncode* pTime = (CEncode*)((nint)_this + 576);
		_ftime64((__timeb64*)pTime);
		uint uTime = (uint)(*(long*)pTime);
		return bgt((CRxRandom*)((nint)_this + 16)) ^ uTime;
	}

	/// <summary>
	/// Returns true when __native_dllmain_reason is uint.MaxValue or when __native_vcclrit_reason
	/// is not uint.MaxValue. Otherwise it returns true only when the dllmain reason is neither 0
	/// nor 1; for example, reason 1 with no vcclrit reason gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool beg()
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
	/// Always throws, wrapping both the exception that stopped the module from loading and the one
	/// raised during cleanup.
	/// </summary>
	internal static void beh(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	/// <summary>
	/// Throws ModuleLoadException with the message; the overload below also attaches the inner
	/// exception.
	/// </summary>
	internal static void bei(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void bei(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Registers handler to run when the module is torn down.
	/// </summary>
	internal static void bej(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Builds a System.Guid from a native GUID: a 32-bit field at offset 0, two 16-bit fields at 4
	/// and 6, and eight single bytes at offsets 8 to 15, read in the machine's byte order.
	/// </summary>
	[SecuritySafeCritical]
	internal static Guid bek(_GUID* guid)
	{
		return new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
	}

	/// <summary>
	/// Ignores cookie and returns 0; the KeepAlive call does not affect the result.
	/// </summary>
	[SecuritySafeCritical]
	internal static int ben(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when beo holds and anj is clear, or when bep holds, anl is clear and native startup is
	/// still in its default state.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool beq()
	{
		if ((beo() && !anj) || (bep() && !anl && __native_startup_state == default(__enative_startup_state)))
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ber()
	{
		return ank;
	}

	/// <summary>
	/// Reset helpers: each one puts a single fixed-address static back to zero, false or the
	/// default progress state.
	/// </summary>
	internal static void bet()
	{
		ana = 0;
	}

	internal static void beu()
	{
		amq = 0;
	}

	internal static void bev()
	{
		amv = false;
	}

	internal static void bew()
	{
		ane = default(Progress.State);
	}

	internal static void bex()
	{
		amy = default(Progress.State);
	}

	internal static void bey()
	{
		anh = default(Progress.State);
	}

	internal static void bez()
	{
		amt = default(Progress.State);
	}

	/// <summary>
	/// Stores the failure message in the handle before calling bes, so if that step fails, bfs
	/// reads back text that describes it.
	/// </summary>
	[SecurityCritical]
	internal static void bfb(LanguageSupport* _this)
	{
		bfr((fs*)_this, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		bes();
	}

	/// <summary>
	/// Same message-first order as bfb, then registers bfk to run when the module unloads.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void bff(LanguageSupport* _this)
	{
		bfr((fs*)_this, "The C++ module failed to load during registration for the unload events.\n");
		bej(new EventHandler(bfk));
	}

	/// <summary>
	/// Runs the exit callbacks for the application domain.
	/// </summary>
	[SecurityCritical]
	internal static void bfh()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Process exit cleanup: runs _exit_callback and clears anj. Only when anq is set does it run
	/// _cexit, reset the native startup state and clear anq. It then clears anl and returns 0.
	/// </summary>
	[SecurityCritical]
	internal static int bfi(void* cookie)
	{
		_exit_callback();
		anj = false;
		if (anq)
		{
			_cexit();
			__native_startup_state = default(__enative_startup_state);
			anq = false;
		}
		anl = false;
		return 0;
	}

	/// <summary>
	/// Unload handler that does its work at most once until beu clears amq. It acts only while ana
	/// is nonzero, and Interlocked.Exchange lets through only the first caller that finds amq at 0.
	/// That caller lowers the shared anm count, runs the exit callbacks, and calls bfj only when
	/// anm has reached zero.
	/// </summary>
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static void bfk(object source, EventArgs arguments)
	{
		if (ana != 0 && Interlocked.Exchange(ref amq, 1) == 0)
		{
			// The last-domain test is taken before bfh runs, so whether bfj runs depends on the
			// count at this moment and not on anything bfh does.
			bool bLast = Interlocked.Decrement(ref anm) == 0;
			bfh();
			if (bLast)
			{
				bfj();
			}
		}
	}

	/// <summary>
	/// Failure path of bfo: undoes its anm increment and runs the same exit work. If that cleanup
	/// throws, the nested exception is thrown together with innerException through beh.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void bfl(LanguageSupport* _this, Exception innerException)
	{
		try
		{
			bool bLast = Interlocked.Decrement(ref anm) == 0;
			bfh();
			if (bLast)
			{
				bfj();
			}
		}
		catch (Exception nestedException)
		{
			beh(innerException, nestedException);
		}
	}

	/// <summary>
	/// bfm and bfn create and release the handle that holds the current failure message.
	/// </summary>
	[SecurityCritical]
	internal static LanguageSupport* bfm(LanguageSupport* _this)
	{
		bfp((fs*)_this);
		return _this;
	}

	[SecurityCritical]
	internal static void bfn(LanguageSupport* _this)
	{
		bfq((fs*)_this);
	}

	/// <summary>
	/// Module initialisation driver: sets a generic failure message, raises anm, then runs bfg. If
	/// anything throws, cleanup through bfl runs only when the increment actually happened, and
	/// then a ModuleLoadException carrying the latest message and the original exception is thrown.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void bfo(LanguageSupport* _this)
	{
		bool bIncremented = false;
		// Constrained regions make the runtime prepare the finally code ahead of time, so a thread
		// abort cannot split the increment from setting bIncremented.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			bfr((fs*)_this, "The C++ module failed to load.\n");
			// The increment sits in the finally of an empty try, so it runs as one uninterrupted
			// unit together with its flag.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref anm);
				bIncremented = true;
			}
			bfg(_this);
		}
		catch (Exception innerException)
		{
			if (bIncremented)
			{
				bfl(_this, innerException);
			}
			// bfs reads the message at the time of failure, so the text set by the last step that
			// ran is the one reported.
			bei(bfs((fs*)_this), innerException);
		}
	}

	/// <summary>
	/// Allocates a GCHandle with no target and stores its value as a 32-bit integer in the first
	/// field. bfr later sets the target and bfs reads it.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static fs* bfp(fs* _this)
	{
		IntPtr hHandle = (IntPtr)GCHandle.Alloc(null);
		*(int*)_this = hHandle.ToInt32();
		return _this;
	}

	/// <summary>
	/// Frees the handle and zeroes the field. Converting the zeroed value back into a GCHandle
	/// would throw, so bfq must run exactly once for each bfp.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void bfq(fs* _this)
	{
		IntPtr value = new IntPtr(*(int*)_this);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)_this = 0;
	}

	/// <summary>
	/// Replaces the handle's target with v and returns _this.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static fs* bfr(fs* _this, string v)
	{
		IntPtr value = new IntPtr(*(int*)_this);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = v;
		return _this;
	}

	/// <summary>
	/// Returns the stored message, or null when none was set.
	/// </summary>
	[SecuritySafeCritical]
	internal static string bfs(fs* _this)
	{
		IntPtr value = new IntPtr(*(int*)_this);
		GCHandle gCHandle = (GCHandle)value;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Returns the handle stored in anx, boxed as a ValueType, or null when anx is null.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static ValueType bfu()
	{
		if (anx != null)
		{
			IntPtr p = new IntPtr(anx);
			return GCHandle.FromIntPtr(p);
		}
		return null;
	}

	/// <summary>
	/// Clears anx first, then passes value to bfw.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void bfv(object value)
	{
		anx = null;
		bfw(value);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bfz()
	{
		return bfx() != null;
	}

	/// <summary>
	/// Reference-counted acquire: on first use it creates a plain object through bfv and restarts
	/// the count at 0, then increments. Three calls in a row leave any at 3.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void bga()
	{
		if (!bfz())
		{
			bfv(new object());
			any = 0;
		}
		any++;
	}

	/// <summary>
	/// Release: decrements any and calls bfy when it reaches 0. Each call must be paired with an
	/// earlier bga.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void bgb()
	{
		any--;
		if (any == 0)
		{
			bfy();
		}
	}

	/// <summary>
	/// Acquires through bga and reports whether the object now exists.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bgc()
	{
		bga();
		return bfz();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void bgd()
	{
		bgb();
	}

	/// <summary>
	/// Sets up the module at-exit table. When bgc succeeds, it allocates 128 bytes as 32 slots of 4
	/// bytes, stores the encoded start as both begin and end (an empty list), and records 32 as the
	/// capacity. Returns 1 on success and 0 otherwise.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static int _initatexit_m()
	{
		bool bExpected = true;
		int iResult = 0;
		if (bgc() == bExpected)
		{
			IntPtr hTable = Marshal.AllocHGlobal(128);
			anv = (delegate*<void>*)EncodePointer(hTable.ToPointer());
			anw = anv;
			anu = 32u;
			iResult = 1;
		}
		return iResult;
	}

	/// <summary>
	/// Same setup for the per-domain table. It returns 1 even when bgc fails and nothing is
	/// allocated.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static int _initatexit_app_domain()
	{
		if (bgc() == true)
		{
			IntPtr hTable = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(hTable.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Returns the handle of the module that contains ThisModule.
	/// </summary>
	[DebuggerStepThrough]
	internal static System.ModuleHandle bge()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the function pointer value as a metadata method token, resolves it in this module,
	/// and returns the native entry point of that method.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static delegate*<void*> bgf(delegate*<void*> methodToken)
	{
		System.ModuleHandle moduleHandle = bge();
		System.RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		return (delegate*<void*>)runtimeMethodHandle.GetFunctionPointer().ToPointer();
	}

	/// <summary>
	/// Creates an unnamed mutex that the caller does not own and keeps its handle, truncated to 32
	/// bits, in the first field. A failed create stores 0.
	/// </summary>
	internal static CRxMutex* bgg(CRxMutex* _this)
	{
		(*(int*)_this) = (int)CreateMutexW(null, 0, null);
		return _this;
	}

	/// <summary>
	/// Closes the handle if one is set, and clears the field only after a successful close, so a
	/// failed close leaves the handle recorded.
	/// </summary>
	internal static void bgh(CRxMutex* _this)
	{
		uint uHandle = (uint)(*(int*)_this);
		if (uHandle != 0 && CloseHandle((void*)uHandle) != 0)
		{
			(*(int*)_this) = 0;
		}
	}

	/// <summary>
	/// Waits up to iTimeout milliseconds for ownership. Any result other than the timeout code
	/// 0x102 counts as acquired. A negative timeout becomes a very large unsigned wait; -1 becomes
	/// INFINITE.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bgi(CRxMutex* _this, int iTimeout)
	{
		return WaitForSingleObject((void*)*(int*)_this, (uint)iTimeout) != 0x102;
	}

	/// <summary>
	/// Releases ownership. Only the thread that acquired the mutex can release it.
	/// </summary>
	internal static void bgj(CRxMutex* _this)
	{
		ReleaseMutex((void*)*(int*)_this);
	}

	/// <summary>
	/// Creates an unnamed manual-reset event that starts unsignalled, so once set it stays set
	/// until bgn resets it.
	/// </summary>
	internal static CRxEvent* bgk(CRxEvent* _this)
	{
		(*(int*)_this) = 0;
		(*(int*)_this) = (int)CreateEventW(null, 1, 0, null);
		return _this;
	}

	internal static void bgl(CRxEvent* _this)
	{
		CloseHandle((void*)*(int*)_this);
	}

	internal static void bgm(CRxEvent* _this)
	{
		SetEvent((void*)*(int*)_this);
	}

	internal static void bgn(CRxEvent* _this)
	{
		ResetEvent((void*)*(int*)_this);
	}

	/// <summary>
	/// Waits for the event. Negative timeouts wait forever, and only a return of 0 counts as
	/// success, so timeouts and failures both give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bgo(CRxEvent* _this, int iTimeout)
	{
		uint uTimeout;
		if (iTimeout < 0)
		{
			uTimeout = uint.MaxValue;
		}
		else
		{
			uTimeout = (uint)iTimeout;
		}
		return WaitForSingleObject((void*)*(int*)_this, uTimeout) == 0;
	}

	/// <summary>
	/// Polls without waiting: true only if the event is already signalled.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bgp(CRxEvent* _this)
	{
		return WaitForSingleObject((void*)*(int*)_this, 0u) == 0;
	}

	/// <summary>
	/// Initialises the generator's fields: modulus 1000000000 at offset 228, seed base 161803398 at
	/// 232, lower bound 0 at 236 and scale 1E-09 at 240 (one over the modulus), plus the fields at
	/// 248, 264 and 272. It then seeds the table through bgs.
	/// </summary>
	internal static CRxRandom* bgr(CRxRandom* _this, int nseed)
	{
		(*(int*)((nint)_this + 228)) = 1000000000;
		(*(int*)((nint)_this + 232)) = 161803398;
		(*(int*)((nint)_this + 236)) = 0;
		(*(double*)((nint)_this + 240)) = 1E-09;
		(*(int*)((nint)_this + 248)) = 0;
		(*(double*)((nint)_this + 264)) = 1.0;
		(*(double*)((nint)_this + 272)) = 0.0;
		bgs(_this, nseed);
		return _this;
	}

	/// <summary>
	/// Seeds a 55-entry subtractive table: the last entry is (base - seed) mod modulus, and the
	/// other entries are filled in a scattered order as running differences, each kept non-negative
	/// by adding the modulus. Four passes then subtract a partner entry from each entry to mix the
	/// table, and the two indices at offsets 0 and 4 start at -1 and 30.
	/// </summary>
	internal static void bgs(CRxRandom* _this, int nseed)
	{
		int iBig = *(int*)((nint)_this + 228);
		int iZero = *(int*)((nint)_this + 236);
		// C# % keeps the sign of the dividend, so seed 0 gives 161803398, but a seed above
		// 161803398 gives a negative first value; for example, 200000000 gives -38196602.
		int iPrev = (*(int*)((nint)_this + 232) - nseed) % iBig;
		(*(int*)((nint)_this + 224)) = iPrev;
		int iNext = 1;
		for (int i = 1; i < 55; i++)
		{
			// Entry k of the table sits at offset 8 + 4·(k - 1). As i runs from 1 to 54, 21·i mod
			// 55 visits each index 1 to 54 exactly once, so together with entry 55 at offset 224
			// every slot gets set.
			int* piEntry = (int*)((21 * i % 55 - 1) * 4 + (nint)_this + 8);
			*piEntry = iNext;
			iNext = iPrev - iNext;
			if (iNext < iZero)
			{
				iNext += iBig;
			}
			iPrev = *piEntry;
		}
		for (int iRound = 0; iRound < 4; iRound++)
		{
			for (int i = 1; i <= 55; i++)
			{
				// This uses the same slot numbering as above. The partner at (i + 30) mod 55 is
				// the entry 31 places further on, wrapping past 55; i = 1 pairs with entry 32, and
				// i = 25 with entry 1.
				int* piEntry = (int*)(i * 4 + (nint)_this + 4);
				int iValue = *piEntry - *(int*)((i + 30) % 55 * 4 + (nint)_this + 8);
				*piEntry = iValue;
				if (iValue < *(int*)((nint)_this + 236))
				{
					*piEntry = iValue + *(int*)((nint)_this + 228);
				}
			}
		}
		(*(int*)((nint)_this + 0)) = -1;
		(*(int*)((nint)_this + 4)) = 30;
	}

	/// <summary>
	/// Returns the next value. Both indices step forward and wrap from 54 to 0; the entry at the
	/// second index is subtracted from the entry at the first, the modulus is added if the result
	/// is negative, and the result is stored back and returned. On the first call after seeding,
	/// the indices become 0 and 31.
	/// </summary>
	internal static uint bgt(CRxRandom* _this)
	{
		(*(int*)((nint)_this + 0)) = *(int*)((nint)_this + 0) + 1;
		if (*(int*)((nint)_this + 0) == 55)
		{
			(*(int*)((nint)_this + 0)) = 0;
		}
		(*(int*)((nint)_this + 4)) = *(int*)((nint)_this + 4) + 1;
		if (*(int*)((nint)_this + 4) == 55)
		{
			(*(int*)((nint)_this + 4)) = 0;
		}
		// Index n addresses the entry at offset 8 + 4·n, so index 54 is the last slot at offset
		// 224.
		CRxRandom* pEntry = (CRxRandom*)(*(int*)((nint)_this + 0) * 4 + (nint)_this + 8);
		int iValue = *(int*)pEntry - *(int*)(*(int*)((nint)_this + 4) * 4 + (nint)_this + 8);
		if (iValue < *(int*)((nint)_this + 236))
		{
			iValue += *(int*)((nint)_this + 228);
		}
		(*(int*)pEntry) = iValue;
		return (uint)iValue;
	}

	/// <summary>
	/// Forwards destruction of this exception to the base exception routine baz.
	/// </summary>
	internal static void bgv(Dorbemex.CIStream.ExEOF* _this)
	{
		baz((CRxException*)_this);
	}
}
