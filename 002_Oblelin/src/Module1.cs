/// <summary>
/// This library's own operator new and delete (the sized form), which NativeBuffer calls.
/// </summary>
internal static class Module1
{
    internal static unsafe void * @new(uint size)
    {
        return std.Allocator.New(size);
    }

    internal static unsafe void delete(void * p, uint size)
    {
        std.Allocator.DeletePtr(p);
    }
}
