/*
 * Wraps a loaded form library together with its id, version and root object pointer. Load maps the
 * library named by FileName relative to a parent module, and the root pointer is used while the
 * library is loaded. Close or Dispose release the root object before the library is freed.
 */
using System;

namespace Oblelin.DnfMngManaged
{
    class FormModule : NativeModule, IDisposable
    {
        public string FileName;
        public readonly GuidHandle Id;
        public ulong Version;

        public readonly LfmPointer RootObj;

        /// <summary>
        /// The id's storage and the root pointer live as long as the module; the module fills
        /// the id when it is loaded.
        /// </summary>
        public unsafe FormModule()
        {
            // Sixteen bytes is the size of a GUID; Id.Dispose frees this storage.
            Id = new GuidHandle((_GUID *)std.Allocator.New(16u));
            RootObj = new LfmPointer();
        }

        public void Release()
        {
            RootObj.Release();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each step sits in its own finally, so a step that throws does not skip the later
                // ones; the root object is released while the library is still loaded.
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
                base.Dispose(false);
            }
        }

        unsafe public bool Load(HINSTANCE__ * parent, uint * error)
        {
            return LoadByParent(parent, FileName, error);
        }

        public void Close()
        {
            RootObj.Release();
            Unload();
        }

        unsafe public IResourceObject * op_MemberSelection()
        {
            return RootObj.op_Implicit();
        }
    };
}
