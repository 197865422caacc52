/*
 * Holds a raw resource object pointer that starts at null and is released on Dispose, on
 * finalization, or before op_Assign takes a new one.
 */
using System;

namespace Oblelin.DnfMngManaged
{
    partial class LfmPointer : IDisposable
    {
        // pointer to component
        private unsafe IResourceObject *m_Ptr;

        public unsafe LfmPointer()
        {
            m_Ptr = null;
        }

        ~LfmPointer()
        {
            Release();
        }

        /// <summary>
        /// Ptr and op_Implicit both return the raw pointer, which is null until something is
        /// assigned.
        /// </summary>
        public unsafe IResourceObject * Ptr { get { return m_Ptr; } }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Release();
            }
            else
            {
                Release();
            }
        }

        // Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe IResourceObject * op_Implicit()
        {
            return m_Ptr;
        }

        /// <summary>
        /// The previous pointer is released before the new one is stored, and returning this lets
        /// assignments be chained.
        /// </summary>
        public unsafe LfmPointer op_Assign(IResourceObject * p)
        {
            Release();
            m_Ptr = p;
            return this;
        }
    };
}
