/*
 * Tests the kernel's runtime plumbing. This covers vector storage (first at +0, last at +4, end at
 * +8, all as 4-byte pointers), the handle that holds the managed stream calculator, the facet
 * registry, array construction that unwinds on failure, and module start and unload. Some tests
 * rely on static state: the facet list in Module1.apy and the static counters here, which the
 * array test resets before use.
 */
using System;
using eRCM_Kernel;
using msclr;
using std;
using Xunit;

public unsafe class RuntimeSupportTests
{
    [Fact]
    public void VectorStorageAllocatesMovesAndResizes()
    {
        uint* uints = Module1.AllocateUInts(null, 3u);
        float* floats = Module1.AllocateFloats(null, 2000u); // 8000 bytes: a large block
        Assert.True(uints != null && floats != null);
        // A zero count allocates nothing and returns null. MoveUInts returns the end of the
        // destination range.
        Assert.True(Module1.AllocateUInts(null, 0u) == null);
        uints[0] = 1u; uints[1] = 2u; uints[2] = 3u;
        uint* copy = Module1.AllocateUInts(null, 3u);
        Assert.True(Module1.MoveUInts(uints, uints + 3, copy) == copy + 3);
        Assert.Equal(3u, copy[2]);
        floats[0] = 1.5f;
        float* otherFloats = Module1.AllocateFloats(null, 1u);
        Module1.MoveFloats(floats, floats + 1, otherFloats);
        Assert.Equal(1.5f, *otherFloats);
        // 2^30 uints need 2^32 bytes, which overflows a 32-bit count. Likewise 51130564 tables of
        // 84 bytes need 4,294,967,376 bytes, just over 2^32, while 2 tables need 168.
        Assert.Throws<InvalidOperationException>(() => Module1.UIntByteCount(1073741824u));
        Assert.Throws<InvalidOperationException>(() => { Module1.AllocateProSimDataTables(null, 51130564u); });
        Assert.Equal(84u * 2u, Module1.ProSimDataTableByteCount(2u));

        // A vector of triples: EmplaceBack moves a triple in and empties the source.
        var vector = (re*)Native.Zeroed(sizeof(re));
        iy* triples = Module1.AllocateIyTriples(null, 2u);
        *(int*)vector = (int)triples;
        *(int*)((byte*)vector + 4) = (int)triples;
        var source = (iy*)Native.Zeroed(sizeof(iy));
        *(int*)source = 11; *(int*)((byte*)source + 4) = 12; *(int*)((byte*)source + 8) = 13;
        Module1.EmplaceBackIy(vector, source);
        Module1.EmplaceBackEmpty(vector);
        Assert.Equal(11, *(int*)triples);
        // EmplaceBackIy moves the triple in and leaves the source's first field zero.
        Assert.Equal(0, *(int*)source);
        Assert.Equal((int)triples + 24, *(int*)((byte*)vector + 4));

        // ProSimDataTables copy on EmplaceBack.
        var tables = (rh*)Native.Zeroed(sizeof(rh));
        classMain.ProSimDataTable* storage = Module1.AllocateProSimDataTables(null, 1u);
        *(int*)tables = (int)storage;
        *(int*)((byte*)tables + 4) = (int)storage;
        var table = (classMain.ProSimDataTable*)Native.Zeroed(84);
        *(double*)((byte*)table + 76) = 2.5;
        Module1.EmplaceBackProSimDataTable(tables, table);
        Assert.Equal(2.5, *(double*)((byte*)storage + 76));

        // VectorResize grows past the capacity, filling, and shrinks.
        var doubles = (mx*)Native.Zeroed(sizeof(mx));
        double fill = 7.0;
        // A zeroed vector grows to 3 elements filled with 7. Growing to 1000 may move the storage,
        // which is why first is reloaded before checking that the old element survived and the new
        // ones hold 9. Shrinking to 2 moves only last.
        Module1.VectorResize(doubles, 3u, &fill);
        double* first = (double*)*(int*)doubles;
        Assert.Equal((int)(first + 3), *(int*)((byte*)doubles + 4));
        Assert.Equal(7.0, first[2]);
        first[0] = 1.0;
        fill = 9.0;
        Module1.VectorResize(doubles, 1000u, &fill);
        first = (double*)*(int*)doubles;
        Assert.Equal(1.0, first[0]);
        Assert.Equal(9.0, first[999]);
        Assert.True(*(int*)((byte*)doubles + 8) >= (int)(first + 1000));
        Module1.VectorResize(doubles, 2u, &fill);
        Assert.Equal((int)(first + 2), *(int*)((byte*)doubles + 4));
        Assert.Equal(1.0, first[0]);
    }

