// Stand-in for the C, C++ and C++/CLI runtime types compiled into the kernel assembly. Module1
// reaches them only through pointers and byte offsets, so each is an opaque block sized to cover
// the highest offset the kernel's code touches; the ones it never looks into are empty.
using System.Runtime.InteropServices;

internal struct _iobuf { }
internal struct _Mbstatet { }
internal struct _Cvtvec { }
internal struct HINSTANCE__ { }
internal struct HRSRC__ { }
internal struct _s__ThrowInfo { }
internal struct __std_exception_data { }
internal struct _Fac_tidy_reg_t { }

[StructLayout(LayoutKind.Sequential, Size = 1140)]
internal struct _WDIR { }

[StructLayout(LayoutKind.Sequential, Size = 280)]
internal struct DIR { }

[StructLayout(LayoutKind.Sequential, Size = 592)]
internal struct _WIN32_FIND_DATAW { }

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _Fac_node { }

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _Facet_base { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct LanguageSupport { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct tf { }

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _EXCEPTION_POINTERS { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct EHExceptionRecord { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID { }

namespace ad { internal struct __clr_placement_new_t { } }
namespace w { internal struct __clr_placement_new_t { } }
namespace v { internal struct __clr_placement_new_t { } }
namespace j { internal struct __clr_placement_new_t { } }
namespace q { internal struct __clr_placement_new_t { } }
namespace m { internal struct __clr_placement_new_t { } }
namespace p { internal struct __clr_placement_new_t { } }

namespace h
{
    internal enum Progress { NotStarted, Started, Finished }
}

namespace msclr
{
    // gcroot and auto_gcroot: a GC handle in a 4-byte field.
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct st { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ss { }

    namespace interop.details
    {
        // The marshal context's buffer holder: a native pointer in a 4-byte field.
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct qy { }
    }
}

namespace std
{
    internal struct _Locinfo { }
    internal struct _Lockit { }
    internal struct _One_then_variadic_args_t { }
    internal struct _Zero_then_variadic_args_t { }
    internal struct codecvt_base { }
    internal struct ios_base { }
    internal struct dy { }
    internal struct ed { }
    internal struct ep { }
    internal struct er { }
    internal struct et { }
    internal struct fo { }
    internal struct fq { }
    internal struct fr { }
    internal struct fs { }
    internal struct ft { }
    internal struct fu { }
    internal struct fv { }
    internal struct gc { }
    internal struct ho { }

    internal struct locale
    {
        internal struct _Locimp { }
        internal struct facet { }
        internal struct id { }
    }

    // Allocators: stateless.
    internal struct hf { }
    internal struct iu { }
    internal struct iv { }
    internal struct iw { }
    internal struct ix { }
    internal struct jg { }
    internal struct ne { }

    // Wide strings (MSVC layout: 16-byte inline buffer, size at +16, capacity at +20).
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct du { }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct gr { }

    // basic_filebuf: its FILE* at +92.
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    internal struct ei { }

    // Vectors and their storage: first, last and end pointers in three 4-byte fields.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ip { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ir { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct it { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct iy { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct iz { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jb { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jc { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jh { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jt { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mn { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mo { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mx { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct re { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct rf { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct rh { }
}
