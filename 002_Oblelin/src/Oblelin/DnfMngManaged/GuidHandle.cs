/*
 * Owns a heap-allocated GUID and frees it through the shared allocator on Dispose or finalization.
 */
using System;

namespace Oblelin.DnfMngManaged
{
    class GuidHandle : IDisposable
    {
        // pointer to component
        protected unsafe _GUID * m_Ptr;

        public unsafe GuidHandle(_GUID * p)
        {
            m_Ptr = p;
        }

        ~GuidHandle()
        {
            Destroy();
        }

        /// <summary>
        /// Clears the pointer after freeing it, so op_Implicit returns null afterwards.
        /// </summary>
        unsafe public void Destroy()
        {
            std.Allocator.DeletePtr(m_Ptr);

            m_Ptr = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches only free native storage that holds no managed references, so the
            // finalizer can do the same work as Dispose.
            if (disposing)
            {
                Destroy();
            }
            else
            {
                Destroy();
            }
        }

        // Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe public _GUID * op_Implicit()
        {
            return m_Ptr;
        }
    };
}
