/*
 * Copies size bytes out of a native buffer into a managed array wrapped in a MemoryStream, so the
 * stream outlives the buffer.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace dNet
{
    class Utils
    {
        unsafe public static MemoryStream CreateMemoryStream(void* buffer, uint size)
        {
            byte[] buf = new byte[size];
            IntPtr ptr = new IntPtr(buffer);

            Marshal.Copy(ptr, buf, 0, (int)size);

            return new MemoryStream(buf);
        }
    }
}
