/*
 * Owns a native library handle. LoadByPath loads the library, lets the virtual OnLoad hook accept
 * or reject it, and keeps the handle only if that hook succeeds; Unload and Dispose free it.
 * LoadByParent converts a managed file name to a native char string and passes it on. Derived
 * modules override OnLoad to set up what they need once the library is in memory.
 */
using System;
using System.Runtime.InteropServices;
using Oblelin.DnfMngManaged;

namespace Oblelin.DnfMngManaged
{
    partial class NativeModule : IDisposable
    {
        public string FilePath;

        /// <summary>
        /// A null handle means nothing is loaded; CheckLoad and Unload both rely on this.
        /// </summary>
        protected unsafe HINSTANCE__* Library;

        public NativeModule()
        {
        }

        /// <summary>
        /// Only Dispose unloads the library; a module reaching the finalizer leaves it loaded.
        /// </summary>
        ~NativeModule()
        {
            Dispose(false);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // On the finalizer thread objects that came from the library may still be finalized
            // after the module, so the library is not freed there.
            if (disposing)
            {
                Unload();
            }
        }

        // Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe public bool LoadByParent(HINSTANCE__ * parent, string fileName, uint * error)
        {
            // The using block disposes the converter after the call returns, so the native pointer
            // is only valid during that call.
            using (dNet.StringConvertor fileNameConvertor = new dNet.StringConvertor(fileName))
            {
                return LoadByParent(parent, fileNameConvertor.NativeCharPtr, error);
            }
        }

        unsafe public bool LoadByPath(sbyte * path, uint * error)
        {
            // Set before loading, so it keeps the attempted path even when loading fails.
            FilePath = new string(path);

            Library = NativeMethods.LoadLibraryA(path, error);

            if (Library == null)
                return false;

            // OnLoad gets the same error pointer, so it can report its own failure; a rejected
            // library is freed at once.
            if (!OnLoad(error))
                freeLibrary();

            return Library == null ? false : true;
        }

        unsafe public void Unload()
        {
            if (Library != null)
                freeLibrary();
        }

        unsafe void freeLibrary()
        {
            if (!NativeMethods.FreeLibrary(Library))
            {
                NativeMethods.GetLastError();
            }

            // Cleared even when FreeLibrary fails, so the module always counts as unloaded
            // afterwards.
            Library = null;
        }

        unsafe public bool CheckLoad()
        {
            return (Library == null) ? false : true;
        }

        /// <summary>
        /// Marshals the bool result as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual unsafe bool OnLoad(uint * error)
        {
            return true;
        }
    };
}
