// Test helper: zeroed blocks from the kernel's own native heap, which lies below 2 GB so that the
// kernel's 4-byte pointer fields can hold their addresses.
internal static unsafe class Native
{
    internal static byte* Zeroed(int size)
    {
        byte* block = (byte*)Module1.malloc((uint)size);
        for (int i = 0; i < size; i++)
        {
            block[i] = 0;
        }
        return block;
    }

    internal static T* Zeroed<T>() where T : unmanaged
    {
        return (T*)Zeroed(sizeof(T));
    }
}
