using System;
using System.Runtime.InteropServices;

namespace Oblelin.DnfMngManaged
{
    /// <summary>
    /// The localization module TFormLocal reads language files through. Its one export,
    /// LfmGetRootObject, reports the module's id and version and hands out its root object.
    /// </summary>
    class LfmHelper : FormModule
    {
        const uint ERROR_PROC_NOT_FOUND = 127;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe delegate uint GetRootObjectFn(_GUID * id, ulong * version, IResourceObject ** root);

        public LfmHelper()
        {
            FileName = "lfm.dll";
        }

        /// <summary>
        /// A module without the export, or one that refuses to hand out its root object, is
        /// rejected.
        /// </summary>
        protected override unsafe bool OnLoad(uint * error)
        {
            IntPtr proc = NativeMethods.GetProcAddress(Library, "LfmGetRootObject");
            if (proc == IntPtr.Zero)
            {
                *error = ERROR_PROC_NOT_FOUND;
                return false;
            }

            ulong version = 0;
            IResourceObject * root = null;
            uint result = Marshal.GetDelegateForFunctionPointer<GetRootObjectFn>(proc)(Id.op_Implicit(), &version, &root);
            if (result != 0)
            {
                *error = result;
                return false;
            }

            Version = version;
            RootObj.op_Assign(root);
            return true;
        }
    };
}
