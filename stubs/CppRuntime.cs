// Stand-in for the pieces of the C++ and C++/CLI runtimes that were compiled into the kernel
// assembly: vector storage, the end of an auto_gcroot, the locale-facet registry, the app
// domain's exit list and the array constructor helpers. Only the members the kernel calls,
// written from their callers; blocks come from the native stand-in's heap below 2 GB.
using System;
using msclr;
using std;

internal partial class Module1
{
    // Head of the registered-facet list: nodes of 8 bytes, next at +0, facet at +4.
    internal static unsafe _Fac_node* apy;

    // The "vector too long" failure.
    internal static void arv()
    {
        throw new InvalidOperationException("vector too long");
    }

    // A large block (4096 bytes and up).
    internal static unsafe void* bjp(uint _Bytes)
    {
        return @new(_Bytes);
    }

    internal static unsafe void ayi(void* _Ptr)
    {
        delete(_Ptr, 0u);
    }

    internal static unsafe double* cor(double* _First, uint _Count, double* _Val, ne* _Al)
    {
        for (; _Count > 0u; _Count--)
        {
            *_First++ = *_Val;
        }
        return _First;
    }

    // Grows a vector of doubles past its capacity; first, last and end at +0, +4 and +8.
    internal static unsafe void coq(mx* vector, uint _Newsize, double* _Val)
    {
        if (_Newsize > 536870911u)
        {
            arv();
        }
        double* first = (double*)*(uint*)vector;
        uint size = (uint)(*(int*)((byte*)vector + 4) - *(int*)vector) / 8u;
        uint capacity = (uint)(*(int*)((byte*)vector + 8) - *(int*)vector) / 8u;
        uint grown = capacity + capacity / 2u;
        if (grown < _Newsize || grown > 536870911u)
        {
            grown = _Newsize;
        }
        uint bytes = grown * 8u;
        double* block = (double*)(bytes >= 4096u ? bjp(bytes) : @new(bytes));
        memmove(block, first, size * 8u);
        cor(block + size, _Newsize - size, _Val, (ne*)vector);
        if (first != null)
        {
            ayi(first);
        }
        *(int*)vector = (int)block;
        *(int*)((byte*)vector + 4) = (int)(block + _Newsize);
        *(int*)((byte*)vector + 8) = (int)(block + grown);
    }

    // The end of an auto_gcroot: disposes the held object, then frees the handle.
    internal static unsafe void cod(ss* root)
    {
        IDisposable disposable = GcRootGet((st*)root) as IDisposable;
        if (disposable != null)
        {
            disposable.Dispose();
        }
        GcRootFree((st*)root);
    }

    // A facet node's end: releases its facet, which is freed when its count at +4 reaches zero.
    internal static unsafe void coz(_Fac_node* node)
    {
        byte* facet = (byte*)*(uint*)((byte*)node + 4);
        if (facet != null && --*(uint*)(facet + 4) == 0u)
        {
            delete(facet, 8u);
        }
    }

    // The exit function that RegisterFacetCleanup hands on.
    internal static unsafe void cpf()
    {
        TidyFacets(null);
    }

    // Adds a function to the app domain's exit list.
    internal static unsafe int _atexit_m(delegate*<void> _Function)
    {
        uint count = (uint)(__onexitend_app_domain - __onexitbegin_app_domain);
        if (count == __exit_list_size_app_domain)
        {
            uint size = count == 0u ? 32u : count * 2u;
            void** list = (void**)malloc(size * (uint)sizeof(void*));
            if (list == null)
            {
                return -1;
            }
            if (count > 0u)
            {
                memmove(list, __onexitbegin_app_domain, count * (uint)sizeof(void*));
                free(__onexitbegin_app_domain);
            }
            __onexitbegin_app_domain = list;
            __onexitend_app_domain = list + count;
            __exit_list_size_app_domain = size;
        }
        *__onexitend_app_domain++ = _Function;
        return 0;
    }

    // Runs the app domain's exit list, last added first, then empties it.
    internal static unsafe void _app_exit_callback()
    {
        while (__onexitend_app_domain > __onexitbegin_app_domain)
        {
            delegate*<void> function = (delegate*<void>)*--__onexitend_app_domain;
            function();
        }
        free(__onexitbegin_app_domain);
        __onexitbegin_app_domain = null;
        __onexitend_app_domain = null;
        __exit_list_size_app_domain = 0u;
    }

    // What runs at process exit: the kernel registers nothing there.
    internal static void _exit_callback()
    {
    }

    internal static unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> _Dtor, void* _Ptr)
    {
        _Dtor(_Ptr);
    }

    // Constructs count elements; when one throws, destroys those already built and rethrows.
    internal static unsafe void __ehvec_ctor(void* ptr, uint size, uint count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
    {
        uint built = 0u;
        bool done = false;
        try
        {
            for (; built < count; built++)
            {
                constructor((byte*)ptr + built * size);
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                __ehvec_dtor(ptr, size, built, destructor);
            }
        }
    }

    // Destroys count elements, last first.
    internal static unsafe void __ehvec_dtor(void* ptr, uint size, uint count, delegate*<void*, void> destructor)
    {
        while (count > 0u)
        {
            count--;
            destructor((byte*)ptr + count * size);
        }
    }
}
