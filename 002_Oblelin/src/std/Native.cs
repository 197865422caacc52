using System;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// operator new and delete of the native heap; deleting null does nothing.
    /// </summary>
    static class Allocator
    {
        public static unsafe void * New(uint size)
        {
            return Marshal.AllocHGlobal((int)size).ToPointer();
        }

        public static unsafe void DeletePtr(void * p)
        {
            Marshal.FreeHGlobal(new IntPtr(p));
        }
    }

    /// <summary>
    /// A growing array of native pointers kept in the 12-byte header that StringConvertorBase
    /// allocates and zeroes (an empty vector): the items' block address in two 32-bit halves,
    /// and the item count.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    struct NativeVector
    {
        private uint m_ItemsLow;
        private uint m_ItemsHigh;
        private int m_Count;

        public int Count { get { return m_Count; } }

        unsafe IntPtr * items
        {
            get { return (IntPtr *)(((ulong)m_ItemsHigh << 32) | m_ItemsLow); }
            set
            {
                m_ItemsLow = (uint)(ulong)value;
                m_ItemsHigh = (uint)((ulong)value >> 32);
            }
        }

        public unsafe IntPtr this[int index] { get { return items[index]; } }

        public unsafe void PushBack(IntPtr p)
        {
            IntPtr size = new IntPtr((m_Count + 1) * IntPtr.Size);
            IntPtr block = items == null ? Marshal.AllocHGlobal(size) : Marshal.ReAllocHGlobal(new IntPtr(items), size);

            items = (IntPtr *)block.ToPointer();
            items[m_Count++] = p;
        }

        /// <summary>
        /// Frees the block only; the pointers it held belong to the caller.
        /// </summary>
        public unsafe void Clear()
        {
            Marshal.FreeHGlobal(new IntPtr(items));
            items = null;
            m_Count = 0;
        }
    }
}
