/*
 * Wraps a loaded resource library with its id, version and root descriptor. It follows the same
 * load, use and close sequence as the form module, with the root object exposed as a descriptor
 * pointer.
 */
using System;

namespace Oblelin.DnfMngManaged
{
    class ResourceModule : NativeModule, IDisposable
    {
        public string FileName;
        public readonly GuidHandle Id;
        public ulong Version;

        public readonly RootObject RootObj;

        public void Release()
        {
            RootObj.Release();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Finally blocks keep every step running even if one throws; the root object is
                // released before base.Dispose frees the library, and the wrappers are disposed
                // last.
                try
                {
                    RootObj.Release();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            RootObj.Dispose();
                        }
                        finally
                        {
                            Id.Dispose();
                        }
                    }
                }
            }
            else
            {
                // The finalizer path goes to the base, which leaves the library loaded.
                base.Dispose(false);
            }
        }

        unsafe public bool Load(HINSTANCE__ * parent, uint * error)
        {
            return LoadByParent(parent, FileName, error);
        }

        /// <summary>
        /// Releases the root object before unloading, so the module can be loaded again with Load.
        /// </summary>
        public void Close()
        {
            RootObj.Release();
            Unload();
        }

        unsafe public IDescriptor * op_MemberSelection()
        {
            return RootObj.op_Implicit();
        }
    };
}
