using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Oblelin.DnfMngManaged.CStringNS;

namespace Oblelin.DnfMngManaged
{
    /// <summary>
    /// The calls into dnfmng.dll, the native half of this library.
    /// </summary>
    static class NativeMethods
    {
        const string DnfMng = "dnfmng.dll";

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe delegate void ReleaseFn(void * self);

        [DllImport(DnfMng, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void CopyCString(CStringBuffer * target, CStringBuffer * source);

        /// <summary>
        /// Loads a module; on failure returns null and writes the system error code to *error.
        /// </summary>
        [DllImport(DnfMng, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe HINSTANCE__ * LoadLibraryA(sbyte * path, uint * error);

        [DllImport(DnfMng, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern unsafe bool FreeLibrary(HINSTANCE__ * module);

        [DllImport(DnfMng, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint GetLastError();

        [DllImport(DnfMng, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe IntPtr GetProcAddress(HINSTANCE__ * module, string name);

        [DllImport(DnfMng, CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe uint GetModuleFileNameA(HINSTANCE__ * module, StringBuilder name, uint size);

        unsafe public static string GetModuleFileName(HINSTANCE__ * module)
        {
            StringBuilder name = new StringBuilder(4096);
            GetModuleFileNameA(module, name, (uint)name.Capacity);
            return name.ToString();
        }

        /// <summary>
        /// Every native object starts with its function table, whose first entry is Release.
        /// </summary>
        unsafe public static void CallRelease(void * obj)
        {
            IntPtr release = (*(IntPtr **)obj)[0];
            Marshal.GetDelegateForFunctionPointer<ReleaseFn>(release)(obj);
        }
    }
}
