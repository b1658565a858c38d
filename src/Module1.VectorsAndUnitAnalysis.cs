/*
 * Manages three-word vector records in unmanaged memory and runs a chain of calculations over an
 * MMSUnit block addressed by raw byte offsets. The records hold first, last and end words, named
 * that way in the move constructors. The allocation helpers check an element count against a
 * per-type ceiling, turn it into bytes, and choose between two allocation routines by size. The
 * emplace helpers build an element at a vector's last word and advance that word by one element
 * size. The unit routines pass data through the block in a fixed order: SmoothCurves writes the
 * rows that CalculateRatios samples, and CalculateRatios writes the ratios that
 * CalculateDischargeTemperatures raises to a power, so they must run in that order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System;
using eRCM_Kernel;

internal static partial class Module1
{
    /// <summary>
    /// Binds to the C runtime memmove, which copies count bytes and gives correct results even when
    /// the source and destination ranges overlap.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "memmove", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* @destination, void* @source, uint @count);
    /// <summary>
    /// Appends a zeroed 12-byte element at the vector's last word (offset 4), then moves that word
    /// forward by 12. Nothing here compares last against the end word at offset 8, so the caller
    /// must already have room for one more element.
    /// </summary>
    internal static unsafe void EmplaceBackEmpty(std.re* @vector)
    {
        // The word at offset 4 is the last pointer: the address one past the final element, where
        // the new element goes.
        var @last = *(int*)((long)@vector + 4);
        *(int*)@last = 0;
        *(int*)(@last + 4) = 0;
        *(int*)(@last + 8) = 0;
        *(int*)((long)@vector + 4) = *(int*)((long)@vector + 4) + 12;
    }

    internal static unsafe sbyte* UnfancyChar(sbyte* @_Ptr)
    {
        return @_Ptr;
    }

    /// <summary>
    /// Returns storage for _Count 4-byte elements. The byte count is _Count * 4, a zero count gives
    /// null without any allocation, and the size decides which routine is called.
    /// </summary>
    internal static unsafe uint* AllocateUInts(std.jg* @allocator, uint @_Count)
    {
        // 1073741823 is the largest count whose byte size (count * 4) still fits in a uint, so the
        // multiply below cannot wrap for any count at or under it; larger counts call arv first.
        if (@_Count > 1073741823U) {
            arv();
        }

        var @byteCount = @_Count * 4;
        void* @memory;
        // A count of zero returns null rather than a zero-length block.
        if (@byteCount == 0) {
            @memory = null;
        } else if (@byteCount >= 4096) {
            @memory = bjp(@byteCount);
        } else {
            @memory = @new(@byteCount);
        }

        return (uint*)@memory;
    }

    /// <summary>
    /// Same pattern as AllocateUInts for 84-byte ProSimDataTable elements.
    /// </summary>
    internal static unsafe eRCM_Kernel.classMain.ProSimDataTable* AllocateProSimDataTables(std.hf* @allocator, uint @_Count)
    {
        // 51130563 * 84 = 4294967292, the largest multiple of 84 that fits in a uint.
        if (@_Count > 51130563U) {
            arv();
        }

        var @byteCount = @_Count * 84;
        void* @memory;
        if (@byteCount == 0) {
            @memory = null;
        } else if (@byteCount >= 4096) {
            @memory = bjp(@byteCount);
        } else {
            @memory = @new(@byteCount);
        }

        return (eRCM_Kernel.classMain.ProSimDataTable*)@memory;
    }

    /// <summary>
    /// Same pattern as AllocateUInts for 4-byte float elements, with the same ceiling.
    /// </summary>
    internal static unsafe float* AllocateFloats(std.iu* @allocator, uint @_Count)
    {
        if (@_Count > 1073741823U) {
            arv();
        }

        var @byteCount = @_Count * 4;
        void* @memory;
        if (@byteCount == 0) {
            @memory = null;
        } else if (@byteCount >= 4096) {
            @memory = bjp(@byteCount);
        } else {
            @memory = @new(@byteCount);
        }

        return (float*)@memory;
    }

    /// <summary>
    /// Same pattern for 12-byte elements; 357913941 * 12 = 4294967292, the largest multiple of 12
    /// that fits in a uint.
    /// </summary>
    internal static unsafe std.ip* AllocateIpTriples(std.iw* @allocator, uint @_Count)
    {
        if (@_Count > 357913941U) {
            arv();
        }

        var @byteCount = @_Count * 12;
        void* @memory;
        if (@byteCount == 0) {
            @memory = null;
        } else if (@byteCount >= 4096) {
            @memory = bjp(@byteCount);
        } else {
            @memory = @new(@byteCount);
        }

        return (std.ip*)@memory;
    }

    /// <summary>
    /// Identical to AllocateIpTriples except for the pointer types; both use a 12-byte element and
    /// the same ceiling.
    /// </summary>
    internal static unsafe std.iy* AllocateIyTriples(std.ix* @allocator, uint @_Count)
    {
        if (@_Count > 357913941U) {
            arv();
        }

        var @byteCount = @_Count * 12;
        void* @memory;
        if (@byteCount == 0) {
            @memory = null;
        } else if (@byteCount >= 4096) {
            @memory = bjp(@byteCount);
        } else {
            @memory = @new(@byteCount);
        }

        return (std.iy*)@memory;
    }

    internal static unsafe uint* UnfancyUInt(uint* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Copies the range [_First, _Last) to _Dest with memmove, so overlapping ranges are fine. It
    /// returns the destination's end, which lets calls be chained.
    /// </summary>
    internal static unsafe uint* MoveUInts(uint* @_First, uint* @_Last, uint* @_Dest)
    {
        // The byte count is the raw address difference, so an empty range gives 0 and the method
        // returns _Dest unchanged.
        var @byteCount = (uint)((long)@_Last - (long)@_First);
        memmove(@_Dest, @_First, @byteCount);
        // Example: moving 3 uints gives a byte count of 12, so the result is _Dest + 12 bytes, one
        // past the last copied element.
        return (uint*)((long)@byteCount + (long)@_Dest);
    }

    internal static unsafe eRCM_Kernel.classMain.ProSimDataTable* UnfancyProSimDataTable(eRCM_Kernel.classMain.ProSimDataTable* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Passes the slot at the vector's last word and the source element to ciu, then advances the
    /// last word by 84, the same element size the allocation helpers use.
    /// </summary>
    internal static unsafe void EmplaceBackProSimDataTable(std.rh* @vector, eRCM_Kernel.classMain.ProSimDataTable* @_Last)
    {
        ciu((eRCM_Kernel.classMain.ProSimDataTable*)*(int*)((long)@vector + 4), @_Last);
        *(int*)((long)@vector + 4) = *(int*)((long)@vector + 4) + 84;
    }

    internal static unsafe float* UnfancyFloat(float* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Float twin of MoveUInts: the byte count is the address difference, memmove copies it, and
    /// the result is the end of the destination.
    /// </summary>
    internal static unsafe float* MoveFloats(float* @_First, float* @_Last, float* @_Dest)
    {
        var @byteCount = (uint)((long)@_Last - (long)@_First);
        memmove(@_Dest, @_First, @byteCount);
        return (float*)((long)@byteCount + (long)@_Dest);
    }

    internal static unsafe void DeallocateDu(std.iv* @allocator, std.du* @_Ptr)
    {
        ayi(@_Ptr);
    }

    internal static unsafe std.ip* UnfancyIp(std.ip* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Move-constructs a 12-byte element at the last word with the two-argument ConstructIp, which
    /// zeroes the source, then advances the last word by 12. As with EmplaceBackEmpty, room must
    /// already exist.
    /// </summary>
    internal static unsafe void EmplaceBackIp(std.rf* @vector, std.ip* @_Last)
    {
        ConstructIp((std.ip*)*(int*)((long)@vector + 4), @_Last);
        *(int*)((long)@vector + 4) = *(int*)((long)@vector + 4) + 12;
    }

    /// <summary>
    /// Builds an empty element in place by zeroing its three words.
    /// </summary>
    internal static unsafe void ConstructEmptyIp(std.iw* @allocator, std.ip* @_Ptr)
    {
        *(int*)@_Ptr = 0;
        *(int*)((long)@_Ptr + 4) = 0;
        *(int*)((long)@_Ptr + 8) = 0;
    }

    internal static unsafe std.iy* UnfancyIy(std.iy* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Same as EmplaceBackIp for the iy element type, again through the two-argument move
    /// constructor.
    /// </summary>
    internal static unsafe void EmplaceBackIy(std.re* @vector, std.iy* @_Last)
    {
        ConstructIy((std.iy*)*(int*)((long)@vector + 4), @_Last);
        *(int*)((long)@vector + 4) = *(int*)((long)@vector + 4) + 12;
    }

    internal static unsafe void ConstructEmptyIy(std.ix* @allocator, std.iy* @_Ptr)
    {
        *(int*)@_Ptr = 0;
        *(int*)((long)@_Ptr + 4) = 0;
        *(int*)((long)@_Ptr + 8) = 0;
    }

    /// <summary>
    /// Byte size for a count of uints, with the same 1073741823 ceiling as AllocateUInts so the
    /// product fits in a uint.
    /// </summary>
    internal static uint UIntByteCount(uint @_Count)
    {
        if (@_Count > 1073741823U) {
            arv();
        }

        return @_Count * 4;
    }

    /// <summary>
    /// Byte size for a count of 84-byte elements, using the AllocateProSimDataTables ceiling.
    /// </summary>
    internal static uint ProSimDataTableByteCount(uint @_Count)
    {
        if (@_Count > 51130563U) {
            arv();
        }

        return @_Count * 84;
    }

    /// <summary>
    /// Byte size for a count of 12-byte elements, using the triple allocators' ceiling.
    /// </summary>
    internal static uint TripleByteCount(uint @_Count)
    {
        if (@_Count > 357913941U) {
            arv();
        }

        return @_Count * 12;
    }

    /// <summary>
    /// One-argument constructors like this one zero all three words, leaving an empty record whose
    /// first, last and end are all zero.
    /// </summary>
    internal static unsafe std.iy* ConstructIy(std.iy* @target)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    internal static unsafe std.ip* ConstructIp(std.ip* @target)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    internal static unsafe std.ir* ConstructIr(std.ir* @target)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    internal static unsafe std.it* ConstructIt(std.it* @target)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    internal static unsafe uint* AddressOfUInt(uint* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Copies one 4-byte value through int pointers, so the bit pattern moves unchanged.
    /// </summary>
    internal static unsafe void CopyConstructUInt(std.jg* @allocator, uint* @_Ptr, uint* @value)
    {
        *(int*)@_Ptr = *(int*)@value;
    }

    internal static unsafe eRCM_Kernel.classMain.ProSimDataTable* AddressOfProSimDataTable(eRCM_Kernel.classMain.ProSimDataTable* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Construction of a ProSimDataTable is handed to ciu, the same routine
    /// EmplaceBackProSimDataTable uses.
    /// </summary>
    internal static unsafe void ConstructProSimDataTable(std.hf* @allocator, eRCM_Kernel.classMain.ProSimDataTable* @_Ptr, eRCM_Kernel.classMain.ProSimDataTable* @value)
    {
        ciu(@_Ptr, @value);
    }

    internal static unsafe float* AddressOfFloat(float* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe void CopyConstructFloat(std.iu* @allocator, float* @_Ptr, float* @value)
    {
        *(int*)@_Ptr = *(int*)@value;
    }

    internal static unsafe std.ip* AddressOfIp(std.ip* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Forwards to the two-argument ConstructIp, so the value is moved and the source left zeroed.
    /// </summary>
    internal static unsafe void MoveConstructIp(std.iw* @allocator, std.ip* @_Ptr, std.ip* @value)
    {
        ConstructIp(@_Ptr, @value);
    }

    internal static unsafe std.iy* AddressOfIy(std.iy* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe void MoveConstructIy(std.ix* @allocator, std.iy* @_Ptr, std.iy* @value)
    {
        ConstructIy(@_Ptr, @value);
    }

    /// <summary>
    /// The tag argument only selects this overload; the result is a record with all three words
    /// zero.
    /// </summary>
    internal static unsafe std.jh* ConstructEmptyJh(std.jh* @target, std._Zero_then_variadic_args_t @_Znul)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    internal static unsafe std.iz* ConstructEmptyIz(std.iz* @target, std._Zero_then_variadic_args_t @_Znul)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    internal static unsafe std.jb* ConstructEmptyJb(std.jb* @target, std._Zero_then_variadic_args_t @_Znul)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    internal static unsafe std.jc* ConstructEmptyJc(std.jc* @target, std._Zero_then_variadic_args_t @_Znul)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    internal static unsafe std.mr* ConstructMr(std.mr* @target)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    /// <summary>
    /// Move constructor: takes the source's end, last and first words, zeroes each in the source,
    /// then writes them to the target. If target and source are the same address, the saved values
    /// are written back, so the record keeps its contents.
    /// </summary>
    internal static unsafe std.iy* ConstructIy(std.iy* @target, std.iy* @_Right)
    {
        // Each word is read before it is zeroed; reversing those two steps would copy zeros.
        var @_New_end = *(int*)((long)@_Right + 8);
        *(int*)((long)@_Right + 8) = 0;
        var @_New_last = *(int*)((long)@_Right + 4);
        *(int*)((long)@_Right + 4) = 0;
        var @_New_first = *(int*)@_Right;
        *(int*)@_Right = 0;
        *(int*)@target = (int)@_New_first;
        *(int*)((long)@target + 4) = (int)@_New_last;
        *(int*)((long)@target + 8) = (int)@_New_end;
        return @target;
    }

    /// <summary>
    /// No words are written; the record is returned as is.
    /// </summary>
    internal static unsafe std.jg* ConstructJg(std.jg* @target)
    {
        return @target;
    }

    internal static unsafe std.mo* ConstructMo(std.mo* @target)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    internal static unsafe std.ip* ConstructIp(std.ip* @target, std.ip* @_Right)
    {
        var @_New_end = *(int*)((long)@_Right + 8);
        *(int*)((long)@_Right + 8) = 0;
        var @_New_last = *(int*)((long)@_Right + 4);
        *(int*)((long)@_Right + 4) = 0;
        var @_New_first = *(int*)@_Right;
        *(int*)@_Right = 0;
        *(int*)@target = (int)@_New_first;
        *(int*)((long)@target + 4) = (int)@_New_last;
        *(int*)((long)@target + 8) = (int)@_New_end;
        return @target;
    }

    internal static unsafe std.iu* ConstructIu(std.iu* @target)
    {
        return @target;
    }

    internal static unsafe std.jt* ConstructJt(std.jt* @target)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    internal static unsafe std.ir* ConstructIr(std.ir* @target, std.ir* @_Right)
    {
        var @_New_end = *(int*)((long)@_Right + 8);
        *(int*)((long)@_Right + 8) = 0;
        var @_New_last = *(int*)((long)@_Right + 4);
        *(int*)((long)@_Right + 4) = 0;
        var @_New_first = *(int*)@_Right;
        *(int*)@_Right = 0;
        *(int*)@target = (int)@_New_first;
        *(int*)((long)@target + 4) = (int)@_New_last;
        *(int*)((long)@target + 8) = (int)@_New_end;
        return @target;
    }

    internal static unsafe std.iw* ConstructIw(std.iw* @target)
    {
        return @target;
    }

    internal static unsafe std.mn* ConstructMn(std.mn* @target)
    {
        *(int*)@target = 0;
        *(int*)((long)@target + 4) = 0;
        *(int*)((long)@target + 8) = 0;
        return @target;
    }

    internal static unsafe std.it* ConstructIt(std.it* @target, std.it* @_Right)
    {
        var @_New_end = *(int*)((long)@_Right + 8);
        *(int*)((long)@_Right + 8) = 0;
        var @_New_last = *(int*)((long)@_Right + 4);
        *(int*)((long)@_Right + 4) = 0;
        var @_New_first = *(int*)@_Right;
        *(int*)@_Right = 0;
        *(int*)@target = (int)@_New_first;
        *(int*)((long)@target + 4) = (int)@_New_last;
        *(int*)((long)@target + 8) = (int)@_New_end;
        return @target;
    }

    internal static unsafe std.ix* ConstructIx(std.ix* @target)
    {
        return @target;
    }

    internal static unsafe std.jg* ForwardJg(std.jg* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Stores the new value in *_Val and returns the value it held before, copying 4 bytes in each
    /// direction.
    /// </summary>
    internal static unsafe uint* ExchangeUIntPointer(uint** @_Val, void** @_New_val)
    {
        var @_Temp = *(int*)@_Val;
        *(int*)@_Val = *(int*)@_New_val;
        return (uint*)@_Temp;
    }

    /// <summary>
    /// Fills the three words from the pointers held at _Val2, _Val3 and _Val4, in that order; _Val1
    /// and the tag are not read.
    /// </summary>
    internal static unsafe std.jh* ConstructJhFromPointers(std.jh* @target, std._One_then_variadic_args_t @tag, std.jg* @_Val1, uint** @_Val2, uint** @_Val3, uint** @_Val4)
    {
        *(int*)@target = *(int*)@_Val2;
        *(int*)((long)@target + 4) = *(int*)@_Val3;
        *(int*)((long)@target + 8) = *(int*)@_Val4;
        return @target;
    }

    internal static unsafe std.iu* ForwardIu(std.iu* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe float* ExchangeFloatPointer(float** @_Val, void** @_New_val)
    {
        var @_Temp = *(int*)@_Val;
        *(int*)@_Val = *(int*)@_New_val;
        return (float*)@_Temp;
    }

    internal static unsafe std.iz* ConstructIzFromPointers(std.iz* @target, std._One_then_variadic_args_t @tag, std.iu* @_Val1, float** @_Val2, float** @_Val3, float** @_Val4)
    {
        *(int*)@target = *(int*)@_Val2;
        *(int*)((long)@target + 4) = *(int*)@_Val3;
        *(int*)((long)@target + 8) = *(int*)@_Val4;
        return @target;
    }

    internal static unsafe std.iw* ForwardIw(std.iw* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.ip* ExchangeIpPointer(std.ip** @_Val, void** @_New_val)
    {
        var @_Temp = *(int*)@_Val;
        *(int*)@_Val = *(int*)@_New_val;
        return (std.ip*)@_Temp;
    }

    internal static unsafe std.jb* ConstructJbFromPointers(std.jb* @target, std._One_then_variadic_args_t @tag, std.iw* @_Val1, std.ip** @_Val2, std.ip** @_Val3, std.ip** @_Val4)
    {
        *(int*)@target = *(int*)@_Val2;
        *(int*)((long)@target + 4) = *(int*)@_Val3;
        *(int*)((long)@target + 8) = *(int*)@_Val4;
        return @target;
    }

    internal static unsafe std.ix* ForwardIx(std.ix* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.iy* ExchangeIyPointer(std.iy** @_Val, void** @_New_val)
    {
        var @_Temp = *(int*)@_Val;
        *(int*)@_Val = *(int*)@_New_val;
        return (std.iy*)@_Temp;
    }

    internal static unsafe std.jc* ConstructJcFromPointers(std.jc* @target, std._One_then_variadic_args_t @tag, std.ix* @_Val1, std.iy** @_Val2, std.iy** @_Val3, std.iy** @_Val4)
    {
        *(int*)@target = *(int*)@_Val2;
        *(int*)((long)@target + 4) = *(int*)@_Val3;
        *(int*)((long)@target + 8) = *(int*)@_Val4;
        return @target;
    }

    /// <summary>
    /// The copy overloads of these four types return the target without reading other.
    /// </summary>
    [SpecialName]
    internal static unsafe std.jg* ConstructJg(std.jg* @target, std.jg* @other)
    {
        return @target;
    }

    [SpecialName]
    internal static unsafe std.iu* ConstructIu(std.iu* @target, std.iu* @other)
    {
        return @target;
    }

    [SpecialName]
    internal static unsafe std.iw* ConstructIw(std.iw* @target, std.iw* @other)
    {
        return @target;
    }

    [SpecialName]
    internal static unsafe std.ix* ConstructIx(std.ix* @target, std.ix* @other)
    {
        return @target;
    }

    /// <summary>
    /// Stores the given first, last and end pointers directly as the record's three words.
    /// </summary>
    internal static unsafe std.mr* ConstructMr(std.mr* @target, uint* @_First, uint* @_Last, uint* @_End)
    {
        *(int*)@target = (int)@_First;
        *(int*)((long)@target + 4) = (int)@_Last;
        *(int*)((long)@target + 8) = (int)@_End;
        return @target;
    }

    internal static unsafe std.mo* ConstructMo(std.mo* @target, float* @_First, float* @_Last, float* @_End)
    {
        *(int*)@target = (int)@_First;
        *(int*)((long)@target + 4) = (int)@_Last;
        *(int*)((long)@target + 8) = (int)@_End;
        return @target;
    }

    internal static unsafe std.jt* ConstructJt(std.jt* @target, std.ip* @_First, std.ip* @_Last, std.ip* @_End)
    {
        *(int*)@target = (int)@_First;
        *(int*)((long)@target + 4) = (int)@_Last;
        *(int*)((long)@target + 8) = (int)@_End;
        return @target;
    }

    internal static unsafe std.mn* ConstructMn(std.mn* @target, std.iy* @_First, std.iy* @_Last, std.iy* @_End)
    {
        *(int*)@target = (int)@_First;
        *(int*)((long)@target + 4) = (int)@_Last;
        *(int*)((long)@target + 8) = (int)@_End;
        return @target;
    }

    internal static unsafe std.jg* PassJg(std.jg* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe uint** PassUIntPointer(uint** @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.iu* PassIu(std.iu* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe float** PassFloatPointer(float** @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.iw* PassIw(std.iw* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.ip** PassIpPointer(std.ip** @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.ix* PassIx(std.ix* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.iy** PassIyPointer(std.iy** @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Placement form of new: returns _Where unchanged and allocates nothing, so the caller builds
    /// the object in storage it already has.
    /// </summary>
    internal static unsafe void* @new(uint @size, void* @_Where, m.__clr_placement_new_t @tag)
    {
        return @_Where;
    }

    /// <summary>
    /// The float math wrappers compute in double through Math and narrow to float. Math.Log returns
    /// NaN for negative input and negative infinity for zero.
    /// </summary>
    internal static float cosf(float @_X)
    {
        return (float)Math.Cos(@_X);
    }

    internal static float logf(float @_X)
    {
        return (float)Math.Log(@_X);
    }

    internal static float powf(float @_X, float @_Y)
    {
        return (float)Math.Pow(@_X, @_Y);
    }

    internal static float sinf(float @_X)
    {
        return (float)Math.Sin(@_X);
    }

    internal static float cos(float @_Xx)
    {
        return (float)Math.Cos(@_Xx);
    }

    internal static float log(float @_Xx)
    {
        return (float)Math.Log(@_Xx);
    }

    internal static float pow(float @_Xx, float @_Yx)
    {
        return (float)Math.Pow(@_Xx, @_Yx);
    }

    internal static float sin(float @_Xx)
    {
        return (float)Math.Sin(@_Xx);
    }

    /// <summary>
    /// Stores the five object pointers as 4-byte words at offsets 0, 4, 8, 12 and 16 of the unit.
    /// </summary>
    internal static unsafe void InitializeUnit(eRCM_Kernel.MMSUnit* @unit, eRCM_Kernel.classMain* TheClassMainObj, eRCM_Kernel.classZMethods* TheClassZObj, eRCM_Kernel.classKernel* TheClassKernelObj, eRCM_Kernel.classNetRodLoads* TheClassNetRodLoadsObj, eRCM_Kernel.classMethodologies* TheclassMethodologiesObj)
    {
        *(int*)@unit = (int)TheClassMainObj;
        *(int*)((long)@unit + 4) = (int)TheClassZObj;
        *(int*)((long)@unit + 8) = (int)TheClassKernelObj;
        *(int*)((long)@unit + 12) = (int)TheClassNetRodLoadsObj;
        *(int*)((long)@unit + 16) = (int)TheclassMethodologiesObj;
    }

    /// <summary>
    /// Derives unit-wide values from the fields at offsets 84 and 88, then per-cylinder values from
    /// three radius-like arrays, then two 360-entry tables per cylinder. The cylinder count is read
    /// from offset 68.
    /// </summary>
    internal static unsafe void CalculateGeometry(eRCM_Kernel.MMSUnit* @unit)
    {
        // Half of the field at 84 is stored at 89196, and the loop below re-reads it from there.
        var @halfLength = *(float*)((long)@unit + 84) * 0.5f;
        *(float*)((long)@unit + 89196) = @halfLength;
        // Field 88 divided by that half value goes to 89200 and its square to 89204. A zero at
        // offset 84 makes this a division by zero, which yields infinity or NaN, not an exception.
        var @ratio = *(float*)((long)@unit + 88) / @halfLength;
        *(float*)((long)@unit + 89200) = @ratio;
        *(float*)((long)@unit + 89204) = @ratio * @ratio;
        int @cylinder = 0;
        long @cylinderPtr;
        long @anglePtr;
        long @sourcePtr;
        long @targetPtr;
        int @index;
        uint @remaining;
        // A cylinder count of zero or less skips this loop; the do-while would otherwise run once.
        if (0 < *(int*)((long)@unit + 68)) {
            @cylinderPtr = (long)@unit + 264;
            do {
                // Three float arrays sit 40 bytes apart, at 184, 224 and 264 plus 4 per cylinder,
                // so each holds ten slots before running into the next.
                var @outer = *(float*)(@cylinderPtr - 80);
                var @firstInner = *(float*)@cylinderPtr;
                var @outerSquared = Math.Pow(@outer, 2);
                // Each difference of squares is scaled by afv. It is stored as is at 89208 and
                // 89248 plus 4 per cylinder, and again multiplied by field 84 and the constant
                // 0.0005787037037037037 at 122416 and 122456.
                var @firstArea = @outerSquared - Math.Pow(@firstInner, 2);
                *(float*)(@cylinderPtr + 88944) = (float)(@firstArea * afv);
                // The second value shares the outer square with the first and uses the inner value
                // 40 bytes earlier.
                var @secondInner = *(float*)(@cylinderPtr - 40);
                var @secondArea = @outerSquared - Math.Pow(@secondInner, 2);
                *(float*)(@cylinderPtr + 88984) = (float)(@secondArea * afv);
                *(float*)(@cylinderPtr + 122152) = (float)(@firstArea * afv * *(float*)((long)@unit + 84) * 0.0005787037037037037);
                *(float*)(@cylinderPtr + 122192) = (float)(@secondArea * afv * *(float*)((long)@unit + 84) * 0.0005787037037037037);
                @cylinder = @cylinder + 1;
                @cylinderPtr = @cylinderPtr + 4;
            } while (@cylinder < *(int*)((long)@unit + 68));
        }
        // Outer loop over 360 angle steps. anglePtr walks a float table at 119536, and the source
        // table at 89288 moves with it in 4-byte steps.
        @anglePtr = (long)@unit + 119536;
        @remaining = 360;
        do {
            @index = 0;
            if (0 < *(int*)((long)@unit + 68)) {
                // The source entry depends only on the angle step, so every cylinder reads the
                // same value at a given step.
                @sourcePtr = @anglePtr - 30248;
                @targetPtr = @anglePtr - 14408;
                do {
                    var @radius = *(float*)((long)@unit + 89196);
                    // position = ((1 - cos(2s)) * (h / (4 * f88)) + (1 - a)) * h, where s is the
                    // source entry, a the angle-table entry and h the half value at 89196. It goes
                    // to a table at 90728 and, divided by field 84, to a second table at 105128.
                    var @position = (float)(((1 - Math.Cos(*(float*)@sourcePtr * 2F)) * (@radius / (*(float*)((long)@unit + 88) * 4F)) + (1F - *(float*)@anglePtr)) * @radius);
                    *(float*)(@targetPtr - 14400) = @position;
                    *(float*)@targetPtr = @position / *(float*)((long)@unit + 84);
                    @index = @index + 1;
                    // Each cylinder's row is 1440 bytes, which is 360 floats, so entry
                    // [cylinder][angle] sits at base + cylinder * 1440 + angle * 4.
                    @targetPtr = @targetPtr + 1440;
                } while (@index < *(int*)((long)@unit + 68));
            }
            @anglePtr = @anglePtr + 4;
            @remaining = @remaining - 1;
        } while (@remaining > 0);
    }

    /// <summary>
    /// Applies a circular moving average to two 360-point rows per cylinder. Raw rows start at 384
    /// and 14784, and smoothed rows are written at 58988 and 73388, each with a 1440-byte stride
    /// per cylinder.
    /// </summary>
    internal static unsafe void SmoothCurves(eRCM_Kernel.MMSUnit* @unit)
    {
        long @windowPtr;
        int @halfWidth;
        int @start;
        float @sum;
        int @point;
        int @position;
        int @count;
        int @offset;
        long @rowPtr;
        long @firstTarget;
        long @secondTarget;
        // A nonzero value at 88220 is used as the half-width without any limit; zero means the
        // half-width is derived from the value at 76.
        var @configured = *(int*)((long)@unit + 88220);
        if (@configured == 0) {
            var @speed = *(int*)((long)@unit + 76);
            // Values under 400 give a fixed half-width of 3.
            if (@speed < 400) {
                @windowPtr = (long)@unit + 119532;
                *(int*)@windowPtr = 3;
            } else {
                // ceil(value / 120 - 0.5). For example, 1200 gives 10 - 0.5 = 9.5, which rounds up
                // to 10; 400 gives 2.83, which becomes 3.
                var @computed = (int)Math.Ceiling(@speed * 0.008333333333333333 - 0.5);
                @windowPtr = (long)@unit + 119532;
                *(int*)@windowPtr = @computed;
                // The derived half-width is capped at 30; for example, 4000 gives 33 and is
                // clamped to 30.
                if (@computed > 30) {
                    *(int*)@windowPtr = 30;
                }
            }
        } else {
            @windowPtr = (long)@unit + 119532;
            *(int*)@windowPtr = @configured;
        }

        // The half-width is kept at 119532 and re-read for every point, so the configured or
        // derived value from above applies to all rows.
        int @cylinder = 0;
        if (0 < *(int*)((long)@unit + 68)) {
            @offset = 0;
            @rowPtr = (long)@unit + 73388;
            do {
                @point = 0;
                @firstTarget = @rowPtr - 14400;
                do {
                    @sum = 0F;
                    @halfWidth = *(int*)@windowPtr;
                    @start = @point - @halfWidth;
                    // This test fails only for a negative half-width. In that case no samples are
                    // added and the sum stays zero.
                    if (@start <= @point + @halfWidth) {
                        // Shifting by 360 keeps position % 360 non-negative while the half-width
                        // is at most 360, so the window wraps around the row. For point 0 and
                        // half-width 3, it reads indices 357, 358, 359, 0, 1, 2, 3.
                        @position = @start + 360;
                        @count = @point + @halfWidth - @start + 1;
                        do {
                            // offset advances by 360 entries per cylinder, so each cylinder reads
                            // only its own 360-value raw row. The sum is divided by 2 * halfWidth
                            // + 1, which is the number of samples read.
                            @sum = *(float*)((@position % 360 + @offset) * 4 + (long)@unit + 384) + @sum;
                            @position = @position + 1;
                            @count = @count - 1;
                        } while ((uint)@count > 0);
                    }

                    *(float*)@firstTarget = @sum / (@halfWidth * 2 + 1);
                    @point = @point + 1;
                    @firstTarget = @firstTarget + 4;
                } while (@point <= 359);
                // The second pass repeats the first on the raw row at 14784, writing into the row
                // at 73388 onward.
                @point = 0;
                @secondTarget = @rowPtr;
                do {
                    @sum = 0F;
                    @halfWidth = *(int*)@windowPtr;
                    @start = @point - @halfWidth;
                    if (@start <= @point + @halfWidth) {
                        @position = @start + 360;
                        @count = @point + @halfWidth - @start + 1;
                        do {
                            @sum = *(float*)((@position % 360 + @offset) * 4 + (long)@unit + 14784) + @sum;
                            @position = @position + 1;
                            @count = @count - 1;
                        } while ((uint)@count > 0);
                    }

                    *(float*)@secondTarget = @sum / (@halfWidth * 2 + 1);
                    @point = @point + 1;
                    @secondTarget = @secondTarget + 4;
                } while (@point <= 359);
                @cylinder = @cylinder + 1;
                @offset = @offset + 360;
                // After the second pass, secondTarget is 1440 bytes past the previous row start,
                // which is the next cylinder's second smoothed row; the first row is 14400 bytes
                // before it.
                @rowPtr = @secondTarget;
            } while (@cylinder < *(int*)((long)@unit + 68));
        }
    }

    /// <summary>
    /// Takes entries 0 and 180 of each cylinder's two smoothed rows from SmoothCurves and forms
    /// offset ratios from them. The ratios are written to 87788 and 87828 plus 4 per cylinder,
    /// where CalculateDischargeTemperatures reads them.
    /// </summary>
    internal static unsafe void CalculateRatios(eRCM_Kernel.MMSUnit* @unit)
    {
        long @targetPtr;
        long @sourcePtr;
        float @offsetValue;
        int @cylinder = 0;
        if (0 < *(int*)((long)@unit + 68)) {
            @targetPtr = (long)@unit + 58108;
            @sourcePtr = (long)@unit + 58988;
            do {
                // Entry 180 of the first smoothed row is stored at 58188 plus 4 per cylinder, and
                // entry 0 at 58108 just below.
                var @firstLow = *(float*)(@sourcePtr + 720);
                *(float*)(@targetPtr + 80) = @firstLow;
                var @firstHigh = *(float*)@sourcePtr;
                *(float*)@targetPtr = @firstHigh;
                // The ratio is (entry0 + v) / (entry180 + v), with v the value at 92. A zero
                // denominator yields infinity or NaN, not an exception.
                @offsetValue = *(float*)((long)@unit + 92);
                *(float*)(@targetPtr + 29680) = (@firstHigh + @offsetValue) / (@firstLow + @offsetValue);
                // For the second row the roles swap: entry 0 is the denominator and entry 180 the
                // numerator, with copies at 58228 and 58148.
                var @secondLow = *(float*)(@sourcePtr + 14400);
                *(float*)(@targetPtr + 120) = @secondLow;
                var @secondHigh = *(float*)(@sourcePtr + 15120);
                *(float*)(@targetPtr + 40) = @secondHigh;
                @offsetValue = *(float*)((long)@unit + 92);
                *(float*)(@targetPtr + 29720) = (@secondHigh + @offsetValue) / (@secondLow + @offsetValue);
                @cylinder = @cylinder + 1;
                @targetPtr = @targetPtr + 4;
                @sourcePtr = @sourcePtr + 1440;
            } while (@cylinder < *(int*)((long)@unit + 68));
        }
    }

    /// <summary>
    /// For each cylinder, raises both ratios from CalculateRatios to (k - 1) / k and applies the
    /// result to a base value shifted by afu. The two results go to 58428 and 58468 plus 4 per
    /// cylinder.
    /// </summary>
    internal static unsafe void CalculateDischargeTemperatures(eRCM_Kernel.MMSUnit* @unit)
    {
        long @cylinderPtr;
        int @cylinder = 0;
        if (0 < *(int*)((long)@unit + 68)) {
            @cylinderPtr = (long)@unit + 58948;
            do {
                // The ratio is read from 87788 plus 4 per cylinder, and its partner 40 bytes
                // later; both were written by CalculateRatios.
                var @firstRatio = *(float*)(@cylinderPtr + 28840);
                var @exponentBase = *(float*)@cylinderPtr;
                // The exponent is (k - 1) / k, with k from 58948 plus 4 per cylinder. For example,
                // k = 1.25 gives 0.2; a k of zero gives infinity or NaN.
                var @exponent = (@exponentBase - 1F) / @exponentBase;
                // Result = ratio^exponent * (base + afu) - afu, with base from 104 plus 4 per
                // cylinder. For example, a ratio of 32 with exponent 0.2 gives 2 * (base + afu) -
                // afu.
                var @inletTemperature = *(float*)(@cylinderPtr - 58844);
                *(float*)(@cylinderPtr - 520) = (float)((float)Math.Pow(@firstRatio, @exponent) * (@inletTemperature + afu) - afu);
                var @secondRatio = *(float*)(@cylinderPtr + 28880);
                *(float*)(@cylinderPtr - 480) = (float)((float)Math.Pow(@secondRatio, @exponent) * (@inletTemperature + afu) - afu);
                @cylinder = @cylinder + 1;
                @cylinderPtr = @cylinderPtr + 4;
            } while (@cylinder < *(int*)((long)@unit + 68));
        }
    }

}
