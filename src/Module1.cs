/*
 * Declares the native functions the engine calls and the static fields it shares with native code.
 * The declarations cover Win32 calls (pointer encoding, temp files, module and resource lookup,
 * file search, sleeping, code-page conversion), C runtime stream, memory, math and exception
 * helpers, and member functions of C++ standard-library stream and locale objects. Every ThisCall
 * method takes the native object as its first argument, and that object must stay alive for the
 * whole call. Multi-step APIs need a fixed order: FindResourceW, LoadResource, LockResource and
 * SizeofResource; then FindFirstFileW, FindNextFileW and FindClose; and _lock_file before
 * _unlock_file. Results follow each function's C or Win32 convention, so failure shows up as a
 * null pointer, a sentinel integer or a saved last-error code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static at one address for the life of the app domain.
	/// Native code may therefore keep a pointer to it across garbage collections. apz, aqc, aqi and
	/// aql all share the h.Progress type and this pinning.
	/// </summary>
	[FixedAddressValueType]
	internal static h.Progress apz;

	/// <summary>
	/// Pinned 32-bit integer, so native code reading it through a pointer must treat it as a
	/// four-byte int.
	/// </summary>
	[FixedAddressValueType]
	internal static int aqb;

	/// <summary>
	/// Second h.Progress value, pinned like apz so a stored native pointer to it stays valid.
	/// </summary>
	[FixedAddressValueType]
	internal static h.Progress aqc;

	/// <summary>
	/// Pinned int, with the same four-byte layout rule as aqb.
	/// </summary>
	[FixedAddressValueType]
	internal static int aqh;

	/// <summary>
	/// Third pinned h.Progress value, with its address fixed for the app domain's lifetime.
	/// </summary>
	[FixedAddressValueType]
	internal static h.Progress aqi;

	/// <summary>
	/// Pinned bool stored in the runtime's one-byte layout: zero reads as false and any other byte
	/// reads as true, including for native code that reads the byte directly.
	/// </summary>
	[FixedAddressValueType]
	internal static bool aqk;

	/// <summary>
	/// Fourth pinned h.Progress value.
	/// </summary>
	[FixedAddressValueType]
	internal static h.Progress aql;

	/// <summary>
	/// Points at slots that each hold the address of a parameterless function (a delegate*&lt;void&gt;;
	/// typed void** since Mono cannot load a static field of function-pointer type). This field,
	/// __onexitbegin_app_domain and __exit_list_size_app_domain describe one such array of slots.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void** __onexitend_app_domain;

	/// <summary>
	/// Untyped native pointer at a fixed address. The declaration does not say what it points to,
	/// so every reader must cast it to the same type the writer used.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* aqy;

	/// <summary>
	/// Pinned 32-bit integer.
	/// </summary>
	[FixedAddressValueType]
	internal static int aqz;

	/// <summary>
	/// Unsigned 32-bit value that goes with the two delegate*&lt;void&gt;* fields, so it can never
	/// be negative and tops out at 4,294,967,295.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Holds a pointer to the function-pointer slots that __onexitend_app_domain also points into.
	/// Both fields keep their addresses for the app domain's lifetime.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void** __onexitbegin_app_domain;

	/// <summary>
	/// Reverses EncodePointer, so DecodePointer(EncodePointer(p)) returns p within the same
	/// process. Passing a value that was never encoded returns an unusable address. The reliability
	/// contract states that the call does not corrupt state, which allows it inside constrained
	/// execution regions.
	/// </summary>
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Scrambles a pointer with a per-process secret, so the stored value is not a callable address
	/// until it is decoded. Encoding null usually gives a non-null result. Test for null before
	/// encoding, or compare against EncodePointer(null).
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// ThisCall passes p0 as the receiver, the std._Locinfo the member runs on, and it must point
	/// to a live instance. SetLastError = true makes the marshaller save the thread's last error
	/// after the call. Read it with Marshal.GetLastWin32Error before another P/Invoke overwrites
	/// it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern _Cvtvec* crk(std._Locinfo* p0, _Cvtvec* p1);

	/// <summary>
	/// Returns a pointer to 16-bit units typed as ushort. Cast it to char* to read the units as
	/// text.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern ushort* crl(std._Locinfo* p0);

	/// <summary>
	/// crm has exactly the same signature as crl. Swapping the two compiles without complaint, and
	/// only the name decides which native function runs.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ushort* crm(std._Locinfo* p0);

	/// <summary>
	/// The std.locale.id object is the receiver, and the call returns an unsigned 32-bit value.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint crn(std.locale.id* p0);

	/// <summary>
	/// U1 return marshaling reads a single byte, matching a native C++ bool. Without it the
	/// marshaller reads a four-byte BOOL, so leftover upper bytes could report true: a register
	/// holding 0x12345600 would read as true even though the low byte is 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool cro(std.codecvt_base* p0);

	/// <summary>
	/// Besides the std.dy receiver, this takes an _Mbstatet state, then three narrow pointers, then
	/// three wide pointers. The third pointer of each group is a pointer-to-pointer the callee can
	/// write through. _Mbstatet is the runtime's mbstate_t and carries conversion state between
	/// calls, so use one instance for one continuous sequence.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int crp(std.dy* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, char* p5, char* p6, char** p7);

	/// <summary>
	/// Same shape as crp with the groups reversed: the wide pointers come first and the narrow
	/// pointers second.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int crq(std.dy* p0, _Mbstatet* p1, char* p2, char* p3, char** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	/// <summary>
	/// Like crp but with only the narrow group of three pointers after the state.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int crr(std.dy* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);

	/// <summary>
	/// Cdecl rather than ThisCall, so there is no receiver. p0 is a facet pointer-to-pointer the
	/// callee can store through, and p1 is the locale. crs, cru and cuw share this exact signature,
	/// so only the name picks which native function runs.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint crs(std.locale.facet** p0, std.locale* p1);

	/// <summary>
	/// Takes a one-byte sbyte and returns a char marshaled as U2, a single UTF-16 unit. Bytes above
	/// 127 arrive negative; for example, byte 0xE9 is passed as -23.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U2)]
	internal unsafe static extern char crt(std.ed* p0, sbyte p1);

	/// <summary>
	/// Same signature as crs: a facet pointer-to-pointer and a locale, with no receiver.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern uint cru(std.locale.facet** p0, std.locale* p1);

	/// <summary>
	/// crv, crw and crx have identical ios_base signatures and each returns a one-byte C++ bool.
	/// Keep the U1 return marshaling on all three.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool crv(std.ios_base* p0);

	/// <summary>
	/// Identical in shape to crv, so the name alone selects the native member.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool crw(std.ios_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool crx(std.ios_base* p0);

	/// <summary>
	/// Takes only the ios_base receiver and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern int cry(std.ios_base* p0);

	/// <summary>
	/// ios_base receiver plus two ints, returning an int.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int crz(std.ios_base* p0, int p1, int p2);

	/// <summary>
	/// csa is overloaded. This form takes only the receiver, and the next adds a 64-bit value. C#
	/// chooses by argument count, so csa(p) and csa(p, 0L) reach different native functions.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern long csa(std.ios_base* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern long csa(std.ios_base* p0, long p1);

	/// <summary>
	/// p0 is the ios_base receiver and p1 a locale pointer. The return value is also a locale
	/// pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern std.locale* csb(std.ios_base* p0, std.locale* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void csc(std.fo* p0);

	/// <summary>
	/// csd has two overloads, this one taking a double pointer and another taking an int pointer.
	/// The pointer type picks the native function, so the target must really be an eight-byte
	/// double here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.fq* csd(std.fq* p0, double* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void cse(std.fq* p0);

	/// <summary>
	/// std.fr receiver plus a std.ep pointer, returning a std.ep pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.ep* csf(std.fr* p0, std.ep* p1);

	/// <summary>
	/// After the receiver come a 64-bit long and an int. Pass p1 as long even for small values so
	/// the call matches the native layout.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.fr* csg(std.fr* p0, long p1, int p2);

	/// <summary>
	/// Narrow character pointer followed by a 64-bit integer, returning the std.fr receiver type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.fr* csh(std.fr* p0, sbyte* p1, long p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void csi(std.fr* p0);

	/// <summary>
	/// csj is overloaded on double and int. A literal 5 binds to the int form and 5.0 binds to this
	/// double form, and each reaches its own native function.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern std.fs* csj(std.fs* p0, double p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void csk(std.fs* p0);

	/// <summary>
	/// std.ft receiver with a narrow pointer and a 64-bit integer, the same argument shape as csh
	/// on std.fr.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.ft* csl(std.ft* p0, sbyte* p1, long p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void csm(std.ft* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void csn(std.fu* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void cso(std.fv* p0);

	/// <summary>
	/// csp, csq and cvv all take a std.er receiver, a wide char pointer and a 64-bit integer, and
	/// return a 64-bit integer. Nothing in the signatures tells them apart.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern long csp(std.er* p0, char* p1, long p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern long csq(std.er* p0, char* p1, long p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void csr(std.er* p0);

	/// <summary>
	/// Narrow counterparts of csp and csq on std.et: an sbyte pointer takes the place of the char
	/// pointer. css and cst share this signature.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern long css(std.et* p0, sbyte* p1, long p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern long cst(std.et* p0, sbyte* p1, long p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void csu(std.et* p0);

	/// <summary>
	/// std.fo receiver plus a std.er pointer and an int, returning a std.fo pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern std.fo* csv(std.fo* p0, std.er* p1, int p2);

	/// <summary>
	/// The bool marshaled as U1 travels as one byte, as a native C++ bool parameter expects. csw,
	/// csx, csy and cue share this shape: receiver, object pointer, bool, int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.fq* csw(std.fq* p0, std.er* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.fs* csx(std.fs* p0, std.er* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern std.ft* csy(std.ft* p0, std.et* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	/// <summary>
	/// Takes only the std.fu receiver and returns a pointer of the same type.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.fu* csz(std.fu* p0);

	/// <summary>
	/// Returns one UTF-16 unit marshaled as U2 from the std.fu receiver.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U2)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char cta(std.fu* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.er* ctb(std.fu* p0);

	/// <summary>
	/// Receiver, int, then a one-byte bool. The same argument shape recurs in cte, cui and cvk on
	/// other receiver types.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void ctc(std.fu* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern std.fv* ctd(std.fv* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void cte(std.fv* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// ctf, cth, cti, ctj, ctm, ctn, cto, ctp and cuq all take only a std.er and return a wide char
	/// pointer. The memory is native, so the garbage collector does not track it and it can only be
	/// read through unsafe code.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern char* ctf(std.er* p0);

	/// <summary>
	/// ctg is overloaded: this form takes three wide char pointers and the later one takes two. The
	/// argument count picks the native function.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ctg(std.er* p0, char* p1, char* p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern char* cth(std.er* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* cti(std.er* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern char* ctj(std.er* p0);

	/// <summary>
	/// ctk has the same four-argument shape as the three-pointer ctg.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void ctk(std.er* p0, char* p1, char* p2, char* p3);

	/// <summary>
	/// std.er receiver plus an int, returning nothing. cts and ctx have the same shape on std.et.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ctl(std.er* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern char* ctm(std.er* p0);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern char* ctn(std.er* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern char* cto(std.er* p0);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern char* ctp(std.er* p0);

	/// <summary>
	/// ctq and ctt both read only the std.et receiver and return a 64-bit integer.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long ctq(std.et* p0);

	/// <summary>
	/// ctr, ctu, ctv, ctw, cty, ctz, cua, cub and cuv all take a std.et and return a narrow sbyte
	/// pointer, the narrow counterpart of the std.er group that returns char pointers.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte* ctr(std.et* p0);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cts(std.et* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern long ctt(std.et* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte* ctu(std.et* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern sbyte* ctv(std.et* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern sbyte* ctw(std.et* p0);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ctx(std.et* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* cty(std.et* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern sbyte* ctz(std.et* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte* cua(std.et* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern sbyte* cub(std.et* p0);

	/// <summary>
	/// Eight-argument form like crp, but with narrow pointers in both groups. cuc and cud have
	/// identical signatures.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int cuc(std.gc* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern int cud(std.gc* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	/// <summary>
	/// std.fr receiver, std.et pointer, one-byte bool and int, the same shape as csw.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern std.fr* cue(std.fr* p0, std.et* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.fs* cuf(std.fs* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void cug(std.fs* p0);

	/// <summary>
	/// Takes a std.fu receiver but returns a std.fs pointer, so the result type differs from the
	/// receiver.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.fs* cuh(std.fu* p0);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cui(std.fu* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void cuj(std.er* p0);

	/// <summary>
	/// Two-pointer overload of ctg. Passing two wide pointers selects it instead of the
	/// three-pointer form.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void ctg(std.er* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.er* cuk(std.er* p0);

	/// <summary>
	/// cul is overloaded. This form takes two groups of sbyte**, sbyte** and int*, all pointers the
	/// callee can write through, so each must address writable storage. The other form takes the
	/// receiver alone.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void cul(std.et* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void cul(std.et* p0);

	/// <summary>
	/// Three narrow pointers after the std.et receiver. cuu has the same shape, plus a two-pointer
	/// overload.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void cum(std.et* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern std.et* cun(std.et* p0);

	/// <summary>
	/// Five-argument form like crr, on a std.gc receiver.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cuo(std.gc* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);

	/// <summary>
	/// Takes two std.ft pointers, the receiver and one other object of the same type.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void cup(std.ft* p0, std.ft* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern char* cuq(std.er* p0);

	/// <summary>
	/// The char goes across as one 16-bit unit, so a character outside the Basic Multilingual Plane
	/// cannot be passed in a single call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern ushort cur(std.er* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	/// <summary>
	/// cus on std.er and cut on std.et both take and return a locale pointer, mirroring csb on
	/// ios_base.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.locale* cus(std.er* p0, std.locale* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.locale* cut(std.et* p0, std.locale* p1);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cuu(std.et* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern sbyte* cuv(std.et* p0);

	/// <summary>
	/// int-pointer overload of csd; the target must be a four-byte int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern std.fq* csd(std.fq* p0, int* p1);

	/// <summary>
	/// Third method with the facet pointer-to-pointer and locale signature, alongside crs and cru.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern uint cuw(std.locale.facet** p0, std.locale* p1);

	/// <summary>
	/// Hands back the addresses of a FILE's internal buffer base pointer, current pointer and
	/// remaining count, and returns 0 on success. Writing through them changes the stream's buffer
	/// directly, so no other thread may use that FILE at the same time.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _get_stream_buffer_pointers(_iobuf* p0, sbyte*** p1, sbyte*** p2, int** p3);

	/// <summary>
	/// Runs the C runtime's invalid-parameter handler and then ends the process. It never returns,
	/// so no code after the call runs.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// Moves the position by a 64-bit offset from origin p2 (0 start, 1 current, 2 end) and returns
	/// 0 on success. A successful seek clears end-of-file and discards pushed-back characters. For
	/// example, _fseeki64(f, -4, 2) places the position four bytes before the end.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int _fseeki64(_iobuf* p0, long p1, int p2);

	/// <summary>
	/// Reads up to p2 items of p1 bytes into p0 and returns the number of complete items. For
	/// example, asking for 10 items of 8 bytes when 36 bytes remain returns 4, and the leftover 4
	/// bytes are not counted. A short count means end of file or error.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

	/// <summary>
	/// Restores a position saved by fgetpos on the same stream. The 64-bit value has a
	/// runtime-defined meaning, so only pass one that fgetpos produced. Returns 0 on success.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int fsetpos(_iobuf* p0, long* p1);

	/// <summary>
	/// Builds a name in p3 from directory p0, the first three characters of prefix p1 and a hex
	/// number, so p3 needs room for 260 characters. With p2 = 0 it creates an empty file under a
	/// fresh number and returns that number. With a nonzero p2 it only forms the name and creates
	/// nothing. Returns 0 on failure.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetTempFileNameW(char* p0, char* p1, uint p2, char* p3);

	/// <summary>
	/// With a null name it returns the handle of the process's executable, not of the DLL making
	/// the call. It adds no reference, so the handle must not be freed. Returns null if the named
	/// module is not loaded.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal unsafe static extern HINSTANCE__* GetModuleHandleW(char* p0);

	/// <summary>
	/// Pushes one byte back so the next read returns it, and returns p0, or EOF (-1) on failure.
	/// Pushing back EOF itself fails and leaves the stream unchanged. Only one pushback is
	/// guaranteed.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int ungetc(int p0, _iobuf* p1);

	/// <summary>
	/// Returns a size in bytes used by the C++ exception helpers declared below.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// Raises a native C++ exception from object p0, with throw information p1 describing its type.
	/// It does not return normally, so following code runs only if a handler resumes there.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Sets the buffering of p0: p1 is a buffer, or null to let the runtime allocate one, p2 is the
	/// mode and p3 the size. It must be called after opening and before any other operation on the
	/// stream. Returns 0 on success.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int setvbuf(_iobuf* p0, sbyte* p1, int p2, uint p3);

	/// <summary>
	/// Searches 16-bit elements from p0 up to p1 for value p2 and returns the address of the first
	/// match, or p1 when nothing matches. An empty range (p0 == p1) returns p1 at once. It has no
	/// DllImport; it is declared native with its signature kept as written.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __std_find_trivial_2(void* p0, void* p1, ushort p2);

	/// <summary>
	/// Stores the current position into the 64-bit value at p1 for a later fsetpos. Returns 0 on
	/// success and nonzero on failure.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int fgetpos(_iobuf* p0, long* p1);

	/// <summary>
	/// First step in reading an embedded resource: looks up name p1 of type p2 in module p0 and
	/// returns null if absent. p1 and p2 may be integer IDs cast to pointers, for example (char*)10
	/// for RT_RCDATA.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HRSRC__* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);

	/// <summary>
	/// Converts the handle from FindResourceW into a handle to the data. Both calls must use the
	/// same module p0. Returns null on failure. Loaded resources need no explicit release.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

	/// <summary>
	/// Returns nonzero when the exception described by p0 is a rethrow of the one already being
	/// handled, and zero otherwise.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// Undoes __CxxRegisterExceptionObject for the same storage p0. p1 is an int flag passed
	/// alongside it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	/// <summary>
	/// Acts as an exception filter for a native C++ exception. Its int result follows the filter
	/// convention: 1 runs the handler and 0 continues the search.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Returns a pointer to the resource bytes from the LoadResource handle. Despite the name
	/// nothing is locked and nothing needs unlocking. Read no more than SizeofResource reports.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LockResource(void* p0);

	/// <summary>
	/// Writes p2 items of p1 bytes from p0 and returns the number fully written; a smaller return
	/// signals a write error. The bytes can sit in the stream buffer until fflush or fclose.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

	/// <summary>
	/// Holds the stream's lock so a sequence of operations is not interleaved with other threads.
	/// Every call needs a matching _unlock_file on the same FILE, error paths included, or other
	/// threads block.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _lock_file(_iobuf* p0);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _unlock_file(_iobuf* p0);

	/// <summary>
	/// Reads one wide character and returns WEOF (0xFFFF) at end of file or on error. A genuine
	/// U+FFFF therefore cannot be told apart from end of file by value alone.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ushort fgetwc(_iobuf* p0);

	/// <summary>
	/// Releases the reference held by the exception_ptr stored at p0. Each __ExceptionPtrCopy needs
	/// one matching destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void __ExceptionPtrDestroy(void* p0);

	/// <summary>
	/// Suspends the calling thread for at least p0 milliseconds. A value of 0 only gives up the
	/// rest of the current time slice.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void Sleep(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[DllImport("msvcrt.dll")]
	internal unsafe static extern void delete(void* p0, uint p1);

	/// <summary>
	/// Returns the next byte as 0 to 255, or EOF (-1) at end or on error. Keep the result in an int
	/// until it is checked, because narrowing it to a byte makes 255 and -1 look the same.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int fgetc(_iobuf* p0);

	/// <summary>
	/// Copies the exception message record at p0 into p1. An owned message is duplicated, so each
	/// record can be passed to __std_exception_destroy on its own.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	/// <summary>
	/// Wide counterpart of ungetc: returns p0 on success and WEOF (0xFFFF) on failure.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ushort ungetwc(ushort p0, _iobuf* p1);

	/// <summary>
	/// Writes the temp directory, with a trailing backslash, into p1, which holds p0 characters.
	/// Returns the length without the terminator. If p0 is too small it returns the size needed
	/// including the terminator: a 20-character path with p0 = 10 returns 21. Returns 0 on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetTempPathW(uint p0, char* p1);

	/// <summary>
	/// Deletes the file named by the narrow string p0, read in the current ANSI code page. Returns
	/// 0 on success and -1 on failure, for example when the file is missing or still open.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int @remove(sbyte* p0);

	/// <summary>
	/// Cdecl call with no receiver: takes a std.ho pointer and a 64-bit integer, and returns a
	/// std.ho pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern std.ho* cux(std.ho* p0, long p1);

	/// <summary>
	/// cuy and cva share this signature, a narrow string pointer and no result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void cuy(sbyte* p0);

	/// <summary>
	/// cuz is overloaded on string width: this form takes a wide char pointer and the other an
	/// sbyte pointer. Both also take two ints and return a FILE pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern _iobuf* cuz(char* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cva(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern void cvb();

	/// <summary>
	/// Takes no arguments and returns a one-byte C++ bool through U1 marshaling.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool cvc();

	/// <summary>
	/// Takes no arguments and returns a pointer to a std.locale._Locimp.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.locale._Locimp* cvd();

	/// <summary>
	/// cve and cvf both act on a std._Lockit receiver; cve also takes an int and returns the
	/// receiver type.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern std._Lockit* cve(std._Lockit* p0, int p1);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvf(std._Lockit* p0);

	/// <summary>
	/// Makes the exception_ptr at p0 refer to the same exception as p1 and adds a reference. Every
	/// copy needs its own __ExceptionPtrDestroy.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	/// <summary>
	/// Writes one UTF-16 unit to p1 and returns it, or WEOF (0xFFFF) on error.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ushort fputwc([MarshalAs(UnmanagedType.U2)] char p0, _iobuf* p1);

	/// <summary>
	/// Flushes and closes the stream and frees the FILE. Returns 0 on success or EOF on failure,
	/// and the pointer is invalid afterwards either way.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int fclose(_iobuf* p0);

	/// <summary>
	/// Takes a byte count and returns a raw pointer, with no DllImport. Release its blocks with
	/// delete, not free, since the two belong to different allocation functions.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll")]
	internal unsafe static extern void* @new(uint p0);

	/// <summary>
	/// Writes the buffered output of p0 to the operating system and returns 0 on success or EOF on
	/// error. A null p0 flushes every output stream.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int fflush(_iobuf* p0);

	/// <summary>
	/// Maps a lowercase letter in the current C locale to uppercase and returns other values
	/// unchanged: 97 ('a') gives 65 ('A'). p0 must be EOF or fit in an unsigned char, so pass
	/// (byte)c, not a sign-extended (sbyte)c.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern int toupper(int p0);

	/// <summary>
	/// Registers the exception described by p0 as the current one, using storage p1. It must be
	/// undone with __CxxUnregisterExceptionObject on that same storage.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Allocates p0 items of p1 bytes, all zero-filled. It returns null on failure or when p0 times
	/// p1 overflows: 65536 × 65536 exceeds 32 bits and yields null rather than a short block. Sizes
	/// are uint, which matches size_t only in a 32-bit process.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* calloc(uint p0, uint p1);

	/// <summary>
	/// Writes the low byte of p0 and returns it as 0 to 255, or EOF on error.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fputc(int p0, _iobuf* p1);

	/// <summary>
	/// Converts one multibyte character from at most p2 bytes at p1 into p0, using state p3 and
	/// conversion table p4. It returns the bytes consumed, 0 for a null character, -1 for an
	/// invalid sequence and -2 when more bytes are needed.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int _Mbrtowc(char* p0, sbyte* p1, uint p2, _Mbstatet* p3, _Cvtvec* p4);

	/// <summary>
	/// Returns the byte size of the resource found by FindResourceW, or 0 on failure. This bounds
	/// how far the LockResource pointer may be read.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

	/// <summary>
	/// cvg has two overloads, one taking a size after the pointer and one taking the pointer alone.
	/// Like the other Unmanaged, PreserveSig declarations here, it has no DllImport.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvg(void* p0, uint p1);

	/// <summary>
	/// Frees the message owned by the record at p0. A record that does not own its message has
	/// nothing freed.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

	/// <summary>
	/// std.fq receiver returning an unsigned 16-bit value.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ushort cvh(std.fq* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern int cvi(std.fr* p0);

	/// <summary>
	/// Takes a std.fv receiver and returns a std.et pointer, so the result type differs from the
	/// receiver.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern std.et* cvj(std.fv* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void cvk(std.fv* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// cvl, cvr and cvs each take only a std.er and return an unsigned 16-bit value; their
	/// signatures are identical.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ushort cvl(std.er* p0);

	/// <summary>
	/// cvm, cvt and cvu each take only a std.et and return an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cvm(std.et* p0);

	/// <summary>
	/// cvn and cvo both pass and return one-byte bools through U1, on std.fq and std.fr receivers
	/// respectively.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool cvn(std.fq* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool cvo(std.fr* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Same shape as crt, but on a std.fu receiver: a signed byte goes in and a UTF-16 unit comes
	/// out.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U2)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char cvp(std.fu* p0, sbyte p1);

	/// <summary>
	/// Signed byte in, signed byte out, on a std.fv receiver.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern sbyte cvq(std.fv* p0, sbyte p1);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ushort cvr(std.er* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern ushort cvs(std.er* p0);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cvt(std.et* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int cvu(std.et* p0);

	/// <summary>
	/// int overload of csj. An int argument binds here rather than to the double form.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.fs* csj(std.fs* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern long cvv(std.er* p0, char* p1, long p2);

	/// <summary>
	/// Returns the system time as a 64-bit count of 100-nanosecond ticks. The difference between
	/// two readings is elapsed time: 10,000,000 ticks is one second.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern long _Xtime_get_ticks();

	/// <summary>
	/// Writes the full path of module p0 (null means the executable) into p1, which holds p2
	/// characters, and returns the length without the terminator. If the path is cut off it returns
	/// p2 and sets ERROR_INSUFFICIENT_BUFFER, so a return equal to p2 means retry with a larger
	/// buffer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

	/// <summary>
	/// Splits p0 into integer and fractional parts that share its sign. It returns the fraction and
	/// stores the integer part at p1: -3.75 returns -0.75 and stores -3.0.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double modf(double p0, double* p1);

	/// <summary>
	/// ios_base receiver plus a 64-bit value, returning a 64-bit value; it has the same argument
	/// shape as the two-argument csa.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern long cvw(std.ios_base* p0, long p1);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cuu(std.et* p0, sbyte* p1, sbyte* p2);

	/// <summary>
	/// cvx is overloaded on pointer type: a long* argument selects this form and an int* selects
	/// the next. Both return the std.fr receiver type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern std.fr* cvx(std.fr* p0, long* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.fr* cvx(std.fr* p0, int* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.ft* cvy(std.ft* p0, int p1);

	/// <summary>
	/// Allocates p0 uninitialized bytes and returns null on failure; release the block with free.
	/// malloc(0) may return a non-null pointer, which must still be freed.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* malloc(uint p0);

	/// <summary>
	/// Converts the narrow string p3 into p1, which holds p2 wide characters, converting at most p4
	/// characters. p0 receives the count written including the terminator, so "abc" sets it to 4.
	/// Returns 0 or an errno value; if p1 is too small the call fails and empties p1.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int mbstowcs_s(uint* p0, char* p1, uint p2, sbyte* p3, uint p4);

	/// <summary>
	/// Reverse of mbstowcs_s: wide text p3 into p1, which holds p2 bytes. p0 again counts the
	/// terminator, and the result is 0 or an errno value.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);

	/// <summary>
	/// Converts UTF-16 text p2 of p3 characters into code page p0. A p3 of -1 means
	/// null-terminated, and the count then includes the terminator. With p5 = 0 nothing is written
	/// and the bytes needed are returned: "abc" with p3 = -1 in code page 65001 (UTF-8) returns 4.
	/// For UTF-8, p6 and p7 must be null or the call fails.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// Releases memory from malloc or calloc. A null pointer is ignored; freeing the same pointer
	/// twice corrupts the heap.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void free(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* cvz(uint p0);

	/// <summary>
	/// Returns the magnitude of p0 with the sign of p1, and the sign of zero counts: copysign(2.0,
	/// -0.0) gives -2.0.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern double copysign(double p0, double p1);

	/// <summary>
	/// Sets the calling thread's errno to p0 and returns 0. Setting it to 0 before a call such as
	/// strtoul makes a later ERANGE distinguishable from a leftover value.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int _set_errno(int p0);

	/// <summary>
	/// Parses an unsigned number from p0 in base p2; base 0 reads a 0x prefix as hex and a leading
	/// 0 as octal. It stores the end of the parsed text in p1. On overflow it returns 4,294,967,295
	/// and sets ERANGE; with no digits it returns 0 and points p1 back at p0. For example, "0x1Fz"
	/// in base 0 returns 31 and leaves p1 at the z.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint strtoul(sbyte* p0, sbyte** p1, int p2);

	/// <summary>
	/// Closes a search handle from FindFirstFileW and returns nonzero on success. It and
	/// CloseHandle are not interchangeable.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal unsafe static extern int FindClose(uint p0);

	/// <summary>
	/// Narrow overload of cuz, taking an sbyte string pointer and the same two ints.
	/// </summary>
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _iobuf* cuz(sbyte* p0, int p1, int p2);

	/// <summary>
	/// Byte-sized counterpart of __std_find_trivial_2: it returns the first address in [p0, p1)
	/// holding p2, or p1 when none matches.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* __std_find_trivial_1(void* p0, void* p1, byte p2);

	/// <summary>
	/// Fills p1 with the next match. It returns 0 both at the end, where the last error is
	/// ERROR_NO_MORE_FILES (18), and on failure, so check the last error to tell them apart.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FindNextFileW(uint p0, _WIN32_FIND_DATAW* p1);

	/// <summary>
	/// Combines p0 with the current directory into p2, which holds p1 characters, without checking
	/// that the file exists. Returns the length without the terminator, or the size needed
	/// including it when p1 is too small: a 30-character result with p1 = 20 returns 31. p3
	/// receives a pointer to the final component inside p2. The current directory is process-wide,
	/// so another thread changing it changes the result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal unsafe static extern uint GetFullPathNameW(char* p0, uint p1, char* p2, char** p3);

	/// <summary>
	/// Starts a search for pattern p0 and fills p1 with the first match; a "*" pattern also returns
	/// the "." and ".." entries. Failure returns INVALID_HANDLE_VALUE, which is (void*)-1, not
	/// null, so test against -1. Every valid handle must end with FindClose.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* FindFirstFileW(char* p0, _WIN32_FIND_DATAW* p1);

	/// <summary>
	/// Pointer-only overload of cvg.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvg(void* p0);

	/// <summary>
	/// Exception filter run while stack frames unwind. It returns a filter verdict for the
	/// exception described by p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Returns the calling thread's slot for the context record of the C++ exception being handled;
	/// every thread sees its own slot.
	/// </summary>
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void** __current_exception_context();

	/// <summary>
	/// Calls the installed terminate handler, which by default calls abort. It does not return.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void terminate();

	/// <summary>
	/// Returns the calling thread's slot for the record of the C++ exception being handled, the
	/// counterpart of __current_exception_context.
	/// </summary>
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void** __current_exception();

	/// <summary>
	/// Returns a value that identifies the running fiber. Compare it with other such values, but
	/// never dereference it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Runs the registered exit functions and flushes the streams, then returns to the caller
	/// instead of ending the process.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _cexit();

	/// <summary>
	/// Ends the process immediately with exit code 3, without running exit functions or flushing
	/// stream buffers.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	/// <summary>
	/// Seeds the stack-buffer cookie, so it must run before any cookie-checked function starts. A
	/// function that saved the old value would fail its check on return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();
}
