/*
 * Keeps a Guid in a 16-byte unmanaged memory block so native code can be handed a GUID pointer,
 * and turns a native GUID pointer back into a Guid. Each constructor and op_Assign marshals the
 * value into the block, allocating it on first use and reusing it afterwards. Dispose or the
 * finalizer frees the block and resets the handle to zero.
 */
using System;
using System.Runtime.InteropServices;

namespace dNet
{
    internal class GuidConvertor : IDisposable
    {
        /// <summary>
        /// Unmanaged 16-byte block, or IntPtr.Zero before allocation and after cleanup.
        /// </summary>
        private IntPtr Value;

        public GuidConvertor(ValueType value)
        {
            Value = IntPtr.Zero;
            internalInit(value);
        }

        public GuidConvertor(ref Guid value)
        {
            Value = IntPtr.Zero;
            internalInit(value);
        }

        public GuidConvertor()
        {
            Value = IntPtr.Zero;
            internalInit(System.Guid.Empty);
        }

        ~GuidConvertor()
        {
            OnDispose();
        }

        private void OnDispose()
        {
            internalCleanup();
        }

        private void OnFinalize()
        {
            internalCleanup();
        }

        public ValueType op_Assign(ValueType value)
        {
            internalInit(value);
            return value;
        }
        public ValueType op_Assign(ref Guid value)
        {
            internalInit(value);
            return value;
        }

        /// <summary>
        /// Both pointer properties return the same block, and a pointer stays valid only until
        /// Dispose or the finalizer frees it.
        /// </summary>
        public unsafe _GUID* NativeREFGUID
        {
            get
            {
                return (_GUID*)Value.ToPointer();
            }
        }

        public unsafe _GUID* NativeGUIDPtr
        {
            get
            {
                return (_GUID*)Value.ToPointer();
            }
        }

        public unsafe static Guid Guid(/*[In]*/ _GUID *v)
        {
          // Reads the standard GUID layout: a 4-byte field at offset 0, two 2-byte fields at
          // offsets 4 and 6, then eight single bytes at offsets 8 through 15.
          return new Guid((UInt32)(*(int*)v), *(UInt16*)((IntPtr)v + 4), *(UInt16*)((IntPtr)v + 6), 
            *(Byte*)((IntPtr)v + 8), *(Byte*)((IntPtr)v + 9), 
            *(Byte*)((IntPtr)v + 10), *(Byte*)((IntPtr)v + 11), 
            *(Byte*)((IntPtr)v + 12), *(Byte*)((IntPtr)v + 13), 
            *(Byte*)((IntPtr)v + 14), *(Byte*)((IntPtr)v + 15));
        }

        private void internalInit(ValueType value)
        {
            // A reassignment writes into the block already held.
            if (Value == IntPtr.Zero)
                Value = Marshal.AllocHGlobal(16);
            if (Value == IntPtr.Zero)
            {
                throw new OutOfMemoryException();
            }
            Marshal.StructureToPtr(value, Value, true);
        }

        private void internalCleanup()
        {
            Marshal.FreeHGlobal(Value);
            // Zeroing the handle makes a second cleanup free nothing, since FreeHGlobal ignores
            // IntPtr.Zero.
            Value = IntPtr.Zero;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                OnDispose();
                return;
            }
            OnFinalize();
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose has already freed the block, the finalizer no longer runs.
            GC.SuppressFinalize(this);
        }
    }
}