    [Fact]
    public void HandlesHoldAndReplaceTheStreamCalculator()
    {
        // A fresh 4-byte reference holds no object until assigned, and each assignment replaces
        // the held calculator. DeleteProSimLibRef returns the pointer it deleted.
        var reference = Module1.ConstructProSimLibRef((ProSimLibRef*)Module1.@new(4u));
        Assert.False(Module1.AutoRootIsValid((ss*)reference));
        var first = new SFAStreamCalculator.SFAStreamCalculator();
        var second = new SFAStreamCalculator.SFAStreamCalculator();
        Module1.AutoRootAssign((ss*)reference, first);
        Assert.Same(first, Module1.AutoRootGet((ss*)reference));
        Module1.AutoRootAssignValue((ss*)reference, second);
        Assert.Same(second, Module1.AutoRootGet((ss*)reference));
        Assert.True(Module1.AutoRootIsValid((ss*)reference));
        Assert.True(Module1.DeleteProSimLibRef(reference, 1u) == reference);
    }

    [Fact]
    public void FacetsAreTidiedAndHalfBuiltArraysUndone()
    {
        var first = (_Facet_base*)Native.Zeroed(8);
        var second = (_Facet_base*)Native.Zeroed(8);
        *(uint*)((byte*)first + 4) = 1u;
        *(uint*)((byte*)second + 4) = 2u;
        Module1.RegisterFacet(first);
        Module1.RegisterFacet(second);
        Assert.True(Module1.apy != null && *(int*)((byte*)Module1.apy + 4) == (int)second);
        Module1.TidyFacets(null);
        Assert.True(Module1.apy == null);
        Assert.Equal(1u, *(uint*)((byte*)second + 4)); // still held elsewhere

        // The counters are static and shared, so they are reset first.
        built = 0;
        destroyed = 0;
        byte* array = Native.Zeroed(16);
        // The third construction throws, so the two built elements are destroyed in reverse order:
        // destroyed goes 0·10 + 2 = 2, then 2·10 + 1 = 21, and built falls to 0.
        Assert.Throws<InvalidOperationException>(() => Module1.__ehvec_ctor(array, 4u, 4, &ConstructFailingThird, &Destruct));
        Assert.Equal(0, built);
        Assert.Equal(21, destroyed); // the second element, then the first
        destroyed = 0;
        // With a count of 2 both elements build. __ehvec_dtor then destroys them last-first,
        // giving 21 again.
        Module1.__ehvec_ctor(array, 4u, 2, &ConstructFailingThird, &Destruct);
        Assert.Equal(2, built);
        Module1.__ehvec_dtor(array, 4u, 2, &Destruct);
        Assert.Equal(21, destroyed);
    }

    private static int built;
    private static int destroyed;

    private static void ConstructFailingThird(void* element)
    {
        if (built == 2)
        {
            throw new InvalidOperationException();
        }
        *(int*)element = ++built;
    }

    private static void Destruct(void* element)
    {
        destroyed = destroyed * 10 + *(int*)element;
        built--;
    }

    private static int exitCalls;

    private static void OnExit()
    {
        exitCalls++;
    }

    [Fact]
    public void ModuleStartsAndUnloads()
    {
        Assert.True(Module1.IsModuleInitialized());
        Assert.False(Module1.NeedsNativeInitialization());
        Assert.True(Module1.__scrt_is_safe_for_managed_code());

        // One registered exit callback runs only once, even when DomainUnload is raised twice.
        Module1._atexit_m(&OnExit);
        Module1.DomainUnload(null, EventArgs.Empty);
        Module1.DomainUnload(null, EventArgs.Empty);
        Assert.Equal(1, exitCalls);

        var error = Assert.Throws<ModuleLoadException>(() => Module1.ThrowModuleLoadException("failed to load"));
        Assert.Equal("failed to load", error.Message);

        byte* guid = Native.Zeroed(16);
        Guid expected = Guid.NewGuid();
        // The GUID bytes are copied in ToByteArray order, and ToGuid must read them back into the
        // same value.
        byte[] bytes = expected.ToByteArray();
        for (int i = 0; i < 16; i++)
        {
            guid[i] = bytes[i];
        }
        Assert.Equal(expected, Module1.ToGuid((_GUID*)guid));

        var record = (EHExceptionRecord*)Native.Zeroed(4);
        *(uint*)record = 0xC0000005u;
        var pointers = (_EXCEPTION_POINTERS*)Native.Zeroed(8);
        *(int*)pointers = (int)record;
        Assert.Equal(0, Module1.TerminateOnNativeException(pointers));
    }
}
