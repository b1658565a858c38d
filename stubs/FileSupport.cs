// Stand-in for the pieces of the C runtime's directory reader and of the C++ library's wide
// string and file buffer that were compiled into the kernel assembly: only the members the
// kernel calls. The native work is done by the native stand-in (kernelnative.c).

internal partial class Module1
{
    // The directory reader's first read: the search on the pattern OpenDirectoryW keeps at +1136.
    internal static unsafe _WIN32_FIND_DATAW* bzw(_WDIR* dirp)
    {
        byte* p = (byte*)dirp;
        _WIN32_FIND_DATAW* data = (_WIN32_FIND_DATAW*)(p + 536);
        *(int*)(p + 1132) = (int)FindFirstFileW((char*)*(uint*)(p + 1136), data);
        if (*(int*)(p + 1132) == -1)
        {
            return null;
        }
        *(int*)(p + 1128) = 1;
        return data;
    }

    // A wide string's characters: inline while the capacity at +20 is below 8, else at the pointer at +0.
    internal static unsafe char* bam(std.gr* self)
    {
        return *(uint*)((byte*)self + 20) < 8u ? (char*)self : (char*)*(uint*)self;
    }

    // The file buffer's open: its FILE* into +92; null when the file cannot be opened.
    internal static unsafe std.ei* cam(std.ei* self, char* _Filename, int _Mode, int _Prot)
    {
        _iobuf* file = cuz(_Filename, _Mode, _Prot);
        if (file == null)
        {
            return null;
        }
        *(int*)((byte*)self + 92) = (int)file;
        return self;
    }
}
