using System.Runtime.InteropServices;

// The kernel's native objects. Module1 reads and writes them by byte offset, so each is an
// opaque block sized to cover the highest offset its code touches.
namespace eRCM_Kernel
{
    internal struct classMain
    {
        [StructLayout(LayoutKind.Sequential, Size = 84)]
        internal struct ProSimDataTable { }
    }

    internal struct classKernel { }

    internal struct classGenericFunctions { }

    [StructLayout(LayoutKind.Sequential, Size = 278337)]
    internal struct classNetRodLoads { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct classOEMSpecific { }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct classStonerExports { }

    [StructLayout(LayoutKind.Sequential, Size = 145856)]
    internal struct classZMethods { }

    internal struct classMethodologies { }

    [StructLayout(LayoutKind.Sequential, Size = 122496)]
    internal struct MMSUnit { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ProSimLibWrapper { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ProSimLibRef { }
}
