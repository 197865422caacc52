/*
 * Mirrors a native 24-byte string buffer; copying one buffer into another is done by native code.
 */
using System.Runtime.InteropServices;

namespace Oblelin.DnfMngManaged.CStringNS
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    struct CStringBuffer
    {
        public static unsafe void CopyFrom(CStringBuffer * target, CStringBuffer * source)
        {
            NativeMethods.CopyCString(target, source);
        }
    }
}
