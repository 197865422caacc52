using System;
using System.Runtime.InteropServices;

namespace Oblelin.DnfMngManaged
{
    /// <summary>
    /// Opaque handle of a loaded module, as LoadLibraryA returns it.
    /// </summary>
    struct HINSTANCE__
    {
        public int unused;
    }

    [StructLayout(LayoutKind.Sequential)]
    unsafe struct _GUID
    {
        public uint Data1;
        public ushort Data2;
        public ushort Data3;
        public fixed byte Data4[8];
    }

    /// <summary>
    /// The 84-byte native logger record that NativeRecordHandle allocates. It holds no resources
    /// of its own: Construct zeroes it, Destroy has nothing to free.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 84)]
    struct NativeRecord
    {
        unsafe public NativeRecord * Construct()
        {
            fixed (NativeRecord * self = &this)
            {
                byte * p = (byte *)self;
                for (int i = 0; i < 84; i++)
                    p[i] = 0;

                return self;
            }
        }

        public void Destroy()
        {
        }
    }

    /// <summary>
    /// Root object of the localization module: table entry 0 is Release, 1 is Open.
    /// </summary>
    unsafe struct IResourceObject
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate uint OpenFn(IResourceObject * self, sbyte * fileName, ILocalFile ** file);

        public IntPtr * Vtbl;

        public void Release()
        {
            fixed (IResourceObject * self = &this)
                NativeMethods.CallRelease(self);
        }

        /// <summary>
        /// Opens a language file; 0 on success, otherwise a system error code and *file is left
        /// as it was.
        /// </summary>
        public uint Open(sbyte * fileName, ILocalFile ** file)
        {
            fixed (IResourceObject * self = &this)
                return Marshal.GetDelegateForFunctionPointer<OpenFn>(Vtbl[1])(self, fileName, file);
        }
    }

    /// <summary>
    /// An open language file: table entries Release, Section, Key, KeyI. Key and KeyI answer in
    /// the current section with UTF-8 text owned by the file, or null when the key is missing.
    /// </summary>
    unsafe struct ILocalFile
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int SectionFn(ILocalFile * self, sbyte * name);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate sbyte * KeyFn(ILocalFile * self, sbyte * key);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate sbyte * KeyIFn(ILocalFile * self, sbyte * key, uint index);

        public IntPtr * Vtbl;

        public void Release()
        {
            fixed (ILocalFile * self = &this)
                NativeMethods.CallRelease(self);
        }

        public bool Section(sbyte * name)
        {
            fixed (ILocalFile * self = &this)
                return Marshal.GetDelegateForFunctionPointer<SectionFn>(Vtbl[1])(self, name) != 0;
        }

        public sbyte * Key(sbyte * key)
        {
            fixed (ILocalFile * self = &this)
                return Marshal.GetDelegateForFunctionPointer<KeyFn>(Vtbl[2])(self, key);
        }

        public sbyte * KeyI(sbyte * key, uint index)
        {
            fixed (ILocalFile * self = &this)
                return Marshal.GetDelegateForFunctionPointer<KeyIFn>(Vtbl[3])(self, key, index);
        }
    }

    /// <summary>
    /// Root object of a resource module; only its Release (table entry 0) is called.
    /// </summary>
    unsafe struct IDescriptor
    {
        public IntPtr * Vtbl;
    }
}
